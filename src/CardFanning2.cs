/*
 * Fans a row of pages apart when the pointer enters and closes them again when it exits, using
 * LeanTween, while also scaling a text object and fading a glow. MouseEnter cancels every tween ID
 * in leanTweenIDs, clears the list and starts Display_coroutine. That coroutine queues all the
 * enter tweens before its first yield and records their IDs. MouseExit stops the coroutine,
 * cancels those same IDs and queues the return tweens, so because both share one ID list, either
 * call can cut off the other mid-motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardFanning2 : MonoBehaviour
{
    public LeanTweenType easeType = LeanTweenType.easeInBounce;
    public LeanTweenType easeType2 = LeanTweenType.easeInBounce;
    public List<GameObject> Pages;
    public GameObject Text;
    public RectTransform Glow;
    public List<int> leanTweenIDs = new List<int>();
    public bool mouseEntered;

    private IEnumerator DisplayCoroutine;

    public void MouseEnter()
    {
        for (int i = 0; i < leanTweenIDs.Count; i++)
        {
            LeanTween.cancel(leanTweenIDs[i]);
        }
        leanTweenIDs.Clear();

        DisplayCoroutine = Display_coroutine();
        StartCoroutine(DisplayCoroutine);
    }

    public IEnumerator Display_coroutine()
    {
        for (int i = 0; i < Pages.Count; i++)
        {
            leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one * 1.1f, 0.3f).setEase(easeType).id);
            // Page i moves to x = 260i - 130, so two pages land at -130 and 130.
            leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], (i * 260) - 130, 0.3f).setEase(easeType).id);
        }

        leanTweenIDs.Add(LeanTween.scale(Text, new Vector3(1.2f, 1.25f, 1), 0.3f).setEase(easeType).id);
        leanTweenIDs.Add(LeanTween.alpha(Glow, 1, 0.3f).id);

        yield return null;
    }

    public void MouseExit()
    {
        if (DisplayCoroutine != null)
        { StopCoroutine(DisplayCoroutine); }
        for (int i = 0; i < leanTweenIDs.Count; i++)
        {
            LeanTween.cancel(leanTweenIDs[i]);
        }
        leanTweenIDs.Clear();

        for (int i = 0; i < Pages.Count; i++)
        {
            leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one, 0.2f).setEase(easeType).id);
            // The resting spacing is narrower, x = 236i - 118, which gives -118 and 118 for two
            // pages.
            leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], (i * 236) - 118, 0.3f).setEase(easeType).id);
        }
        leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one, 0.2f).setEase(easeType).id);
        leanTweenIDs.Add(LeanTween.alpha(Glow, 0, 0.2f).id);

    }

}
