using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static WidgetScenes;

/// <summary>
/// Jobs 36 and 37: the window and screen size (the strip, its slider and the mini container
/// re-laid out) and the scroll controls (arrows, wheel, scroll rects), stepped as written.
/// </summary>
public class WindowAndScrollTests
{
    static string Layout(SliderMovesRectTransformHorizontal strip)
    {
        var slider = strip.mySlider;
        var mini = Object.FindObjectOfType<AdjustMiniContainer>().transform;
        return $"range {slider.maxValue}, slider {((RectTransform)slider.transform).sizeDelta.x} {(slider.gameObject.activeSelf ? "shown" : "hidden")}, " +
            $"{(strip.ContainerRect.pivot.x == 0 ? "left" : "centred")}, strip at {((RectTransform)strip.transform).anchoredPosition.x + 0}, mini {mini.localScale.x:0.##}";
    }

    [Fact]
    public void DisplayAndWindowSizeChangesReLayOutTheStripAndTheMiniContainer()
    {
        Engine.Reset();
        var strip = Strip();
        Engine.Step();
        Assert.Equal("range 580, slider 300 shown, left, strip at 0, mini 1", Layout(strip));
        strip.mySlider.value = 290;
        Assert.Equal("range 580, slider 300 shown, left, strip at -290, mini 1", Layout(strip));

        // The guardian gives the window the display's new size within half a second.
        Engine.SetDisplaySize(1280, 720);
        Engine.Run(0.5f);
        Assert.Equal(720, Screen.height);
        Assert.Equal("range 1220, slider 300 shown, left, strip at -290, mini 1", Layout(strip));

        Engine.SetScreenSize(600, 400);
        Assert.Equal("range 1900, slider 240 shown, left, strip at -290, mini 0.67", Layout(strip));

        // While the right mouse button is held the strip waits, then measures once.
        Engine.PressMouse(1);
        Engine.SetScreenSize(2560, 1440);
        Engine.Step();
        Assert.StartsWith("range 1900", Layout(strip));
        Engine.ReleaseMouse(1);
        Engine.Step();
        Assert.Equal("range 0, slider 300 hidden, centred, strip at 0, mini 1", Layout(strip));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ArrowsAndWheelStepTheSliderAndScrollbarsAndStopAtTheEnds()
    {
        BookHost.Start(6);
        var slider = Strip().mySlider;
        var right = slider.transform.Find("Right").gameObject;
        var left = slider.transform.Find("Left").gameObject;
        Engine.Step();

        Engine.Press(right);
        Assert.Equal(58, slider.value);
        Engine.Step();
        Assert.Null(right.GetComponent<ScrollBarButtonGlow>());
        Assert.Equal(1, right.transform.childCount);
        for (int i = 0; i < 12; i++) Engine.Scroll(slider.gameObject, Vector2.down);
        Assert.Equal(580, slider.value);
        for (int i = 0; i < 12; i++) Engine.Press(left);
        Assert.Equal(0, slider.value);
        Engine.Scroll(slider.gameObject, Vector2.up);
        Assert.Equal(0, slider.value);

        var cursor = Object.FindObjectOfType<CursorControllerUI>().cursorImage;
        Engine.PointerEnter(right);
        Assert.Equal("hand", cursor.sprite.name);
        Engine.PointerExit(right);
        Assert.Equal("arrow", cursor.sprite.name);

        // The page's own scroll bar: its Up and Down buttons step 50 units of the 120 by which the
        // content (1200) outgrows the view (the page, Game_canvas's first child, 1080).
        var scrollRect = Object.FindObjectOfType<ScrollRect>();
        var bar = scrollRect.verticalScrollbar;
        Assert.Equal(1, bar.value);
        foreach (var name in new[] { "Up", "Down" })
        {
            var button = bar.transform.parent.Find(name).gameObject.AddComponent<SliderButton>();
            button.myScrollBar = bar;
            button.Content_container = scrollRect.content;
            button.AddToValue = name == "Up";
        }
        var down = bar.transform.parent.Find("Down").gameObject;
        Engine.Press(down);
        Assert.Equal(1 - 50f / 120, bar.value, 4);
        for (int i = 0; i < 4; i++) Engine.Press(down);
        Assert.Equal(0, bar.value);
        Engine.Press(bar.transform.parent.Find("Up").gameObject);
        Assert.Equal(50f / 120, bar.value, 4);
        Engine.PointerEnter(down);
        Assert.Equal("hand", cursor.sprite.name);

        // A lone scrollbar starts at zero and takes the wheel in tenths, snapping at the ends.
        Scrollbar lone = null;
        Scene("Lone", c =>
        {
            lone = Part<Scrollbar>("Scrollbar", c);
            lone.value = 0.5f;
            lone.gameObject.AddComponent<SetScrollBarToZeroAtStart>().scrollbar = lone;
            lone.gameObject.AddComponent<ScrollWheelActivateHorizontalScrollBar>().scrollbar = lone;
        });
        Assert.Equal(0, lone.value);
        for (int i = 0; i < 3; i++) Engine.Scroll(lone.gameObject, Vector2.down);
        Assert.Equal(0.3f, lone.value, 4);
        for (int i = 0; i < 8; i++) Engine.Scroll(lone.gameObject, Vector2.down);
        Assert.Equal(1, lone.value);
        for (int i = 0; i < 11; i++) Engine.Scroll(lone.gameObject, Vector2.up);
        Assert.Equal(0, lone.value);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ScrollRectsAndContentHelpersBehaveAsWritten()
    {
        Engine.Reset();
        ScrollRect_fix fix = null;
        PreventDraggingScrollRect still = null;
        MoveContentContainerToPosition mover = null;
        Slider slider = null;
        Image picture = null;
        Scene("Scrolls", c =>
        {
            fix = Part<ScrollRect_fix>("Fixed", c);
            Box(fix, 400, 400);
            fix.content = Box(Ui.Node("Content", fix.transform).transform, 400, 1000);
            fix.verticalScrollbar = Part<Scrollbar>("Bar", c);
            still = Part<PreventDraggingScrollRect>("Still", c);
            Box(still, 400, 400);
            still.content = Box(Ui.Node("Content", still.transform).transform, 400, 1000);
            still.scrollSensitivity = 50;
            Part<ScrollableObject>("Catcher", still.content);
            mover = c.gameObject.AddComponent<MoveContentContainerToPosition>();
            mover.WindowImage = (RectTransform)still.transform;
            mover.contentContainer = still.content;
            mover.heightInPercentage = 0.5f;
            slider = Part<Slider>("Alpha", c);
            picture = Ui.Img("Picture", c);
            var regulator = c.gameObject.AddComponent<RegulateImagesAlpha>();
            (regulator.slider, regulator.image) = (slider, picture);
            slider.onValueChanged.AddListener(v => regulator.AdjustAlpha());
        });

        // The handle is 0.5 right after a rebuild and 0.2 from the next LateUpdate on.
        Engine.Step();
        Assert.Equal(0.5f, fix.verticalScrollbar.size);
        Engine.Step();
        Assert.Equal(0.2f, fix.verticalScrollbar.size);

        // Drags do not move the content; the wheel does, except over a ScrollableObject.
        var content = still.content.gameObject;
        Engine.BeginDrag(content);
        Engine.Drag(content, new Vector2(0, 120));
        Engine.EndDrag(content);
        Assert.Equal(0, still.content.anchoredPosition.y);
        Engine.Scroll(content.transform.GetChild(0).gameObject, Vector2.down);
        Assert.Equal(0, still.content.anchoredPosition.y);
        Engine.Scroll(content, Vector2.down);
        Assert.Equal(50, still.content.anchoredPosition.y);

        // Every other call moves the content to its share of the scroll range (1000 - 400).
        mover.MoveToParagraphPositioning();
        Assert.Equal(300, still.content.anchoredPosition.y);
        still.content.anchoredPosition = Vector2.zero;
        mover.MoveToParagraphPositioning();
        Assert.Equal(0, still.content.anchoredPosition.y);
        mover.MoveToParagraphPositioning();
        Assert.Equal(300, still.content.anchoredPosition.y);

        slider.value = 0.4f;
        Assert.Equal(new Color(1, 1, 1, 0.4f), picture.color);
        Assert.Empty(Engine.Exceptions);
    }
}
