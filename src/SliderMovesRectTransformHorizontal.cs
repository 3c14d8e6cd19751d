/*
 * Scrolls a wide RectTransform sideways with a horizontal slider and keeps the slider's range in
 * step with the canvas width. CanvasHasChanged starts one recalculation at a time. That coroutine
 * waits until the right mouse button is released, reads the canvas width, resizes the slider, and
 * sets maxValue to how far this object is wider than the canvas. It then either centers the
 * container and hides the slider, or anchors the container at the left and shows the slider.
 * SliderChange shifts this object left by the slider value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SliderMovesRectTransformHorizontal : MonoBehaviour
{
    public Slider mySlider;
    public RectTransform GameCanvas;
    public RectTransform ContainerRect;
    /// <summary>
    /// Mirrors whether the slider object is active, so SetActive is called only when the state
    /// changes.
    /// </summary>
    private bool isSliderOn=true;

    /// <summary>
    /// 1920 is only the starting value; the coroutine reads the real width from the canvas before
    /// using it.
    /// </summary>
    private float windowLength=1920;

    private IEnumerator CalculateSliderMaxValueCoroutine;
    public bool isCoroutineRunning;

    public void Start()
    {
        mySlider.value = 0;
    }

    public void CanvasHasChanged()
    {
        // A coroutine cannot start on an inactive object, so changes while hidden are skipped.
        if (gameObject.activeInHierarchy && isCoroutineRunning == false)
        {
            CalculateSliderMaxValueCoroutine = CalculateSliderMaxValue_coroutine();
            StartCoroutine(CalculateSliderMaxValueCoroutine);
        }
    }

    public void OnDisable()
    {
        // Deactivation stops a recalculation that is still waiting, so the next change may start one.
        isCoroutineRunning = false;
    }

    public IEnumerator CalculateSliderMaxValue_coroutine()
    {
        isCoroutineRunning = true;
        // Polls once per frame while the right mouse button is held, so the recalculation runs
        // once, after release.
        while (Input.GetMouseButton(1))
        {
            yield return null;
        }


        windowLength = GameCanvas.sizeDelta.x;

        CalculateSliderSize();

        // Example: a 2400-wide object in a 1920-wide canvas gives 1920 - 2400 = -480, which is
        // negated to a maxValue of 480.
        float windowSizeDelta = windowLength - transform.GetComponent<RectTransform>().sizeDelta.x;        
        windowSizeDelta = -windowSizeDelta;
        mySlider.maxValue = windowSizeDelta;

        // When the object is no wider than the canvas, the container is centered and the slider
        // range is pinned to 0.
        if (windowSizeDelta <= 0)
        {
            ContainerRect.anchorMin = Vector2.one * 0.5f;
            ContainerRect.anchorMax = Vector2.one * 0.5f;
            ContainerRect.pivot = Vector2.one * 0.5f;
            mySlider.maxValue = 0;
            mySlider.minValue = 0;

            if (isSliderOn == true)
            {
                mySlider.gameObject.SetActive(false);
                isSliderOn = false;
            }
        }
        else
        {
            ContainerRect.anchorMin = Vector2.up * 0.5f;
            ContainerRect.anchorMax = Vector2.up * 0.5f;
            ContainerRect.pivot = Vector2.up * 0.5f;
            ContainerRect.anchoredPosition = Vector2.zero;
            if (isSliderOn == false)
            {
                mySlider.gameObject.SetActive(true);
                isSliderOn = true;
            }
        }
        isCoroutineRunning = false;
    }

    private void CalculateSliderSize()
    {
        // The slider is 300 wide above 720 and shrinks by half the shortfall below that. For
        // example, 500 gives 300 - 110 = 190. At 250 or less, the size is left as it was.
        if (windowLength > 720)
        {
            mySlider.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 30);
        }
        else
        {
            if (windowLength > 250)
            {
                float currentSliderWidth = 300 - (((720 - windowLength) / 2));
                mySlider.GetComponent<RectTransform>().sizeDelta = new Vector2(currentSliderWidth, 30);
            }
        }
    }

    public void SliderChange()
    {
        // A value of 480 moves this object 480 units to the left.
        transform.GetComponent<RectTransform>().anchoredPosition = Vector3.right * (mySlider.value * -1);
    }
}
