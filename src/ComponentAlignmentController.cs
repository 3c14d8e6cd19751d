/*
 * Lays out this object's RectTransform children in one of three forms: a single column, a single
 * row or a two-by-two grid. It does this by writing each child's anchoredPosition from running
 * offsets. Align resets both offsets first, then walks the children in sibling order, so the
 * layout follows the order in the hierarchy. Every child must carry a RectTransform, because each
 * step reads it directly.
 */
using UnityEngine;

public class ComponentAlignmentController : MonoBehaviour
{
    public int gap = 2;
    public int horizontalGap = 40;
    /// <summary>
    /// Running vertical offset. It becomes more negative as children stack downward.
    /// </summary>
    private float heightY;
    
    private float lengthX;
    
    /// <summary>
    /// The horizontalGap parameter hides the field of the same name, so rows and grids use the
    /// value the caller passes.
    /// </summary>
    public void Align(ComponentAlignment componentAlignment, int horizontalGap)
    {
        
        
        Debug.Log("edo2" + componentAlignment.ToString());
        heightY = 0;
        lengthX = 0;
        if (componentAlignment == ComponentAlignment.OneColumn)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, heightY);
                // Example: with gap 2 and heights 50 and 30, the children sit at y 0 and -52, and
                // a third would go at -84.
                heightY += (-gap) - transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.y;
            }
        }

        if (componentAlignment == ComponentAlignment.OneRow)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, 0);
                // Each step moves x on by gap, this child's width and horizontalGap; with gap 2,
                // width 100 and horizontalGap 40, the second child sits at x 142.
                lengthX += gap + transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.x + horizontalGap;
            }
        }

        if (componentAlignment == ComponentAlignment.TwoTwo)
        {
            Debug.Log("edo3");
            // Any child count other than four leaves the children where they are.
            if (transform.childCount == 4)
            {
                Debug.Log("we have 4");
                
                transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, heightY);
                heightY += (-gap) - transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
                transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, heightY);
                // The second column starts again at the top, and its x is set from the first
                // child's width.
                heightY = 0;
                lengthX += gap + transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x + horizontalGap;
                transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, heightY);
                heightY += (-gap) - transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
                transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, heightY);
                
            }
        }
    }
}
