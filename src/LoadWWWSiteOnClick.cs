/*
 * Opens WebAddress when pressed. While expand is set, hovering scales the object to multiplier on
 * every axis and leaving sets it back to unit scale, replacing any scale it had before.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LoadWWWSiteOnClick : MonoBehaviour, IPointerDownHandler,IPointerEnterHandler,IPointerExitHandler
{
    public string WebAddress;
    public float multiplier = 1.14f;
    public bool expand = true;
    //** Opens a url link **//
    public void OnPointerDown(PointerEventData eventData)
    {
        Application.OpenURL(WebAddress);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (expand == true)
        {
            transform.localScale = Vector3.one * multiplier;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (expand == true)
        {
            transform.localScale = Vector3.one;
        }
    }

}
