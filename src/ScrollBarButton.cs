/*
 * Steps a slider by a tenth of its maxValue on each press and shows the finger cursor while the
 * pointer is over the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollBarButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{

    public Slider mySlider;
    public bool AddToValue = true;
    GameMaster gameMaster;

    /// <summary>
    /// Both directions move the value by a tenth of maxValue and clamp at the ends.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {     
        float MaxValue = mySlider.maxValue;

        // When AddToValue is true the value moves down; when false it moves up. Example with
        // maxValue 10: 5 goes to 4, 0.5 goes to 0, and 0 stays 0; the other way, 5 goes to 6 and
        // 9.5 goes to 10.
        if (AddToValue)
        {
            if (mySlider.value > 0)
            {
                if (mySlider.value / MaxValue < .1)
                {
                    mySlider.value = 0;                    
                }
                else
                {
                    mySlider.value -= .1f * MaxValue;                   
                }            
            }
        }
        else
        {
            // Above nine tenths, the value is set straight to maxValue instead of adding a step.
            if (mySlider.value / MaxValue > .9)
            {
                mySlider.value = MaxValue;             
            }
            else
            {
                mySlider.value += .1f * MaxValue;              
            }
        }

    }

    public void Awake()
    {
        gameMaster = FindObjectOfType<GameMaster>();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
}
