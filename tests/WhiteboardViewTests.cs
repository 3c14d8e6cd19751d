using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Zooming the page, and the notepad's pages.</summary>
public class WhiteboardViewTests : WhiteboardPage
{
    static void Zoom(string button)
    {
        Press(button);
        Engine.Run(0.3f);
    }

    // The magnifier points the zoom at the open page's box, then its zoom buttons step the scale.
    [Fact]
    public void ZoomStepsTheScaleTheMagnifierPansWithinBoundsAndResetReturnsToOne()
    {
        Press("Magnifier_button");
        var box = (RectTransform)Wb.ZoomBox.transform;
        Assert.Equal("ZoomBox", box.name);
        Zoom("ZoomIn");
        Assert.Equal(1.2f, box.localScale.x);
        Assert.True(Wb.zoomOutButton.raycastTarget);
        Zoom("ZoomIn");
        Zoom("ZoomIn");
        Assert.Equal(2f, box.localScale.x);
        Zoom("ZoomOut");
        Assert.Equal(1.5f, box.localScale.x);

        // At scale 1.5 the box stops moving right once it is past 960 x 0.5 = 480.
        Engine.BeginDrag(box.gameObject);
        for (int i = 0; i < 10; i++) Engine.Drag(box.gameObject, new Vector2(100, 0));
        Engine.EndDrag(box.gameObject);
        Assert.Equal(500f, box.offsetMax.x);

        // Zooming in on a marked area shifts the box by the movement, keeping its size.
        var size = box.rect.size;
        Wb.ZoomInFromArea(3f, new Vector2(200, -100));
        Assert.Equal((3f, size, new Vector2(200, -100)), (box.localScale.x, box.rect.size, box.offsetMin));

        Press("ZoomReset");
        Assert.Equal((1f, 0f, 0), (box.localScale.x, box.offsetMax.x, Wb.zoomStepCounter));
        Assert.False(Wb.zoomOutButton.raycastTarget);
        Assert.True(Wb.zoomInButton.raycastTarget);
        Assert.Empty(Engine.Exceptions);
    }

    static string Counter => Wb.notePadManager.pageCounter.text;
    static Color32[] Shown => Drawable.notePadTexture.GetPixels32();

    // Opens the notepad with the pen chosen and draws a line at height y on its page.
    static Color32[] DrawOnNotePad(float y)
    {
        Stroke(NotePad, new Vector2(400, y), new Vector2(800, y));
        return Shown;
    }

    static void OpenNotePadWithPen()
    {
        Press("NotePad_button");
        Press("Pen_button");
    }

    static void DeletePage()
    {
        Press("RemovePage");
        Assert.True(Wb.notePadManager.ConfirmationCanvas.enabled);
        Press("Yes");
    }

    [Fact]
    public void NotePadPagesAreAddedTurnedAndDeletedKeepingTheirDrawings()
    {
        OpenNotePadWithPen();
        Assert.True(Wb.NotePadCanvas.enabled);
        Assert.Equal("1/1", Counter);
        var first = DrawOnNotePad(500);
        Assert.True(Painted(Drawable.notePadTexture) > 0);

        Press("AddPage");
        Assert.Equal("2/2", Counter);
        Assert.Equal(0, Painted(Drawable.notePadTexture));
        var second = DrawOnNotePad(300);

        Press("PreviousPage");
        Assert.Equal("1/2", Counter);
        Assert.True(first.SequenceEqual(Shown));
        Press("NextPage");
        Assert.Equal("2/2", Counter);
        Assert.True(second.SequenceEqual(Shown));

        DeletePage();
        Assert.Equal("1/1", Counter);
        Assert.True(first.SequenceEqual(Shown));
        Assert.Empty(Engine.Exceptions);
    }

    // Deleting a page lets the next one take its place, with its own undo steps; deleting the last
    // page steps back, and the last page left cannot be deleted.
    [Fact]
    public void DeletingAPageKeepsThePageListInStep()
    {
        OpenNotePadWithPen();
        var first = DrawOnNotePad(300);
        Press("AddPage");
        DrawOnNotePad(400);
        Press("AddPage");
        var thirdBefore = DrawOnNotePad(500);
        var third = DrawOnNotePad(600);
        Press("PreviousPage");

        DeletePage();
        Assert.Equal("2/2", Counter);
        Assert.True(third.SequenceEqual(Shown));
        Assert.Equal(2, Wb.notePadManager.ListOfItemContainers.Count);
        Press("Undo");
        Assert.True(thirdBefore.SequenceEqual(Shown));

        DeletePage();
        Assert.Equal("1/1", Counter);
        Assert.True(first.SequenceEqual(Shown));
        Assert.False(Wb.notePadManager.RemoveButton.raycastTarget);
        Assert.False(Wb.notePadManager.NextPageButton.raycastTarget);
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: back on a page with two notepad pages, turning to page 2 threw, and a stroke then Undo
    // on page 1 blanked it.
    [Fact]
    public void RestoredNotePadPagesUndoBackToTheirRestoredDrawings()
    {
        OpenNotePadWithPen();
        var first = DrawOnNotePad(300);
        Press("AddPage");
        DrawOnNotePad(400);
        Press("Mouse_button");
        BookHost.Press(Gm.backButton);
        BookHost.Press(Gm.nextButton);

        OpenNotePadWithPen();
        Press("NextPage");
        Press("PreviousPage");
        DrawOnNotePad(500);
        Press("Undo");
        Assert.True(first.SequenceEqual(Shown));
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: after a two-page notepad, on a page with no notes Yes deleted the only page.
    [Fact]
    public void AFreshNotePadCannotLoseItsOnlyPage()
    {
        OpenNotePadWithPen();
        Press("AddPage");
        Press("NotePad_button");
        BookHost.Press(Gm.nextButton);

        OpenNotePadWithPen();
        Press("RemovePage");
        Assert.False(Wb.notePadManager.ConfirmationCanvas.enabled);
        Press("PreviousPage");
        Assert.Equal("1/1", Counter);
        Assert.Empty(Engine.Exceptions);
    }

    // ButtonSelected declared only IPointerDownHandler, so its hover never ran.
    [Fact]
    public void TheNotePadButtonGrowsWhileHovered()
    {
        var button = Wb.NotePadButton.gameObject;
        Engine.PointerEnter(button);
        Assert.Equal(1.1f, button.transform.localScale.x, 3);
        Engine.PointerExit(button);
        Assert.Equal(1f, button.transform.localScale.x);
    }
}
