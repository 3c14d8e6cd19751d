/*
 * Steps a horizontal scrollbar by a tenth of its range per wheel notch. Scrolling up moves it
 * toward 0, and scrolling down (or a zero delta) moves it toward 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollWheelActivateHorizontalScrollBar : MonoBehaviour, IScrollHandler
{
    public Scrollbar scrollbar;
    public void OnScroll(PointerEventData eventData)
    {
        if (eventData.scrollDelta.y > 0)
        {
            // Near the end the value snaps to the limit instead of subtracting, so 0.05 becomes 0
            // rather than -0.05.
            if (scrollbar.value < 0.1)
            {
                scrollbar.value = 0;
            }
            else
            {
                scrollbar.value -= 0.1f;
            }
        }
        else
        {
            if (scrollbar.value > 0.9)
            {
                scrollbar.value = 1;
            }
            else
            {
                scrollbar.value += 0.1f;
            }
        }
    }
}
