/*
 * Receives pointer down, up and drag events on this UI element and does nothing with them.
 * Implementing IDragHandler still makes the event system send drags here.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DeleteMeTracker : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
   
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        
    }
}
