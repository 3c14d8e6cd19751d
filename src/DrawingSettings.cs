/*
 * Relays colour and size choices for a drawing tool to the Drawable2 it holds.
 */
using System.Collections.Generic;
using UnityEngine;
using FreeDraw;

public class DrawingSettings : MonoBehaviour
{
    public FreeDraw.Drawable2 myDrawable2;
    public List<int> BrushSize = new List<int>();

    public void ChangeInDrawingColor(DrawTools drawtool, Color buttonColor, int index)
    {
        myDrawable2.SetDrawColor(drawtool, buttonColor, index);
    }
    public void ChangeInDrawingSize(DrawTools drawTool, int IndexSize)
    {
        myDrawable2.SetDrawSize(drawTool, IndexSize);
    }
}
