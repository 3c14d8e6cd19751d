/*
 * Every half second, compares the main display's size with the last one seen. On a change it sets
 * the screen resolution to that size, keeping the full-screen state. It then tells the first
 * SliderMovesRectTransformHorizontal in the scene that the canvas changed.
 */
using UnityEngine;
using System.Collections;

public class ScreenResolutionGuardian : MonoBehaviour {

    public GameMaster gamemaster;
    /// <summary>
    /// Cached so the loop does not allocate a new wait on each pass.
    /// </summary>
    WaitForSeconds halfSecond = new WaitForSeconds(0.5f);

    /// <summary>
    /// Both start at 0, so the first check applies the display's resolution.
    /// </summary>
    int currentWidth;
    int currentHeight;

    IEnumerator ResolutionCheckerCoroutine;

    public void Awake()
    {
        ResolutionCheckerCoroutine = ResolutionChecker_coroutine();
        StartCoroutine(ResolutionCheckerCoroutine);
    }

    public IEnumerator ResolutionChecker_coroutine()
    {
        while (true)
        {
            if (currentWidth != Display.main.systemWidth || currentHeight != Display.main.systemHeight)
            {
                currentWidth = Display.main.systemWidth;
                currentHeight = Display.main.systemHeight;

                Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, Screen.fullScreen);

                SliderMovesRectTransformHorizontal transformSlider = FindObjectOfType<SliderMovesRectTransformHorizontal>();

                if (transformSlider)
                    transformSlider.CanvasHasChanged();
            }

            yield return halfSecond;
        }
    }


}
