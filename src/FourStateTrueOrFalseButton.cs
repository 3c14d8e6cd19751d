using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/**
 * Just a script for an functionality of a button with with three different states
 * 
 * Default=The button can be pressed, 
 * Selected=The button has been pressed, but the answers are hidden, 
 * Revealed=the answers and check button has benn pressed so we were able to identify whether the button is correct or not.
 * 
 * */
public class FourStateTrueOrFalseButton : MonoBehaviour,IPointerDownHandler
{

    //button id
    public int ID;

    //Images sprites to cycle between
    public Sprite defaultIcon;
    public Sprite selected;
    public Sprite correct;
    public Sprite wrong;

    //bool to cycle between
    public bool isSelected;

    //For the Reveal Answers
    public TrueOrFalseComponent trueOrFalseComponent;


    public void ButtonClicked()
    {

        ChangeButtonState();

        trueOrFalseComponent.ButtonPressed(gameObject);
       
    }

    public void ChangeButtonState()
    {
        isSelected = !isSelected;
        if (isSelected)
        {
            GetComponent<Image>().sprite = selected;

        }
        else
        {
            GetComponent<Image>().sprite = defaultIcon;
        }

    }


    /// <summary>
    /// Only the sprite changes here; isSelected keeps whatever it was.
    /// </summary>
    public void SetToCorrect()
    {

            GetComponent<Image>().sprite = correct;
    }

    public void SetToWrong()
    {

            GetComponent<Image>().sprite = wrong;
        

    }

    /// <summary>
    /// Unlike ChangeButtonState, these set isSelected outright, so calling them twice gives the
    /// same result.
    /// </summary>
    public void SetToSelected()
    {
        isSelected = true;
        GetComponent<Image>().sprite = selected;
    }

    public void SetToDefault()
    {
        isSelected = false;
        GetComponent<Image>().sprite = defaultIcon;
        
    }

    public void EnableButton()
    {
        GetComponent<Image>().raycastTarget = true;
    }

    /// <summary>
    /// Turning raycastTarget off stops OnPointerDown from being reached, so the button no longer
    /// reacts to clicks.
    /// </summary>
    public void DissableButton()
    {
        GetComponent<Image>().raycastTarget = false;
    }

    /// <summary>
    /// Reacts on pointer down instead of on click, so a press counts even if the pointer is
    /// released somewhere else.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        ButtonClicked();
    }
}
