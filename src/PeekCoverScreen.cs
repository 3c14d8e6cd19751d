/*
 * Places and fades four cover rectangles around PeekPanel. CoverNonPeekArea sets each cover's
 * position from half the panel's height or width. The alpha methods fade the covers out over 0.3 s
 * or snap them back to opaque.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PeekCoverScreen : MonoBehaviour
{
    public RectTransform PeekPanel;
    public RectTransform TOP;
    public RectTransform RIGHT;
    public RectTransform BOTTOM;
    public RectTransform LEFT;

    public void CoverNonPeekArea() 
    {
        // Example: a 400 by 300 panel puts TOP at (0, 150), BOTTOM at (0, -150), RIGHT at (200, 0)
        // and LEFT at (-200, 0).
        TOP.anchoredPosition = Vector2.up * PeekPanel.rect.height / 2f;
        BOTTOM.anchoredPosition = Vector2.down * PeekPanel.rect.height / 2f;
        RIGHT.anchoredPosition = Vector2.right * PeekPanel.rect.width / 2f;
        LEFT.anchoredPosition = Vector2.left * PeekPanel.rect.width / 2f;

        // Cover sizes are fixed and do not follow the panel; only the positions do.
        TOP.sizeDelta = Vector2.one * 3000;
        BOTTOM.sizeDelta = Vector2.one * 3000;

        RIGHT.sizeDelta = Vector2.one * 1900;
        LEFT.sizeDelta = Vector2.one * 1900;
    }

    public void MakeHidingAreaSeeThrough()
    {
        LeanTween.alpha(TOP, 0, 0.3f).setEaseInCubic();
        LeanTween.alpha(BOTTOM, 0, 0.3f).setEaseInCubic();
        LeanTween.alpha(LEFT, 0, 0.3f).setEaseInCubic();
        LeanTween.alpha(RIGHT, 0, 0.3f).setEaseInCubic();
    }

    public void MakeHidingAreaSolid()
    {
        // A zero duration makes the covers opaque at once.
        LeanTween.alpha(TOP, 1f, 0f);
        LeanTween.alpha(BOTTOM, 1f, 0f);
        LeanTween.alpha(LEFT, 1f, 0f);
        LeanTween.alpha(RIGHT, 1f, 0f);
    }
}
