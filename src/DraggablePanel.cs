/*
 * Drags a panel with the mouse while keeping the grab offset, clamped inside the parent rect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class DraggablePanel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool isMouseDown;

    private Vector3 DifferenceCenterMouse;


    private IEnumerator CursorTrackingCoroutine;
    public void OnPointerDown(PointerEventData eventData)
    {
        isMouseDown = true;
        // The offset from the mouse to the panel position keeps the grab point under the cursor.
        DifferenceCenterMouse = this.transform.position - Input.mousePosition;
        CursorTrackingCoroutine = CursorTracking_coroutine();
        StartCoroutine(CursorTrackingCoroutine);

    }
    public void OnPointerUp(PointerEventData eventData)
    {

        isMouseDown = false;
        if (CursorTrackingCoroutine != null)
        {
            StopCoroutine(CursorTrackingCoroutine);
        }
    }

    private IEnumerator CursorTracking_coroutine()
    {
        // Sizes, parent scale and pivot are read once when the drag starts, so changes during a
        // drag are not seen.
        float screenWidth = this.transform.parent.GetComponent<RectTransform>().rect.width;
        float timerPanelWidth = this.GetComponent<RectTransform>().rect.width;

        float screenHeight = this.transform.parent.GetComponent<RectTransform>().rect.height * 1;
        float timerPanelHeight = this.GetComponent<RectTransform>().rect.height * 1;

        float screenScaleFactor = this.transform.parent.localScale.x;

        Vector2 PivotPoint = this.GetComponent<RectTransform>().pivot;

        while (isMouseDown)
        {
            Vector3 destination = Input.mousePosition + DifferenceCenterMouse;

            // X is clamped to 0..(parentWidth − panelWidth)·scale. Y is clamped to
            // panelHeight·pivotY·scale..(parentHeight + panelHeight·(pivotY − 1))·scale. Example:
            // parent 1920×1080, panel 400×200, pivot y 0.5, scale 1 gives x 0..1520 and y
            // 100..980.
            destination = new Vector3(Mathf.Clamp(destination.x, 0 , (screenWidth - timerPanelWidth) * screenScaleFactor), Mathf.Clamp(destination.y, (timerPanelHeight * PivotPoint.y) * screenScaleFactor, (screenHeight + ((timerPanelHeight) * (PivotPoint.y - 1)))* screenScaleFactor));


            this.transform.position = destination;
            yield return null;
        }
    }
}
