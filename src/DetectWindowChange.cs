/*
 * Forwards Unity's OnRectTransformDimensionsChange callback, raised when this RectTransform's size
 * changes, to the slider script's CanvasHasChanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectWindowChange : MonoBehaviour
{
    public SliderMovesRectTransformHorizontal sliderScript;
    public IEnumerator ResizeCanvasProcedure;
    protected void OnRectTransformDimensionsChange()
    {
        sliderScript.CanvasHasChanged();
    }
}
