/*
 * Handles selection for a text panel on the whiteboard, working by child index. Child 0 holds the
 * shown TMP_Text, child 1 its TMP_InputField, and children 1 to 4 are the controls. SelectedItem
 * clears other selections and text-box assistants, shows all four controls and registers this
 * panel as the selected text panel. It also points the tagged DrawTextController at this panel's
 * text and input. Deactivate hides all four controls; DeSelect hides only children 2 and 3.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DeactivateTextPanelContols : MonoBehaviour
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;
    public void Deactivate()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(false);
    }

    public void Awake()
    {
        // Both references are looked up again on each Awake, overwriting any values set in the
        // inspector.
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    
    public void DeSelect()
    {
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
    }
    public void Activate()
    {
        transform.GetChild(4).gameObject.SetActive(true);
    }

    public void SelectedItem()
    {
        whiteboardInteraction.DeselectAll();
        whiteboardInteraction.DeactivateAllTextBoxAssistants();
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(true);
        
        whiteboardInteraction.SelectedTextPanel = gameObject;
        
        // Marks secondary panel index 2 as last opened, so SecondaryPanels needs at least three
        // entries.
        whiteboardInteraction.LastPanelOpened = whiteboardInteraction.SecondaryPanels[2];
        whiteboardInteraction.DeselectTheMouseButton();
        // Looked up by tag on every selection, so an object tagged DrawTextController must exist.
        DrawTextController drawTextController = GameObject.FindGameObjectWithTag("DrawTextController").GetComponent<DrawTextController>();
        drawTextController.myText = transform.GetChild(0).GetComponent<TMP_Text>();
        drawTextController.myInput = transform.GetChild(1).GetComponent<TMP_InputField>();

        if (!gameMaster.isWhiteboardPanelVisible)
        {
            gameMaster.ToggleWhiteboardPanel();
        }
    }
}
