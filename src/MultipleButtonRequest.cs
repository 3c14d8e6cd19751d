/*
 * On pointer down, reports this button's sibling index to the controller on its parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MultipleButtonRequest : MonoBehaviour, IPointerDownHandler
{
	public void OnPointerDown (PointerEventData eventData)
	{
		transform.parent.GetComponent<MultipleButtonController> ().ButtonPressed (transform.GetSiblingIndex ());
	}
}
