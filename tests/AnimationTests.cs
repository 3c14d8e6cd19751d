using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static WidgetScenes;

/// <summary>
/// Job 39: the animations started by hover, Start or a call reach the values their tweens aim at,
/// over stand-in time.
/// </summary>
public class AnimationTests
{
    static string Scale(Component c) => c.transform.localScale.ToString();

    [Fact]
    public void HoverAndStartTweensReachTheirTargets()
    {
        Engine.Reset();
        BasicButtonAnimation basic = null;
        PinAnimation pin = null;
        EnlargeAnimation enlarge = null;
        SpeakerAnimation speaker = null;
        IndependantButton button = null;
        MainMenuButton menu = null;
        WhiteCapsuleController capsule = null;
        var dock = new List<DockMagnifier>();
        Scene("Animations", c =>
        {
            basic = Part<BasicButtonAnimation>("Basic", c);
            pin = Part<PinAnimation>("Pin", c);
            enlarge = Part<EnlargeAnimation>("Enlarge", c);
            speaker = Part<SpeakerAnimation>("Speaker", c);
            speaker.animationTime = 1.3f;
            button = Part<IndependantButton>("Independant", c);
            menu = Part<MainMenuButton>("Menu", c);
            capsule = Part<WhiteCapsuleController>("Capsule", c);
            Box(capsule, 700, 80);
            capsule.expandedWidth = 900;
            var bar = Ui.Node("Dock", c).transform;
            for (int i = 0; i < 5; i++)
            {
                dock.Add(Part<DockMagnifier>("Icon " + i, bar));
                dock[i].gameObject.AddComponent<Image>();
                dock[i].totalIcons = 5;
                Box(dock[i], 60, 60);
            }
        });

        Engine.Run(1.3f);
        Assert.Equal("(1.50, 1.50, 1.00) (1.04, 1.04, 1.04) 330", $"{Scale(pin)} {Scale(enlarge)} {speaker.transform.eulerAngles.z:0}");

        // Hovering stops the bounce where it is; leaving bounces on to 1.2.
        Engine.PointerEnter(basic.gameObject);
        string held = Scale(basic);
        Engine.Run(0.5f);
        Assert.Equal(held, Scale(basic));
        Engine.PointerExit(basic.gameObject);
        Engine.Run(1.6f);
        Assert.Equal("(1.20, 1.20, 1.20)", Scale(basic));

        // Hovering holds the pin enlarged; leaving shrinks it back before the pulse restarts.
        Engine.PointerEnter(pin.gameObject);
        Engine.Run(0.5f);
        Assert.Equal("(1.50, 1.50, 1.00)", Scale(pin));
        Engine.PointerExit(pin.gameObject);
        Engine.Run(1.3f);
        Assert.Equal("(1.00, 1.00, 1.00)", Scale(pin));

        Engine.PointerEnter(button.gameObject);
        Engine.Run(0.2f);
        Assert.Equal("(1.10, 1.10, 1.10)", Scale(button));
        Engine.Click(button.gameObject);
        Engine.Run(0.2f);
        Assert.Equal("(1.00, 1.00, 1.00)", Scale(button));
        Engine.PointerExit(button.gameObject);

        menu.EnlargeButton();
        Assert.Equal("(1.14, 1.14, 1.14)", Scale(menu));
        menu.NormalSizeButton();
        Assert.Equal(Vector3.one, menu.transform.localScale);

        Engine.PointerEnter(dock[2].gameObject);
        Engine.Run(0.25f);
        Assert.Equal("73 85 100 85 73", string.Join(" ", dock.Select(d => ((RectTransform)d.transform).sizeDelta.x)));
        Engine.PointerExit(dock[2].gameObject);
        Engine.Run(0.25f);
        Assert.Equal("60 60 60 60 60", string.Join(" ", dock.Select(d => ((RectTransform)d.transform).sizeDelta.x)));

        var capsuleRect = (RectTransform)capsule.transform;
        Engine.PointerEnter(capsule.gameObject);
        Engine.Run(0.7f);
        Assert.Equal(900, capsuleRect.sizeDelta.x);
        Engine.PointerExit(capsule.gameObject);
        Engine.Run(0.6f);
        Assert.Equal(700, capsuleRect.sizeDelta.x);
        // A quick pass: leaving cancels the widening, so the capsule ends at its normal width.
        Engine.PointerEnter(capsule.gameObject);
        Engine.Run(0.05f);
        Engine.PointerExit(capsule.gameObject);
        Engine.Run(1);
        Assert.Equal(700, capsuleRect.sizeDelta.x);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CardsFanOutOnHoverAndFallBackOnExit()
    {
        Engine.Reset();
        CardFanning1 one = null;
        CardFanning2 two = null;
        CardFanning5 five = null;
        CardFanning5WayToGrammar grammar = null;
        GameObject Card(string name, Transform parent, float x) { var card = Ui.Node(name, parent); card.transform.localPosition = new Vector3(x, 0, 0); return card; }
        Scene("Cards", c =>
        {
            one = Part<CardFanning1>("One", c);
            (one.Page, one.Text, one.Glow) = (Card("Page", one.transform, 0), Card("Text", one.transform, 0), Ui.Img("Glow", one.transform).rectTransform);
            two = Part<CardFanning2>("Two", c);
            two.Pages = Enumerable.Range(0, 3).Select(i => Card("Page " + i, two.transform, 0)).ToList();
            (two.Text, two.Glow) = (Card("Text", two.transform, 0), Ui.Img("Glow", two.transform).rectTransform);
            five = Part<CardFanning5>("Five", c);
            five.Pages = Enumerable.Range(0, 5).Select(i => Card("Page " + i, five.transform, i * 50)).ToList();
            five.StartingPositions = five.Pages.Select(p => p.transform.localPosition).ToList();
            (five.Oral, five.Text, five.Glow) = (Card("Oral", five.transform, 0), Card("Text", five.transform, 0), Ui.Img("Glow", five.transform).rectTransform);
            grammar = Part<CardFanning5WayToGrammar>("Grammar", c);
            grammar.Pages = Enumerable.Range(0, 5).Select(i => Card("Page " + i, grammar.transform, i * 50)).ToList();
            grammar.StartingPositions = grammar.Pages.Select(p => Vector3.zero).ToList();
            grammar.UnitText = (RectTransform)Card("UnitText", grammar.transform, 0).transform;
            var toothParent = Card("ToothParent", grammar.transform, 100);
            (grammar.Sign, grammar.Tooth) = (Card("Sign", toothParent.transform, -10), Card("Tooth", toothParent.transform, 1.018f));
            grammar.SparklesParticles = Card("Sparkles", grammar.transform, 0);
            grammar.SparklesParticles.SetActive(false);
            grammar.audioSource = grammar.gameObject.AddComponent<AudioSource>();
            grammar.audioSource.clip = Ui.Clip("Whoosh", 3);
        });
        string X(List<GameObject> pages) => string.Join(" ", pages.Select(p => p.transform.localPosition.x));

        one.MouseEnter();
        two.MouseEnter();
        five.MouseEnter();
        grammar.MouseEnter();
        Engine.Run(1.5f);
        Assert.Equal("(1.10, 1.10, 1.10) (1.20, 1.25, 1.00) 1", $"{Scale(one.Page.transform)} {Scale(one.Text.transform)} {one.Glow.GetComponent<Image>().color.a}");
        Assert.Equal("-130 130 390 (1.10, 1.10, 1.10)", $"{X(two.Pages)} {Scale(two.Pages[2].transform)}");
        Assert.Equal("-20 40 100 160 220 22 (1.05, 1.05, 1.05) 1.05", $"{X(five.Pages)} {five.Pages[4].transform.localPosition.y} {Scale(five.Pages[4].transform)} {five.Oral.transform.localScale.x}");
        Engine.Run(1);
        Assert.True(grammar.SparklesParticles.activeSelf && grammar.audioSource.isPlaying);
        Assert.InRange(grammar.audioSource.pitch, 0.66f, 1.46f);
        Assert.Equal("-20 40 100 160 220 -30 90", $"{X(grammar.Pages)} {grammar.UnitText.anchoredPosition.y} {grammar.Tooth.transform.parent.localPosition.x}");
        Assert.True(grammar.Sign.transform.rotation == Quaternion.Euler(180, 0, 0) && grammar.Tooth.transform.rotation == Quaternion.Euler(180, 0, 0));

        one.MouseExit();
        two.MouseExit();
        five.MouseExit();
        grammar.MouseExit();
        Engine.Run(1.3f);
        Assert.Equal("(1.00, 1.00, 1.00) 0 0", $"{Scale(one.Page.transform)} {one.Glow.GetComponent<Image>().color.a} {one.leanTweenIDs.Count}");
        Assert.Equal("-118 118 354 (1.00, 1.00, 1.00)", $"{X(two.Pages)} {Scale(two.Pages[2].transform)}");
        Assert.Equal("0 50 100 150 200 0 1", $"{X(five.Pages)} {five.Pages[4].transform.localPosition.y} {five.Oral.transform.localScale.x}");
        Assert.Equal("0 50 100 150 200 150 100", $"{X(grammar.Pages)} {grammar.UnitText.anchoredPosition.y} {grammar.Tooth.transform.parent.localPosition.x}");
        Assert.False(grammar.SparklesParticles.activeSelf);
        Assert.True(grammar.Sign.transform.rotation == Quaternion.identity && grammar.Tooth.transform.rotation == Quaternion.identity);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void LogoTransitionsAndParticlesPlayToTheirEnd()
    {
        Engine.Reset();
        TweenLogoAnimation logo = null;
        CurtainsAnimation curtains = null;
        CirclesAnimation circles = null;
        BlackTriangleAnimation triangle = null;
        ParticleEmiterUI emitter = null;
        RectTransform At(string name, Transform parent, float x, float y) { var rt = Box(Ui.Img(name, parent), 10, 10); rt.anchoredPosition = new Vector2(x, y); return rt; }
        Scene("Intro", c =>
        {
            logo = Part<TweenLogoAnimation>("Logo", Part<CanvasGroup>("LogoCanvas", c).transform);
            var t = logo.transform;
            (logo.Pen, logo.PenWayPoint1Position, logo.PenEndPosition) = (At("Pen", t, 0, 0), At("PenWayPoint", t, -200, -135.9f), At("PenEnd", t, 300, 50));
            At("Ink", logo.Pen, 0, 0);
            logo.PenGraphic = At("PenGraphic", logo.Pen, 0, 0).gameObject;
            (logo.publication, logo.PublicationWayPoint1Position) = (At("Publication", t, 0, 0), At("PublicationWayPoint", t, 100, 200));
            (logo.sphere1, logo.sphere2, logo.glare) = (At("Sphere1", t, 0, 0).gameObject, At("Sphere2", t, 0, 0).gameObject, At("Glare", t, 0, 0).gameObject);
            logo.insideGlare = At("InsideGlare", logo.glare.transform, 0, 0).gameObject;
            (logo.glareEndPoint, logo.sphereEndPoint) = (At("GlareEnd", t, 400, 300), At("SphereEnd", t, -400, 300));

            curtains = Part<CurtainsAnimation>("Curtains", c);
            (curtains.plane1, curtains.plane2) = (Ui.Node("Left", curtains.transform), Ui.Node("Right", curtains.transform));
            circles = Part<CirclesAnimation>("Circles", c);
            (circles.c1, circles.c2, circles.c3, circles.c4) = (Ui.Node("C1", circles.transform), Ui.Node("C2", circles.transform), Ui.Node("C3", circles.transform), Ui.Node("C4", circles.transform));
            triangle = Part<BlackTriangleAnimation>("Triangle", c);
            (triangle.plane1, triangle.plane2) = (Ui.Node("Lower", triangle.transform), Ui.Node("Upper", triangle.transform));
            emitter = Part<ParticleEmiterUI>("Emitter", c);
            emitter.ListOfSprites = new[] { Ui.Sprite("Spark") };
            emitter.storedParticles.Add(Ui.Img("Particle", c).gameObject);
        });

        logo.StartAnimationCoroutine();
        Engine.Run(14);
        Assert.Null(logo.LogoAnimationCoroutine);
        Assert.Equal("(300.00, 50.00) (100.00, 200.00) (0.83, 0.83, 0.83) False 0", $"{logo.Pen.anchoredPosition} {logo.publication.anchoredPosition} " +
            $"{Scale(logo.publication)} {logo.Pen.GetChild(0).gameObject.activeSelf} {logo.transform.parent.GetComponent<CanvasGroup>().alpha}");
        Assert.Equal($"{logo.glareEndPoint.position} {logo.sphereEndPoint.position} (0.00, 0.00, 0.00) (0.70, 0.70, 0.70)",
            $"{logo.glare.transform.position} {logo.sphere1.transform.position} {Scale(logo.glare.transform)} {Scale(logo.sphere1.transform)}");

        curtains.ExecuteSceneTransitionAnimationEnter();
        circles.ExecuteSceneTransitionAnimationEnter();
        triangle.ExecuteSceneTransitionAnimationEnter();
        Engine.Run(1.1f);
        RectTransform R(GameObject g) => (RectTransform)g.transform;
        Assert.Equal("(-900.00, 60.00) (1000.00, 60.00) (10.00, 10.00, 10.00) (0.30, 0.30, 0.30) (-960.00, -540.00) (960.00, 540.00)",
            $"{R(curtains.plane1).anchoredPosition} {R(curtains.plane2).anchoredPosition} {Scale(circles.c1.transform)} {Scale(circles.c2.transform)} " +
            $"{R(triangle.plane1).anchoredPosition} {R(triangle.plane2).anchoredPosition}");
        Assert.True(curtains.plane1.transform.rotation == Quaternion.Euler(0, 0, 4));
        curtains.ExecuteSceneTransitionAnimationExit();
        circles.ExecuteSceneTransitionAnimationExit();
        triangle.ExecuteSceneTransitionAnimationExit();
        Engine.Run(1.1f);
        Assert.True(curtains == null && circles == null && triangle == null);

        // Moving the mouse more than 16 pixels in a step sends out the pooled particle, which fades
        // and shrinks over its life, then returns to the pool.
        Engine.Step();
        Engine.MousePosition = new Vector3(40, 0, 0);
        Engine.Step();
        var particle = emitter.transform.parent.Find("Particle");
        Assert.Empty(emitter.storedParticles);
        Assert.Equal(("Spark", emitter.transform.position), (particle.GetComponent<Image>().sprite.name, particle.position));
        Engine.Run(1.1f);
        Assert.Equal("1 (0.00, 0.00, 0.00) 0", $"{emitter.storedParticles.Count} {Scale(particle)} {particle.GetComponent<Image>().color.a:0.##}");
        Assert.Empty(Engine.Exceptions);
    }
}
