/*
 * Catches scroll-wheel events on its object and ignores them, so parent scroll handlers do not
 * receive them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollableObject : MonoBehaviour, IScrollHandler
{
    public Scrollbar myScrollbar;
    public void OnScroll(PointerEventData eventData)
    {       
    }
}
