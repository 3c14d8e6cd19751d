/*
 * Gives a hide panel on the whiteboard the same drag, fade and cursor handling as the text boxes.
 * A press in Painting selects the panel, closes the last open secondary panel and activates the
 * drawing areas. A press in Module clears the mouse button and all selections and switches to
 * Painting. It then records this object as WhiteboardInteraction's selected hide panel. Outside
 * Painting, hovering shows the finger cursor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Values count from 0 in declared order: Zoom 0, Drawing 1, Stickers 2, Text 3.
/// </summary>
public enum WhiteboarPanels { Zoom, Drawing, Stickers, Text }
public class DraggableHidePanel : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerUpHandler
{
    public LastStateHand myLastState = LastStateHand.outside;


    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    private bool clearEffectInAction;

    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            // Follows the pointer's movement since the previous drag event.
            this.transform.position += (Vector3)eventData.delta;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            GetComponent<DeactivatePeekANDHidePanels>().SelectedItem();
            whiteboardInteraction.DeselectTheLastButtonSelection();
            // Passing false to CloseLastOpenPanel closes the panel left open before this
            // selection.
            whiteboardInteraction.CloseLastOpenPanel(false);
            whiteboardInteraction.ActivateTheDrawingAreas();
            
        }
        else if (gameMaster.VisibleWindow == VisibleWindows.Module)
        {
            whiteboardInteraction.DeselectTheMouseButton();
            // Selections are cleared before the window switches, so none stays active in Painting.
            whiteboardInteraction.DeselectAll();
            gameMaster.VisibleWindow = VisibleWindows.Painting;
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            GetComponent<DeactivatePeekANDHidePanels>().SelectedItem();
            whiteboardInteraction.ActivateTheDrawingAreas();
            // Only the Module path records the selected hide panel.
            whiteboardInteraction.SelectedHidePanel = this.gameObject;

        }
    }
    public void ChangeToGrab()
    {
        gameMaster.ChangeToGrab();
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            if (whiteboardInteraction.whiteboardCursor == WhiteboardCursors.pen || whiteboardInteraction.whiteboardCursor == WhiteboardCursors.marker || whiteboardInteraction.whiteboardCursor == WhiteboardCursors.eraser)
            {
                // Any held mouse button while a drawing tool enters means a stroke is passing over
                // the panel.
                if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
                {
                    // Fades to 0.15 alpha over 0.2 seconds and marks the fade so that exit undoes
                    // it.
                    LeanTween.alpha(this.GetComponent<RectTransform>(), 0.15f, 0.2f).setEaseInCubic();
                    clearEffectInAction = true;
                }
                else
                    gameMaster.ChangeToGrab();

            }
            else
                gameMaster.ChangeToGrab();
            
        }
        else
        {
            // Outside Painting the finger cursor is shown, with no tool check.
            CursorControllerStatic.CursorToFinger();
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;
            if (whiteboardInteraction.whiteboardCursor == WhiteboardCursors.mouse)
            {

                CursorControllerStatic.CursorToDefault();
            }
            else
            {
                whiteboardInteraction.ChangeTheCursor();
                // Restores alpha only if a stroke faded the panel on entry.
                if (clearEffectInAction)
                {
                    clearEffectInAction = false;
                    // A duration of 0 applies full alpha at once.
                    LeanTween.alpha(this.GetComponent<RectTransform>(), 1f, 0f);
                }
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            gameMaster.ChangeToGrab();
        }

    }
}
