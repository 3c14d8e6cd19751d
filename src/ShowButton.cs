/*
 * Each press toggles a piece of hidden text between visible blue and fully transparent, and
 * recolors the button icon to match. Only the color changes, so the text keeps its place in the
 * layout while hidden.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShowButton : MonoBehaviour, IPointerDownHandler
{
    public TMP_Text hiddenText;
    public bool isSelected = false;
    public Image CrossOff;
    public Image showButtonIcon;
    private Color BlueText = new Color(0f, 0.4f, 0.8f, 1);
    private Color BlueButton = new Color(0.96f, 0.407f, 0.75f, 1);
    private Color OrangeButton = new Color(0.945f, 0.529f, 0.105f, 1);

    public void OnPointerDown(PointerEventData eventData)
    {
        // isSelected is public, so a change made elsewhere decides which branch the next press
        // takes, without updating the colors.
        isSelected = !isSelected;
        if (isSelected)
        {
            showButtonIcon.color = OrangeButton;
            hiddenText.color = BlueText;            
        }
        else
        {
            showButtonIcon.color = BlueButton;            
            hiddenText.color = Color.clear;            
        }
    }

    public void Hide()
    {
        // The text is cleared before the object is deactivated, and isSelected is left as it was.
        hiddenText.color = Color.clear;
        gameObject.SetActive(false);
    }
}
