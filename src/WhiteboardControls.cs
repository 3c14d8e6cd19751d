/*
 * Each ToggleZoomPanel call slides the zoom panel up or down by half its height. When the panel
 * goes away and WhiteboardInteraction's zoomStepCounter is non-zero, ZoomPanelAction is called.
 * Awake and EnableZoomButton have empty bodies.
 */
using UnityEngine;

public class WhiteboardControls : MonoBehaviour
{
    public GameObject ZoomPanel;
    public Transform zoomOut_button;
    public Transform zoomIn_button;
    public Transform ZoomButton;

    [SerializeField] float panelAnimationTime = 0.5f;

    public WhiteboardInteraction whiteboardInteraction;
    public bool isZoomPanelVisable = false;
    public LeanTweenType easeType;

    public GameObject TempInfo;

    public void Awake()
    {
    }

    public void ToggleZoomPanel()
    {
        if (isZoomPanelVisable)
        {
            // The move is relative to the current position, so alternating calls return the panel
            // to where it started.
            LeanTween.move(ZoomPanel, ZoomPanel.transform.position - Vector3.up * ZoomPanel.GetComponent<RectTransform>().rect.height / 2, panelAnimationTime).setEase(easeType);
        }
        else
        {
            LeanTween.move(ZoomPanel, ZoomPanel.transform.position + Vector3.up * ZoomPanel.GetComponent<RectTransform>().rect.height / 2, panelAnimationTime).setEase(easeType);
        }

        isZoomPanelVisable = !isZoomPanelVisable;

        // Checked after the flip, so this runs on the call that hides the panel.
        if (!isZoomPanelVisable)
        {
            if (whiteboardInteraction.zoomStepCounter != 0)
            {
                whiteboardInteraction.ZoomPanelAction();
            }
        }
    }

    public void EnableZoomButton(bool shouldBeOn)
    {
    }
}
