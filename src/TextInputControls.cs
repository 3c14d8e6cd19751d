/*
 * Mirrors a TMP input field into a display text. On pointer down it re-enters editing only while
 * the game master shows the painting window: it deselects other whiteboard items, focuses the
 * input, switches on the parent's children at indexes 2 to 4 and opens whiteboard panel 2. Awake
 * finds the game master by tag before any pointer event arrives.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

public class TextInputControls : MonoBehaviour, IPointerDownHandler
{
    public TMP_Text myText;
    public TMP_InputField myInput;

    GameMaster gameMaster;
    WhiteboardInteraction whiteboardInteraction;
    
   public void EnterWasPressed()
   {

        myText.text = myInput.text;
        // Hides this object after committing the text, so pressing Enter ends editing.
        gameObject.SetActive(false);

   }

    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    

    public void OnPointerDown(PointerEventData eventData)
    {
        ReactivateInputField();
        whiteboardInteraction.OpenPanel(2, true);
    }


    public void ReactivateInputField()
    {
        // Looked up again if Awake has not set it yet.
        if(gameMaster==null)
        {
            gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        }

        if (gameMaster.VisibleWindow== VisibleWindows.Painting)
        {
            

            whiteboardInteraction.DeselectAllButText(transform.parent.gameObject);

            myInput.Select();
          
            myInput.ActivateInputField();

            transform.parent.transform.GetChild(2).gameObject.SetActive(true); 
         
            transform.parent.transform.GetChild(3).gameObject.SetActive(true);

            transform.parent.transform.GetChild(4).gameObject.SetActive(true);

            //turn on size tool
            //turn on color tool
            //turn on mask tool
        }
        
    }

    public void UpdateText()
    {
        myText.text = myInput.text;
    }
}
