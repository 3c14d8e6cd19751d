/*
 * Manages one multiple-choice question. The buttons and isCorrect lists are read index by index
 * together, and MultipleChoiceLogic decides whether several answers may be chosen. A press records
 * that an option was chosen, a solo check grades and colours the choices, and unchecking or
 * reverting a mass show-all redraws the buttons from their isSelected flags. Only questions with
 * three or more buttons use the show-correct toggle.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultipleChoiceComponent : MonoBehaviour
{
    public MultipleChoiceLogic multipleChoiceLogic;
    public List<FourStateMultipleChoicesButton> buttons = new List<FourStateMultipleChoicesButton>();
    public List<bool> isCorrect = new List<bool>();
    public bool oneOptionSelected;
    public SoloCheckButton soloCheckButton;
    public GameObject ShowCorrectButton;

    public void ShowCorrectOnly()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            if (isCorrect[i] == true)
            {
                buttons[i].SetToCorrect();
            }
            else
            {
                buttons[i].SetToDefault();
            }
        }
    }

    public bool SoloCheck(bool solo)
    {
        int mistakes = 0;
        // Multi-answer grading: every option whose selection differs from its correctness counts
        // as a mistake. A wrongly selected option turns wrong, but a missed correct option adds a
        // mistake without changing its look. Example: correct [T,F,T] with selected [T,T,F] marks
        // option 0 correct and option 1 wrong, and counts 2 mistakes.
        if (multipleChoiceLogic.allowMultipleAnswers == true)

        {
            // This loop counts over isCorrect but also indexes buttons, so both lists must have
            // the same length.
            for (int i = 0; i < isCorrect.Count; i++)
            {
                if (isCorrect[i] == buttons[i].isSelected)
                {
                    if (isCorrect[i] == true)
                    {
                        buttons[i].SetToCorrect();
                    }

                }
                else
                {
                    mistakes++;
                    if (isCorrect[i] != true)
                    {
                        buttons[i].SetToWrong();
                    }
                }
            }
        }

        if (multipleChoiceLogic.allowMultipleAnswers == false)
        {
            // Single-answer grading disables every button and judges only the selected options, so
            // mistakes counts selected wrong options; unselected options go back to default.
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].DissableButton();
                if (buttons[i].isSelected == true)
                {
                    if (isCorrect[i] == true)
                    {
                        buttons[i].SetToCorrect();
                    }
                    else
                    {
                        mistakes++;
                        buttons[i].SetToWrong();
                    }
                }
                else
                {
                    buttons[i].SetToDefault();
                }

            }
        }
        if (mistakes == 0)
        {
            soloCheckButton.ChangeToCorrect();
            return true;
        }
        else
        {
            soloCheckButton.ChangeToWrong();

            // The show-correct toggle is shown reset to unselected and blue.
            if (buttons.Count >= 3)
            {
                ShowCorrectButton.SetActive(true);
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            }

            return false;
        }


    }
    public void UnCheck()
    {
        soloCheckButton.ChangeToCheckBlue();
        if (buttons.Count >= 3)
        {
            ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            ShowCorrectButton.SetActive(false);
        }
        for (int i = 0; i < buttons.Count; i++)
        {

            // Unchecking re-enables buttons that a single-answer check disabled, and restores the
            // plain selected or default look.
            buttons[i].EnableButton();

            if (buttons[i].isSelected == true)
            {
                buttons[i].SetToSelected();
            }
            else
            {
                buttons[i].SetToDefault();
            }
        }
    }

    public void ChoiceButtonPressed()
    {
        // In single-answer mode every currently selected option is cleared here.
        if (multipleChoiceLogic.allowMultipleAnswers == false)
        {
            DeselectThePreviousPressedButton();
        }

        // Only the first press on this question turns the check button blue and notifies
        // MultipleChoiceLogic; oneOptionSelected stays true after that.
        if (oneOptionSelected == false)
        {
            oneOptionSelected = true;
            soloCheckButton.ChangeToCheckBlue();
            multipleChoiceLogic.ChangeInSelectedButtons();
        }

    }

    public void SoloShowCorrectPressed(OrangeBlueToggleButton soloShowButton)
    {
        // The toggle's current state picks the view: when selected it shows the right answers,
        // otherwise the graded choices are redrawn.
        if (soloShowButton.isSelected == true)
        {
            ShowCorrectOnly();
        }
        else
        {
            RevertSoloShowAllToCheck();
        }
    }

    private void RevertSoloShowAllToCheck()
    {
        // Selected options turn correct or wrong according to isCorrect, and unselected options
        // turn default.
        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].isSelected == true)
            {
                if (isCorrect[i] == true)
                {
                    buttons[i].SetToCorrect();
                }
                else
                {
                    buttons[i].SetToWrong();
                }
            }
            else
            {
                buttons[i].SetToDefault();
            }
        }
    }

    public void SoloCheckPressed(SoloCheckButton soloCheckButton)
    {
        // The button's state flips before MultipleChoiceLogic is told. SoloCheck's true or false
        // result then picks the sound.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        multipleChoiceLogic.ChangeInSoloCheck();
        if (soloCheckButton.isSelected == true)
        {
            multipleChoiceLogic.PlaySound(SoloCheck(true));
        }
        else
        {
            UnCheck();
        }

    }

    public void DeselectThePreviousPressedButton()
    {
        // Clears both the look and the isSelected flag of every selected option.
        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].isSelected == true)
            {
                buttons[i].SetToDefault();
                buttons[i].isSelected = false;
            }
        }
    }

    public void RevertFromMassShowAll()
    {
        // A checked question gets its small check button back and shows the answers again only if
        // show-correct is on. An unchecked question gets the check button back only if an option
        // was chosen, then redraws its selections.
        if (soloCheckButton.isSelected == true)
        {
            soloCheckButton.EnableSmallButton();
            if (ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected == true)
            {
                ShowCorrectOnly();
            }
        }
        else
        {
            if (oneOptionSelected == true)
            {
                soloCheckButton.EnableSmallButton();
                soloCheckButton.ChangeToCheckBlue();
            }

            for (int i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].isSelected == true)
                {
                    buttons[i].SetToSelected();
                }
                else
                {
                    buttons[i].SetToDefault();
                }
            }
        }
    }

    public void DissableAllSlots()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].DissableButton();
        }
    }
    public void EnableAllSlots()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].EnableButton();
        }
    }

    public void DisplayBlueAndClearClickedSlots()
    {
        // Only the look is reset; the isSelected flags stay, so ActivateTheSelectedButtons can
        // restore them later.
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].SetToDefault();
        }
    }
    public void ActivateTheSelectedButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].EnableButton();

            if (buttons[i].isSelected == true)
            {
                buttons[i].SetToSelected();
            }
            else
            {
                buttons[i].SetToDefault();
            }
        }
    }
}
