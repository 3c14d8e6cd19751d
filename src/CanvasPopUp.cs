/*
 * Controls a pop-up image panel: Awake collapses its first two children to zero size, and closing
 * the panel resets the image that was last opened.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * This script is responsible for the controlling of the button to Image Pop up..
 * 
*/

public class CanvasPopUp : MonoBehaviour {

    public PopUpImage LastUsedImage;


    public void Awake()
    {
        transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = Vector2.zero;
    }


    public void ShutDownPanel()
    {
        LastUsedImage.CloseWindow();
        // Passing true also restores the system cursor once the window is closed.
        HidePreviousImage(true);
    }

    public void HidePreviousImage(bool setCursorToDefault)
    {
        LastUsedImage.ImageVisible = false;
        // Resets the image's tint to a fixed blue.
        LastUsedImage.GetComponent<Image>().color = new Color(0f, 0.4f, 0.8f, 1);
        if (setCursorToDefault)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }


}
