/*
 * Builds small UI helpers on a WidgetScenes canvas, wakes the canvas, then drives each helper by
 * presses, pointer events or direct calls and asserts the state it leaves. The first test covers
 * openers sharing one CanvasPopUp, a tab controller, a pair of tab buttons, show and reveal
 * buttons, and a press-to-shrink message. The second calls components that change text, colours,
 * sizes and layouts. In both tests every part is built before Wake(c), because some parts set
 * state when woken, and each test ends by asserting that the engine recorded no exceptions.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static WidgetScenes;

/// <summary>
/// The small interactive helpers, each pressed or called as its scene would, giving the
/// state its code sets.
/// </summary>
public class HelperTests
{
    /// <summary>
    /// Compared as exact Color values: the first opener's image is Orange while its pop-up is open
    /// and Blue once it is closed.
    /// </summary>
    static readonly Color Orange = new Color(.96f, 0.529f, .1f, 1f), Blue = new Color(0f, 0.4f, .8f, 1f);

    // The pop-up's image, its frame and the frame's close button.
    static string Sizes(Transform popUp) =>
        $"{((RectTransform)popUp.GetChild(0)).sizeDelta} {((RectTransform)popUp.GetChild(1)).sizeDelta} {((RectTransform)popUp.GetChild(1).GetChild(0)).sizeDelta}";

    [Fact]
    public void PressesOpenOnePopUpAtATimeSwitchTabsAndRevealAnswers()
    {
        Engine.Reset();
        var c = Scene("Helpers");
        var popUp = Part<CanvasPopUp>("PopUpController", c);
        // The picture and the frame are the pop-up's children 0 and 1, and the close button is the
        // frame's child 0, the order Sizes reads them in.
        var (picture, frame) = (Ui.Img("PopUpImage", popUp.transform), Ui.Img("Frame", popUp.transform));
        Ui.Img("Close", frame.transform);
        // The pop-up starts inactive, and the test expects it inactive again after ShutDownPanel.
        popUp.gameObject.SetActive(false);
        // Each opener is a 100x40 image with a PopUpImage, wired to the shared pop-up, picture and
        // frame, with its own 40x30 sprite and an offset for the picture.
        PopUpImage Opener(string name, float x, Vector3 offset)
        {
            var opener = Part<Image>(name, c, 100, 40).gameObject.AddComponent<PopUpImage>();
            ((RectTransform)opener.transform).anchoredPosition = new Vector2(x, 0);
            (opener.PopUpImageController, opener.popUpImage, opener.externalFrame, opener.GameCanvas) = (popUp.gameObject, picture, frame.gameObject, c);
            (opener.myImage, opener.fixedImagePosition) = (Sprite.Create(Ui.Texture(40, 30), new Rect(0, 0, 40, 30), Vector2.one / 2), offset);
            return opener;
        }
        // First sits at x -300 with no offset, so the picture lands on it; second sits at x 0 with
        // offset (0, 100, 0), so the picture is expected 100 above it.
        var (first, second) = (Opener("First", -300, Vector3.zero), Opener("Second", 0, new Vector3(0, 100, 0)));

        var tabs = Part<TabController>("Tabs", c);
        (tabs.selectedTabTexture, tabs.unSelectedTabTexture) = (Ui.Texture(), Ui.Texture());
        for (int i = 0; i < 3; i++)
        {
            tabs.Pages.Add(Ui.Node("Page " + i, c));
            // Only page 0 is active at first and only tab 0 has the selected texture; the press on
            // tab 2 must move both.
            tabs.Pages[i].SetActive(i == 0);
            tabs.Tabs.Add(Part<RawImage>("Tab " + i, tabs.transform));
            tabs.Tabs[i].texture = i == 0 ? tabs.selectedTabTexture : tabs.unSelectedTabTexture;
            tabs.Tabs[i].gameObject.AddComponent<ChangeTabRequest>();
            Ui.Label("Label", tabs.Tabs[i].transform, "Tab " + i);
        }
        // Each tab button names the other in TheOtherTabs; only tabA's Content child starts active
        // and only tabA is selected.
        var (tabA, tabB) = (Part<TabButton>("TabA", c), Part<TabButton>("TabB", c));
        foreach (var (tab, other) in new[] { (tabA, tabB), (tabB, tabA) })
        {
            (tab.myTabImage, tab.TheOtherTabs, tab.OrangeTab, tab.greyTab) = (tab.gameObject.AddComponent<Image>(), new[] { other }, Ui.Sprite("orange"), Ui.Sprite("grey"));
            Ui.Node("Content", tab.transform).SetActive(tab == tabA);
        }
        tabA.isSelected = true;

        var show = Part<ShowButton>("Show", c);
        (show.hiddenText, show.showButtonIcon) = (Ui.Label("Answer", c, "goes"), Ui.Img("Icon", show.transform));
        var reveal = Part<RevealText>("Reveal", c);
        reveal.answer1 = Ui.Node("Answer1", c);
        // The answer starts hidden so the reveal presses can be seen to show it.
        reveal.answer1.SetActive(false);
        var smaller = Part<MakeImageSmallerOnClick>("Smaller", c);
        smaller.messageText = Ui.Label("Message", c, "Saved");
        Wake(c);
        // One pop-up at a time: a second opener closes the first; the pop-up shows the sprite at
        // its size, on the opener or at its offset, in a frame 11 wider and 20 taller.
        Engine.Press(first.gameObject);
        Engine.Run(0.3f);
        // Worked sizes: the picture takes the 40x30 sprite, the frame is 40 + 11 = 51 by 30 + 20 =
        // 50, and the close button is 28x28.
        Assert.Equal((true, Orange, "(40.00, 30.00) (51.00, 50.00) (28.00, 28.00)"), (first.ImageVisible, first.GetComponent<Image>().color, Sizes(popUp.transform)));
        Engine.Press(second.gameObject);
        // Pressing the second opener closes the first (not visible, back to Blue) and moves the
        // shared picture to the second's position plus its offset.
        Assert.Equal((false, Blue, second.transform.position + new Vector3(0, 100, 0)), (first.ImageVisible, first.GetComponent<Image>().color, picture.transform.position));
        popUp.ShutDownPanel();
        Engine.Run(0.3f);
        // After shutting down, the pop-up is inactive, nothing is visible and all three sizes are
        // zero.
        Assert.Equal((false, false, "(0.00, 0.00) (0.00, 0.00) (0.00, 0.00)"), (popUp.gameObject.activeSelf, second.ImageVisible, Sizes(popUp.transform)));

        Engine.Press(tabs.Tabs[2].gameObject);
        // Only the pressed tab's page is shown; its tab has the selected texture and a black label
        // and ignores the pointer, while the others are white and still take presses.
        Assert.Equal(new[] { "hidden unselected white takes", "hidden unselected white takes", "shown selected black ignores" }, Enumerable.Range(0, 3).Select(i =>
            $"{(tabs.Pages[i].activeSelf ? "shown" : "hidden")} {(tabs.Tabs[i].texture == tabs.selectedTabTexture ? "selected" : "unselected")} " +
            $"{(tabs.Tabs[i].GetComponentInChildren<TMP_Text>().color == Color.white ? "white" : "black")} {(tabs.Tabs[i].raycastTarget ? "takes" : "ignores")}"));
        Engine.PointerEnter(tabs.Tabs[1].gameObject);
        // Hovering an unselected tab scales it to 1.04.
        Assert.Equal("(1.04, 1.04, 1.04)", tabs.Tabs[1].transform.localScale.ToString());

        Engine.Press(tabB.gameObject);
        // Pressing tabB swaps the sprites, the isSelected flags and which Content child is active.
        Assert.Equal("grey False False, orange True True", $"{tabA.myTabImage.sprite.name} {tabA.isSelected} {tabA.transform.GetChild(0).gameObject.activeSelf}, " +
            $"{tabB.myTabImage.sprite.name} {tabB.isSelected} {tabB.transform.GetChild(0).gameObject.activeSelf}");

        Engine.Press(show.gameObject);
        // The first press turns the icon orange and shows the hidden text in Blue; the second
        // turns the icon pink and makes the text clear again.
        Assert.Equal((new Color(0.945f, 0.529f, 0.105f, 1), Blue), (show.showButtonIcon.color, show.hiddenText.color));
        Engine.Press(show.gameObject);
        Assert.Equal((new Color(0.96f, 0.407f, 0.75f, 1), Color.clear), (show.showButtonIcon.color, show.hiddenText.color));
        Engine.Press(reveal.gameObject);
        // Two presses still leave the answer shown, so a second press on the reveal does not hide
        // it.
        Engine.Press(reveal.gameObject);
        Assert.True(reveal.answer1.activeSelf);
        // The message, hidden on enable, shows on the press and fades out over three seconds.
        Assert.Equal(0, smaller.messageText.alpha);
        Engine.PointerDown(smaller.gameObject);
        // While pressed, the helper scales to 0.95 and the message is fully opaque: renderer alpha
        // times text alpha is 1.
        Assert.Equal("(0.95, 0.95, 0.95) 1", $"{smaller.transform.localScale} {smaller.messageText.canvasRenderer.GetAlpha() * smaller.messageText.alpha}");
        Engine.PointerUp(smaller.gameObject);
        Engine.Run(3);
        // Three seconds after the release, the scale is back to 1 and the renderer alpha rounds to
        // 0.
        Assert.Equal("(1.00, 1.00, 1.00) 0", $"{smaller.transform.localScale} {smaller.messageText.canvasRenderer.GetAlpha():0.##}");
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// A font-size-20 label boxed to the given width, whose height a ContentSizeFitter sets to its
    /// preferred size; used for the topics and the title.
    /// </summary>
    static TMP_Text Fitted(string name, Transform parent, string text, float width)
    {
        var label = Ui.Label(name, parent, text);
        label.fontSize = 20;
        Box(label, width, 0);
        label.gameObject.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        return label;
    }

    [Fact]
    public void CallsSetTextsColoursSizesAndLayouts()
    {
        Engine.Reset();
        var c = Scene("Calls");
        var change = c.gameObject.AddComponent<ChangeText>();
        (change.targetTMP, change.theNewText) = (Ui.Label("Word", c, "go"), "went");
        var toggle = Part<ToggleShowHide>("Toggle", c);
        (toggle.imageComponent, toggle.toggleShow, toggle.toggleHide) = (toggle.gameObject.AddComponent<Image>(), Ui.Sprite("show"), Ui.Sprite("hide"));
        (toggle.audioSource, toggle.toggleSound) = (toggle.gameObject.AddComponent<AudioSource>(), Ui.Clip("click"));
        var letters = Part<ColorTheLetter>("Letters", c);
        letters.Orange = Orange;
        foreach (var letter in "cat") Ui.Label(letter.ToString(), letters.transform, letter.ToString());
        var resize = Part<ResizeContainer>("Resize", c, 300, 100);
        resize.Target = Part<RectTransform>("Target", c, 50, 640);
        var panel = (RectTransform)Part<Image>("Panel", Part<ResizeComponents>("Shrink", c).transform, 100, 50).transform;
        var text = Part<TextMeshProUGUI>("Text", panel, 200, 40);
        text.fontSize = 35;
        var topics = Part<ButtonLayout2>("Topics", c);
        foreach (var topic in new[] { "Present simple", "Present continuous for the future", "Past simple" })
            Fitted("Text", Ui.Node(topic, topics.transform).transform, topic, 180);
        var grid = Part<ComponentAlignmentController>("Grid", c);
        for (int i = 0; i < 4; i++) Part<RectTransform>("Cell " + i, grid.transform, 100, 50);
        var zeroed = (RectTransform)Part<SetAnchoredPositionToZero>("Zeroed", c, 10, 10).transform;
        zeroed.anchoredPosition = new Vector2(30, 40);
        var title = Fitted("Title", c, "Unit 1: Hello and welcome to the book", 200);
        title.gameObject.AddComponent<RefreshTitle>();
        Wake(c);
        // Woken: the title is already fitted to its two lines and the offset is gone.
        Assert.Equal(48, title.rectTransform.rect.height);
        Assert.Equal(Vector2.zero, zeroed.anchoredPosition);

        // Each call swaps between the new text and the text the label had before.
        change.ChangeTheText();
        Assert.Equal("went", change.targetTMP.text);
        change.ChangeTheText();
        Assert.Equal("go", change.targetTMP.text);

        toggle.ShowPressed(true);
        Assert.Equal((true, "show", 1), (toggle.isShow, toggle.imageComponent.sprite.name, toggle.audioSource.playedOneShots.Count));
        // The hide press keeps the one-shot count at 1: the show press played the click and the
        // hide press played none.
        toggle.HidePressed(false);
        Assert.Equal((false, "hide", 1), (toggle.isShow, toggle.imageComponent.sprite.name, toggle.audioSource.playedOneShots.Count));

        letters.ColorIn(2);
        // Colouring letter 0 after letter 2 leaves only letter 0 orange, so each call sets the
        // other letters back to white.
        letters.ColorIn(0);
        Assert.Equal(new[] { Orange, Color.white, Color.white }, letters.GetComponentsInChildren<TMP_Text>().Select(l => l.color));

        resize.ResizeTarget();
        // The container keeps its own width of 300 and takes the target's height of 640.
        Assert.Equal(new Vector2(300, 640), ((RectTransform)resize.transform).sizeDelta);

        var shrink = panel.parent.GetComponent<ResizeComponents>();
        shrink.Resize();
        shrink.Resize();
        // After two calls, every size and the font are about 0.643 of where they started: 100x50
        // to 64.28x32.14, 200x40 to 128.56x25.71, 35 to 22.5.
        Assert.Equal("(64.28, 32.14) (128.56, 25.71) 22.5", $"{panel.sizeDelta} {text.rectTransform.sizeDelta} {text.fontSize}");
        // Texts assigned before the layout are measured at their size (1, 2 and 1 lines of 24).
        topics.RankAndFile();
        // Worked positions: the first topic is one line of 24, so the second starts at -(24 + 20)
        // = -44; the second is two lines (48), so the third starts at -44 - 48 - 20 = -112.
        Assert.Equal(new[] { 0f, -44, -112 }, Enumerable.Range(0, 3).Select(i => ((RectTransform)topics.transform.GetChild(i)).anchoredPosition.y));

        grid.Align(ComponentAlignment.TwoTwo, 40);
        // In TwoTwo the cells fill column by column: cell 1 sits under cell 0 at y -52, and cells
        // 2 and 3 form the second column at x 142.
        Assert.Equal("(0.00, 0.00) (0.00, -52.00) (142.00, 0.00) (142.00, -52.00)",
            string.Join(" ", Enumerable.Range(0, 4).Select(i => ((RectTransform)grid.transform.GetChild(i)).anchoredPosition)));
        Assert.Empty(Engine.Exceptions);
    }
}
