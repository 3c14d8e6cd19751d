/*
 * Manages a group of drag-and-drop slots for DragAndDropLogic, each known by an ID that indexes
 * parallel slot, check-button and reveal-button arrays. Each slot's DragAndDropSlot supplies
 * selectedID and correctID, which index ListWithAllButtons to get display text, plus an optional
 * finalForm shown when the answer is correct. A solo check button switches between Check, which
 * locks the slot, colors it and shows the reveal button when wrong, and UnCheck, which restores
 * the placed word in blue. MassCheck checks one ID without sound, and RevertingASlot redraws a
 * slot after a change and keeps its check state.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DragAndDropComponent : MonoBehaviour
{
    /// <summary>
    /// The three arrays run in parallel by slot ID. As serialized fields their sizes come from the
    /// Inspector, and 2 is only the default; a null reveal entry means that slot has no reveal
    /// button.
    /// </summary>
    public GameObject[] slots = new GameObject[2];
    public SoloCheckButton[] soloCheckButtons = new SoloCheckButton[2];
    public GameObject[] soloCheckCorrectButtons = new GameObject[2];

    private Color ValrirexGreen = new Color(0.129f, 0.592f, 0.247f, 1f);
    public DragAndDropLogic dragAndDropLogic;
    public bool ShowAllActivated = false;

    public void MonoCheckPressed(SoloCheckButton soloCheckButton)
    {
        // The logic learns the new state before the slot is checked or unchecked.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;

        dragAndDropLogic.SoloCheckButtonPressed(soloCheckButton.isSelected);

        if(soloCheckButton.isSelected)
        {
            dragAndDropLogic.PlaySound(Check(soloCheckButton));
        }
        else
        {
            UnCheck(soloCheckButton);
            if(soloCheckCorrectButtons[soloCheckButton.ID])
            {
                soloCheckCorrectButtons[soloCheckButton.ID].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Checks one slot as part of checking all of them: no sound and no result, and the check
    /// button is marked selected only at the end.
    /// </summary>
    public void MassCheck(int ID)
    {
        slots[ID].GetComponent<DragAndDropSlot>().DissableSlot();

        if (slots[ID].GetComponent<DragAndDropSlot>().IsSlotCorrect())
        {
            slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            // When finalForm is empty the current text is left as is, whereas Check writes the
            // placed word in that case.
            if(slots[ID].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[ID].GetComponent<DragAndDropSlot>().finalForm;
            }

            soloCheckButtons[ID].ChangeToCorrect();
        }
        else
        {
            slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            soloCheckButtons[ID].ChangeToWrong();
            if (soloCheckCorrectButtons[ID])
            {
                // A selected reveal is undone: the placed word replaces the revealed answer and
                // the toggle is reset, so the wrong answer itself is what shows in red.
                if (soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected)
                {
                    slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[ID].GetComponent<DragAndDropSlot>().selectedID];

                    soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
                    soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                }

                soloCheckCorrectButtons[ID].SetActive(true);
            }
                
        }
        soloCheckButtons[ID].isSelected = true;
    }

    /// <summary>
    /// Locks the slot against pointer input while the verdict stands and returns whether
    /// DragAndDropSlot judged it correct.
    /// </summary>
    public bool Check(SoloCheckButton soloCheckScript)
    {
        slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().DissableSlot();

        if (slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().IsSlotCorrect())
        {
            // A correct slot shows finalForm when set, otherwise the placed word; either way this
            // replaces any revealed answer.
            if(slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().finalForm;
            }
            else
            {
                slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().selectedID];
            }
            slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            soloCheckScript.ChangeToCorrect();

            return true;
        }
        else
        {
            slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            // Writing the placed word back undoes a revealed answer before the red verdict.
            slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().selectedID];
            soloCheckScript.ChangeToWrong();
            if (soloCheckCorrectButtons[soloCheckScript.ID])
            {
                soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButtons[soloCheckScript.ID].SetActive(true);
            }
        }
        return false;
    }

    /// <summary>
    /// Needs a filled slot, because selectedID -1 would be an out-of-range index into
    /// ListWithAllButtons.
    /// </summary>
    public void UnCheck(SoloCheckButton soloCheckScript)
    {
        slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
        slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().selectedID];
        slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().EnableSlot();
        soloCheckScript.ChangeToCheckBlue();
        soloCheckScript.isSelected = false;

        if (soloCheckCorrectButtons[soloCheckScript.ID])
        {
            soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            soloCheckCorrectButtons[soloCheckScript.ID].SetActive(false);
        }
    }

    public void SoloShowButtonPressed(int id)
    {
        if (soloCheckCorrectButtons[id].GetComponent<OrangeBlueToggleButton>().isSelected) //Show Correct: 
        {
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            // With a multiple-answer component both accepted words are joined by " / ":
            // ListWithAllButtons [cat, dog, fox], correctID 0 and additionalCorrectAnswer 2 give
            // "cat / fox". Otherwise finalForm, when set, replaces the correct word.
            if (slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>())
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID] + " / " + dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
            }
            else
            {
                if (slots[id].GetComponent<DragAndDropSlot>().finalForm == string.Empty)
                {
                    slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID];
                }
                else
                {
                    slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[id].GetComponent<DragAndDropSlot>().finalForm;
                }
            }
        }
        else
        {
            // With the reveal off the verdict compares strings, so another index that holds the
            // same word also turns green.
            if (dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().selectedID] == dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID])
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.green;
            }
            else
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            }

            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().selectedID];
        }
    }

    public void AllShowButtonPressed(int id) //Shows Correct Answers ONLY
    {
        slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;

        // Here finalForm wins over the multiple-answer display, the reverse of
        // SoloShowButtonPressed, and the method returns early.
        if (slots[id].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
        {
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[id].GetComponent<DragAndDropSlot>().finalForm;
            return;
        }

        if (slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>())
        {
            // includeMeInShowAll decides whether the show-all view also lists the additional
            // answer.
            if (slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>().includeMeInShowAll)
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID] + " / " + dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
            }
            else
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID];
            }
        }
        else
        {
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID];
        }
    }

    public void SlotClicked(DragAndDropSlot slotScript)
    {
        dragAndDropLogic.DragSlotClicked(slotScript);
    }

    public void DissableAllSlots()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            // Unassigned entries are skipped, so the array may contain gaps.
            if (slots[i] != null)
                slots[i].GetComponent<DragAndDropSlot>().DissableSlot();
        }
    }

    //DragList Behavior
    public bool SlotIsEmpty(int ID)
    {
        // Empty means selectedID is -1; ID only chooses which slot to look at.
        if (slots[ID].GetComponent<DragAndDropSlot>().selectedID == -1)
        {
            return true;
        }
        return false;
    }

    public void RevertingASlot(int ID)
    {
        if (slots[ID].GetComponent<DragAndDropSlot>().selectedID == -1)
        {
            slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            slots[ID].GetComponent<DragAndDropSlot>().EnableSlot();
        }
        else
        {
            // The placed word's bank button is grayed whenever words are single-use; otherwise
            // only once buttonUsageCounter for that word equals numberOfSlots, so with 2 slots it
            // grays after being placed in both. Buttons is indexed directly by selectedID here.
            if(dragAndDropLogic.ThereCanBeOnlyOne)
            {
                dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[ID].GetComponent<DragAndDropSlot>().selectedID]);
            }
            else if (dragAndDropLogic.buttonUsageCounter[slots[ID].GetComponent<DragAndDropSlot>().selectedID] == dragAndDropLogic.numberOfSlots)
            {
                dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[ID].GetComponent<DragAndDropSlot>().selectedID]);

            }

            // A checked slot is judged again by Check, which repaints and locks it.
            if (soloCheckButtons[ID].GetComponent<SoloCheckButton>().isSelected)
            {
                if(soloCheckCorrectButtons[ID])
                {
                    if(soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected)
                    {
                        // Check already sets the reveal button to blue and unselected, so the
                        // lines after it repeat that state, and the test below is therefore never
                        // true on this path.
                        Check(soloCheckButtons[ID]);
                        soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                        soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
                    }
                    else
                    {
                        Check(soloCheckButtons[ID]);
                    }


                    if (soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected)
                    {
                        AllShowButtonPressed(ID);
                    }
                }
                else
                {
                    // Without a reveal button, the check alone completes the redraw.
                    Check(soloCheckButtons[ID]);
                    return;
                }
            }
            else
            {
                // An unchecked slot shows the placed word in blue again and accepts pointer
                // events.
                slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[ID].GetComponent<DragAndDropSlot>().selectedID];
                slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
                slots[ID].GetComponent<DragAndDropSlot>().EnableSlot();
                soloCheckButtons[ID].GetComponent<SoloCheckButton>().ChangeToCheckBlue();

                if (dragAndDropLogic.ThereCanBeOnlyOne)
                {
                    dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[ID].GetComponent<DragAndDropSlot>().selectedID]);
                }
            }
        }
    }

    public void ButtonPressed(int ID)
    {
    }

    public void Show()
    {
        ShowAllActivated = true;
    }

}
