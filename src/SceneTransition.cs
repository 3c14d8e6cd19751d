/*
 * Forwards enter and exit transition requests to fadeToBlackAnimation, which must be assigned
 * before either method is called.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour
{
    public FadeToBlackAnimation fadeToBlackAnimation;

    public void PlayTransitionAnimationEnter()
    {
        fadeToBlackAnimation.ExecuteSceneTransitionAnimationEnter();
    }

    public void PlayTransitionAnimationExit()
    {
        fadeToBlackAnimation.ExecuteSceneTransitionAnimationExit();
    }
}
