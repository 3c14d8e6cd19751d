/*
 * Drives one pair of drag-and-drop answer slots in a Unity UI. Each slot's first child TMP_Text
 * shows an entry from dragAndDropLogic: slot 0 reads from ListWithAllButtonsA and slot 1 from
 * ListWithAllButtonsB, indexed by the slot's selectedID or correctID. Checking disables both
 * slots, colours both texts from slot 0's IsSlotCorrect result alone, and updates the
 * SoloCheckButton and the optional soloCheckCorrectButton toggle. Unchecking and RevertingASlot
 * return the pair to its editable ValrirexBlue look, and the show methods swap the texts for
 * correct answers or finalForm strings. Nearly every method indexes slots[0] and slots[1]
 * directly, so both must hold a DragAndDropSlot with a TMP_Text as child 0.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class DragAndDropComponentAlternative1 : MonoBehaviour
{
   /// <summary>
   /// Check button for this pair as used by MassCheck and RevertingASlot; MonoCheckPressed, Check
   /// and UnCheck act on the button passed in instead.
   /// </summary>
   public SoloCheckButton soloCheckButton;
   /// <summary>
   /// Optional toggle whose OrangeBlueToggleButton.isSelected is read as the show-answers state;
   /// every method null-checks it except SoloShowButtonPressed.
   /// </summary>
   public GameObject soloCheckCorrectButton;
   public DragAndDropLogicAlternative1 dragAndDropLogic;
   /// <summary>
   /// Colour for a correct pair in checks and in the show-answers branches; the toggle-off branch
   /// of SoloShowButtonPressed uses Color.green instead.
   /// </summary>
   Color ValrirexGreen = new Color(0.129f, 0.592f, 0.247f, 1);
   /// <summary>
   /// Index 0 is answered from list A and index 1 from list B; only DissableAllSlots tolerates a
   /// null entry here.
   /// </summary>
   public GameObject[] slots = new GameObject[2];
   /// <summary>
   /// Show sets this to true and nothing in this class sets it back.
   /// </summary>
   public bool ShowAllActivated = false;
   /// <summary>
   /// Flips the button's selection first, so dragAndDropLogic and the branch below both see the new
   /// state. Selecting runs Check and passes its bool result to PlaySound; deselecting runs UnCheck
   /// and hides the toggle.
   /// </summary>
   public void MonoCheckPressed(SoloCheckButton soloCheckButton)
    {
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        dragAndDropLogic.SoloCheckButtonPressed(soloCheckButton.isSelected);
        if (soloCheckButton.isSelected == true)
        {

            dragAndDropLogic.PlaySound(Check(soloCheckButton));
        }

        else
        {
            UnCheck(soloCheckButton);
            if (soloCheckCorrectButton)
                soloCheckCorrectButton.SetActive(false);
        }

    }

    /// <summary>
    /// Bulk variant of Check. On a correct pair each slot takes its own finalForm only when that is
    /// non-empty, otherwise its text is left as it is. On a wrong pair the texts are reset only if
    /// the toggle was on. It always ends with the button selected, so a later MonoCheckPressed
    /// flips it off and unchecks.
    /// </summary>
    public void MassCheck()
    {
        slots[0].GetComponent<DragAndDropSlot>().DissableSlot();
        slots[1].GetComponent<DragAndDropSlot>().DissableSlot();

        // Only slot 0's verdict is asked, so both slots always turn green or red together.
        if (slots[0].GetComponent<DragAndDropSlot>().IsSlotCorrect() == true)
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            if (slots[0].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[0].GetComponent<DragAndDropSlot>().finalForm;
            }
            if (slots[1].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[1].GetComponent<DragAndDropSlot>().finalForm;
            }
            soloCheckButton.ChangeToCorrect();
        }
        else
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            soloCheckButton.ChangeToWrong();
            // With the toggle on, the texts may be showing correct answers; they are put back to
            // the player's selections and the toggle is cleared to blue before it is shown.
            if(soloCheckCorrectButton && soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected) //ShowAll
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().selectedID];
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();

            }
            
            if (soloCheckCorrectButton)
                soloCheckCorrectButton.SetActive(true);
        }
        soloCheckButton.isSelected = true;
    }

    /// <summary>
    /// soloCheckScript.ID must be 0 or 1, because it indexes slots. On a correct pair, each slot
    /// shows its own finalForm when the finalForm of the slot picked by ID is set; otherwise each
    /// slot shows its own list's entry at that slot's selectedID.
    /// </summary>
    public bool Check(SoloCheckButton soloCheckScript)
    {
        // Both slots are disabled before the verdict is drawn; UnCheck and the unchecked branch of
        // RevertingASlot call EnableSlot to undo this.
        slots[0].GetComponent<DragAndDropSlot>().DissableSlot();
        slots[1].GetComponent<DragAndDropSlot>().DissableSlot();
        
        // The true result is what MonoCheckPressed hands to PlaySound.
        if (slots[0].GetComponent<DragAndDropSlot>().IsSlotCorrect() == true)
        {
            if (slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[0].GetComponent<DragAndDropSlot>().finalForm;
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[1].GetComponent<DragAndDropSlot>().finalForm;
            }
            else
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().selectedID];
            }
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            soloCheckScript.ChangeToCorrect();
            return true;

        }
        else
        {
            // The texts are rewritten with the player's selections because a show method may have
            // replaced them with correct answers; the toggle is then reset and shown so the answer
            // can be revealed.
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID];
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().selectedID];
            soloCheckScript.ChangeToWrong();
            if (soloCheckCorrectButton)
            {
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButton.SetActive(true);
            }
            return false;
        }
    }

    /// <summary>
    /// Restores the editable state: ValrirexBlue texts with the selected entries, enabled slots, a
    /// blue unselected check button, and a cleared, hidden toggle. Both slots need a real
    /// selection, since a selectedID of -1 is an out-of-range index into the lists.
    /// </summary>
    public void UnCheck(SoloCheckButton soloCheckScript)
    {
        slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
        slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
        slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID];
        slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().selectedID];
        slots[0].GetComponent<DragAndDropSlot>().EnableSlot();
        slots[1].GetComponent<DragAndDropSlot>().EnableSlot();
        soloCheckScript.ChangeToCheckBlue();
        soloCheckScript.isSelected = false;
        if (soloCheckCorrectButton)
        {
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            soloCheckCorrectButton.SetActive(false);

        }
    }

    /// <summary>
    /// Reads the toggle's current state without changing it. When it is selected, correct answers
    /// are shown in ValrirexGreen and the method returns early. Otherwise the texts go back to the
    /// selections, coloured by whether they are right.
    /// </summary>
    public void SoloShowButtonPressed()
    {
        if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected) //ShowAll
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;

            // A DragAndDropAcceptMultipleAnswers on slot 0 takes priority over finalForm; for
            // example, correctID 2 with additionalCorrectAnswer 5 shows ListA[2] + " / " +
            // ListA[5] in slot 0 and the same pattern from list B in slot 1.
            if (slots[0].GetComponent<DragAndDropAcceptMultipleAnswers>())
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().correctID] + " / " + dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().correctID] + " / " + dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
            }
            else if (slots[0].GetComponent<DragAndDropSlot>().finalForm == string.Empty)
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().correctID];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().correctID];
            }
            else
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[0].GetComponent<DragAndDropSlot>().finalForm;
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[1].GetComponent<DragAndDropSlot>().finalForm;
            }
            return;

        }
        else if (dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID] == dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().correctID])
        {
            // The test above compares list A strings rather than ids, so a different id with
            // identical text counts as correct; only slot 0 is tested.
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.green;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.green;
        }
        else
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
        }

        // Both colour branches fall through to here, so the texts always return to the player's
        // selections.
        slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID];
        slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().selectedID];
    }




    /// <summary>
    /// Unlike SoloShowButtonPressed, a non-empty finalForm on slot 0 wins here, and the "correct /
    /// additional" format is used only when includeMeInShowAll is set. Slot 0's components pick the
    /// branch for both slots, so slot 1 must carry the same components.
    /// </summary>
    public void AllShowButtonPressed()
    {
        slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
        slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;

        if (slots[0].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[0].GetComponent<DragAndDropSlot>().finalForm;
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[1].GetComponent<DragAndDropSlot>().finalForm;
        }
        else if (slots[0].GetComponent<DragAndDropAcceptMultipleAnswers>())
        {
            if (slots[0].GetComponent<DragAndDropAcceptMultipleAnswers>().includeMeInShowAll)
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().correctID] + " / " + dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().correctID] + " / " + dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];

            }
            else
            {
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().correctID];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().correctID];
            }
        }
        else
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().correctID];
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().correctID];
        }
    }

    /// <summary>
    /// Forwards the clicked slot to dragAndDropLogic unchanged.
    /// </summary>
    public void SlotClicked(DragAndDropSlot slotScript)
    {
        dragAndDropLogic.DragSlotClicked(slotScript);
    }

    public void DissableAllSlots()
    {
        // Walks the whole array, skipping null entries instead of indexing 0 and 1 directly.
        for(int i = 0; i < slots.Length; i++)
        {
            if(slots[i] != null)
            {
                slots[i].GetComponent<DragAndDropSlot>().DissableSlot();
            }
        }
    }


    /// <summary>
    /// A selectedID of -1 marks an empty slot; ID indexes slots, so it must be 0 or 1.
    /// </summary>
    public bool SlotIsEmpty(int ID)
    {
        if (slots[ID].GetComponent<DragAndDropSlot>().selectedID == -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Slot 0's selectedID decides the path for the pair. If it is empty, both texts are cleared
    /// and both slots re-enabled. Otherwise the button behind slot 0's selection is grayed first,
    /// then the pair is re-checked or restored depending on whether the check button was selected.
    /// </summary>
    public void RevertingASlot(int ID)
    {
        if (slots[0].GetComponent<DragAndDropSlot>().selectedID == -1)
        {
            slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            slots[0].GetComponent<DragAndDropSlot>().EnableSlot();
            slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            slots[1].GetComponent<DragAndDropSlot>().EnableSlot();
        }
        else
        {
            if (dragAndDropLogic.ThereCanBeOnlyOne == true)
            {
                dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[0].GetComponent<DragAndDropSlot>().selectedID]);
            }
            else if (dragAndDropLogic.buttonUsageCounter[slots[0].GetComponent<DragAndDropSlot>().selectedID] == dragAndDropLogic.numberOfSlots)
            {
                dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[0].GetComponent<DragAndDropSlot>().selectedID]);
            }
            //Revert already selected button
            if (soloCheckButton.GetComponent<SoloCheckButton>().isSelected) //If is previously selected
            {
                // Only a pair that has a toggle is re-checked; a checked pair without one is left
                // unchanged. Check recolours the texts from the current selections and resets the
                // toggle if it was wrong.
                if (soloCheckCorrectButton) //If Combined group
                {
                    if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
                    {
                        Check(soloCheckButton);
                        soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                        soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                        
                    }
                    else
                    {
                        Check(soloCheckButton);
                        
                    }

                    if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
                    {
                        AllShowButtonPressed();
                    }
                }

                
            }
            else
            {
                // Same restore steps as UnCheck, but soloCheckButton.isSelected and the toggle are
                // left as they are.
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsA[slots[0].GetComponent<DragAndDropSlot>().selectedID];
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtonsB[slots[1].GetComponent<DragAndDropSlot>().selectedID];
                slots[0].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
                slots[1].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
                slots[0].GetComponent<DragAndDropSlot>().EnableSlot();
                slots[1].GetComponent<DragAndDropSlot>().EnableSlot();
                soloCheckButton.GetComponent<SoloCheckButton>().ChangeToCheckBlue();

                if (dragAndDropLogic.ThereCanBeOnlyOne)
                {
                    dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[0].GetComponent<DragAndDropSlot>().selectedID]);
                    dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[0].GetComponent<DragAndDropSlot>().selectedID]);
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
