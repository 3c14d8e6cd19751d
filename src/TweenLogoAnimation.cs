/*
 * Plays a timed logo intro with LeanTween. The pen slides in to a waypoint, the publication moves
 * and shrinks, and a glare and two spheres flash. After the pen's first leg completes, the pen
 * travels to its end point and the parent canvas fades out. Nearly all tweens are scheduled in the
 * same frame, so their timing comes from their delays, not from call order. The only handoff is
 * readyForNextStep: the first pen tween's completion sets it through ConfirmNextStep, and the
 * coroutine polls it. StartAnimationCoroutine starts the run and keeps the enumerator in
 * LogoAnimationCoroutine, which is cleared at the end.
 */
using UnityEngine;

public class TweenLogoAnimation : MonoBehaviour
{
    public System.Collections.IEnumerator LogoAnimationCoroutine;

    public RectTransform PenEndPosition;
    public RectTransform PenWayPoint1Position;
    public RectTransform Pen;

    public RectTransform PublicationWayPoint1Position;
    public RectTransform publication;

    public bool readyForNextStep = false;

    int publicationmovementTweenID = -1;

    public GameObject sphere1;
    public GameObject sphere2;

    public GameObject glare;
    public GameObject insideGlare;

    public Transform glareEndPoint;
    public Transform sphereEndPoint;

    public GameObject PenGraphic;

    public RectTransform ValrirexMainLogo;

    public LeanTweenType scaleEaseType;

    public bool rotatePen;

    public void StartAnimationCoroutine()
    {
        LogoAnimationCoroutine = LogoAnimation_coroutine();
        StartCoroutine(LogoAnimationCoroutine);
    }

