/*
 * Receives pointer-exit events and holds a UIDraggable reference, but its exit handler does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CheckOnExitIfWeNeedCursorOrHand : MonoBehaviour, IPointerExitHandler
{
    public UIDraggable uidraggable;


    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
