/*
 * Tick button for a true-sentence exercise that toggles between default and selected sprites and
 * reports its ID to ModuleLogic. It refuses clicks while the GameMaster's check or show-all toggle
 * is on. The SetTo methods paint results without changing isSelected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class FourStateTickButtonScr : MonoBehaviour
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
    public TickTheTrueSentenceLogic ModuleLogic;
    
    public GameObject ShowButton;
    


    public void ButtonClicked()
    {


        // Check is tested before show-all, so if both are on, only the check button complains;
        // either way the state is left as it was and ModuleLogic is not told.
        if (ModuleLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().isToggleOn())
        {
            ModuleLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().Complain();
            return;
        }
        else if (ModuleLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().isToggleOn())
        {
            ModuleLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().Complain();
            return;
        }

        // Toggling happens only after both guards pass.
        ChangeButtonState();

        ModuleLogic.ButtonPressed(ID);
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
    /// isPressed chooses between the result sprite and the selected sprite; with false,
    /// SetToCorrect, SetToWrong and SetToDefault all show the selected sprite.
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
