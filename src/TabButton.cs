/*
 * One tab in a group. Pressing an unselected tab turns it orange and shows its first child, while
 * every tab in TheOtherTabs turns grey and hides its first child. Pressing the already selected
 * tab does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TabButton : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Each tab lists the others itself. If this array includes the tab itself, pressing it would
    /// leave it grey and hidden. It holds two slots by default.
    /// </summary>
    public TabButton[] TheOtherTabs = new TabButton[2]; 
    public Sprite OrangeTab;
    public Sprite greyTab;
    public Image myTabImage;
    public bool isSelected;

    public void TabPressed()
    {
        if (isSelected == false)
        {
            isSelected = true;
            myTabImage.sprite = OrangeTab;
            transform.GetChild(0).gameObject.SetActive(true);
            for (int i = 0; i < TheOtherTabs.Length; i++)
            {
                TheOtherTabs[i].isSelected = false;
                TheOtherTabs[i].myTabImage.sprite = greyTab;
                TheOtherTabs[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TabPressed();
    }
}
