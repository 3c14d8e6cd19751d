using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//Couldn't stop a rect transform from being dragged, but allowed scrolling tho. Odd, but fine.
public class PreventDraggingScrollRect : ScrollRect
{
	public override void OnBeginDrag(PointerEventData eventData)
	{
		// Do nothing.
	}

	public override void OnDrag(PointerEventData eventData)
	{
		// Do nothing.
	}
		
	public override void OnEndDrag(PointerEventData eventData)
	{
		// Do nothing.
	}
}
