/*
 * A draggable answer button that serves whichever drag-and-drop controller is assigned, checked in
 * the order DragAndDropLogic, DragAndDropLogicForTable, then DragAndDropLogicAlternative1. In
 * tap-tap mode, a click flips isToggled and reports to the controller. In drag mode, a click
 * selects the button and starts a coroutine that moves a faded, non-interactive clone with the
 * pointer. On pointer up the clone is removed. If the controller reports a slot or cell under the
 * pointer, that target receives the drop; otherwise the button is deselected and reported again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDropButton : MonoBehaviour, IPointerUpHandler
{

    
    /// <summary>
    /// Set before each DragButtonClicked call, so the controller receives this button already in
    /// its new state.
    /// </summary>
    public bool isToggled;
    public bool isMouseDown;
    public int ID;
    /// <summary>
    /// When neither of the first two controllers is set, the third must be, because it is used
    /// directly.
    /// </summary>
    public DragAndDropLogic dragAndDropLogic;
    public DragAndDropLogicForTable dragAndDropLogicForTable;
    public DragAndDropLogicAlternative1 dropLogicAlternative1;
    public bool isEnabled = true;

    /// <summary>
    /// Kept so that OnPointerUp can stop the same coroutine instance this button started.
    /// </summary>
    private IEnumerator DragButtonCoroutine;
    private GameObject CloneButton;


    public void ButtonClicked()
    {
        // This check uses Unity's object truthiness and the next uses != null; both are false for
        // an unassigned or destroyed component.
        if (dragAndDropLogic)
        {
            if(dragAndDropLogic.isTapTap)
            {
                isToggled = !isToggled;
                dragAndDropLogic.DragButtonClicked(this);
                
            }
            else
            {
                // Drag mode always selects rather than toggles, because each press starts a new
                // drag.
                isToggled = true;
                dragAndDropLogic.DragButtonClicked(this);
                DragButtonCoroutine = DraggingButton_coroutine();
                StartCoroutine(DragButtonCoroutine);
            }
        }
        else if (dragAndDropLogicForTable != null)
        {
            if(dragAndDropLogicForTable.isTapTap)
            {
                isToggled = !isToggled;
                dragAndDropLogicForTable.DragButtonClicked(this);
            }
            else
            {
                isToggled = true;
                dragAndDropLogicForTable.DragButtonClicked(this);
                DragButtonCoroutine = DraggingButton_coroutine();
                StartCoroutine(DragButtonCoroutine);
            }
        }
        else
        {
            if (dropLogicAlternative1.isTapTap)
            {
                isToggled = !isToggled;
                dropLogicAlternative1.DragButtonClicked(this);
            }
            else
            {
                isToggled = true;
                dropLogicAlternative1.DragButtonClicked(this);
                DragButtonCoroutine = DraggingButton_coroutine();
                StartCoroutine(DragButtonCoroutine);
            }
        }
    }

    public IEnumerator DraggingButton_coroutine()
    {
        isMouseDown = true;
        if (dragAndDropLogic)
        {
            // The clone is parented under the controller, so it sits in the controller's hierarchy
            // rather than the button's.
            CloneButton = Instantiate(gameObject, dragAndDropLogic.transform);
        }
        else if (dragAndDropLogicForTable)
        {
            CloneButton = Instantiate(gameObject, dragAndDropLogicForTable.transform);
        }
        else
        {
            CloneButton = Instantiate(gameObject, dropLogicAlternative1.transform);
        }
        // Removing these components keeps the clone from reacting to input the way the original
        // does; Destroy takes effect at the end of the frame.
        Destroy(CloneButton.GetComponent<DragAndDropButton>());
        Destroy(CloneButton.GetComponent<HandCursor>());
        Destroy(CloneButton.GetComponent<EventTrigger>());
        // With raycasting off, the clone doesn't block raycasts to whatever lies beneath it.
        CloneButton.GetComponent<Image>().raycastTarget = false;
        // Not maskable, so parent masks don't clip it while dragged; the half-alpha white tint
        // shows it as a ghost.
        CloneButton.GetComponent<Image>().maskable = false;
        CloneButton.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        // If the clone has a second child, that child is removed, leaving only the first.
        if (CloneButton.transform.childCount == 2)
        {
            Destroy(CloneButton.transform.GetChild(1).gameObject);
        }
        while (isMouseDown  )
        {
            // Writes the screen-space pointer position straight into the world position, which
            // matches only on a Screen Space Overlay canvas.
            CloneButton.transform.position = Input.mousePosition;
            yield return null;
        }
    }
    /// <summary>
    /// In tap-tap mode, pointer up does nothing; selection there happens through clicks alone.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (dragAndDropLogic)
        {
            if (!dragAndDropLogic.isTapTap)
            {
                isMouseDown = false;
                // Clearing isMouseDown alone would end the loop at its next check; stopping the
                // coroutine as well ends it before the clone is destroyed.
                StopCoroutine(DragButtonCoroutine);
                Destroy(CloneButton);
                if(dragAndDropLogic.slotUnderDraggingMouse)
                {
                    // A drop onto a slot calls that slot's TriggerClickFromDrop, and the button
                    // stays toggled.
                    dragAndDropLogic.slotUnderDraggingMouse.TriggerClickFromDrop();
                }
                else
                {
                    // Dropping outside any slot clears the selection and tells the controller,
                    // just as clicking the button off would.
                    isToggled = false;
                    dragAndDropLogic.DragButtonClicked(this);
                    
                }
            }
        }
        else if (dragAndDropLogicForTable)
        {
            if (!dragAndDropLogicForTable.isTapTap)
            {
                isMouseDown = false;
                StopCoroutine(DragButtonCoroutine);
                Destroy(CloneButton);
                if(dragAndDropLogicForTable.cellUnderDraggingMouse)
                {
                    dragAndDropLogicForTable.cellUnderDraggingMouse.TriggerClickFromDrop();
                }
                else
                {
                    isToggled = false;
                    dragAndDropLogicForTable.DragButtonClicked(this);
                    
                }
            }
        }
        else
        {
            if (!dropLogicAlternative1.isTapTap)
            {
                isMouseDown = false;
                StopCoroutine(DragButtonCoroutine);
                Destroy(CloneButton);
                if(dropLogicAlternative1.slotUnderDraggingMouse)
                {
                    dropLogicAlternative1.slotUnderDraggingMouse.TriggerClickFromDrop();
                }
                else
                {
                    isToggled = false;
                    dropLogicAlternative1.DragButtonClicked(this);
            
                }
            }
        }
    }
}
