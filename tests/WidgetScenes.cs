using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scenes for the self-contained components (window, scroll controls, helpers, animations,
/// displays): a root canvas (Scene) whose objects are made while it is inactive and woken together
/// once built (Wake), as a loaded scene's are, so that every field is wired before Awake.
/// </summary>
public static class WidgetScenes
{
    public static Transform Scene(string name)
    {
        var canvas = Ui.RootCanvas(name).gameObject;
        canvas.SetActive(false);
        return canvas.transform;
    }

    public static void Wake(Transform scene) => scene.gameObject.SetActive(true);

    /// <summary>A component on a new object under parent, woken with its scene.</summary>
    public static T Part<T>(string name, Transform parent) where T : Component => Ui.Node(name, parent).AddComponent<T>();

    /// <summary>The same, with a fixed size centred on the parent.</summary>
    public static T Part<T>(string name, Transform parent, float width, float height) where T : Component
    {
        var part = Part<T>(name, parent);
        Box(part, width, height);
        return part;
    }

    public static RectTransform Box(Component c, float width, float height)
    {
        var rt = (RectTransform)c.transform;
        rt.anchorMin = rt.anchorMax = new Vector2(0.5f, 0.5f);
        rt.sizeDelta = new Vector2(width, height);
        return rt;
    }

    /// <summary>A page strip 2500 wide in its container, moved sideways by a slider whose arrows
    /// (Left, Right; the right one glows until the strip first moves) and wheel step it. The canvas
    /// reports its size changes to the strip (DetectWindowChange) and to a mini container 800x600
    /// (CanvasChangedForAdjustMiniContainer); ScreenResolutionGuardian watches the display.</summary>
    public static SliderMovesRectTransformHorizontal Strip()
    {
        var canvas = Scene("StripCanvas");
        var container = Part<RectTransform>("Container", canvas, 2500, 600);
        var strip = Part<SliderMovesRectTransformHorizontal>("Strip", container, 2500, 600);
        (strip.GameCanvas, strip.ContainerRect) = ((RectTransform)canvas, container);
        var slider = strip.mySlider = Part<Slider>("Slider", canvas, 300, 30);
        slider.onValueChanged.AddListener(v => strip.SliderChange());
        slider.gameObject.AddComponent<ScrollWheelActivateSliderHorizontal>().mySlider = slider;
        foreach (var name in new[] { "Left", "Right" })
        {
            var arrow = Part<ScrollBarButton>(name, slider.transform);
            (arrow.mySlider, arrow.AddToValue) = (slider, name == "Left");
            arrow.gameObject.AddComponent<Image>();
            foreach (var part in new[] { "Icon", "Glow1", "Glow2" }) Ui.Img(part, arrow.transform);
        }
        slider.transform.Find("Right").gameObject.AddComponent<ScrollBarButtonGlow>().mySlider = slider;
        canvas.gameObject.AddComponent<DetectWindowChange>().sliderScript = strip;
        var mini = Part<AdjustMiniContainer>("MiniContainer", canvas, 800, 600);
        mini.GameCanvas = strip.GameCanvas;
        canvas.gameObject.AddComponent<CanvasChangedForAdjustMiniContainer>().adjustMiniContainer = mini;
        canvas.gameObject.AddComponent<ScreenResolutionGuardian>();
        Wake(canvas);
        return strip;
    }
}
