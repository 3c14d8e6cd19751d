/*
 * Whiteboard toolbar button: it scales to 110% on hover and, when pressed, shows its highlighted
 * icon and reports itself to the WhiteBoardPanelManager on its parent, which deselects the
 * previously pressed button. Awake takes the Image from this object and the manager from the
 * parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WhiteBoardButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    public Sprite iconNormal;
    public Sprite iconHighlighted;

    [HideInInspector]
    public Image imageRenderer;
    [HideInInspector]
    public WhiteBoardPanelManager whiteBoardPanelManager;

    public void Awake()
    {
        imageRenderer = transform.GetComponent<Image>();
        whiteBoardPanelManager = transform.parent.GetComponent<WhiteBoardPanelManager>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // With raycasts off, the selected button ignores further pointer events until
        // ButtonDeselected turns them back on.
        imageRenderer.raycastTarget = false;

        whiteBoardPanelManager.NewWhiteBoardPanelButtonClicked(this);
        imageRenderer.sprite = iconHighlighted;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = Vector3.one * 1.1f;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }

    public void ButtonDeselected()
    {
        imageRenderer.sprite = iconNormal;
        imageRenderer.raycastTarget = true;
    }
}
