/*
 * Each press flips isPressed, tells the word list which language button was hit, and recolors the
 * button (VisibleColor when pressed, HiddenColor otherwise). It then plays a short squeeze
 * animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SimpleToggleButton : MonoBehaviour, IPointerDownHandler
{
    public WordListComponent wordListComponent;
    public Color VisibleColor = new Color(0.18f, 0.18f, 0.69f, 1);
    public Color HiddenColor = new Color(1f, 0.5f, 0f, 1);
    public bool isEnglish;
    public bool isPressed = false;

    public void OnPointerClick()
    {
        isPressed = !isPressed;
        // ButtonClick is called before the color changes, with the same isEnglish flag on every
        // press.
        wordListComponent.ButtonClick(isEnglish);
        if (isPressed)
        {
            SetToVisible();
        }
        else
        {
            SetToHidden();
        }
        buttonAnimation();
    }

    private void buttonAnimation()
    {
        // Scales to 88% over 0.2 s and back, using a single ping-pong loop.
        LeanTween.scale(gameObject, Vector3.one * 0.88f, 0.2f).setLoopPingPong(1);
    }

    public void SetToVisible()
    {
        gameObject.GetComponent<Image>().color = VisibleColor;
    }

    public void SetToHidden()
    {
        gameObject.GetComponent<Image>().color = HiddenColor;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The toggle runs on pointer down, not on release.
        OnPointerClick();
    }
}
