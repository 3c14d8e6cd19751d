/*
 * Pulses the alpha of children 1 and 2 with ping-pong tweens until the slider's value first rises
 * above 0. It then cancels the tweens, destroys both children and removes this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollBarButtonGlow : MonoBehaviour
{

    IEnumerator CheckGlowCoroutine;

    public Slider mySlider;
    public LeanTweenType easeType = LeanTweenType.easeInCubic;


    int tween1, tween2;

    void Start()
    {
        // The tween ids are kept so TerminateGlow can cancel them.
        tween1 = LeanTween.alpha(transform.GetChild(1).GetComponent<RectTransform>(), 1, 2f).setLoopPingPong(5).setEase(easeType).id;
        tween2 = LeanTween.alpha(transform.GetChild(2).GetComponent<RectTransform>(), 1, 2f).setLoopPingPong(5).setEase(easeType).id;

        CheckGlowCoroutine = Glow_coroutine();
        StartCoroutine(CheckGlowCoroutine);
    }

    IEnumerator Glow_coroutine()
    {
        while (true)
        {
            if (mySlider.value > 0)
                break;

            yield return null;
        }

        TerminateGlow();
    }


    public void TerminateGlow()
    {
        LeanTween.cancel(tween1);
        LeanTween.cancel(tween2);

        Destroy(transform.GetChild(2).gameObject);
        Destroy(transform.GetChild(1).gameObject);

        // Removing this component also stops Glow_coroutine when TerminateGlow is called from
        // outside.
        DestroyImmediate(this);
    }

}
