/*
 * Gives a UI element hover and click feedback with LeanTween scale tweens: pointer enter grows it
 * to 1.1 times, pointer exit returns it to unit scale, and a click runs a shorter elastic tween
 * back to unit scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class IndependantButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] const float animationTime = 0.2f;

    void MouseEnterAnimation()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.1f, animationTime).setEaseInCirc();
    }

    void MouseExitAnimation()
    {
        LeanTween.scale(gameObject, Vector3.one, animationTime).setEaseInCirc();
    }

    void ButtonClickedAnimation()
    { 
        // The duration is 0.2 / 1.4, about 0.143 seconds.
        LeanTween.scale(gameObject, Vector3.one, animationTime / 1.4f).setEaseInElastic();
    }


    //Interface events
    public void OnPointerEnter(PointerEventData eventData)
    {
        MouseEnterAnimation();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        MouseExitAnimation();
    }
    public void OnPointerClick(PointerEventData eventData)
    { 
        ButtonClickedAnimation();
    }
}
