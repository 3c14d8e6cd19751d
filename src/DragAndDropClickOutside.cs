/*
 * Forwards a pointer press on this object to the first assigned drag-and-drop logic as an outside
 * click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragAndDropClickOutside : MonoBehaviour, IPointerDownHandler
{
    public DragAndDropLogic dragAndDropLogic;
    public DragAndDropLogicForTable dragAndDropLogicForTable;
    public DragAndDropLogicAlternative1 dragAndDropLogicAlternative1;

    /// <summary>
    /// The third logic is called whenever the first two are unassigned, so at least one reference
    /// must be set.
    /// </summary>
    public void MouceDown()
    {
        if(dragAndDropLogic != null)
        {
            dragAndDropLogic.OutsidePointClicked();
        }
        else if(dragAndDropLogicForTable != null)
        {
            dragAndDropLogicForTable.OutsidePointClicked();
        }
        else
        {
            dragAndDropLogicAlternative1.OutsidePointClicked();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MouceDown();
    }
}
