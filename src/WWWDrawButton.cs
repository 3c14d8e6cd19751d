/*
 * Web-link button on the whiteboard whose behaviour depends on GameMaster.VisibleWindow. In Module
 * view it acts as a hyperlink: hovering enlarges it and swaps its sprite, and pressing opens the
 * address in the browser. In Painting view it is a draggable item; pressing makes it the
 * whiteboard's selected web button and opens its edit panel. Awake finds GameMaster by tag and
 * takes WhiteboardInteraction from the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

public class WWWDrawButton : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerEnterHandler, IDragHandler, IPointerUpHandler
{
    public float multiplier = 1.14f;

    public Sprite normal;
    public Sprite highlighted;

    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    public string WebAddressString = "www.";
    public string WebAddressURL;

    public LastStateHand myLastState = LastStateHand.outside;

    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Dragging moves the button only in Painting view.
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            transform.position += (Vector3)eventData.delta;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Module)
        {
            WebAddressURL = System.Uri.EscapeUriString(WebAddressString);
            Application.OpenURL((WebAddressURL.Contains("://") ? "" : "https://") + WebAddressURL);

            DeActivate();
        }
        else
        {
            // Other whiteboard selections are cleared before this button registers. Panel 6 then
            // opens and is filled with this button's address for editing.
            whiteboardInteraction.DeselectTheMouseButton();
            whiteboardInteraction.DeselectAll();

            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();

            whiteboardInteraction.NewSelectedWebButton(this);

            whiteboardInteraction.OpenPanel(6, true);

            whiteboardInteraction.UpdateTheWebAddressInWindow(WebAddressString);

            GetComponent<Image>().sprite = highlighted;
        }
    }

    public void ChangeToGrab()
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            gameMaster.ChangeToGrab();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Module)
        {
            CursorControllerStatic.CursorToFinger();

            transform.localScale = Vector3.one * multiplier;

            // Sprite swaps are skipped when no sprite is assigned.
            if (highlighted != null)
            {
                GetComponent<Image>().sprite = highlighted;
            }
        }
        else
        {
            gameMaster.ChangeToGrab();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Module)
        {
            transform.localScale = Vector3.one;

            if (normal != null)
            {
                GetComponent<Image>().sprite = normal;
            }
        }
        else
        {
            myLastState = LastStateHand.inside;
            CursorControllerStatic.CursorToDefault();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            gameMaster.ChangeToGrab();
            // After release in Painting view the highlighted sprite stays on, marking the button
            // as still selected.
            GetComponent<Image>().sprite = highlighted;
        }
    }

    /// <summary>
    /// Called after a link opens, so the button returns to its normal sprite.
    /// </summary>
    public void DeActivate()
    {
        GetComponent<Image>().sprite = normal;
    }
}
