/*
 * Transition animation built from four circles: on enter, c1 grows tenfold and then c2 shrinks to
 * 0.3, while c3 and c4 rotate alongside. On exit both scaled circles shrink, and the object
 * destroys itself when c1's one-second shrink ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CirclesAnimation : MonoBehaviour,ITransitionAnimation
{
    public LeanTweenType tweeentype;
    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
    public GameObject c4;

    //Animation settings
    public float enterTime= 1.1f;

    public void ExecuteSceneTransitionAnimationEnter()
    {
        // The sequence starts c2's scale only after c1's 0.55-second scale ends, so together they
        // last 1.1 seconds, matching enterTime.
        LTSeq seq = LeanTween.sequence();

        seq.append(LeanTween.scale(c1.GetComponent<RectTransform>(), (Vector3.one * 10),0.55f).setEaseInCubic());
        seq.append(LeanTween.scale(c2.GetComponent<RectTransform>(), (Vector3.one * 0.3f), 0.55f).setEaseInCubic());


        LeanTween.rotate(c3.GetComponent<RectTransform>(), (Vector3.one * 180), 1f);
        LeanTween.rotate(c4.GetComponent<RectTransform>(), (Vector3.one * -80), 1f);


    }

    public void ExecuteSceneTransitionAnimationExit()
    {

        LeanTween.scale(c2.GetComponent<RectTransform>(), (Vector3.one * 0.2f), 0.2f).setEaseInCubic();
        LeanTween.scale(c1.GetComponent<RectTransform>(), (Vector3.one * 0.01f), 1f).setEaseInCubic().setOnComplete(Destroy);

    }

    public void Destroy()
    {
        DestroyImmediate(gameObject);
    }

    public float ReturnLengthOfEnterAnimation()
    {
        return enterTime;
    }



}
