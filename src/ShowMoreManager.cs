/*
 * Fills RawImage slots with the module's 'show more' textures and sizes the scrolling container to
 * their summed height. InstantiateCanvas fetches the textures from gameMaster.moduleLinks, runs
 * the layout, then sets the scrollbar to 1. Wide textures are scaled to 1920 wide and the rest are
 * shown at native size. If the total height is less than the parent window's height, the content
 * is centered; otherwise it is padded below a top bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowMoreManager : MonoBehaviour
{
    public GameMaster gameMaster;
    public List<RawImage> rawImage = new List<RawImage>();
    public Scrollbar myScrollbar;
    public RectTransform ShowMore_Container;
    protected Texture[] showMoreImages;
    private float totalImageHeight;

    public void InstantiateCanvas()
    {
        showMoreImages = gameMaster.moduleLinks.ReturnShowMore_Image();

        float canvasMaxWidth = 0;
        float canvasMaxHeight = 0;

        for (int i = 0; i < showMoreImages.Length; i++)
        {
            canvasMaxWidth += showMoreImages[i].width;
            canvasMaxHeight += showMoreImages[i].height;
        }

        ApplyShowMoreImages();
        myScrollbar.value = 1;
    }

    protected void ApplyShowMoreImages()
    {
        // The scrollbar value is saved here and written back after the container is resized, so
        // the layout step itself leaves the scroll position where it was.
        float currentScrollbarValue = myScrollbar.value;
        totalImageHeight = 0;
        for (int i = 0; i < showMoreImages.Length; i++)
        {
            rawImage[i].gameObject.SetActive(true);
            float ImageWidth;
            float ImageHeight;

            ImageWidth = showMoreImages[i].width;
            ImageHeight = showMoreImages[i].height;

            // Textures wider than 1800 are scaled to exactly 1920 wide, keeping the aspect ratio.
            // A 2400×1200 texture gives a multiplier of 0.8 and a size of 1920×960, and a
            // 1850-wide texture is slightly enlarged.
            if (ImageWidth > 1800)
            {
                float multiplier = 1920 / ImageWidth;
                ImageHeight = ImageHeight * multiplier;
                ImageWidth = 1920;
                rawImage[i].GetComponent<RectTransform>().sizeDelta = new Vector2(ImageWidth, ImageHeight);
                rawImage[i].texture = showMoreImages[i];
                
            }
            else
            {
                rawImage[i].texture = showMoreImages[i];
                rawImage[i].SetNativeSize();
            }

            // The height added is the scaled height for wide textures, or the texture's own height
            // for native-size ones.
            totalImageHeight += ImageHeight;            
        }

        float windowHeight = ShowMore_Container.transform.parent.GetComponent<RectTransform>().rect.height;
        // Short content is centered. With a 1000-high window and 600 of images, the first image
        // moves down 200 and the container becomes 800 high.
        if (totalImageHeight < windowHeight)
        {
            rawImage[0].GetComponent<RectTransform>().anchoredPosition = Vector2.down * ((windowHeight - totalImageHeight) / 2);
            ShowMore_Container.sizeDelta = new Vector2(0, totalImageHeight + ((windowHeight - totalImageHeight) / 2));
        }
        else
        {
            ShowMore_Container.sizeDelta = new Vector2(0, totalImageHeight + 60);//60 is the upper bar
            rawImage[0].GetComponent<RectTransform>().anchoredPosition = Vector2.down *50 ;//50: 10 pixels from screen, 40 height of upper bar
        }

        myScrollbar.value = currentScrollbarValue;
        // Slots past the number of textures are hidden, up to index 4.
        for (int i = showMoreImages.Length; i < 5; i++)
        {
            rawImage[i].gameObject.SetActive(false);
        }
    }
}
