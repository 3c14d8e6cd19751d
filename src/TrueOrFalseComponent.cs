/*
 * Runs one true-or-false question: it tracks which of the two answer buttons is picked, grades
 * that pick against isTrue, and keeps a per-question check button and an optional show-correct
 * toggle in step with it. ButtonPressed records the pick. CheckButtonPressed then calls SoloCheck,
 * which locks both buttons and paints the pick correct or wrong; pressing check again undoes this.
 * MassCheck does the same grading for a bulk check, and ShowCorrectOnly with RevertFromMassShowAll
 * serve a reveal-all mode and its restore. lastSelectedButton is the state they all read, and
 * after selection or solo-check changes the owning TrueOrFalseLogic re-evaluates its check button.
 */
using UnityEngine;

public class TrueOrFalseComponent : MonoBehaviour
{
    /// <summary>
    /// Answer key: true means TrueButton is the right pick, false means FalseButton is.
    /// </summary>
    public bool isTrue = true;

    public GameObject TrueButton;
    public GameObject FalseButton;

    public SoloCheckButton soloCheckButton;
    public OrangeBlueToggleButton ShowCorrect;

    public TrueOrFalseLogic trueOrFalseLogic;

    /// <summary>
    /// Null while nothing is picked; otherwise the object last passed to ButtonPressed, expected to
    /// be TrueButton or FalseButton.
    /// </summary>
    public GameObject lastSelectedButton;

    public Color showColor;

