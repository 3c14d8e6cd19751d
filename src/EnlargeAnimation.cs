/*
 * On Start, loops the object's scale to enlarged (1.04 by default) and back, 1.3 seconds each way.
 */
using UnityEngine;

public class EnlargeAnimation : MonoBehaviour
{
    private const float pinAnimationTime = 1.3f;

    public Vector3 enlarged = Vector3.one * 1.04f;
    public LeanTweenType easeType;

    LTDescr loopingAnimation;

    public void Start()
    {
        loopingAnimation = LeanTween.scale(this.gameObject, enlarged, pinAnimationTime).setEase(easeType).setLoopPingPong();
    }
}
