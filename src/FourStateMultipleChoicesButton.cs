using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum MCChoice { None , Selected, Correct, Wrong }
public class FourStateMultipleChoicesButton : MonoBehaviour, IPointerDownHandler
{
    public int ID;

    public Sprite defaultIcon;
    public Sprite selected;
    public Sprite correct;
    public Sprite wrong;

    
    public bool isSelected = false;
    public CanvasRenderer myRenderer;

    public MultipleChoiceLogic multipleChoiceLogic;
    public MultipleChoiceComponent multipleChoiceComponent;
	

	public void ButtonClicked()
	{
		// While the check or show-all toggle is on, choices are frozen and the active button
		// complains instead.
		if (multipleChoiceLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().isToggleOn())
		{
			multipleChoiceLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().Complain();
			return;

		}
		else if (multipleChoiceLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().isToggleOn())
		{
			multipleChoiceLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().Complain();

			return;
		}
			

		ChangeButtonState();
		multipleChoiceComponent.ChoiceButtonPressed();
	}

    public void ChangeButtonState()
    {
        // The selected flag is flipped and the icon chosen to match; SetTo methods change only the
        // sprite, not isSelected.
        isSelected = !isSelected;
           
        if (isSelected == true)
            myRenderer.GetComponent<Image>().sprite = selected;
        else
            myRenderer.GetComponent<Image>().sprite = defaultIcon;
    }

    public void SetToCorrect()
    {
        myRenderer.GetComponent<Image>().sprite = correct;
    }

    public void SetToWrong()
    {
        myRenderer.GetComponent<Image>().sprite = wrong;
    }

    public void SetToSelected()
    {
        myRenderer.GetComponent<Image>().sprite = selected;
    }

    public void SetToDefault()
    {
        myRenderer.GetComponent<Image>().sprite = defaultIcon;
    }

    public void EnableButton()
    {
        this.GetComponent<Image>().raycastTarget = true;
    }

    public void DissableButton()
    {
        this.GetComponent<Image>().raycastTarget = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
		// A checked question keeps its answers until it is unchecked (Show All disables every
		// option). An unanswered one can still be answered while the page check is on, so
		// ButtonClicked's guard is not used. The component is notified before the state flips here,
		// so single-answer mode clears the earlier pick first.
		if (multipleChoiceComponent.soloCheckButton.isSelected) return;
		multipleChoiceComponent.ChoiceButtonPressed();
		ChangeButtonState();

	}
}
