using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Drag handle for the peek window, which shows the covered content faintly while being resized.
/// </summary>
public class ResizePeekPanel : MonoBehaviour
{
    IEnumerator ResizePanelCoroutine;
    public RectTransform PanelRect;
    public RectTransform myRect;
    public Vector3 StartingMousePosition;
    public PeekCoverScreen peekCoverScreen;

    public void mouseDown()
    {
        StartingMousePosition = Input.mousePosition;
        ResizePanelCoroutine = ResizePanel_coroutine();
        StartCoroutine(ResizePanelCoroutine);   
    }

    public void MouseUp()
    {
        // Restores opaque covers and a clear peek frame when the drag ends.
        StopCoroutine(ResizePanelCoroutine);
        peekCoverScreen.MakeHidingAreaSolid();
        transform.parent.GetComponent<Image>().color = Color.clear; // make it see through 
    }

    private IEnumerator ResizePanel_coroutine()
    {
        // fade cover so that they see the image area
        peekCoverScreen.MakeHidingAreaSeeThrough();
        // Half-transparent orange frame marks the peek area during the drag.
        transform.parent.GetComponent<Image>().color = new Color(.95f, .5f, .05f, .5f);  // make it see through & change color

        while (true)
        {            
            // Runs every frame because the peek panel's size changes as the handle moves.
            peekCoverScreen.CoverNonPeekArea(); // make sure that everything outside the peek panel is covered

            this.transform.position = Input.mousePosition;
            PanelRect.sizeDelta = new Vector2(myRect.anchoredPosition.x, -myRect.anchoredPosition.y);
            yield return null;
        }
    }


}
