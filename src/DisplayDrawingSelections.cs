/*
 * Mirrors the current drawing choices on a preview. ChangeColor copies another object's Image
 * color to this Image, and ChangeDisplayBrushSize makes the first child a square whose side equals
 * the given length.
 */
using UnityEngine;

public class DisplayDrawingSelections : MonoBehaviour
{
    public void ChangeColor(GameObject gameobjectWithColor)
    {
        GetComponent<UnityEngine.UI.Image>().color = gameobjectWithColor.
            GetComponent<UnityEngine.UI.Image>().color;
        
    }

    public void ChangeDisplayBrushSize(int length)
    {
        transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(length,length);
    }
    
}
