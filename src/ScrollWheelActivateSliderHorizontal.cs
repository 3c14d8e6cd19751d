/*
 * Steps a Slider by 10% of its maxValue per wheel notch. Scrolling up lowers the value and snaps
 * it to 0 near the bottom; scrolling down raises it and snaps it to maxValue near the top.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollWheelActivateSliderHorizontal : MonoBehaviour, IScrollHandler
{
    public Slider mySlider;
    public void OnScroll(PointerEventData eventData)
    {
        float MaxValue = mySlider.maxValue;
        if (eventData.scrollDelta.y > 0)
        {
            // The ratio to maxValue picks the branch. With maxValue 200 and value 15, the ratio is
            // 0.075 < 0.1, so the value snaps to 0 instead of going to -5.
            if (mySlider.value / MaxValue < 0.1)
            {
                mySlider.value = 0;
            }
            else
            {
                mySlider.value -= MaxValue * 0.1f;
            }
        }
        else
        {
            if (mySlider.value / MaxValue > 0.9)
            {
                mySlider.value = MaxValue;
            }
            else
            {
                mySlider.value += MaxValue * 0.1f;
            }
        }
    }
}
