/*
 * Tracks one highlighted swatch per palette, text and frame. Each press clears the previous
 * swatch's Image to transparent, paints the pressed one black and hands its ColorValue colour to
 * the draw controller.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextColorSelected : MonoBehaviour
{
    public DrawTextController drawTextController;
    public GameObject LastSelectedTextColor;
    public GameObject LastSelectedFrameColor;
  
    public void PassTheColorToTheTextControlller(Transform button)
    {
        LastSelectedTextColor.GetComponent<Image>().color = Color.clear;
       
        button.GetComponent<Image>().color = Color.black;
            
    
        drawTextController.PassColor(button.GetComponent<ColorValue>().myColor);

        // Remembered so the next press can clear this highlight; the field needs an Image object
        // before the first press, because the clear step dereferences it.
        LastSelectedTextColor = button.gameObject;
    }

    public void PassTheColorToTheTextBackground(Transform button)
    {
        LastSelectedFrameColor.GetComponent<Image>().color = Color.clear;
        button.GetComponent<Image>().color = Color.black;
        
        drawTextController.ColorTheFrame(button.GetComponent<ColorValue>().myColor);


        LastSelectedFrameColor = button.gameObject;
    }
}
