using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The book's page scenes as they hold their objects when loaded. Every page has a root
/// "PageManager" whose first module (ListOfModulesInTask[0]) carries the page's *Logic, then a root
/// "Game_canvas" with the content, the roots in that order.
/// </summary>
public static class PageScenes
{
    /// <summary>One circle-the-word item: the sentence, the words to circle and the right one.</summary>
    public struct CircleItem
    {
        public string Sentence;
        public string[] Words;
        public int Answer;
        public CircleItem(string sentence, int answer, params string[] words) { Sentence = sentence; Answer = answer; Words = words; }
    }

    public static readonly CircleItem[] Exercise =
    {
        new CircleItem("She ___ to school by bus.", 1, "go", "goes"),
        new CircleItem("They ___ football on Sundays.", 0, "play", "plays"),
    };

    /// <summary>The home page (build index 2): the main menu, its buttons open pages.</summary>
    public static void Home()
    {
        var menu = Page("MainMenu", typeof(MainMenuLogic));
        Ui.Label("Title", menu, "English Coursebook");
        MenuButton(menu, "Contents", 3);
        MenuButton(menu, "Unit 1", 4);
        var wordSearch = Ui.Node("Word Search", menu, typeof(Image), typeof(MainMenuAsksGameMasterToOpenWordSearch));
        Ui.OnClick(wordSearch, wordSearch.GetComponent<MainMenuAsksGameMasterToOpenWordSearch>().OpenWordSearch);
    }

    /// <summary>A contents page: entries that open their page when pressed. The toolbar lays out its
    /// two children (the list and its scroll bar).</summary>
    public static void Contents(params (string title, int page)[] entries)
    {
        var list = Page("Contents", typeof(ContentLogic));
        foreach (var (title, page) in entries)
        {
            var entry = Ui.Node(title, list, typeof(Image), typeof(ContentsLinkButton));
            entry.GetComponent<ContentsLinkButton>().linkedScenePath = BookHost.Paths[page];
            Ui.Label("Text", entry.transform, title);
        }
        Ui.Node("ScrollBar", list.parent);
    }

    /// <summary>A unit's lesson menu; opening it leaves review mode.</summary>
    public static void LessonIndex(params (string title, int page)[] pages)
    {
        var menu = Page("LessonIndex", typeof(LessonIndexLogic), typeof(DeactivateReviewMode));
        foreach (var (title, page) in pages) MenuButton(menu, title, page);
    }

    public static void GrammarReference()
    {
        var page = Page("GrammarReference", typeof(GrammarReferenceLogic));
        Ui.Label("Rule", page, "Present simple: he/she/it + -s");
    }

    /// <summary>A task page with a circle-the-word exercise; review pages turn review mode on.</summary>
    public static void Circle(bool review, params CircleItem[] items)
    {
        var module = Task("Circle", review, out var content, typeof(CircleLogic));
        var logic = module.GetComponent<CircleLogic>();
        logic.moduleLinks = module.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        logic.audioSource = module.GetComponent<AudioSource>();
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        logic.content_Container = Ui.Node("Exercise", content);
        logic.content_Container.transform.SetAsFirstSibling();
        foreach (var item in items) logic.circleComponents.Add(CircleRow(logic, item));
    }

    /// <summary>A task page's roots: "PageManager" (review pages turn review mode on), then
    /// "Game_canvas" whose Page/ZoomBox holds the module with the page's logic and its links;
    /// content is the module's scroll content.</summary>
    public static GameObject Task(string name, bool review, out Transform content, params System.Type[] logic)
    {
        var manager = new GameObject("PageManager", typeof(PageManager)).GetComponent<PageManager>();
        if (review) manager.gameObject.AddComponent<ActivateReviewMode>();
        var canvas = Ui.RootCanvas("Game_canvas").transform;
        // Game_canvas/Page/ZoomBox: the zoom target (DraggableZoom) and its catch-all graphic.
        var zoomBox = Ui.Node("ZoomBox", Ui.Node("Page", canvas).transform, typeof(NonDrawingGraphic), typeof(DraggableZoom));
        zoomBox.GetComponent<NonDrawingGraphic>().raycastTarget = false;
        var module = Ui.Node(name, zoomBox.transform, logic);
        module.AddComponent<ShowMoreGrammarReferenceVideoLinks>();
        manager.ListOfModulesInTask.Add(module);
        Links(module, canvas, out content);
        return module;
    }

