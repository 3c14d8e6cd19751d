/*
 * Grows or shrinks ZoomBox by 0.25 on every axis per call. Starting from scale 1, four shrinks
 * reach 0 and further calls go negative.
 */
using UnityEngine;

public class DeleteTestZoom : MonoBehaviour
{
    public GameObject ZoomBox;

    public void TestZoom(bool grow)
    {
        if (grow)
        {
            ZoomBox.transform.localScale = ZoomBox.transform.localScale + (Vector3.one * 0.25f);
        }
        else
        {
            ZoomBox.transform.localScale = ZoomBox.transform.localScale - (Vector3.one * 0.25f);
        }
    }
    
}
