using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MouseController : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    //Adding these to the whiteboard buttons for interactble feedback
    public Sprite iconNormal;
    public Sprite iconHighlighted;

    //When the mouse clicks the button
    public void OnPointerDown(PointerEventData eventData)
    {
        GetComponent<Image>().sprite = iconHighlighted;
        // The button stops taking clicks until ButtonDeselected restores it, so it cannot be
        // pressed twice while selected.
        GetComponent<Image>().raycastTarget = false;
    }
    //Increase the buttons size
    public void OnPointerEnter(PointerEventData eventData)
    {        
         transform.localScale = Vector3.one*1.10f;
    }
    //Normal Size
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }

    //Revert to default sprite
    public void ButtonDeselected()
    {
        GetComponent<Image>().sprite = iconNormal;
        // Restores both the sprite and clickability.
        GetComponent<Image>().raycastTarget = true;
    }
}
