/*
 * Each pointer press flips isSelected and shows the orange sprite when selected and the blue one
 * when not.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OrangeBlueToggleButton : MonoBehaviour, IPointerDownHandler {

    public bool isSelected = false;
    public Sprite bluePen;
    public Sprite orangePen;
    public bool startBlank = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        isSelected = !isSelected;

        if(!isSelected)
            GetComponent<Image>().sprite = bluePen;
        else
            GetComponent<Image>().sprite = orangePen;
    }

    /// <summary>
    /// Changes only the sprite and leaves isSelected as it was, so the next press flips from the
    /// old state.
    /// </summary>
    public void SetButtonColorToBlue()
    {
        GetComponent<Image>().sprite = bluePen;
    }

    public void SetButtonColorToOrange()
    {
        GetComponent<Image>().sprite = orangePen;
    }
}
