using UnityEngine;
using UnityEngine.EventSystems;

public class MoreThanOneClickWhiteboardButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public WhiteboardInteraction whiteboardInteraction;
    /// <summary>
    /// When true, a press clears the brush, resets the cursor and deselects the previously used
    /// button.
    /// </summary>
    public bool DeselectPreviousButton = true;
    //If the button deselects the last button that was used when clicked
    public bool dontDeselectMouse;
    public void OnPointerDown(PointerEventData eventData)
    {
        if (DeselectPreviousButton == true)
        {
            whiteboardInteraction.myDrawable.SetBrushToNothing();
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            // The parent must carry a WhiteBoardPanelManager.
            transform.parent.GetComponent<WhiteBoardPanelManager>().DeselectLastUsedButton(dontDeselectMouse);
        }        
    }

    //Incriase button  size when hovering above
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Enlarges the button by 10% while hovered.
        transform.localScale = Vector3.one * 1.10f;
    }
    //Revert back to normal scale
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }
}
