/*
 * Passes every size change of this rect on to the mini container's resize handler.
 */
using UnityEngine;

public class CanvasChangedForAdjustMiniContainer : MonoBehaviour {

    public AdjustMiniContainer adjustMiniContainer;
	protected void OnRectTransformDimensionsChange()
    {
        adjustMiniContainer.SizeChanged();
    }
}
