/*
 * Transition animation that pulls two curtain panels from 2000 units off either side to positions
 * near the middle, using easing curves chosen in the inspector. On exit it slides them back out
 * and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CurtainsAnimation : MonoBehaviour, ITransitionAnimation
{
    public GameObject plane1;
    public GameObject plane2;

    public LeanTweenType tweeentype;
    public LeanTweenType tweeentype2;
    

    //Animation settings
    float enterTime = 1f;

   

    public void ExecuteSceneTransitionAnimationEnter()
    {
        plane1.transform.localPosition = new Vector3(-2000, 93, 0);
        plane2.transform.localPosition = new Vector3(2000, 93, 0);

        LeanTween.move(plane1.GetComponent<RectTransform>(), new Vector3(-900, 60, 0), 0.55f).setEase(tweeentype);
        LeanTween.move(plane2.GetComponent<RectTransform>(), new Vector3(1000, 60, 0), 0.55f).setEase(tweeentype);

        // After a 0.2-second delay the left panel tilts 4 degrees over 0.25 seconds; the exit
        // applies the opposite 4 degrees to undo it.
        LTSeq seq = LeanTween.sequence();

        seq.append(.2f);
        seq.append(LeanTween.rotateAround(plane1.GetComponent<RectTransform>(), Vector3.back, -4f, 0.25f));
        
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        LeanTween.move(plane1.GetComponent<RectTransform>(), new Vector3(-2000, 60, 0), 0.45f).setEase(tweeentype2);
        // Destruction depends on the right panel's move; the 0.25-second tilt back finishes before
        // it.
        LeanTween.move(plane2.GetComponent<RectTransform>(), new Vector3(2000, 60, 0), 0.45f).setEase(tweeentype2).setOnComplete(Destroy);

        LeanTween.rotateAround(plane1.GetComponent<RectTransform>(), Vector3.back, 4f, 0.25f);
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
