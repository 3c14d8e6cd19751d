/*
 * Tick button for a multiple-sentence exercise. A click toggles it between the default and
 * selected sprites and reports its ID to tickMultipleSentencesComponent. The SetTo methods let the
 * exercise paint the result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class FourStateTickButtonMultipleTickSentences : MonoBehaviour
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

    //button image
    public CanvasRenderer myRenderer;

    //For the Reveal Answers
    public TickMultipleSentenceLogic ModuleLogic;

    public TickMultipleSentencesComponent tickMultipleSentencesComponent;


    public GameObject ShowButton;



    public void ButtonClicked()
    {
        ChangeButtonState();

        tickMultipleSentencesComponent.ButtonPressed(ID);
    }

    public void ChangeButtonState()
    {
        isSelected = !isSelected;
        if (isSelected)
        {
            myRenderer.GetComponent<Image>().sprite = selected;

        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = defaultIcon;
        }

    }


    /// <summary>
    /// When isPressed is true the button shows the correct sprite; otherwise it falls back to the
    /// selected sprite, which SetToWrong and SetToDefault also use as their false case.
    /// </summary>
    public void SetToCorrect(bool isPressed)
    {

        if (isPressed)
        {

            myRenderer.GetComponent<Image>().sprite = correct;

        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = selected;

        }

    }

    public void SetToWrong(bool isPressed)
    {
        if (isPressed)
        {
            myRenderer.GetComponent<Image>().sprite = wrong;
        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = selected;
        }

    }

    /// <summary>
    /// With isPressed true this shows defaultIcon. None of the SetTo methods change isSelected, so
    /// a later click still toggles from the earlier value.
    /// </summary>
    public void SetToDefault(bool isPressed)
    {
        if (isPressed)
        {
            myRenderer.GetComponent<Image>().sprite = defaultIcon;
        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = selected;
        }
    }
}
