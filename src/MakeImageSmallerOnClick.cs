/*
 * Gives press feedback: the image shrinks to 95% while held, and the message jumps to full opacity
 * and then fades out over three seconds. The message is hidden again each time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class MakeImageSmallerOnClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public TMP_Text messageText;

    private void OnEnable()
    {
        messageText.alpha = 0;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        gameObject.GetComponent<RectTransform>().localScale = Vector3.one*0.95f;
        messageText.alpha = 1;
        messageText.CrossFadeAlpha(1, 0f, true);
        messageText.CrossFadeAlpha(0, 3f, true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
    }
}
