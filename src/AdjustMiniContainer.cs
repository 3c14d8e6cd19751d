using UnityEngine;

/// <summary>
/// Keeps a small container whole inside the canvas: CanvasChangedForAdjustMiniContainer calls
/// SizeChanged on every size change of the canvas, and the container is scaled down until it fits,
/// never above its own size.
/// </summary>
public class AdjustMiniContainer : MonoBehaviour
{
    public RectTransform GameCanvas;

    public void SizeChanged()
    {
        RectTransform myRect = GetComponent<RectTransform>();
        float fit = Mathf.Min(GameCanvas.rect.width / myRect.rect.width, GameCanvas.rect.height / myRect.rect.height);
        myRect.localScale = Vector3.one * Mathf.Min(1, fit);
    }
}
