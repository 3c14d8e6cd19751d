/*
 * From Start onward, rocks its object to -30 degrees around Z and back without end, using the ease
 * and duration set in the inspector.
 */
using UnityEngine;

public class SpeakerAnimation : MonoBehaviour
{
    public LeanTweenType easetype;
    public float animationTime;

    public void Start()
    {
        SpeakerAnimation1();
    }

    public void SpeakerAnimation1()
    {        
        LeanTween.rotateZ(this.gameObject, -30f, animationTime).setLoopPingPong().setEase(easetype);
    }
}
