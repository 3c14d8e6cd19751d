/*
 * Builds a column layout by cloning template panels under this object. It creates one large title
 * per column, an optional second title row and one slot per entry. The container's width is set to
 * NumberOfColumns times ColumnWidth.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ColumnsContainer : MonoBehaviour {

    public GameObject LargeTextPanelOriginal;
    public GameObject TextPanelOriginal;
    public GameObject PanelOriginal;

    public int ColumnWidth = 500;

    public List<GameObject> textTitle1 = new List<GameObject>();
    public List<GameObject> textTitle2 = new List<GameObject>();
    public List<GameObject> slots = new List<GameObject>();

    public int numberOfColumns = 1;

    public void CreateLayout(int NumberOfColumns, bool secondLinePresent, int NumberOfEntries)
    {

        textTitle1.Clear(); 
        textTitle1.Add(LargeTextPanelOriginal);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(NumberOfColumns * ColumnWidth, 0);


        // Without a second line, the template is destroyed immediately rather than at the end of
        // the frame, so it is gone before the later sibling indices are assigned.
        if (!secondLinePresent)
        {
            DestroyImmediate(TextPanelOriginal);
        }

        for (int i = 1; i < NumberOfColumns; i++)
        {
            GameObject NewText = Instantiate(LargeTextPanelOriginal, gameObject.transform);
            NewText.transform.SetSiblingIndex(i);
            textTitle1.Add(NewText);
        }

        if (secondLinePresent)
        {
            for (int i = 1; i < NumberOfColumns; i++)
            {
                GameObject NewText = Instantiate(TextPanelOriginal, gameObject.transform);
                NewText.transform.SetSiblingIndex(i + NumberOfColumns);
                textTitle2.Add(NewText);
            }
        }

        // The templates count as the first item of each row, which is why the loops start at 1.
        // With three columns, title clones go to sibling indices 1 and 2, second-line clones to 4
        // and 5, and slot clones to 7 onward.
        for (int i = 1; i < NumberOfEntries; i++)
        {
            GameObject NewSlot = Instantiate(PanelOriginal, gameObject.transform);
            NewSlot.name = "DragAndDropComponent" + i;
            NewSlot.transform.SetSiblingIndex(i + NumberOfColumns * 2);
            slots.Add(NewSlot);
        }
    }
}
