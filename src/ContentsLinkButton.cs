/*
 * A page link that tints its Image while hovered and, when loadPage is set, asks the scene's
 * GameMaster to load the scene at linkedScenePath when pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ContentsLinkButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public string linkedScenePath;
    public bool loadPage = true;
    private Image myImage;
    
    public void Awake()
    {
        myImage = GetComponent<Image>();
    }
    
    public void OnPointerDown (PointerEventData eventData)
    {
        if (loadPage)
        {
            // Looks up the GameMaster on each press, so one must be active in the scene.
            FindObjectOfType<GameMaster>().LoadSceneByPath(linkedScenePath);
        }
    }
    
    public void OnPointerEnter (PointerEventData eventData)
    {
        Color tempColor = myImage.color;
        // Hover sets the image to 40% opacity and exit makes it fully transparent; the RGB values
        // stay as they were.
        tempColor.a = 0.4f;
        myImage.color = tempColor;
    }
    
    public void OnPointerExit (PointerEventData eventData)
    {
        Color tempColor = myImage.color;
        tempColor.a = 0f;
        myImage.color = tempColor;
    }
}
