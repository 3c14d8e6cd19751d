/*
 * While the pointer is over this object the system cursor is reset to the default. On leaving, the
 * whiteboard is asked to reapply its cursor unless the pen cursor is active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeTheCursorWhenExitingTheWhiteboardPanel : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler {
    public WhiteboardInteraction whiteboardInteraction;

    public void OnPointerEnter(PointerEventData eventData)
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (whiteboardInteraction.whiteboardCursor != WhiteboardCursors.pen)
        {
            whiteboardInteraction.ChangeTheCursor();
        }
    }
}
