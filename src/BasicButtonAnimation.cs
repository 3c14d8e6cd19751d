/*
 * Pulses the object between its current scale and 1.2 times unit scale in an endless ping-pong
 * LeanTween loop. The pulse pauses while the pointer hovers and restarts when it leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Audio;


public class BasicButtonAnimation : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler
{
    float bouncetime=1.6f;

    IEnumerator Bounce;
    LTDescr myTween;

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Cancelling by id freezes the object at whatever scale it had reached.
        LeanTween.cancel(myTween.id);
    }

    
    public void OnPointerExit(PointerEventData eventData)
    {
        myTween=LeanTween.scale(gameObject, Vector3.one * 1.2f, bouncetime).setLoopPingPong();
    }

    // Start is called before the first frame update
    public void Start()
    {
        myTween=LeanTween.scale(gameObject, Vector3.one * 1.2f, bouncetime).setLoopPingPong();
    }



    void OnMouseOver()
    {
        
       
    }
}