    public System.Collections.IEnumerator LogoAnimation_coroutine()
    {
        // Places the pen relative to the parent rect's width: x is width/2 - 418. Example: width
        // 1920 gives 960 - 548 + 130 = 542.
        Pen.anchoredPosition = new Vector2(transform.GetComponentInParent<RectTransform>().rect.width / 2 - 548 + 130, -135.9f);
        float tempDistance = ((PenWayPoint1Position.position.x) - (Pen.transform.position.x));
        // Entry time grows with horizontal distance at 374 units per second. The sign is flipped
        // so that a waypoint to the pen's left gives a positive time. Example: pen at x 1000 and
        // waypoint at 626 give -374, which becomes 1 second.
        float penEnteringTime = (-tempDistance) / 374;

        if (!rotatePen) { 
            PenGraphic.transform.localScale = Vector3.one;
        }

        yield return new WaitForSeconds(0.2f);

        // The completion callback releases the wait loop below; this tween starts 0.5 s after the
        // 0.2 s wait above.
        LeanTween.move(Pen, PenWayPoint1Position.anchoredPosition, penEnteringTime).setOnComplete(ConfirmNextStep).setDelay(0.5f);

        publicationmovementTweenID = LeanTween.move(publication, PublicationWayPoint1Position.anchoredPosition, 1.7f).setDelay(3.7f).setEase(LeanTweenType.clamp).id;

        LeanTween.scale(publication, Vector3.one * 0.83f, 1.4f).setDelay(4f).setEase(scaleEaseType);

        LeanTween.move(glare, glareEndPoint, 3f).setDelay(5.5f).setEase(LeanTweenType.easeOutQuad);
        LeanTween.rotateZ(glare, 90, 3.2f).setDelay(5.5f).setEase(LeanTweenType.easeOutSine);

        LeanTween.move(sphere1, sphereEndPoint, 2f).setDelay(5.5f).setEase(LeanTweenType.easeOutQuad);

        LeanTween.move(sphere2, sphereEndPoint, 2.2f).setDelay(5.6f).setEase(LeanTweenType.easeOutQuad);

        LeanTween.alpha(glare.GetComponent<RectTransform>(), 1f, 0.3f).setDelay(5.6f);
        LeanTween.scale(insideGlare, Vector3.one * 1.3f, 0.6f).setEase(LeanTweenType.easeInBounce).setDelay(5.6f);

        // After a 5.4 s gap, these steps run one after another: the glare grows, collapses, hides
        // the inner glare, turns yellow, pops small, pauses 0.7 s and vanishes.
        LTSeq sequence = LeanTween.sequence();
        sequence.append(5.4f);
        sequence.append(LeanTween.scale(glare, Vector3.one * 1.3f, 2.7f).setEase(LeanTweenType.easeOutQuad));
        sequence.append(LeanTween.scale(glare, Vector3.zero,0.6f).setEase(LeanTweenType.easeInQuad));
        sequence.append(LeanTween.scale(insideGlare, Vector3.zero, 0.1f));
        sequence.append(LeanTween.color(glare.GetComponent<RectTransform>(), Color.yellow, 0.1f));
        sequence.append(LeanTween.scale(glare, Vector3.one * 0.2f, 0.6f).setEase(LeanTweenType.easeOutQuad));
        sequence.append(0.7f);
        sequence.append(LeanTween.scale(glare, Vector3.zero, 0.6f).setEase(LeanTweenType.easeOutQuad));

        LTSeq sequence1 = LeanTween.sequence();

        sequence1.append(5.4f);
        sequence1.append(LeanTween.alpha(sphere1.GetComponent<RectTransform>(), 1f, 1.1f).setEase(LeanTweenType.easeOutQuad));
        sequence1.append(LeanTween.alpha(sphere1.GetComponent<RectTransform>(), 0f, 0.5f).setEase(LeanTweenType.easeInQuad));

        LTSeq sequence2 = LeanTween.sequence();

        sequence2.append(5.4f);
        sequence2.append(LeanTween.alpha(sphere2.GetComponent<RectTransform>(), 0.8f, 1.2f).setEase(LeanTweenType.easeOutQuad));
        sequence2.append(LeanTween.alpha(sphere2.GetComponent<RectTransform>(), 0f, 0.6f).setEase(LeanTweenType.easeInQuad));

        LeanTween.scale(sphere1, Vector3.one * 2f, 0.6f).setEase(LeanTweenType.easeInOutSine).setDelay(5.7f);
        LeanTween.scale(sphere1, Vector3.one * 0.7f, 1).setEase(LeanTweenType.easeInOutSine).setDelay(6.3f);

        LeanTween.scale(sphere2, Vector3.one * 2f, 0.6f).setEase(LeanTweenType.easeInOutSine).setDelay(5.7f);
        LeanTween.scale(sphere2, Vector3.one * 0.7f, 0.6f).setEase(LeanTweenType.easeInOutSine).setDelay(6.3f);


        // Polls each frame until the pen's first leg finishes; if that tween never completes, the
        // coroutine waits here indefinitely.
        while (!readyForNextStep)
        {
            yield return null;
        }

        // Reset so the flag can gate another run.
        readyForNextStep = false;

        if (rotatePen)
        {
            LeanTween.rotateZ(Pen.gameObject, 20, 0.6f);
            LeanTween.rotateZ(Pen.gameObject, 0f, 0.2f).setDelay(2.6f);
        }
         
        LeanTween.move(Pen, PenEndPosition.anchoredPosition, 3f);
        LeanTween.scale(PenGraphic, Vector3.one, 0.2f).setDelay(2.6f);
        
        // 3.3 s covers the 3 s move plus a margin before the pen's first child is hidden.
        yield return new WaitForSeconds(3.3f);

        Pen.transform.GetChild(0).gameObject.SetActive(false);

        yield return new WaitForSeconds(6.6f);

        // Requires a CanvasGroup on the parent; fades it to transparent over 1 s.
        LeanTween.alphaCanvas(transform.parent.GetComponent<CanvasGroup>(), 0f, 1f);

        // A null reference marks the animation as finished.
        LogoAnimationCoroutine = null;
    }

    public void ConfirmNextStep()
    {
        readyForNextStep = true;
    }

    protected void OnRectTransformDimensionsChange()
    {
    }
}
