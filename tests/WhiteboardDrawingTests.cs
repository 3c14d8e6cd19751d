using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Drawing on the page with the whiteboard's pen, marker and eraser.</summary>
public class WhiteboardDrawingTests : WhiteboardPage
{
    [Fact]
    public void PenMarkerAndEraserStrokesChangeThePixelsAndUndoRedoStepThroughThem()
    {
        var line = (from: new Vector2(400, 600), to: new Vector2(800, 600));
        Press("Text_button");
        Assert.True(Highlighted("Text_button"));
        Press("Pen_button");
        Assert.False(Highlighted("Text_button"));
        Assert.Equal("pen", Cursor);
        // The pen sprite's pivot is at its centre, so the cursor image is centred on the mouse.
        Assert.Equal(new Vector2(0.5f, 0.5f), CursorControllerStatic.CCUI.cursorImage.rectTransform.pivot);
        Stroke(Scrollable, line.from, line.to);
        Assert.Equal((Color32)Color.black, PixelUnder(new Vector2(600, 600)));

        PressOption(0, "Red");
        Stroke(Scrollable, new Vector2(400, 700), new Vector2(800, 700));
        Assert.Equal((Color32)Color.red, PixelUnder(new Vector2(600, 700)));

        Press("Marker_button");
        Assert.Equal("marker", Cursor);
        Stroke(Scrollable, new Vector2(400, 900), new Vector2(800, 950));
        Assert.Equal(new Color32(255, 255, 0, 128), PixelUnder(new Vector2(600, 900)));

        Press("Eraser_button");
        Assert.Equal("eraser", Cursor);
        Stroke(Scrollable, line.from, line.to);
        Assert.Equal(0, PixelUnder(new Vector2(600, 600)).a);

        Press("Undo");
        Assert.Equal((Color32)Color.black, PixelUnder(new Vector2(600, 600)));
        Press("Redo");
        Assert.Equal(0, PixelUnder(new Vector2(600, 600)).a);

        Press("EraseAll");
        Assert.Equal(0, Painted(Drawable.scrollableTexture));
        Assert.False(Drawable.undoButton.raycastTarget);
        Assert.Empty(Engine.Exceptions);
    }

    // Nine steps are kept: the eleventh stroke pushes the oldest two out, so nine undos stop at the
    // page as it was after the second stroke, and the undo button turns off there. A stroke after
    // undos on the full history drops the undone steps: redo turns off, and undo then redo step
    // between the page before and after that stroke.
    [Fact]
    public void UndoKeepsTheLastNineStrokes()
    {
        Press("Pen_button");
        var dot = new Vector2[11];
        for (int i = 0; i < dot.Length; i++)
        {
            dot[i] = new Vector2(100 + 100 * i, 600);
            Stroke(Scrollable, dot[i], dot[i], 1);
        }
        Assert.Equal(9, Drawable.stepsTaken_main);

        for (int i = 0; i < 9; i++) Press("Undo");

        Assert.Equal((Color32)Color.black, PixelUnder(dot[0]));
        Assert.Equal((Color32)Color.black, PixelUnder(dot[1]));
        Assert.Equal(0, PixelUnder(dot[2]).a);
        Assert.False(Drawable.undoButton.raycastTarget);
        Press("Redo");
        Assert.Equal((Color32)Color.black, PixelUnder(dot[2]));

        var added = new Vector2(100, 800);
        Stroke(Scrollable, added, added, 1);
        Assert.False(Drawable.redoButton.raycastTarget);
        Press("Undo");
        Assert.Equal(0, PixelUnder(added).a);
        Press("Redo");
        Assert.Equal((Color32)Color.black, PixelUnder(added));
        Assert.Equal(0, PixelUnder(dot[3]).a);
        Assert.Empty(Engine.Exceptions);
    }

    // On the notepad a stroke after undos drops the undone steps too, and after undoing every step
    // it turns undo back on.
    [Fact]
    public void AStrokeAfterUndosDropsTheUndoneStepsOnTheNotePad()
    {
        Press("NotePad_button");
        Press("Pen_button");
        Color32[] DrawDot(float x)
        {
            Stroke(NotePad, new Vector2(x, 500), new Vector2(x, 500), 1);
            return Drawable.notePadTexture.GetPixels32();
        }
        DrawDot(100);
        Press("Undo");
        Assert.False(Drawable.undoButton.raycastTarget);
        var shown = new Color32[11][];
        for (int i = 0; i < shown.Length; i++) shown[i] = DrawDot(100 + 100 * i);
        Assert.True(Drawable.undoButton.raycastTarget);

        Press("Undo");
        Press("Undo");
        var added = DrawDot(1500);
        Assert.False(Drawable.redoButton.raycastTarget);
        Press("Undo");
        Assert.True(shown[8].SequenceEqual(Drawable.notePadTexture.GetPixels32()));
        Press("Redo");
        Assert.True(added.SequenceEqual(Drawable.notePadTexture.GetPixels32()));
        Assert.Empty(Engine.Exceptions);
    }
}
