/*
 * Makes a UI element act as a tab: a press asks the parent's TabController for the tab at this
 * element's sibling index, and hovering enlarges it by multiplier until the pointer exits.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeTabRequest : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public float multiplier = 1.04f;

    public void OnPointerDown(PointerEventData eventData)
    {
        transform.parent.GetComponent<TabController>().TabRequest(transform.GetSiblingIndex());
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = Vector3.one * multiplier;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }

}
