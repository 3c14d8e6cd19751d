/*
 * Resizes a panel by dragging a handle. mouseDown starts a coroutine that, every frame, moves this
 * handle to the mouse and sizes the panel from the handle's anchored position. MouseUp stops it
 * and focuses InputField if one is set.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class ResizePanel : MonoBehaviour
{
    IEnumerator ResizePanelCoroutine;
    public RectTransform PanelRect;
    public RectTransform myRect;
    public Vector3 StartingMousePosition;
    public TMP_InputField InputField;

    public void mouseDown()
    {
        StartingMousePosition = Input.mousePosition;
        ResizePanelCoroutine = ResizePanel_coroutine();
        StartCoroutine(ResizePanelCoroutine);
    }

    public void MouseUp()
    {
        StopCoroutine(ResizePanelCoroutine);

        if (InputField != null)
        {
            InputField.Select();
            InputField.ActivateInputField();            
        }
    }

    private IEnumerator ResizePanel_coroutine()
    {
        while (true)
        {
            this.transform.position = Input.mousePosition;
            // Width is x and height is minus y, so a handle at (200, -150) gives a 200 by 150
            // panel.
            PanelRect.sizeDelta = new Vector2(myRect.anchoredPosition.x, -myRect.anchoredPosition.y);
            yield return null;
        }
    }
}
