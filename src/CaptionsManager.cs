/*
 * Sizes the caption image panel to its texture and sets how far down the canvas the scroll area
 * may reach. InstantiateCanvas resizes first and then uses the new sizes to place the caption
 * container.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//For the function of our captions transparent panel

public class CaptionsManager : MonoBehaviour {

    public GameMaster gameMaster;

    public RawImage imageLocation;
    public RectTransform blueFrame;
    public Scrollbar myScrollbar;

    public RectTransform Captions_Container;
    public RectTransform scrollableRect;
    public RectTransform scrollArea;
    public float CanvasToScrollareaHeightRatio = 0.7f;

	public void InstantiateCanvas()
	{
        ResizeScrollArea();
        // The offset uses the sizes set by ResizeScrollArea, so that call must come first.
        float offset = Captions_Container.rect.height - scrollableRect.rect.height;

        //Set the first caption instance to hiding behind the blue frame image..
        Captions_Container.anchoredPosition = new Vector2(-5.5f, -offset);
    }

	public void ResizeScrollArea()
	{
        Texture image = gameMaster.moduleLinks.ReturnCaptions_Image();
        imageLocation.texture = image;
        float width = image.width, height = image.height;
        imageLocation.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        Captions_Container.sizeDelta = new Vector2(width, height + 7);

        // The left edge assumes a layout 1920 units wide; an 800-wide image puts it at 1920 − 800
        // − 60 = 1060.
        scrollableRect.offsetMin = new Vector2((1920f - width - 60f), scrollableRect.offsetMin.y);
        RectTransform canvasRect = this.GetComponent<RectTransform>();
        
        // With the 0.7 ratio and a canvas 1000 high, an image taller than 700 puts the area's top
        // edge 300 below the canvas top, while a 400-high image gives −1000 + 400 + 50 = −550.
        if (height > (canvasRect.rect.height * CanvasToScrollareaHeightRatio))
        {
            scrollArea.offsetMax = new Vector2(scrollArea.offsetMax.x, -((1f - CanvasToScrollareaHeightRatio) * canvasRect.rect.height));
            return;
        }
        else
        {
            scrollArea.offsetMax = new Vector2(scrollArea.offsetMax.x, -canvasRect.rect.height + height + 50f);
        }
	}
}
