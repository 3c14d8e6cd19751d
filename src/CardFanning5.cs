/*
 * Animates a stack of pages, an Oral object, a Text object and a Glow image with LeanTween as the
 * pointer enters and leaves. MouseEnter cancels the recorded tween IDs and starts
 * Display_coroutine, which fans the pages out one after another. MouseExit stops that coroutine,
 * cancels the same IDs and tweens everything back to StartingPositions and unit scale.
 * StartingPositions needs an entry for every index of Pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardFanning5 : MonoBehaviour
{
    public LeanTweenType easeType = LeanTweenType.easeInBounce;
    public LeanTweenType easeType2 = LeanTweenType.easeInBounce;
    public List<GameObject> Pages = new List<GameObject>();
    public List<Vector3> StartingPositions = new List<Vector3>();
    public List<int> leanTweenIDs = new List<int>();
    public GameObject Oral;
    public GameObject Text;
    public RectTransform Glow;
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

    public void MouseExit()
    { 
        // The coroutine is stopped first so that pages which have not yet fanned out do not start
        // their tweens after the exit.
        if (DisplayCoroutine != null)
        { StopCoroutine(DisplayCoroutine);  }
        for (int i = 0; i < leanTweenIDs.Count; i++)
        {
            LeanTween.cancel(leanTweenIDs[i]);
        }
        leanTweenIDs.Clear();

        leanTweenIDs.Add(LeanTween.scaleX(Oral, 1, 1.2f).setEase(easeType2).id);
        leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one, 0.4f).setEase(easeType2).id);
        leanTweenIDs.Add(LeanTween.alpha(Glow, 0, 0.4f).id);


        for (int i = 0; i < Pages.Count; i++)
        {
            leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y , 0.5f).setEase(easeType).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x , 0.5f).setEase(easeType).id);
            leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one, 0.5f).setEase(easeType).id);
        }
    }

    public IEnumerator Display_coroutine()
    {
        leanTweenIDs.Add(LeanTween.scaleX(Oral, 1.05f, 1.2f).setEase(easeType2).id);
        leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one*1.25f, 0.5f).setEase(easeType2).id);
        leanTweenIDs.Add(LeanTween.alpha(Glow, 1, 0.5f).id);

        for (int i = 0; i < Pages.Count; i++)
        {
            // Each page rises 22 units above its start.
            leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y + 22,  0.5f).setEase(easeType).id);
            // The x shift is 10(i - 2), so five pages move by -20, -10, 0, 10 and 20, spreading
            // out around the middle one.
            leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x + (10 * (i-2)),  0.5f).setEase(easeType).id);
            leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one * 1.05f,  0.5f).setEase(easeType).id);
            // Each page starts 0.2 s after the one before it.
            yield return new WaitForSeconds(0.2f);
        }

        yield return null;
    }

}
