/*
 * Sets the image to white with the slider's value as alpha, so a 0 to 1 slider spans transparent
 * to opaque.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegulateImagesAlpha : MonoBehaviour {

    public Image image;
    public Slider slider;

    Color tempColor;

    public void AdjustAlpha()
    {
        tempColor = new Color(1f, 1f, 1f, slider.value);
        image.color = tempColor;
    }
}
