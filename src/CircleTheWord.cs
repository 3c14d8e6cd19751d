/*
 * Makes one word slot selectable by pointer press and colours it for the circle exercise,
 * reporting each change to its CircleComponent. Presses are ignored while the check button is
 * selected. The other methods are called by the component to show graded, correct-only or plain
 * states and to switch the slot's raycast target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CircleTheWord : MonoBehaviour, IPointerDownHandler {

    public bool isCorrect;
    public bool isSelected;

    private Color ValrirexBlue = new Color(0, 0.4f, 0.8f, 1);
    private Color ValrirexGreen = new Color(0, 0.8f, 0, 1);

    public CircleComponent circleComponent;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!circleComponent.soloCheckButton.isSelected)
        {
            // With exactly two slots, pressing one deselects the other and toggles itself, so at
            // most one is selected and pressing the selected one leaves neither selected. The
            // early return skips the thereCanBeOnlyOne path.
            if (circleComponent.Slots.Count == 2)
            {
                if (circleComponent.Slots[0].gameObject == this.gameObject)
                {
                    circleComponent.Slots[1].GetComponent<Image>().color = Color.clear;
                    circleComponent.Slots[1].GetComponent<CircleTheWord>().isSelected = false;
                }
                    else
                {
                    circleComponent.Slots[0].GetComponent<CircleTheWord>().isSelected = false;
                    circleComponent.Slots[0].GetComponent<Image>().color = Color.clear;
                }

                isSelected = !isSelected;

                if (isSelected)
                {
                    GetComponent<Image>().color = ValrirexBlue;
                }
                else
                {
                    GetComponent<Image>().color = Color.clear;

                }
                circleComponent.SlotClicked();

                return;
            }

            // When circleLogic.thereCanBeOnlyOne is set, the other slots are cleared first.
            if (circleComponent.circleLogic.thereCanBeOnlyOne)
            {
                circleComponent.ResetAllSlots(this);
            }

            isSelected = !isSelected;

            if (isSelected)
            {
                GetComponent<Image>().color = ValrirexBlue;
            }
            else
            {
                GetComponent<Image>().color = Color.clear;

            }
            circleComponent.SlotClicked();
        }
        
    }

    public void VisualizeResult()
    {
        if (isCorrect)
        {
            GetComponent<Image>().color = ValrirexGreen;
        }
        else
        {
            GetComponent<Image>().color = Color.red;
        }
    }

    /// <summary>
    /// Marks correct slots green regardless of what was selected, and disables further presses.
    /// </summary>
    public void ShowOnlyCorrect()
    {
        DissableSlots();
        
        if(isCorrect)
        {
            GetComponent<Image>().color = ValrirexGreen;
        }
        else
        {
            GetComponent<Image>().color = Color.clear;
        }
 
    }

    /// <summary>
    /// Restores the colours that Check gives: green or red for selected slots and clear for the
    /// rest.
    /// </summary>
    public void RevertToChecked()
    {
        if(isSelected)
        {
            if(isCorrect)
            {
                GetComponent<Image>().color = ValrirexGreen;
            }
            else
            {
                GetComponent<Image>().color = Color.red;
            }
            
        }
        else
        {
            GetComponent<Image>().color = Color.clear;
        }
    }

    public void SetToClear()
    {
        GetComponent<Image>().color = Color.clear;
    }

    public void DissableSlots()
    {
        GetComponent<Image>().raycastTarget = false;
    }
    /// <summary>
    /// Re-enables presses only while the check button is off, so calling it during a graded view
    /// does nothing.
    /// </summary>
    public void EnableSlots()
    {
        if(!circleComponent.soloCheckButton.isSelected)
        {
            GetComponent<Image>().raycastTarget = true;
        }
        
    }

}
