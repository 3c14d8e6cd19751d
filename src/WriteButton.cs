/*
 * Toggles a button between the Blue and Orange sprites on each pointer press, and when
 * writeComponent is set, reports the ID to it and toggles an attached ShowAndHide.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class WriteButton : MonoBehaviour, IPointerDownHandler
{
    public int ID;
    public Sprite Blue;
    public Sprite Orange;
    public bool isSelected;
    public bool isBlue = true;
    public OralSummaryComponent writeComponent;
    public void OnPointerDown(PointerEventData eventData)
    {
        // isSelected flips on every press, and the colour setters below do not change it.
        isSelected = !isSelected;
       if(writeComponent)
       { 
        writeComponent.ButtonPressed(ID);
        if (GetComponent<ShowAndHide>())
            GetComponent<ShowAndHide>().ShowHide();
       }
        isBlue = !isBlue;
        if (isBlue)
        {
        GetComponent<Image>().sprite = Blue;
        }
        else
        {
        GetComponent<Image>().sprite = Orange;
        }
    }
    
public void SetButtonColorToBlue()
{
    isBlue=true;
    GetComponent<Image>().sprite = Blue;
}
    public void SetButtonColorToOrange()
{
    isBlue=false;
    GetComponent<Image>().sprite = Orange;
}
}
