/*
 * Keeps a pin pulsing between its scale and enlarged with a looping ping-pong tween. It holds the
 * pin enlarged while the pointer is over it. On exit it shrinks the pin to normal size before
 * restarting the pulse.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PinAnimation : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

    private const float pinAnimationTime = 1.3f;
    public Vector3 enlarged = new Vector3(1.5f, 1.5f, 1);

    public LeanTweenType easeType;

    LTDescr loopingAnimation;

	// Use this for initialization
	public void Start () 
	{
        LoopingAnimationTween();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Cancels whatever tween loopingAnimation holds, either the loop or an unfinished exit
        // shrink, so that shrink's completion never restarts the pulse while hovered.
        LeanTween.cancel(loopingAnimation.id);
        this.gameObject.transform.localScale = enlarged;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // Replaces the cancelled loop's handle; the loop starts again only after this shrink
        // completes.
        loopingAnimation = LeanTween.scale(this.gameObject, Vector3.one, pinAnimationTime).setEase(easeType).setOnComplete(LoopingAnimationTween);           
    }

    public void LoopingAnimationTween()
    {
        loopingAnimation = LeanTween.scale(this.gameObject, enlarged, pinAnimationTime).setEase(easeType).setLoopPingPong();
    }

   
}
