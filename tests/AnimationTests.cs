/*
 * Builds small scenes of the program's animation components, sets their serialized references to
 * freshly made objects, then advances time with Engine.Run or Engine.Step and checks the scales,
 * positions, widths, alphas and pool counts those components reach. Each test starts with
 * Engine.Reset, sets every reference before Wake, and then drives hovers, clicks and direct calls
 * in sequence, so each check depends on the state the previous steps left behind. Most values are
 * compared as formatted strings, with vectors printed to two decimals as the expected strings
 * show. Each test ends by asserting that Engine.Exceptions is empty, as well as checking the
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static WidgetScenes;

/// <summary>
/// The animations started by hover, Start or a call reach the values their tweens aim at,
/// over stand-in time.
/// </summary>
public class AnimationTests
{
    /// <summary>
    /// Compares the local scale as text, so a value such as 1.0996 and 1.1 both read (1.10, ...)
    /// and a tween that stops a hair short still matches.
    /// </summary>
    static string Scale(Component c) => c.transform.localScale.ToString();

    // The pointer enters or leaves, then time passes.
    static void Hover(Component c, bool enter, float seconds)
    {
        if (enter) Engine.PointerEnter(c.gameObject); else Engine.PointerExit(c.gameObject);
        Engine.Run(seconds);
    }

    /// <summary>
    /// Joins each object's local x in list order with single spaces, so five fanned pages read like
    /// -20 40 100 160 220.
    /// </summary>
    static string X(IEnumerable<GameObject> objects) => string.Join(" ", objects.Select(o => o.transform.localPosition.x));

    [Fact]
    public void HoverAndStartTweensReachTheirTargets()
    {
        Engine.Reset();
        var c = Scene("Animations");
        var basic = Part<BasicButtonAnimation>("Basic", c);
        var pin = Part<PinAnimation>("Pin", c);
        var enlarge = Part<EnlargeAnimation>("Enlarge", c);
        // The speaker's animationTime is set before Wake to 1.3, the same span that the first
        // Engine.Run below advances before its angle is read.
        Part<SpeakerAnimation>("Speaker", c).animationTime = 1.3f;
        var button = Part<IndependantButton>("Independant", c);
        var menu = Part<MainMenuButton>("Menu", c);
        var capsule = Part<WhiteCapsuleController>("Capsule", c);
        var capsuleRect = Box(capsule, 700, 80);
        capsule.expandedWidth = 900;
        var bar = Ui.Node("Dock", c).transform;
        // Five 60 by 60 icons under one Dock node, each with an Image and totalIcons of 5.
        // Hovering the middle one (index 2) is expected to give 73 85 100 85 73, which is the same
        // on both sides of the hovered icon.
        var dock = Enumerable.Range(0, 5).Select(i => Part<DockMagnifier>("Icon " + i, bar)).ToList();
        dock.ForEach(icon => { icon.gameObject.AddComponent<Image>(); icon.totalIcons = 5; Box(icon, 60, 60); });
        Wake(c);

        Engine.Run(1.3f);
        // After 1.3 seconds the pin is at 1.5 on x and y with z left at 1, the enlarge part is at
        // 1.04 on every axis, and the speaker's z angle rounds to 330.
        Assert.Equal("(1.50, 1.50, 1.00) (1.04, 1.04, 1.04) 330", $"{Scale(pin)} {Scale(enlarge)} {c.Find("Speaker").eulerAngles.z:0}");
        // Hovering stops the bounce where it is; leaving bounces on to 1.2.
        string held = Scale(basic);
        Hover(basic, true, 0.5f);
        Assert.Equal(held, Scale(basic));
        Hover(basic, false, 1.6f);
        Assert.Equal("(1.20, 1.20, 1.20)", Scale(basic));
        // Hovering holds the pin enlarged; leaving shrinks it back before the pulse restarts.
        Hover(pin, true, 0.5f);
        Assert.Equal("(1.50, 1.50, 1.00)", Scale(pin));
        Hover(pin, false, 1.3f);
        Assert.Equal("(1.00, 1.00, 1.00)", Scale(pin));
        // The independent button reaches 1.1 within 0.2 seconds of hover, and after a click and an
        // exit it is back at 1 within another 0.2 seconds.
        Hover(button, true, 0.2f);
        Assert.Equal("(1.10, 1.10, 1.10)", Scale(button));
        Engine.Click(button.gameObject);
        Hover(button, false, 0.2f);
        Assert.Equal("(1.00, 1.00, 1.00)", Scale(button));
        // No time runs between this call and the assert, so EnlargeButton must set the 1.14 scale
        // within the call itself.
        menu.EnlargeButton();
        Assert.Equal("(1.14, 1.14, 1.14)", Scale(menu));

        // Reads each icon's sizeDelta.x in dock order.
        string Widths() => string.Join(" ", dock.Select(d => ((RectTransform)d.transform).sizeDelta.x));
        Hover(dock[2], true, 0.25f);
        Assert.Equal("73 85 100 85 73", Widths());
        Hover(dock[2], false, 0.25f);
        Assert.Equal("60 60 60 60 60", Widths());
        // The capsule reaches its expandedWidth of 900 within 0.7 seconds of entering, then its
        // boxed width of 700 within 0.6 seconds of leaving.
        Hover(capsule, true, 0.7f);
        Assert.Equal(900, capsuleRect.sizeDelta.x);
        Hover(capsule, false, 0.6f);
        Assert.Equal(700, capsuleRect.sizeDelta.x);
        // Leaving soon after entering cancels the widening, so the capsule ends at its normal width.
        Hover(capsule, true, 0.05f);
        Hover(capsule, false, 1);
        Assert.Equal(700, capsuleRect.sizeDelta.x);
        Assert.Empty(Engine.Exceptions);
    }

    static GameObject Card(string name, Transform parent, float x)
    {
        var card = Ui.Img(name, parent).gameObject;
        card.transform.localPosition = new Vector3(x, 0, 0);
        return card;
    }

    /// <summary>
    /// With an apart of 50, five pages sit at x 0 50 100 150 200. These are the positions the
    /// five-page fans are expected to return to after exit.
    /// </summary>
    static List<GameObject> Cards(Transform parent, int count, float apart) => Enumerable.Range(0, count).Select(i => Card("Page " + i, parent, i * apart)).ToList();

    [Fact]
    public void CardsFanOutOnHoverAndFallBackOnExit()
    {
        Engine.Reset();
        var c = Scene("Cards");
        var one = Part<CardFanning1>("One", c);
        (one.Page, one.Text, one.Glow) = (Card("Page", one.transform, 0), Card("Text", one.transform, 0), (RectTransform)Card("Glow", one.transform, 0).transform);
        var two = Part<CardFanning2>("Two", c);
        (two.Pages, two.Text, two.Glow) = (Cards(two.transform, 3, 0), Card("Text", two.transform, 0), (RectTransform)Card("Glow", two.transform, 0).transform);
        var five = Part<CardFanning5>("Five", c);
        (five.Pages, five.Oral, five.Text, five.Glow) = (Cards(five.transform, 5, 50), Card("Oral", five.transform, 0), Card("Text", five.transform, 0), (RectTransform)Card("Glow", five.transform, 0).transform);
        five.StartingPositions = five.Pages.Select(p => p.transform.localPosition).ToList();
        var grammar = Part<CardFanning5WayToGrammar>("Grammar", c);
        grammar.Pages = Cards(grammar.transform, 5, 50);
        grammar.StartingPositions = grammar.Pages.Select(p => Vector3.zero).ToList();
        // ToothParent is placed at x 100 with Sign at -10 and Tooth at 1.018 inside it. After
        // entering it is expected at 90, and after exiting back at 100.
        var tooth = Card("ToothParent", grammar.transform, 100).transform;
        (grammar.Sign, grammar.Tooth, grammar.UnitText) = (Card("Sign", tooth, -10), Card("Tooth", tooth, 1.018f), (RectTransform)Card("UnitText", grammar.transform, 0).transform);
        grammar.SparklesParticles = Card("Sparkles", grammar.transform, 0);
        // Sparkles starts inactive. It is expected active once the grammar fan has run, and
        // inactive again after exit.
        grammar.SparklesParticles.SetActive(false);
        grammar.audioSource = grammar.gameObject.AddComponent<AudioSource>();
        grammar.audioSource.clip = Ui.Clip("Whoosh", 3);
        Wake(c);

        one.MouseEnter();
        two.MouseEnter();
        five.MouseEnter();
        grammar.MouseEnter();
        // The first three fans are checked after 1.5 seconds. The grammar fan is checked only
        // after one more second, when its sparkles are active and its audio is playing at a pitch
        // between 0.66 and 1.46.
        Engine.Run(1.5f);
        Assert.Equal("(1.10, 1.10, 1.10) (1.20, 1.25, 1.00)", $"{Scale(one.Page.transform)} {Scale(one.Text.transform)}");
        Assert.Equal("-130 130 390 (1.10, 1.10, 1.10)", $"{X(two.Pages)} {Scale(two.Pages[2].transform)}");
        Assert.Equal("-20 40 100 160 220 22 (1.05, 1.05, 1.05) 1.05", $"{X(five.Pages)} {five.Pages[4].transform.localPosition.y} {Scale(five.Pages[4].transform)} {five.Oral.transform.localScale.x}");
        Engine.Run(1);
        Assert.True(grammar.SparklesParticles.activeSelf && grammar.audioSource.isPlaying);
        Assert.InRange(grammar.audioSource.pitch, 0.66f, 1.46f);
        Assert.Equal("-20 40 100 160 220 -30 90", $"{X(grammar.Pages)} {grammar.UnitText.anchoredPosition.y} {tooth.localPosition.x}");
        Assert.True(grammar.Sign.transform.eulerAngles == Quaternion.Euler(180, 0, 0).eulerAngles && grammar.Tooth.transform.eulerAngles == Quaternion.Euler(180, 0, 0).eulerAngles);

        one.MouseExit();
        two.MouseExit();
        five.MouseExit();
        grammar.MouseExit();
        Engine.Run(1.3f);
        // After exit the glow image's alpha is 0 and the first fan's leanTweenIDs list is empty.
        Assert.Equal("(1.00, 1.00, 1.00) 0 0", $"{Scale(one.Page.transform)} {one.Glow.GetComponent<Image>().color.a} {one.leanTweenIDs.Count}");
        Assert.Equal("-118 118 354 (1.00, 1.00, 1.00)", $"{X(two.Pages)} {Scale(two.Pages[2].transform)}");
        Assert.Equal("0 50 100 150 200 0 1", $"{X(five.Pages)} {five.Pages[4].transform.localPosition.y} {five.Oral.transform.localScale.x}");
        Assert.Equal("0 50 100 150 200 150 100", $"{X(grammar.Pages)} {grammar.UnitText.anchoredPosition.y} {tooth.localPosition.x}");
        Assert.False(grammar.SparklesParticles.activeSelf);
        Assert.True(grammar.Sign.transform.eulerAngles == Vector3.zero && grammar.Tooth.transform.eulerAngles == Vector3.zero);
        // Leaving after the display's coroutine ends, before its delayed tooth moves: those are cancelled too.
        grammar.MouseEnter();
        Engine.Run(1.05f);
        grammar.MouseExit();
        Engine.Run(1.3f);
        // The tooth parent is still at its placed x of 100 and the tooth at its own 1.018, so
        // neither delayed move ran after the exit.
        Assert.Equal("100 1.018", $"{tooth.localPosition.x} {grammar.Tooth.transform.localPosition.x}");
        Assert.Empty(Engine.Exceptions);
    }

    static RectTransform At(string name, Transform parent, float x, float y)
    {
        var rt = Box(Ui.Img(name, parent), 10, 10);
        rt.anchoredPosition = new Vector2(x, y);
        return rt;
    }

    [Fact]
    public void LogoTransitionsAndParticlesPlayToTheirEnd()
    {
        Engine.Reset();
        var c = Scene("Intro");
        // The logo sits under a CanvasGroup object, so its alpha can be read through t.parent
        // after the animation; it is expected to have reached 0.
        var logo = Part<TweenLogoAnimation>("Logo", Part<CanvasGroup>("LogoCanvas", c).transform);
        var t = logo.transform;
        (logo.Pen, logo.PenWayPoint1Position, logo.PenEndPosition) = (At("Pen", t, 0, 0), At("PenWayPoint", t, -200, -135.9f), At("PenEnd", t, 300, 50));
        At("Ink", logo.Pen, 0, 0);
        logo.PenGraphic = At("PenGraphic", logo.Pen, 0, 0).gameObject;
        (logo.publication, logo.PublicationWayPoint1Position) = (At("Publication", t, 0, 0), At("PublicationWayPoint", t, 100, 200));
        (logo.sphere1, logo.sphere2, logo.glare) = (At("Sphere1", t, 0, 0).gameObject, At("Sphere2", t, 0, 0).gameObject, At("Glare", t, 0, 0).gameObject);
        logo.insideGlare = At("InsideGlare", logo.glare.transform, 0, 0).gameObject;
        (logo.glareEndPoint, logo.sphereEndPoint) = (At("GlareEnd", t, 400, 300), At("SphereEnd", t, -400, 300));
        var curtains = Part<CurtainsAnimation>("Curtains", c);
        (curtains.plane1, curtains.plane2) = (Ui.Node("Left", curtains.transform), Ui.Node("Right", curtains.transform));
        var circles = Part<CirclesAnimation>("Circles", c);
        (circles.c1, circles.c2, circles.c3, circles.c4) = (Ui.Node("C1", circles.transform), Ui.Node("C2", circles.transform), Ui.Node("C3", circles.transform), Ui.Node("C4", circles.transform));
        var triangle = Part<BlackTriangleAnimation>("Triangle", c);
        (triangle.plane1, triangle.plane2) = (Ui.Node("Lower", triangle.transform), Ui.Node("Upper", triangle.transform));
        var emitter = Part<ParticleEmiterUI>("Emitter", c);
        emitter.ListOfSprites = new[] { Ui.Sprite("Spark") };
        var particle = Ui.Img("Particle", c).transform;
        emitter.storedParticles.Add(particle.gameObject);
        Wake(c);

        // Fourteen seconds cover the whole logo sequence, after which the LogoAnimationCoroutine
        // field is expected to be null again.
        logo.StartAnimationCoroutine();
        Engine.Run(14);
        Assert.Null(logo.LogoAnimationCoroutine);
        Assert.Equal("(300.00, 50.00) (100.00, 200.00) (0.83, 0.83, 0.83) False 0", $"{logo.Pen.anchoredPosition} {logo.publication.anchoredPosition} " +
            $"{Scale(logo.publication)} {logo.Pen.GetChild(0).gameObject.activeSelf} {t.parent.GetComponent<CanvasGroup>().alpha}");
        // The expected glare and sphere positions are taken from the end-point objects' own world
        // positions rather than written as literals.
        Assert.Equal($"{logo.glareEndPoint.position} {logo.sphereEndPoint.position} (0.00, 0.00, 0.00) (0.70, 0.70, 0.70)",
            $"{logo.glare.transform.position} {logo.sphere1.transform.position} {Scale(logo.glare.transform)} {Scale(logo.sphere1.transform)}");

        curtains.ExecuteSceneTransitionAnimationEnter();
        circles.ExecuteSceneTransitionAnimationEnter();
        triangle.ExecuteSceneTransitionAnimationEnter();
        Engine.Run(1.1f);
        Vector2 PositionOf(GameObject g) => ((RectTransform)g.transform).anchoredPosition;
        Assert.Equal("(-900.00, 60.00) (1000.00, 60.00) (10.00, 10.00, 10.00) (0.30, 0.30, 0.30) (-960.00, -540.00) (960.00, 540.00)",
            $"{PositionOf(curtains.plane1)} {PositionOf(curtains.plane2)} {Scale(circles.c1.transform)} {Scale(circles.c2.transform)} {PositionOf(triangle.plane1)} {PositionOf(triangle.plane2)}");
        Assert.True(curtains.plane1.transform.eulerAngles == new Vector3(0, 0, 4));
        curtains.ExecuteSceneTransitionAnimationExit();
        circles.ExecuteSceneTransitionAnimationExit();
        triangle.ExecuteSceneTransitionAnimationExit();
        Engine.Run(1.1f);
        // Unity-style == null holds for a destroyed object, so the three components (or their
        // objects) are expected to be destroyed by their exit animations.
        Assert.True(curtains == null && circles == null && triangle == null);
        // Moving the mouse more than 16 pixels in a step sends out the pooled particle, which fades
        // and shrinks over its life, then returns to the pool.
        Engine.MousePosition = new Vector3(40, 0, 0);
        Engine.Step();
        Assert.Empty(emitter.storedParticles);
        // The particle has left the pool, taken the Spark sprite and starts at the emitter's world
        // position.
        Assert.Equal(("Spark", emitter.transform.position), (particle.GetComponent<Image>().sprite.name, particle.position));
        Engine.Run(1.1f);
        // After 1.1 seconds the particle is back in the pool (count 1) with its scale at 0 and its
        // image alpha formatted as 0.
        Assert.Equal("1 (0.00, 0.00, 0.00) 0", $"{emitter.storedParticles.Count} {Scale(particle)} {particle.GetComponent<Image>().color.a:0.##}");
        Assert.Empty(Engine.Exceptions);
    }
}
