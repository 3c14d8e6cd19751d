using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This scripts adds exit triggers to the notepad buttons.
/// When pressed it closes the last open panel.
/// </summary>
public class NotePadExitTriggers : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler, IPointerDownHandler
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Shows a finger cursor while hovering the exit area, and hands control back to the
        // whiteboard cursor on exit.
        CursorControllerStatic.CursorToFinger();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        whiteboardInteraction.ChangeTheCursor();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        whiteboardInteraction.CloseLastOpenPanel(true);    
    }
}
