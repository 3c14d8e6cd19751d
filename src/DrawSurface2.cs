/*
 * Forwards pointer events from one drawing panel to the shared Drawable2, tagged with this panel's
 * PanelID. Scrolling moves Drawable2's scrollbar by 10% of its current value. For example, 0.5
 * becomes 0.55 up or 0.45 down. A value of 0 stays 0, because the step is proportional.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrawSurface2 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IScrollHandler
{

    public int PanelID;
    public FreeDraw.Drawable2 drawable2;
    

    

    
    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        drawable2.BrushDown(PanelID);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        drawable2.PenEnteredNewArea(PanelID);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        drawable2.PenExitedArea(PanelID);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // BrushUp takes no panel id, so releasing over any panel ends the stroke.
        drawable2.BrushUp();
    }
    public void OnScroll( PointerEventData eventData)
    {
      

        if (eventData.scrollDelta.y > 0)
        {
            drawable2.ScrollBar.value = Mathf.Clamp(drawable2.ScrollBar.value + (drawable2.ScrollBar.value * 0.1f),0, 1 );
        }
        else if (eventData.scrollDelta.y < 0)
        {
            drawable2.ScrollBar.value = Mathf.Clamp(drawable2.ScrollBar.value - (drawable2.ScrollBar.value * 0.1f), 0, 1);
        }
    }
}
