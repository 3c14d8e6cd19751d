using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Shows the hand cursor while the pointer is over this object, and the default cursor when it leaves.
/// </summary>
public class HandCursor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
}
