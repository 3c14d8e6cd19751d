/*
 * Runs one cell of a drag-and-drop table. The cell holds selectedID, an index into the shared word
 * list that is -1 when empty, and correctID, the expected index; all game-wide state lives in
 * DragAndDropLogicForTable. In drag mode, clicking a filled cell makes a floating copy that
 * follows the mouse until release, and pointer enter and exit report the hovered cell to the
 * logic. The solo check button switches between Check, which colors and locks the slot, and
 * UnCheck, which restores the placed word in blue. RevertingASlot redraws the cell in whichever
 * state it is in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragAndDropCell : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject slot;
    /// <summary>
    /// Only the column of this index (index modulo numberOfColumns) matters when the answer is
    /// judged.
    /// </summary>
    public int correctID = -1;
    /// <summary>
    /// -1 marks an empty cell; most display methods index words with it, so they need a filled
    /// cell.
    /// </summary>
    public int selectedID = -1;

    public SoloCheckButton soloCheckButton;
    /// <summary>
    /// Reveal toggle, shown after a wrong check and hidden on uncheck; SoloShowButtonPressed reads
    /// it without a null test, so that method needs it assigned.
    /// </summary>
    public GameObject soloCheckCorrectButton;

    private Color ValrirexGreen = new Color(0.129f, 0.592f, 0.247f, 1f);
    public DragAndDropLogicForTable dragAndDropLogicForTable;
    public bool ShowAllActivated = false;

    private IEnumerator DragCellCoroutine;
    private bool isMouseDown;

    public GameObject cloneCell = null;

    public void MonoCheckPressed(SoloCheckButton soloCheckButton)
    {
        // Any pending tap selection is dropped first: the last clicked slot gets back its blue
        // text and both pending references are cleared.
        if (dragAndDropLogicForTable.lastClickedSlot != null && dragAndDropLogicForTable.lastClickedSlot.selectedID != -1)
        {
            dragAndDropLogicForTable.lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogicForTable.ValrirexBlue;
            dragAndDropLogicForTable.lastClickedSlot = null;
        }
        if(dragAndDropLogicForTable.lastClickedDragButton != null)
        {
            dragAndDropLogicForTable.lastClickedDragButton = null;
        }

        // If the global check toggle is on, its state is turned into per-cell checked states and
        // the toggle is switched off before this cell is toggled.
        if (dragAndDropLogicForTable.gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
        {
            dragAndDropLogicForTable.SetAllActiveCheckButtonsToPressed();
            dragAndDropLogicForTable.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }

        // The new state chooses Check or UnCheck, and the same state is passed to
        // NumberOfSlotsCheckedChanged at the end.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;

        if(soloCheckButton.isSelected)
        {
            dragAndDropLogicForTable.PlaySound(Check(soloCheckButton));
        }
        else
        {
            UnCheck(soloCheckButton);
            if(soloCheckCorrectButton)
            {
                soloCheckCorrectButton.SetActive(false);
            }
        }

        dragAndDropLogicForTable.NumberOfSlotsCheckedChanged(soloCheckButton.isSelected);
    }

    /// <summary>
    /// Same coloring as Check but with no result, no sound, and the reveal toggle's color left as
    /// it is.
    /// </summary>
    public void MassCheck()
    {
        soloCheckButton.isSelected = true;
        DissableSlot();

        if (IsValueCorrect())
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            soloCheckButton.ChangeToCorrect();
        }
        else
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            soloCheckButton.ChangeToWrong();
            if (soloCheckCorrectButton)
            {
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButton.SetActive(true);
            }
        }
    }

    public bool Check(SoloCheckButton soloCheckScript)
    {
        // With raycasts off, the slot image catches no pointer input while its verdict is shown.
        DissableSlot();

        if (IsValueCorrect())
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            soloCheckScript.ChangeToCorrect();

            return true;
        }
        else
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            soloCheckScript.ChangeToWrong();
            // A wrong answer exposes the reveal toggle, reset to blue and unselected, so
            // SoloShowButtonPressed first shows the placed word.
            if (soloCheckCorrectButton)
            {
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButton.SetActive(true);
            }
        }
        return false;
    }

    public bool IsValueCorrect()
    {
        // With numberOfColumns 3, correctID 4 and selectedID 7 both give column 1, so the answer
        // counts as correct. An empty cell gives -1 % 3 = -1 in C#, which never matches a
        // non-negative correctID. A numberOfColumns of zero throws DivideByZeroException.
        int correctColumn = correctID % dragAndDropLogicForTable.numberOfColumns;
        int selectedColumn = selectedID % dragAndDropLogicForTable.numberOfColumns;

        if(correctColumn == selectedColumn)
        {
            return true;
        }

        return false;
    }

    public void UnCheck(SoloCheckButton soloCheckScript)
    {
        soloCheckButton.isSelected = false;

        slot.transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogicForTable.ValrirexBlue;

        // The text still on display is handed over before the next line overwrites it, because
        // after a reveal it may differ from the placed word.
        dragAndDropLogicForTable.CheckIfWeNeedToRemoveTheWordFromTheWronglyPlacedButCorrectedList(slot.transform.GetChild(0).GetComponent<TMP_Text>().text);

        slot.transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogicForTable.words[selectedID];

        EnableSlot();

        soloCheckScript.ChangeToCheckBlue();

        if (soloCheckCorrectButton)
        {
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            soloCheckCorrectButton.SetActive(false);
        }
    }

    /// <summary>
    /// The reveal branch asks the logic for a word from the correct column, while the other branch
    /// compares word strings exactly and uses Color.green rather than ValrirexGreen.
    /// </summary>
    public void SoloShowButtonPressed()
    {
        if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected) //Show Correct: 
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;

            slot.transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogicForTable.ReturnFirstAvailableWordFromSameColumn(correctID);
        }
        else
        {
            if (dragAndDropLogicForTable.words[selectedID] == dragAndDropLogicForTable.words[correctID])
            {
                slot.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.green;
            }
            else
            {
                slot.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
                // At this point the text still holds the word shown by the previous reveal.
                dragAndDropLogicForTable.CheckIfWeNeedToRemoveTheWordFromTheWronglyPlacedButCorrectedList(slot.transform.GetChild(0).GetComponent<TMP_Text>().text);
            }

            slot.transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogicForTable.words[selectedID];
        }
    }

    public void AllShowButtonPressed() //Shows Correct Answers ONLY
    {
        slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
        slot.transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogicForTable.words[correctID];
    }

    public void SlotClicked()
    {
        dragAndDropLogicForTable.DragSlotClicked(this);

        // Tap mode relies on the click alone; drag mode with a filled cell also starts following
        // the mouse.
        if (!dragAndDropLogicForTable.isTapTap && selectedID != -1)
        {
            DragCellCoroutine = DraggingCell_coroutine();
            StartCoroutine(DragCellCoroutine);
        }
    }

    public IEnumerator DraggingCell_coroutine()
    {
        isMouseDown = true;

        // The copy is parented under the logic object rather than the cell, and the original text
        // is blanked while the drag lasts.
        cloneCell = Instantiate(gameObject.transform.GetChild(0).GetChild(0).gameObject, dragAndDropLogicForTable.transform);

        gameObject.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = string.Empty;

        StartCoroutine(dragAndDropLogicForTable.PlaceImmovableScrollRect());

        while (isMouseDown)
        {
            cloneCell.transform.position = Input.mousePosition;

            // The release is seen after the copy has moved for that frame, and the loop ends on
            // its next pass after the yield.
            if(Input.GetMouseButtonUp(0))
            {
                isMouseDown = false;
            }

            yield return null;
        }

        Destroy(cloneCell);
        dragAndDropLogicForTable.DraggedCellReleased(this);
        StartCoroutine(dragAndDropLogicForTable.PlaceScrollRect());
    }
    //DragList Behavior
    public bool SlotIsEmpty(int ID)
    {
        if (selectedID == -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Redraws the cell from selectedID after the table changes, keeping its check and reveal
    /// state.
    /// </summary>
    public void RevertingASlot()
    {
        if (selectedID == -1)
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            EnableSlot();
        }
        else
        {
            slot.transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogicForTable.words[selectedID];
            
            // A checked cell is judged again through Check. Check resets the reveal toggle, so a
            // selected toggle is set back to orange and selected afterwards, and
            // AllShowButtonPressed shows the correct word again.
            if(soloCheckButton.GetComponent<SoloCheckButton>().isSelected)
            {
                if(soloCheckCorrectButton)
                {
                    if(soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
                    {
                        Check(soloCheckButton);
                        soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
                        soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = true;
                    }
                    else
                    {
                        Check(soloCheckButton);
                    }
                }
                else
                {
                    Check(soloCheckButton);
                }

                if(soloCheckCorrectButton && soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
                {
                    AllShowButtonPressed();
                }

                return;
            }

            slot.transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogicForTable.words[selectedID];
            slot.transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogicForTable.ValrirexBlue;
            EnableSlot();
            soloCheckButton.GetComponent<SoloCheckButton>().ChangeToCheckBlue();

            // With single-use words, the bank button for the placed word is found through
            // FindCorrectButtonIndex and is disabled and grayed.
            if(dragAndDropLogicForTable.ThereCanBeOnlyOne)
            {
                int index = dragAndDropLogicForTable.FindCorrectButtonIndex(selectedID);

                dragAndDropLogicForTable.Buttons[index].GetComponent<DragAndDropButton>().isEnabled = false;
                dragAndDropLogicForTable.ChangeToGray(dragAndDropLogicForTable.Buttons[index]);
            }
            
        }
    }

    public void DissableSlot()
    {
        // The UI raycaster skips a Graphic whose raycastTarget is false, so the slot image stops
        // catching pointer events.
        slot.GetComponent<Image>().raycastTarget = false;
    }

    public void EnableSlot()
    {
        slot.GetComponent<Image>().raycastTarget = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if(!dragAndDropLogicForTable.isTapTap)
        {
            dragAndDropLogicForTable.cellUnderDraggingMouse = this;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!dragAndDropLogicForTable.isTapTap)
        {
            // Leaving clears the shared field to null without checking that it still points at
            // this cell.
            dragAndDropLogicForTable.cellUnderDraggingMouse = null;
        }
    }
    /// <summary>
    /// Reports a click like SlotClicked but never starts the drag coroutine.
    /// </summary>
    public void TriggerClickFromDrop()
    {
        dragAndDropLogicForTable.DragSlotClicked(this);
    }
}
