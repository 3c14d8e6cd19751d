/*
 * Each test drives the whiteboard on a freshly opened task page through the shared WhiteboardPage
 * helpers, places an item on the scrollable surface, then checks the item's RectTransform, its
 * child components or the addresses recorded in Engine.OpenedUrls. Items are found by name prefix
 * with Placed, and resize handles are reached as child 3 of each item, so the tests depend on that
 * child order. Every test ends by asserting that the engine logged no exceptions.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Text boxes, hide and peek panels and web links placed on the page.</summary>
public class WhiteboardItemTests : WhiteboardPage
{
    /// <summary>
    /// Text style options sit on secondary panel 2, found by name under its Options object.
    /// </summary>
    static void TextOption(string name) => PressOption(2, name);

    [Fact]
    public void TheTextToolMakesABoxThatTakesTextStyleMovesAndResizes()
    {
        // PlaceText drags from (300, 700) to (600, 500), a span of 300 by 200, which is the box
        // size checked below.
        var box = PlaceText("Hello");
        Assert.False(Highlighted("Text_button"));
        // Child 0 shows the text and child 1 is the input field it was typed into; the style
        // checks read both so they must stay in step.
        var shown = box.GetChild(0).GetComponent<TMP_Text>();
        var input = box.GetChild(1).GetComponent<TMP_InputField>();
        Assert.Equal(new Vector2(300, 200), box.sizeDelta);
        Assert.Equal("Hello", shown.text);

        TextOption("Bigger");
        TextOption("TextBlue");
        TextOption("FrameYellow");
        TextOption("Font1");
        TextOption("Underline");
        // The size must match on the shown text and on the input field's point size.
        Assert.Equal((32f, 32f), (shown.fontSize, input.pointSize));
        Assert.Equal(Color.blue, shown.color);
        Assert.Equal(Color.blue, input.textComponent.color);
        Assert.Equal(Color.yellow, box.GetComponent<Image>().color);
        Assert.Equal(Wb.drawTextController.Fonts[1], shown.font);
        Assert.Equal(FontStyles.Underline, shown.fontStyle);
        TextOption("Strikethrough");
        // Equality with Strikethrough alone means the new style replaces Underline rather than
        // adding to it.
        Assert.Equal(FontStyles.Strikethrough, input.textComponent.fontStyle);

        var at = box.anchoredPosition;
        DragBy(box.gameObject, new Vector2(50, -20));
        Assert.Equal(at + new Vector2(50, -20), box.anchoredPosition);
        // Pulling the handle at child 3 by (100, -50) grows the 300x200 box to 400x250: 100 wider
        // and 50 taller.
        Pull(box.GetChild(3), new Vector2(100, -50));
        Assert.Equal(new Vector2(400, 250), box.sizeDelta);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void HideAndPeekPanelsArePlacedMovedAndResizedWithTheCoversAroundThePeekWindow()
    {
        Press("Hide_button");
        Assert.Equal("hide", Cursor);
        // A stroke from (200, 800) to (500, 600) spans 300 by 200, the hide panel's size.
        Stroke(Scrollable, new Vector2(200, 800), new Vector2(500, 600));
        var hide = Placed("HidePanel");
        Assert.Equal(new Vector2(300, 200), hide.sizeDelta);
        var at = hide.anchoredPosition;
        DragBy(hide.gameObject, new Vector2(40, 0));
        Assert.Equal(at + new Vector2(40, 0), hide.anchoredPosition);
        Pull(hide.GetChild(3), new Vector2(50, -50));
        Assert.Equal(new Vector2(350, 250), hide.sizeDelta);

        Press("Peek_button");
        // A stroke from (1000, 800) to (1400, 500) gives a 400x300 peek window whose own image is
        // clear.
        Stroke(Scrollable, new Vector2(1000, 800), new Vector2(1400, 500));
        var peek = Placed("PeekPanel");
        var covers = peek.GetComponent<PeekCoverScreen>();
        Assert.Equal(new Vector2(400, 300), peek.sizeDelta);
        Assert.Equal(Color.clear, peek.GetComponent<Image>().color);
        Pull(peek.GetChild(3), new Vector2(100, -100));
        Assert.Equal(new Vector2(500, 400), peek.sizeDelta);
        // After the resize to 500x400, each cover sits half the window's size from its centre: 200
        // above and below, 250 right and left.
        Assert.Equal(new Vector2(0, 200), covers.TOP.anchoredPosition);
        Assert.Equal(new Vector2(0, -200), covers.BOTTOM.anchoredPosition);
        Assert.Equal(new Vector2(250, 0), covers.RIGHT.anchoredPosition);
        Assert.Equal(new Vector2(-250, 0), covers.LEFT.anchoredPosition);
        // After half a second the covers are fully opaque while the window itself stays clear.
        Engine.Run(0.5f);
        Assert.Equal(1f, covers.TOP.GetComponent<Image>().color.a);
        Assert.Equal(Color.clear, peek.GetComponent<Image>().color);
        Assert.Empty(Engine.Exceptions);
    }

    // Addresses are opened whole: "www.example.com/page" used to open "https://www.example.com%2Fpage".
    [Fact]
    public void ALinkPressedInTheNormalViewOpensItsAddress()
    {
        var link = PlaceLink(new Vector2(700, 600), "www.example.com/page", go: true);
        // Both the shown string and the stored URL keep the address exactly as typed, path
        // included.
        Assert.Equal("www.example.com/page", link.GetComponent<WWWDrawButton>().WebAddressString);
        Assert.Equal("www.example.com/page", link.GetComponent<WWWDrawButton>().WebAddressURL);

        // Mouse_button leaves the link tool so the press on the link opens it; Settle lets the
        // book finish its pending work first.
        Press("Mouse_button");
        BookHost.Settle();
        Engine.Press(link.gameObject);

        Assert.Equal(new[] { "https://www.example.com/page", "https://www.example.com/page" }, Engine.OpenedUrls);
        Assert.Empty(Engine.Exceptions);
    }

    // An address typed with its own scheme used to open as "https://http://...".
    [Fact]
    public void ALinkWithItsOwnSchemeOpensAsTyped()
    {
        var link = PlaceLink(new Vector2(700, 600), "http://www.example.com/page?q=1", go: true);
        Press("Mouse_button");
        BookHost.Settle();
        Engine.Press(link.gameObject);

        // An address that already carries a scheme, query included, is opened unchanged.
        Assert.Equal(new[] { "http://www.example.com/page?q=1", "http://www.example.com/page?q=1" }, Engine.OpenedUrls);
        Assert.Empty(Engine.Exceptions);
    }
}
