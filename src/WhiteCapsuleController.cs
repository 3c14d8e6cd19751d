/*
 * Widens a UI capsule to expandedWidth on hover and narrows it back on exit, animating sizeDelta.x
 * through LeanTween.value. An expandedWidth of -1 turns the behaviour off. myRect and normalSize
 * are captured in Awake only when expandedWidth is set, so it must be set before Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WhiteCapsuleController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    float normalSize = 700f;
    public int expandedWidth = -1;
    RectTransform myRect;

    public void Awake()
    {
        if (expandedWidth != -1) { 
            myRect = GetComponent<RectTransform>();
            normalSize = myRect.sizeDelta.x;
        }
    }

    public void ExpandCapsule()
    {
        if (expandedWidth != -1)
        {
            // Cancelling first stops the opposite tween, so each tween starts from the current
            // width. Example: exiting at 820 mid-expansion contracts from 820 back to the normal
            // width over 0.6 s.
            LeanTween.cancel(gameObject);
            LeanTween.value(gameObject, myRect.sizeDelta.x, expandedWidth, 0.7f).setOnUpdate(ChangeWidth).setEaseOutSine();
        }
    }

    public void ContractCapsule()
    {
        if (expandedWidth != -1)
        {
            LeanTween.cancel(gameObject);
            LeanTween.value(gameObject, myRect.sizeDelta.x, normalSize, 0.6f).setOnUpdate(ChangeWidth).setEaseOutSine();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        ExpandCapsule();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ContractCapsule();
    }

    public void ChangeWidth(float value)
    {
        myRect.sizeDelta = new Vector2(value, myRect.sizeDelta.y);
    }
}
