/*
 * Handles selection for a peek or hide panel on the whiteboard. Awake finds the tagged GameMaster
 * and its WhiteboardInteraction. SelectedItem clears other selections, switches the whiteboard to
 * the mouse cursor with no brush and shows the panel's controls. DeSelect hides children 2 and 3.
 * All child access is by index, so the panel's hierarchy order must match.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeactivatePeekANDHidePanels : MonoBehaviour
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;
    /// <summary>
    /// When false, Deactivate turns raycasting back on for the first four images under child 0;
    /// when true, Deactivate does nothing.
    /// </summary>
    public bool isHideComponent = true;
    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }

    public void Deactivate()
    {
        if (!isHideComponent)
        {
            transform.GetChild(0).GetChild(0).GetComponent<Image>().raycastTarget = true;
            transform.GetChild(0).GetChild(1).GetComponent<Image>().raycastTarget = true;
            transform.GetChild(0).GetChild(2).GetComponent<Image>().raycastTarget = true;
            transform.GetChild(0).GetChild(3).GetComponent<Image>().raycastTarget = true;
        }
    }

    public void DeSelect()
    {
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
    }
    public void Activate()
    {
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        // Activate shows only children 1 and 2, leaving child 3 as it is, then calls
        // CloseLastOpenPanel.
        whiteboardInteraction.CloseLastOpenPanel(false);
    }

    public void SelectedItem()
    {
        
        whiteboardInteraction.DeselectAll();
        whiteboardInteraction.DeselectTheLastButtonSelection();
        whiteboardInteraction.whiteboardCursor = WhiteboardCursors.mouse;
        whiteboardInteraction.myDrawable.SetBrushToNothing();
        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(3).gameObject.SetActive(true);
        // Selecting an item also brings up the whiteboard panel if it is not already visible.
        if (!gameMaster.isWhiteboardPanelVisible)
        {
            gameMaster.ToggleWhiteboardPanel();
        }
    }
   
}
