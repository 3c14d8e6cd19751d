/*
 * Handles pointer events on a text box placed on the whiteboard. Most actions depend on
 * GameMaster's visible window. In Painting, a drag moves the box and a press selects it as the
 * current text panel and opens panel 2. In Module, a press first switches to Painting and
 * activates the drawing areas. If a pen, marker or eraser enters with a mouse button held, the box
 * fades so strokes behind it stay visible. Leaving the box restores full alpha and the tool
 * cursor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum LastStateHand { inside, outside }
public class DraggableDrawingText : MonoBehaviour,IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerUpHandler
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
            // Moves by the pointer's movement since the last drag event.
            this.transform.position += (Vector3)eventData.delta;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            whiteboardInteraction.NewSelectedTextPanel(this.gameObject);
            // The second child must carry TextInputControls, or this press throws.
            transform.GetChild(1).GetComponent<TextInputControls>().ReactivateInputField();
            whiteboardInteraction.OpenPanel(2, true);
            whiteboardInteraction.DeselectTheLastButtonSelection();
        }
        else if (gameMaster.VisibleWindow == VisibleWindows.Module)
        {
            whiteboardInteraction.DeselectTheMouseButton();
            // The window is switched before the cursor and panels change, so later pointer events
            // take the Painting branches.
            gameMaster.VisibleWindow = VisibleWindows.Painting;
            CursorControllerStatic.CursorToFinger();
            GetComponent<DeactivateTextPanelContols>().SelectedItem();
            whiteboardInteraction.ActivateTheDrawingAreas();
            whiteboardInteraction.SecondaryPanels[2].OpenMyPanel();
            whiteboardInteraction.OpenPanel(2, true);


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
                // Any of the left, right or middle buttons counts as a stroke in progress.
                if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
                {
                    // Fades to 0.15 alpha over 0.2 seconds.
                    LeanTween.alpha(this.GetComponent<RectTransform>(), 0.15f, 0.2f).setEaseInCubic();
                    clearEffectInAction = true;
                }
                else
                    gameMaster.ChangeToGrab();

            }
            else
                gameMaster.ChangeToGrab();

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
                // The flag is only set by a stroke entering, so exit restores alpha only after
                // that fade.
                if (clearEffectInAction)
                {
                    clearEffectInAction = false;
                    // A zero duration snaps straight back to full alpha.
                    LeanTween.alpha(this.GetComponent<RectTransform>(), 1f, 0f);
                }
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            // Sets the cursor back to the open grab hand after the grabbed state set on press.
            gameMaster.ChangeToGrab();
        }

    }
}
