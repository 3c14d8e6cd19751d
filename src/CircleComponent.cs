/*
 * Runs one circle-the-word exercise. Each CircleTheWord slot reports its clicks here, and this
 * component counts the selected slots, drives the shared check button and grades the selection.
 * Checking disables slot clicks and colours the selected slots green or red, while unchecking
 * restores the blue selections and re-enables clicks. An optional show-correct toggle switches
 * between the graded view and a view that marks only the correct slots. circleLogic is told about
 * every slot click and every check toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class CircleComponent : MonoBehaviour
{
    public int numberOfClickedSlots;
    public List<CircleTheWord> Slots = new List<CircleTheWord>();

    public List<int> middleindex = new List<int>();

    private Color ValrirexBlue = new Color(0, 0.4f, 0.8f, 1);

    public SoloCheckButton soloCheckButton;

    public GameObject ShowCorrectButton;

    public CircleLogic circleLogic;

    /// <summary>
    /// Recounts the selected slots from scratch on every click, so the count matches the slots'
    /// flags no matter how they were changed. The check button is enabled only when at least one
    /// slot is selected.
    /// </summary>
    public void SlotClicked()
    {
        numberOfClickedSlots = 0;

        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].isSelected)
            {
                numberOfClickedSlots++;
            }
        }

        if(numberOfClickedSlots > 0)
        {
            soloCheckButton.EnableSmallButton();
        }
        else
        {
            soloCheckButton.DisableSmallButton();
        }

        circleLogic.SlotInteraction();

    }

    public void CheckButtonPressed(SoloCheckButton soloCheckButton)
    {
        // The flag is flipped before UnCheck runs. This order matters because EnableSlots
        // re-enables clicks only while the check button is not selected.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        circleLogic.SoloCheckButtonInteraction(soloCheckButton.isSelected);


        if (soloCheckButton.isSelected)
        {
            circleLogic.PlaySound(Check());
        }
        else
        {
            UnCheck();
        }
    }

    /// <summary>
    /// Slot raycasts are switched off so the graded answer cannot be changed until it is unchecked.
    /// </summary>
    public bool Check()
    {

        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].DissableSlots();


            if (Slots[i].isSelected)
            {
                Slots[i].VisualizeResult();
            }
            else
            {
                Slots[i].SetToClear();
            }
        }
       
        if (AreTheSelectedCorrect())
        {
            soloCheckButton.ChangeToCorrect();
        }
        else
        {
            soloCheckButton.ChangeToWrong();
            // On a wrong answer the show-correct toggle appears, reset to blue and off.
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.SetActive(true);
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            }


        }


        return AreTheSelectedCorrect();
    }

    public void UnCheck()
    {
        DisplayBlueAndClearClickedSlots();

        if (numberOfClickedSlots == 0)
        {
            soloCheckButton.ChangeToCheckGray();
        }
        else
        {
            soloCheckButton.ChangeToCheckBlue();
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                ShowCorrectButton.SetActive(false);
            }


            for (int i = 0; i < Slots.Count; i++)
            {
                Slots[i].EnableSlots();
            }
        }
    }

    public void SoloShowCorrectOnly()
    {
       // ShowCorrectButton is read here without a null check, so it must be assigned wherever this
       // method is called.
       if (ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
        {
            for (int i = 0; i < Slots.Count; i++)
            {
                Slots[i].ShowOnlyCorrect();
            }
        }
        else
        {
            for (int i = 0; i < Slots.Count; i++)
            {
                Slots[i].RevertToChecked();
            }
        }
    }

    public void MassShowCorrectOnly()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].ShowOnlyCorrect();
        }
    }

    public void DissableAllSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].DissableSlots();   
        }
    }
    public void EnableAllSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].EnableSlots();
        }
    }


    /// <summary>
    /// Returns true only when the selected set equals the correct set. For example, with A correct,
    /// selecting A and B fails on B, and selecting nothing fails on A. With no slots at all it
    /// returns true.
    /// </summary>
    public bool AreTheSelectedCorrect()
    {
        bool allCorrect = true;

        for (int i = 0; i < Slots.Count; i++)
        {

            if(Slots[i].isSelected && !Slots[i].isCorrect)
            {
                allCorrect = false;
            }
            if (!Slots[i].isSelected && Slots[i].isCorrect)
            {
                allCorrect = false;
            }

            if(!allCorrect)
            {
                break;              
            }
        }

        return allCorrect;
    }

    /// <summary>
    /// This only matters while checked, where it swaps the graded colours back to the plain
    /// selection colours.
    /// </summary>
    public void RevertToSelected()
    {
        if(soloCheckButton.isSelected)
        {
            DisplayBlueAndClearClickedSlots();
        }

    }

    public void DisplayBlueAndClearClickedSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
           if(Slots[i].isSelected)
            {
                Slots[i].GetComponent<Image>().color = ValrirexBlue;
            }
            else
            {
                Slots[i].GetComponent<Image>().color = Color.clear;
            }
        }

    }

    public void ShowAllUnchecked()
    {

        if (soloCheckButton.isSelected)
        {
            // The toggle state is read before calling Check because Check turns the toggle off on
            // a wrong answer. The state is then switched back on and the correct-only view is
            // reapplied.
            bool showCorrect = ShowCorrectButton != null && ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected;
            Check();
            if(ShowCorrectButton != null)
            {
                if (showCorrect)
                {
                    ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = true;
                    ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
                    SoloShowCorrectOnly();
                }
            }            
        }
        else
        {
            UnCheck();
        }

    }

    /// <summary>
    /// Clears every slot's colour and deselects all slots except slotscript. That slot keeps its
    /// flag so the caller's toggle that follows decides its state: an already selected slot turns
    /// off, and an unselected one turns on.
    /// </summary>
    public void ResetAllSlots(CircleTheWord slotscript)
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].SetToClear();

            if (Slots[i] != slotscript)
            {
                Slots[i].isSelected = false;
            }

        }
    }

}
