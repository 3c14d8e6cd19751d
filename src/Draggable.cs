/*
 * Pans the zoom box by dragging while the whiteboard is zoomed in. A press records the box's local
 * position and the mouse position, then starts a coroutine that runs once per frame. Each frame
 * the coroutine moves the box by the mouse offset since the press, clamped inside its parent.
 * Release clears the flag and stops the coroutine. Awake must first find the object tagged
 * GameMaster, which needs a GameMaster and a WhiteboardInteraction component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public WhiteboardInteraction whiteboardInteraction;

    public float minValueX;
    public float minValueY;

    private bool isMouseDown;

    private Vector3 startMousePosition;
    private Vector3 startPosition;

    private RectTransform container;

    private IEnumerator CursorTrackingCoroutine;

    public void Awake()
    {
        whiteboardInteraction = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>().GetComponent<WhiteboardInteraction>();


    }
    public void OnPointerDown(PointerEventData eventData)
    {

        // Dragging starts only after at least one zoom step.
        if (whiteboardInteraction.zoomStepCounter > 0)
        {
            isMouseDown = true;

            startPosition = whiteboardInteraction.ZoomBox.transform.localPosition;
            startMousePosition = Input.mousePosition;
            CursorTrackingCoroutine = CursorTracking_coroutine();
            StartCoroutine(CursorTrackingCoroutine);
        }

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

        while (isMouseDown)
        {
            // The parent is fetched again on every frame, so a change of parent or size during a
            // drag is picked up.
            container = this.whiteboardInteraction.ZoomBox.transform.parent.GetComponent<RectTransform>();

            Vector3 offset;
            offset = Input.mousePosition - startMousePosition;
            Vector3 destination = startPosition + offset;

            // The half-overhang of this scaled rect past the container sets the clamp range.
            // Example: container 1920 wide, own width 1920 at scale 2 gives (−1920 + 3840) / 2 =
            // 960, so x stays in −960 to 960. At scale 1 the range is 0 and the box cannot move.
            minValueX = (-container.sizeDelta.x + this.GetComponent<RectTransform>().sizeDelta.x * this.GetComponent<RectTransform>().localScale.x) / 2;
            minValueY = (-container.sizeDelta.y + this.GetComponent<RectTransform>().sizeDelta.y * this.GetComponent<RectTransform>().localScale.y) / 2;

            // Converting to Vector2 and back sets z to 0.
            destination = new Vector2(Mathf.Clamp(destination.x, -minValueX, minValueX), Mathf.Clamp(destination.y, -minValueY, minValueY));

            this.whiteboardInteraction.ZoomBox.transform.localPosition = destination;

            yield return null;
        }
    }
}