    // The module's links: its scroll area (module child 0, holding the ScrollRect) whose content
    // carries the scrollable drawing surface, the static drawing strip, and the page's scroll bar
    // (Game_canvas child 1, its child 2 the Scrollbar).
    public static ShowMoreGrammarReferenceVideoLinks Links(GameObject module, Transform canvas, out Transform content)
    {
        var links = module.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        links.showMore = new Texture[0];
        var scrollArea = Ui.Node("ScrollArea", module.transform);
        var scrollRect = Ui.Add<ScrollRect>("ScrollView", scrollArea.transform);
        content = Ui.Top(Ui.Node("Content", scrollRect.transform), 1200);
        scrollRect.content = (RectTransform)content;
        links.ScrollAreaRect = (RectTransform)scrollArea.transform;
        links.DrawAreaScrolable = DrawArea("DrawAreaScrolable", content, 0);
        links.DrawAreaStatic = DrawArea("DrawAreaStatic", module.transform, 1);
        Ui.Top(links.DrawAreaStatic, 150);

        links.GameCanvasScrollBar = Ui.Node("ScrollBar", canvas);
        Ui.Img("Up", links.GameCanvasScrollBar.transform);
        Ui.Img("Down", links.GameCanvasScrollBar.transform);
        scrollRect.verticalScrollbar = Ui.Add<Scrollbar>("Scrollbar", links.GameCanvasScrollBar.transform);
        return links;
    }

    static GameObject DrawArea(string name, Transform parent, int panelId)
    {
        var area = Ui.Node(name, parent, typeof(RawImage), typeof(DrawSurface2));
        area.GetComponent<RawImage>().raycastTarget = false;
        area.GetComponent<DrawSurface2>().PanelID = panelId;
        return area;
    }

    // A sentence with its words to circle (each a CircleTheWord on an Image) and its own check button.
    static CircleComponent CircleRow(CircleLogic logic, CircleItem item)
    {
        var row = Ui.Node(item.Sentence, logic.content_Container.transform, typeof(CircleComponent)).GetComponent<CircleComponent>();
        row.circleLogic = logic;
        Ui.Label("Sentence", row.transform, item.Sentence);
        for (int i = 0; i < item.Words.Length; i++)
        {
            var word = Ui.Node(item.Words[i], row.transform, typeof(Image), typeof(CircleTheWord)).GetComponent<CircleTheWord>();
            word.GetComponent<Image>().color = Color.clear;
            word.isCorrect = i == item.Answer;
            word.circleComponent = row;
            Ui.Label("Text", word.transform, item.Words[i]);
            row.Slots.Add(word);
        }
        row.soloCheckButton = SoloCheck(row.transform);
        Ui.OnClick(row.soloCheckButton.gameObject, () => row.CheckButtonPressed(row.soloCheckButton));
        return row;
    }

    /// <summary>An item's own check button with its four looks; the caller wires its click.</summary>
    public static SoloCheckButton SoloCheck(Transform parent)
    {
        var button = Ui.Node("SoloCheck", parent, typeof(Image), typeof(SoloCheckButton)).GetComponent<SoloCheckButton>();
        button.myImage = button.GetComponent<Image>();
        button.Disabled = Ui.Sprite("CheckGray");
        button.Available = Ui.Sprite("CheckBlue");
        button.Correct = Ui.Sprite("Correct");
        button.Wrong = Ui.Sprite("Wrong");
        return button;
    }

    // The two roots of a page that is not a task: "PageManager" and "Game_canvas" with the module.
    public static Transform Page(string name, params System.Type[] logic)
    {
        var manager = new GameObject("PageManager", typeof(PageManager)).GetComponent<PageManager>();
        var module = Ui.Node(name, Ui.RootCanvas("Game_canvas").transform, logic);
        manager.ListOfModulesInTask.Add(module);
        return module.transform;
    }

    // A menu button: a Button whose click calls BasicButtonScr.Goto, which opens the linked page.
    static void MenuButton(Transform parent, string title, int page)
    {
        var button = Ui.Node(title, parent, typeof(Image), typeof(BasicButtonScr));
        button.GetComponent<BasicButtonScr>().linkedScenePath = BookHost.Paths[page];
        Ui.OnClick(button, button.GetComponent<BasicButtonScr>().Goto);
        Ui.Label("Text", button.transform, title);
    }
}
