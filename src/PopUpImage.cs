/*
 * Toggles a shared pop-up image from a button. Showing tints the button orange and activates
 * PopUpImageController, or, if it is already active, calls HidePreviousImage(false) on its
 * CanvasPopUp. It then places the image and frame and tweens them up to the sprite's size. Hiding
 * tints the button blue and tweens everything to zero size; the controller is deactivated when the
 * frame's tween completes. Each show records this button as the controller's LastUsedImage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PopUpImage : MonoBehaviour, IPointerDownHandler
{
    public GameObject PopUpImageController;
    public bool ImageVisible = false;
    public Sprite myImage;
    public Image popUpImage;
    public Vector3 fixedImagePosition;
    public LeanTweenType myEaseType;
    public float imageHeight;
    public float imageWidth;
    public GameObject externalFrame;
    public Transform GameCanvas;

    float animationDuration = .3f;
    Color ValrirexOrange = new Color(.96f, 0.529f, .1f, 1f);
    Color ValrirexBlue = new Color(0f, 0.4f, .8f, 1f);

    public void OnPointerDown(PointerEventData eventData)
    {
        ImageVisible = !ImageVisible;

        if (ImageVisible)
        {

           // // Change through the color
            GetComponent<Image>().color = ValrirexOrange;

            if (!PopUpImageController.activeInHierarchy) {
                PopUpImageController.SetActive(true);            
            }
            else {
                PopUpImageController.GetComponent<CanvasPopUp>().HidePreviousImage(false);                
            }
                

            // Target size comes from the sprite's rect, so the pop-up shows the image at the
            // sprite's pixel size.
            imageHeight = myImage.rect.height;
            imageWidth = myImage.rect.width;

            popUpImage.sprite = myImage;

            if (fixedImagePosition == Vector3.zero)
            {
                popUpImage.transform.position = this.transform.position;
                externalFrame.transform.position = this.transform.position;
            }
            else
            {
                // The offset is multiplied by the canvas scale to get a world offset; e.g. (100,
                // 0, 0) with scale 0.5 moves the image 50 units right of the button.
                popUpImage.transform.position = this.transform.position + fixedImagePosition*GameCanvas.localScale.x;
                externalFrame.transform.position = this.transform.position + fixedImagePosition * GameCanvas.localScale.x;
            }

            LeanTween.size(popUpImage.GetComponent<RectTransform>(), new Vector2(imageWidth, imageHeight), animationDuration).setEase(myEaseType);
            // The frame is 11 units wider and 20 taller than the image, and its first child grows
            // to 28 by 28.
            LeanTween.size(externalFrame.GetComponent<RectTransform>(), new Vector2(imageWidth + 11, imageHeight + 20), animationDuration).setEase(myEaseType);
            LeanTween.size(externalFrame.transform.GetChild(0).GetComponent<RectTransform>(), new Vector2(28, 28), animationDuration).setEase(myEaseType);


            PopUpImageController.GetComponent<CanvasPopUp>().LastUsedImage = this;

        }
        else
        {
            CloseWindow();
        }
    }

    /// <summary>
    /// Does not change ImageVisible; only OnPointerDown toggles it.
    /// </summary>
    public void CloseWindow()
    {
        // Change color back to Valrirex blue
        GetComponent<Image>().color = ValrirexBlue;

        LeanTween.size(popUpImage.GetComponent<RectTransform>(), Vector2.zero, animationDuration);
        LeanTween.size(externalFrame.GetComponent<RectTransform>(), Vector2.zero, animationDuration).setOnComplete(TurnOffController);
        LeanTween.size(externalFrame.transform.GetChild(0).GetComponent<RectTransform>(), Vector2.zero, animationDuration);
    }


    void TurnOffController()
    {
        if (PopUpImageController.activeInHierarchy)
        {
            PopUpImageController.SetActive(false);
        }
    }
}
