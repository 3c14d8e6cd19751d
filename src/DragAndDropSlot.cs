/*
 * Holds a slot's chosen answer ID, reports each change through an event, and passes pointer input
 * to whichever of its two owner components is set. A pointer down forwards the click to the
 * owner's SlotClicked. When that owner's logic is not in tap mode and the slot is filled, it also
 * starts a drag coroutine: a copy of the slot text follows the mouse until the left button is
 * released, then the slot is handed to DraggedSlotReleased. Pointer enter and exit, in drag mode
 * only, record or clear this slot as the one under the dragging mouse. During a drag the scroll
 * area is switched to a PreventDraggingScrollRect and switched back afterwards.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDropSlot : MonoBehaviour, IPointerExitHandler, IEventSystemHandler, IPointerEnterHandler, IPointerDownHandler
{
    /// <summary>
    /// Compared with selectedID in IsSlotCorrect; if both stay at -1, an empty slot counts as
    /// correct.
    /// </summary>
    public int correctID = -1;

    /// <summary>
    /// Backing field; -1 marks an empty slot, which is why a drag only starts when selectedID
    /// differs from -1.
    /// </summary>
    public int selected_ID = -1;

    public string finalForm = string.Empty;

    public delegate void OnVariableChangeDelegate(int mySelectedID);
    public event OnVariableChangeDelegate OnVariableChange;

    public int selectedID
    {
        get
        {
            return selected_ID;
        }
        set
        {
            // Assigning the current value again returns early, so subscribers hear only real
            // changes and receive the new ID.
            if (selected_ID == value)
                return;
            selected_ID = value;
            if (OnVariableChange != null)
            {
                OnVariableChange(selected_ID);
            }
        }

    }

    public bool IsSlotCorrect()
    {
        // A second accepted answer applies only when a DragAndDropAcceptMultipleAnswers component
        // sits on the same object.
        if (correctID == selectedID) return true;
        else if (GetComponent<DragAndDropAcceptMultipleAnswers>() && GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer == selectedID) return true;
        else return false;
    }

    public DragAndDropComponent dragAndDropComponent;

    public DragAndDropComponentAlternative1 dragAndDropComponentAlternative1;

    /// <summary>
    /// Exactly one of the two component references is expected to be set, and the other path is
    /// used whenever dragAndDropComponent is null. In drag mode a drag starts only from a filled slot.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("click");
        if (dragAndDropComponent)
        {
            dragAndDropComponent.SlotClicked(this);

            if (!dragAndDropComponent.dragAndDropLogic.isTapTap)
            {
                if (selectedID != -1)
                {
                    DragSlotCoroutine = DraggingSlot_coroutine();
                    StartCoroutine(DragSlotCoroutine);
                }
            }
        }
        else
        {
            dragAndDropComponentAlternative1.SlotClicked(this);

            if (!dragAndDropComponentAlternative1.dragAndDropLogic.isTapTap && selectedID != -1)
            {
                DragSlotCoroutine = DraggingSlot_coroutine();
                StartCoroutine(DragSlotCoroutine);
            }
        }
    }

    /// <summary>
    /// Same owner click path as a pointer down, but it never starts a drag.
    /// </summary>
    public void TriggerClickFromDrop()
    {
        if (dragAndDropComponent)
        {
            dragAndDropComponent.SlotClicked(this);
        }
        else
        {
            dragAndDropComponentAlternative1.SlotClicked(this);
        }

    }

    public void DissableSlot()
    {
        // With raycastTarget off, the Image stops receiving pointer events, so clicks and hover
        // tracking stop until EnableSlot.
        GetComponent<Image>().raycastTarget = false;
    }

    public void EnableSlot()
    {
        GetComponent<Image>().raycastTarget = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (dragAndDropComponent)
        {
            if (!dragAndDropComponent.dragAndDropLogic.isTapTap)
            {
                dragAndDropComponent.dragAndDropLogic.slotUnderDraggingMouse = this;
            }
        }
        else
        {
            if (!dragAndDropComponentAlternative1.dragAndDropLogic.isTapTap)
            {
                dragAndDropComponentAlternative1.dragAndDropLogic.slotUnderDraggingMouse = this;
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (dragAndDropComponent)
        {
            if (!dragAndDropComponent.dragAndDropLogic.isTapTap)
            {
                dragAndDropComponent.dragAndDropLogic.slotUnderDraggingMouse = null;
            }
        }
        else
        {
            if (!dragAndDropComponentAlternative1.dragAndDropLogic.isTapTap)
            {
                dragAndDropComponentAlternative1.dragAndDropLogic.slotUnderDraggingMouse = null;
            }
        }
    }

    IEnumerator DragSlotCoroutine;

    public bool isMouseDown;

    GameObject CloneSlot;

    public IEnumerator DraggingSlot_coroutine()
    {
        isMouseDown = true;
        if (dragAndDropComponent)
        {
            // The copy is parented to the logic's grandparent transform. Blanking the slot's text
            // makes the word appear to leave the slot.
            CloneSlot = Instantiate(gameObject.transform.GetChild(0).gameObject, dragAndDropComponent.dragAndDropLogic.transform.parent.parent);
            StartCoroutine(dragAndDropComponent.dragAndDropLogic.PlaceImmovableScrollRect());
            gameObject.transform.GetChild(0).GetComponent<TMP_Text>().text = string.Empty;
        }
        else
        {
            CloneSlot = Instantiate(gameObject.transform.GetChild(0).gameObject, dragAndDropComponentAlternative1.dragAndDropLogic.transform.parent.parent);
            // The alternative owner drags its first two slots together: the copy shows both texts
            // joined by a space, and both are blanked, so that owner needs at least two slots.
            CloneSlot.GetComponent<TMP_Text>().text = dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text + " " + dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text;
            StartCoroutine(dragAndDropComponentAlternative1.dragAndDropLogic.PlaceImmovableScrollRect());
            dragAndDropComponentAlternative1.slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = string.Empty;
            dragAndDropComponentAlternative1.slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = string.Empty;
        }
  
        while (isMouseDown)
        {
            // Follows Input.mousePosition every frame. After the release frame the loop yields
            // once more, then exits.
            CloneSlot.transform.position = Input.mousePosition;
            if (Input.GetMouseButtonUp(0))
            {
                isMouseDown = false;
            }
            yield return null;
        }

        // The copy is removed before DraggedSlotReleased runs, so that call decides where the word
        // ends up; the normal ScrollRect is restored afterwards.
        Destroy(CloneSlot);
        if (dragAndDropComponent)
        {
            dragAndDropComponent.dragAndDropLogic.DraggedSlotReleased(this);
            StartCoroutine(dragAndDropComponent.dragAndDropLogic.PlaceScrollRect());
        }
        else
        {
            dragAndDropComponentAlternative1.dragAndDropLogic.DraggedSlotReleased(this);
            StartCoroutine(dragAndDropComponentAlternative1.dragAndDropLogic.PlaceScrollRect());
        }
    }
}
