using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static WidgetScenes;

/// <summary>
/// The window and screen size (the strip, its slider and the mini container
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
        // A display change in one dimension only is applied too.
        Engine.SetDisplaySize(2560, 720);
        Engine.Run(0.5f);
        Assert.Equal((2560, 720), (Screen.width, Screen.height));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ArrowsAndWheelStepTheSliderAndScrollbarsAndStopAtTheEnds()
    {
        BookHost.Start(6);
        var slider = Strip().mySlider;
        var (left, right) = (slider.transform.Find("Left").gameObject, slider.transform.Find("Right").gameObject);
        Engine.Step();
        // Steps of a tenth of the 580 range; the right arrow's glow goes once the strip has moved.
        Engine.Press(right);
        Assert.Equal(58, slider.value);
        Engine.Step();
        Assert.Equal((null, 1), (right.GetComponent<ScrollBarButtonGlow>(), right.transform.childCount));
        for (int i = 0; i < 12; i++) Engine.Scroll(slider.gameObject, Vector2.down);
        Assert.Equal(580, slider.value);
        for (int i = 0; i < 12; i++) Engine.Press(left);
        Engine.Scroll(slider.gameObject, Vector2.up);
        Assert.Equal(0, slider.value);
        // On a range of 1 the left arrow steps down from the middle too.
        (slider.maxValue, slider.value) = (1, 0.5f);
        Engine.Press(left);
        Assert.Equal(0.4f, slider.value, 4);
        var cursor = Object.FindObjectOfType<CursorControllerUI>().cursorImage;
        Engine.PointerEnter(right);
        Assert.Equal("hand", cursor.sprite.name);
        Engine.PointerExit(right);
        Assert.Equal("arrow", cursor.sprite.name);
        // The page's own scroll bar: its Up and Down buttons step 50 units of the 120 by which the
        // content (1200) outgrows the view (the page, Game_canvas's first child, 1080).
        var scrollRect = Object.FindObjectOfType<ScrollRect>();
        var bar = scrollRect.verticalScrollbar;
        var (up, down) = (bar.transform.parent.Find("Up").gameObject, bar.transform.parent.Find("Down").gameObject);
        foreach (var arrow in new[] { up, down })
        {
            var button = arrow.AddComponent<SliderButton>();
            (button.myScrollBar, button.Content_container, button.AddToValue) = (bar, scrollRect.content, arrow == up);
        }
        Assert.Equal(1, bar.value);
        Engine.Press(down);
        Assert.Equal(1 - 50f / 120, bar.value, 4);
        for (int i = 0; i < 4; i++) Engine.Press(down);
        Assert.Equal(0, bar.value);
        Engine.Press(up);
        Assert.Equal(50f / 120, bar.value, 4);
        Engine.PointerEnter(down);
        Assert.Equal("hand", cursor.sprite.name);
        // A lone scrollbar starts at zero and takes the wheel in tenths, snapping at the ends.
        var scene = Scene("Lone");
        var lone = Part<Scrollbar>("Scrollbar", scene);
        lone.value = 0.5f;
        lone.gameObject.AddComponent<SetScrollBarToZeroAtStart>().scrollbar = lone.gameObject.AddComponent<ScrollWheelActivateHorizontalScrollBar>().scrollbar = lone;
        Wake(scene);
        Assert.Equal(0, lone.value);
        float Wheel(int times, Vector2 way) { for (int i = 0; i < times; i++) Engine.Scroll(lone.gameObject, way); return lone.value; }
        Assert.Equal(0.3f, Wheel(3, Vector2.down), 4);
        Assert.Equal(1, Wheel(8, Vector2.down));
        Assert.Equal(0, Wheel(11, Vector2.up));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ScrollRectsAndContentHelpersBehaveAsWritten()
    {
        Engine.Reset();
        var c = Scene("Scrolls");
        var fix = Part<ScrollRect_fix>("Fixed", c, 400, 400);
        (fix.content, fix.verticalScrollbar) = (Part<RectTransform>("Content", fix.transform, 400, 1000), Part<Scrollbar>("Bar", c));
        var still = Part<PreventDraggingScrollRect>("Still", c, 400, 400);
        var content = still.content = Part<RectTransform>("Content", still.transform, 400, 1000);
        still.scrollSensitivity = 50;
        var catcher = Part<ScrollableObject>("Catcher", content).gameObject;
        var mover = c.gameObject.AddComponent<MoveContentContainerToPosition>();
        (mover.WindowImage, mover.contentContainer, mover.heightInPercentage) = ((RectTransform)still.transform, content, 0.5f);
        var regulator = c.gameObject.AddComponent<RegulateImagesAlpha>();
        (regulator.slider, regulator.image) = (Part<Slider>("Alpha", c), Ui.Img("Picture", c));
        regulator.slider.onValueChanged.AddListener(v => regulator.AdjustAlpha());
        Wake(c);
        // The handle is 0.5 right after a rebuild and 0.2 from the next LateUpdate on.
        Engine.Step();
        Assert.Equal(0.5f, fix.verticalScrollbar.size);
        Engine.Step();
        Assert.Equal(0.2f, fix.verticalScrollbar.size);
        // Drags do not move the content; the wheel does, except over a ScrollableObject.
        Engine.BeginDrag(content.gameObject);
        Engine.Drag(content.gameObject, new Vector2(0, 120));
        Engine.EndDrag(content.gameObject);
        Engine.Scroll(catcher, Vector2.down);
        Assert.Equal(0, content.anchoredPosition.y);
        Engine.Scroll(content.gameObject, Vector2.down);
        Assert.Equal(50, content.anchoredPosition.y);
        // Every other call moves the content to its share of the scroll range (1000 - 400).
        mover.MoveToParagraphPositioning();
        Assert.Equal(300, content.anchoredPosition.y);
        content.anchoredPosition = Vector2.zero;
        mover.MoveToParagraphPositioning();
        Assert.Equal(0, content.anchoredPosition.y);
        mover.MoveToParagraphPositioning();
        Assert.Equal(300, content.anchoredPosition.y);

        regulator.slider.value = 0.4f;
        Assert.Equal(new Color(1, 1, 1, 0.4f), regulator.image.color);
        Assert.Empty(Engine.Exceptions);
    }
}
