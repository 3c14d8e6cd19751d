using UnityEngine;

/*
 * This will organize the buttons, or the topics at the left side of the screen..
 */
public class ButtonLayout2 : MonoBehaviour {

    public float verticalSpacing = 20;
    private float totalY;

    /// <summary>
    /// Stacks the children downward from y 0. Each step is the height of the child's first child
    /// plus the spacing; for example, heights 40 and 60 give y values of 0 and -60.
    /// </summary>
    public void RankAndFile()
    {
        totalY = 0;
        for (int ChildCount = 0; ChildCount < this.transform.childCount; ChildCount++)
        {
            this.transform.GetChild(ChildCount).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, totalY);
            // The layout is rebuilt before the height is read, so text just assigned is measured
            // at its real size.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(this.transform.GetChild(ChildCount).GetChild(0).GetComponent<RectTransform>());
            totalY += -this.transform.GetChild(ChildCount).GetChild(0).GetComponent<RectTransform>().rect.height - verticalSpacing;
        }
    }
}
