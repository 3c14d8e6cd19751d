/*
 * Makes a UI element draggable by pointer and reports press and hover to GameMaster, which
 * switches the cursor between its grab and grabbed states. Awake finds GameMaster by tag, so an
 * object tagged "GameMaster" with that component must exist before any pointer event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIDraggable : MonoBehaviour, IDragHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IPointerDownHandler
{
    public GameMaster gameMaster;

    public LastStateHand myLastState = LastStateHand.outside;

    public bool transformParent = true;

    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Moves by the pointer's screen-space delta for each drag event.
        transform.position += (Vector3)eventData.delta;

        if (transformParent) {
            // Keeps the parent's child at index 1 at this object's position; the parent needs at
            // least two children.
            transform.parent.gameObject.transform.GetChild(1).transform.position = transform.position;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        myLastState = LastStateHand.inside;
        gameMaster.ChangeToGrabbed();
    }

    public void ChangeToGrab()
    {
        gameMaster.ChangeToGrab();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        gameMaster.ChangeToGrab();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        myLastState = LastStateHand.inside;
        CursorControllerStatic.CursorToDefault();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        gameMaster.ChangeToGrab();
    }
}
