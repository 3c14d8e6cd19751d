/*
 * Activates answer1 on pointer press; it only ever shows the answer and never hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RevealText : MonoBehaviour, IPointerDownHandler 
{
    public GameObject answer1;

	public void OnPointerDown (PointerEventData eventData) 
	{       
        if(!answer1.activeInHierarchy)
            answer1.SetActive(true);
    }
}
