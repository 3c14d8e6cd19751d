/*
 * Plays a hover animation for a card made of pages, a sign, a tooth and optional unit text, with
 * sparkles and a sound, and plays it in reverse on exit. MouseEnter and MouseExit each stop the
 * other's coroutine, cancel every tween ID in leanTweenIDs and start their own coroutine, which
 * records new IDs in that shared list. As a result, interrupting one leaves none of its tweens
 * running. isThreeD chooses between flipping 3D sign and tooth objects and a flat version that
 * scales and slides them. Each coroutine sets its own field to null when it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardFanning5WayToGrammar : MonoBehaviour
{
    public AnimationCurve curve;
    public LeanTweenType easeType = LeanTweenType.easeInBounce;
    public LeanTweenType easeType2 = LeanTweenType.easeInBounce;
    public LeanTweenType easeType3 = LeanTweenType.easeInBounce;
    public List<GameObject> Pages = new List<GameObject>();
    public List<Vector3> StartingPositions = new List<Vector3>();
    public List<int> leanTweenIDs = new List<int>();

    public RectTransform UnitText;
    public GameObject Sign;
    public GameObject Tooth;
    public GameObject SparklesParticles;
    public AudioSource audioSource;
    public bool mouseEntered;

    private IEnumerator DisplayCoroutine;
    private IEnumerator RestoreCoroutine;

    public int toothXStartPosition = 110;
    public int toothXEndPosition = 98;
    private Vector3 OriginalSignScale = Vector3.one;
    private Vector3 OriginalToothScale = Vector3.one;
    public int AnimationXpos = 100;

    private float rotationAmount;

    public float signReturnPosition;

    public bool isThreeD = true;

    public float SignMove1 = -0.58f;
    public float ToothMove1 = 0.86f;
    public float ToothBangPoint = 0.964f;
    public float ToothInitialPosition = 1.018f;

    /// <summary>
    /// Reads each page's current local position as its rest position. StartingPositions is written
    /// by index, so it must already hold at least Pages.Count entries.
    /// </summary>
    public void Awake()
    {
        for (int i = 0; i < Pages.Count; i++)
        {
            StartingPositions[i] = Pages[i].GetComponent<RectTransform>().localPosition;
        }
    }

    public void MouseEnter()
    {
        // Enter stops a restore that is still running and cancels the restore's tweens, which can
        // outlast it (the text moves for 1.2 s), then clears the ID list before starting the display.
        if (RestoreCoroutine != null)
        {
            StopCoroutine(RestoreCoroutine);
            RestoreCoroutine = null;
        }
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
        if (DisplayCoroutine != null)
        { 
            StopCoroutine(DisplayCoroutine);
            DisplayCoroutine = null;
        }
        // The display's delayed tooth tweens run up to 1.5 s, past the end of its coroutine.
        for (int i = 0; i < leanTweenIDs.Count; i++)
        {
            LeanTween.cancel(leanTweenIDs[i]);
        }
        leanTweenIDs.Clear();

        RestoreCoroutine = Restore_coroutine();
        StartCoroutine(RestoreCoroutine);
    }

    IEnumerator Restore_coroutine()
    {
        SparklesParticles.SetActive(false);

        if (UnitText)
        { leanTweenIDs.Add(LeanTween.moveY(UnitText, 150, 1.2f).setEase(easeType2).id); }  

        if (isThreeD)
        {
            leanTweenIDs.Add(LeanTween.scale(Sign, OriginalSignScale, 0.4f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Sign, signReturnPosition, 0.5f).setEase(easeType2).id);

            // The size of the turn back comes from the sign's world x angle at the moment restore
            // starts, not from a fixed 180.
            rotationAmount = Sign.transform.eulerAngles.x;
            leanTweenIDs.Add(LeanTween.rotateAroundLocal(Sign, Vector3.right, rotationAmount, 0.5f).setEase(easeType2).id);

            leanTweenIDs.Add(LeanTween.scale(Tooth, OriginalToothScale, 0.4f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, ToothInitialPosition, 0.5f).setEase(easeType2).id);

            rotationAmount = Tooth.transform.eulerAngles.x;
            leanTweenIDs.Add(LeanTween.rotateAroundLocal(Tooth, Vector3.right, rotationAmount, 0.5f).setEase(easeType2).id);

            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth.transform.parent.gameObject, AnimationXpos, 0.3f).setEase(easeType2).id);
        }
        else
        {
            leanTweenIDs.Add(LeanTween.scale(Tooth.transform.parent.gameObject, Vector3.one, 0.4f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 100, 0.5f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Sign, -10, 0.5f).setEase(easeType2).id);

            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth.transform.parent.gameObject, 0, 0.3f).id);
        }


        for (int i = 0; i < Pages.Count; i++)
        {
            leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y, 0.5f).setEaseInCubic().id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x, 0.5f).setEaseInCubic().id);
            leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one, 0.5f).setEase(easeType).id);
        }
        // Waiting out the 0.5 s tweens before zeroing the angles means the next display computes
        // 180 - x from 0, which is a full half turn.
        yield return new WaitForSeconds(0.5f);
        Sign.transform.eulerAngles = Vector3.zero;
        Tooth.transform.eulerAngles = Vector3.zero;

        // Clearing the field lets MouseEnter and ChangingScene tell a finished restore from one
        // that is still running.
        RestoreCoroutine = null;
    }



    public IEnumerator Display_coroutine()
    {
        // Repeats the cancel already done in MouseEnter, so the coroutine also starts clean if it
        // is started directly.
        for (int i = 0; i < leanTweenIDs.Count; i++)
        {
            LeanTween.cancel(leanTweenIDs[i]);
        }
        leanTweenIDs.Clear();

        SparklesParticles.SetActive(true);

        if (UnitText)
        { leanTweenIDs.Add(LeanTween.moveY(UnitText, -30, 1.2f).setEase(easeType).id); 
        }

        if (isThreeD)
        {
            leanTweenIDs.Add(LeanTween.scale(Sign, OriginalSignScale*1.2f, 0.5f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Sign, SignMove1, 0.5f).setEase(easeType2).id);

            // The turn is 180 minus the current local x angle, so from 0 it turns 180 degrees and
            // from 30 it turns only 150.
            rotationAmount = 180 - Sign.transform.localEulerAngles.x;
            leanTweenIDs.Add(LeanTween.rotateAroundLocal(Sign, Vector3.left, rotationAmount, 0.5f).setEase(easeType2).id);

            leanTweenIDs.Add(LeanTween.scale(Tooth, OriginalToothScale*1.2f, 0.4f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, ToothMove1, 0.5f).setEase(easeType2).id);

            rotationAmount = 180 - Tooth.transform.localEulerAngles.x;
            leanTweenIDs.Add(LeanTween.rotateAroundLocal(Tooth, Vector3.left, rotationAmount, 0.5f).setEase(easeType2).id);

            // Timeline from the start: the sign and tooth flip by 0.5 s. The sign then slides to
            // -0.12, ending at 1.3 s. The tooth swings out to 2 by 1.0 s and snaps to
            // ToothBangPoint by 1.2 s. Last, the tooth's parent jolts along the curve to
            // AnimationXpos - 10, ending at 1.5 s.
            float missTime = 0.5f;

            leanTweenIDs.Add(LeanTween.moveLocalX(Sign, -0.12f, 0.8f).setEase(easeType2).setDelay(missTime).id);

            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 2, 0.5f).setEaseInCubic().setDelay(missTime).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, ToothBangPoint, 0.2f).setEase(easeType2).setDelay(missTime+0.5f).id);

            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth.transform.parent.gameObject, AnimationXpos - 10, 0.3f).setEase(curve).setDelay(missTime + 0.7f).id);
        }
        else
        {
            leanTweenIDs.Add(LeanTween.scale(Sign.transform.parent.gameObject, Vector3.one*1.25f, 0.5f).setEase(easeType2).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Sign, -0.12f, 0.8f).setEase(easeType2).setDelay(0.5f).id);
            // The flat version keeps similar timing: the tooth moves out to 140 between 0.6 and
            // 1.0 s, then back in to 97 between 1.0 and 1.2 s.
            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 140, 0.4f).setEase(easeType2).setDelay(0.6f).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 97, 0.2f).setEase(easeType2).setDelay(1.0f).id);
        }

        // The gap between pages shrinks by 0.015 s per page, giving 0.18, 0.165, 0.15, 0.135 and
        // 0.12, or 0.75 s in total for five pages.
        var time = 0.18f;

        for (int i = 0; i < Pages.Count; i++)
        {
            leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y + 22, 0.5f).setEase(easeType).id);
            leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x + (10 * (i - 2)), 0.5f).setEase(easeType).id);
            leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one * 1.05f, 0.5f).setEase(easeType).id);
            yield return new WaitForSeconds(time);
            time = time - 0.015f;
        }

        // With five pages this waits 1.2 - 1.0 = 0.2 s, so the sound starts about 0.95 s after
        // enter, just before the tooth's bang tween.
        yield return new WaitForSeconds(1.2f - Pages.Count*0.2f);

        // The pitch is 1.06 plus a random offset between -0.4 and 0.4, so it ranges from 0.66 to
        // 1.46 on each hover.
        audioSource.pitch = 1.06f + UnityEngine.Random.Range(-0.4f, 0.4f);
        audioSource.Play();

        yield return null;
        // After one frame the sign's x angle is set to 180 and the tooth's to -180 outright, which
        // fixes the flipped pose that restore later reads.
        Sign.transform.eulerAngles = Vector3.left * -180;
        Tooth.transform.eulerAngles = Vector3.left * 180;
        DisplayCoroutine = null;
    }

    /// <summary>
    /// Stops any running hover coroutine before a scene change. The sound is stopped only while
    /// DisplayCoroutine is still set, that is, before the display finishes.
    /// </summary>
    public void ChangingScene()
    {
        if (RestoreCoroutine != null)
        {
            StopCoroutine(RestoreCoroutine);
        }
        if (DisplayCoroutine != null)
        {
            StopCoroutine(DisplayCoroutine);
            audioSource.Stop();

        }
    }

}
