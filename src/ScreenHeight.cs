/*
 * Writes the screen height in pixels to the text every frame.
 */
using UnityEngine;
using TMPro;

public class ScreenHeight : MonoBehaviour {

    public TMP_Text height;

    void Update()
    {
        height.text = Screen.height.ToString();
    }
}
