using UnityEngine;
using UnityEngine.UI;

[ExecuteAlways]
public class TempShowImage : MonoBehaviour
{
    public Image myImage;
    /// <summary>
    /// Starts fully opaque, so plus does nothing until minus has lowered the alpha.
    /// </summary>
    private Color TempColor = Color.white;
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            myImage.enabled = !myImage.enabled;
        }
        if (Input.GetKeyDown(KeyCode.Plus)||Input.GetKeyDown(KeyCode.KeypadPlus))
        {
            if (TempColor.a < 1)
            {
                TempColor.a = TempColor.a + 0.2f;
                // The color is written to the image only when a key changes it, so changes made to
                // myImage.color elsewhere last until the next plus or minus.
                myImage.color = TempColor;
            }
        }
        if (Input.GetKeyDown(KeyCode.Minus) || Input.GetKeyDown(KeyCode.KeypadMinus))
        {
            if (TempColor.a > 0)
            {
                TempColor.a = TempColor.a - 0.2f;
                myImage.color = TempColor;
            }
        }
    }
}