    public void ButtonPressed(GameObject buttonPressed)
    {
        // Pressing the already selected button deselects it; pressing the other one resets the
        // previous button to default and moves the selection. Only the previous button is reset
        // here; the pressed button's own look is not set by this method.
        if (lastSelectedButton != null)
        {
            if (lastSelectedButton == buttonPressed)
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();
                lastSelectedButton = null;
            }
            else
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();
                lastSelectedButton = buttonPressed;
            }
        }
        else
        {
            lastSelectedButton = buttonPressed;
        }

        // The check button's enabled state is updated from the new selection before
        // TrueOrFalseLogic re-evaluates.
        EnableOrDisableSoloCheckButton();
        trueOrFalseLogic.ReEvaluateTheStateOfTheUICheckButton();
    }

    /// <summary>
    /// The check button is enabled only while an answer is picked, so a solo check cannot start
    /// with nothing selected.
    /// </summary>
    public void EnableOrDisableSoloCheckButton()
    {
        if (lastSelectedButton == null)
        {
            soloCheckButton.DisableSmallButton();
        }
        else
        {
            soloCheckButton.EnableSmallButton();
        }
    }

    /// <summary>
    /// Marks the key answer correct and resets the other one, whatever the user picked.
    /// </summary>
    public void ShowCorrectOnly()
    {
        if (isTrue)
        {
            TrueButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
            FalseButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();
        }
        else
        {
            FalseButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
            TrueButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();
        }
    }

    public void EnableAllSlots()
    {
        TrueButton.GetComponent<FourStateTrueOrFalseButton>().EnableButton();
        FalseButton.GetComponent<FourStateTrueOrFalseButton>().EnableButton();
    }

    public void DissableAllSlots()
    {
        TrueButton.GetComponent<FourStateTrueOrFalseButton>().DissableButton();
        FalseButton.GetComponent<FourStateTrueOrFalseButton>().DissableButton();
    }

    /// <summary>
    /// Returns true when nothing is picked, so an unanswered question does not count as wrong.
    /// Otherwise it marks the check button selected, locks both answers, paints the pick and the
    /// check button, and returns whether the pick matches isTrue. Example: isTrue is false and
    /// FalseButton is picked, so the else branches give SetToCorrect and a return of true.
    /// </summary>
    public bool MassCheck()
    {
        if (lastSelectedButton == null)
        {
            return true;
        }
        soloCheckButton.isSelected = true;

        TrueButton.GetComponent<FourStateTrueOrFalseButton>().DissableButton();
        FalseButton.GetComponent<FourStateTrueOrFalseButton>().DissableButton();

        if (isTrue)
        {
            if (lastSelectedButton == TrueButton)
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
                soloCheckButton.ChangeToCorrect();

                return true;
            }
            else
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToWrong();
                soloCheckButton.ChangeToWrong();

                return false;
            }
        }
        else
        {
            if (lastSelectedButton == TrueButton)
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToWrong();
                soloCheckButton.ChangeToWrong();

                return false;
            }
            else
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
                soloCheckButton.ChangeToCorrect();

                // Of the two correct branches, only this one, where the key is false, activates
                // the show-correct toggle.
                if (ShowCorrect != null)
                {
                    ShowCorrect.gameObject.SetActive(true);
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Flipping isSelected lets one button both check and un-check; SoloCheck then applies the new
    /// state with sound.
    /// </summary>
    public void CheckButtonPressed()
    {
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        SoloCheck(true);
    }

    /// <summary>
    /// Both branches dereference lastSelectedButton, so a selection must exist when this runs. When
    /// selected, it grades the same way MassCheck does and reports the result to PlaySound. When
    /// unselected, it restores the pick's selected look and the blue check button, and unlocks both
    /// answers.
    /// </summary>
    public void SoloCheck(bool makeSound)
    {
        if (soloCheckButton.isSelected)
        {
            bool isRight;

            TrueButton.GetComponent<FourStateTrueOrFalseButton>().DissableButton();
            FalseButton.GetComponent<FourStateTrueOrFalseButton>().DissableButton();

            if (isTrue)
            {
                if (lastSelectedButton == TrueButton)
                {
                    lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
                    soloCheckButton.ChangeToCorrect();
                    isRight = true;
                }
                else
                {
                    lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToWrong();
                    soloCheckButton.ChangeToWrong();
                    isRight = false;
                }
            }
            else
            {
                if (lastSelectedButton == TrueButton)
                {
                    lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToWrong();
                    soloCheckButton.ChangeToWrong();
                    isRight = false;
                }
                else
                {
                    lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
                    soloCheckButton.ChangeToCorrect();

                    if (ShowCorrect != null)
                    {
                        ShowCorrect.gameObject.SetActive(true);
                    }
                    isRight = true;
                }
            }

            // RevertFromMassShowAll passes false so it can restore a checked state without a
            // sound.
            if (makeSound)
            {
                trueOrFalseLogic.PlaySound(isRight);
            }
        }
        else
        {
            lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToSelected();
            soloCheckButton.ChangeToCheckBlue();

            TrueButton.GetComponent<FourStateTrueOrFalseButton>().EnableButton();
            FalseButton.GetComponent<FourStateTrueOrFalseButton>().EnableButton();

            if (ShowCorrect != null)
            {
                ShowCorrect.gameObject.SetActive(false);

                if (ShowCorrect)
                {
                    // If the toggle was on when the check is undone, it is turned back to blue and
                    // off, and its ShowAndHide is toggled once to reverse the reveal.
                    if (ShowCorrect.GetComponent<OrangeBlueToggleButton>().isSelected)
                    {
                        ShowCorrect.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                        ShowCorrect.GetComponent<OrangeBlueToggleButton>().isSelected = false;

                        if (ShowCorrect.GetComponent<ShowAndHide>())
                        {
                            ShowCorrect.GetComponent<ShowAndHide>().ShowHide();
                        }
                    }
                }
            }
        }

        trueOrFalseLogic.ReEvaluateTheStateOfTheUICheckButton();
    }

    /// <summary>
    /// Assumes ShowCorrect is assigned and carries a ShowAndHide; the toggle's current isSelected
    /// decides whether to show or hide.
    /// </summary>
    public void ShowCorrectButtonPressed()
    {
        if (ShowCorrect.isSelected)
        {
            SoloShowCorrect();
        }
        else
        {
            SoloHideCorrect();
        }
    }

    public void SoloShowCorrect()
    {
        ShowCorrect.GetComponent<ShowAndHide>().Show();
    }

    public void SoloHideCorrect()
    {
        ShowCorrect.GetComponent<ShowAndHide>().Hide();
    }

    /// <summary>
    /// Clears the show-all look, then rebuilds the user's state. With a pick, it re-enables the
    /// check button and either replays the check silently, if it was checked, or unlocks the
    /// answers and re-highlights the pick. Without a pick, it only unlocks the answers.
    /// </summary>
    public void RevertFromMassShowAll()
    {
        TrueButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();
        FalseButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();

        if (lastSelectedButton != null)
        {
            soloCheckButton.EnableSmallButton();

            if (soloCheckButton.isSelected)
            {
                SoloCheck(false);
            }
            else
            {
                EnableAllSlots();
                if (lastSelectedButton != null)
                {
                    lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToSelected();
                }
            }
        }
        else
        {
            EnableAllSlots();
        }

        // Hides the revealed content unless the toggle is currently on.
        if (ShowCorrect != null)
        {
            if (!ShowCorrect.isSelected)
            {
                if (ShowCorrect.GetComponent<ShowAndHide>())
                {
                    ShowCorrect.GetComponent<ShowAndHide>().Hide();
                }
            }
        }
    }
}
