/*
 * Fades the plane in to full alpha on enter and out on exit, each over 0.8 seconds.
 */
using UnityEngine;

public class FadeToBlackAnimation : MonoBehaviour, ITransitionAnimation
{
    public RectTransform plane;
    public void ExecuteSceneTransitionAnimationEnter()
    {
        LeanTween.alpha(plane, 1, 0.8f);
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        LeanTween.alpha(plane, 0, 0.8f);
    }

    public float ReturnLengthOfEnterAnimation()
    {
        // Matches the enter fade's duration.
        return 0.8f;
    }
}
