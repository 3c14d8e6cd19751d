/*
 * Opens the book's pop-up windows from the toolbar and main menu, presses inside them as a learner
 * would, and checks what each window shows, lays out or plays. Each test first starts the host or
 * opens a page, because Gm and the pop-up canvases are read from the running GameMaster. The
 * static helpers read state without pressing anything: On asks a button's IInteractiveButton
 * whether it is active, Shown lists the textures of a window's visible images, and Rows joins the
 * visible word list rows. OpenWordList sets the page's unit and lesson before pressing the word
 * list button. Every test ends by asserting that the engine logged no exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The word search, irregular verbs, crossword grid, Show More, grammar reference,
/// captions and word list, opened through the toolbar and pressed as the learner would.
/// </summary>
public class PopUpTests
{
    static GameMaster Gm => BookHost.GameMaster;

    static bool On(GameObject button) => button.GetComponent<IInteractiveButton>().isActive();

    /// <summary>
    /// FindAll and ConvertAll keep list order, so the result can be compared item by item with the
    /// page's texture lists, and hidden image slots are left out.
    /// </summary>
    static List<Texture> Shown(ShowMoreManager window) =>
        window.rawImage.FindAll(i => i.gameObject.activeSelf).ConvertAll(i => i.texture);

    [Fact]
    public void TheMainMenuOpensTheWordSearchAndAListPressLoadsThatLesson()
    {
        BookHost.Start();
        var search = Gm.PopUpCanvases[1].GetComponent<WordSearchManager>();
        // The test sets slot 8 and presses "Unit 2 Lesson 3", so it relies on that slot belonging
        // to that button; fields are split by $ and only the first one appears in the word search.
        search.WordListTextAssets[8] = new TextAsset("go$πηγαίνω$\nsee$βλέπω$\n");

        BookHost.Press(GameObject.Find("Word Search"));
        Assert.True(Gm.isCanvasOpen[1] && Gm.PopUpCanvases[1].enabled);

        Engine.Press(GameObject.Find("Unit 2 Lesson 3"));
        // Splitting on Environment.NewLine expects one word per line, in file order.
        Assert.Equal(new[] { "go", "see" }, search.WordsText.text.Split(Environment.NewLine));
        // CR LF line ends and a blank line give the same words.
        search.WordListTextAssets[8] = new TextAsset("go$πηγαίνω$\r\n\r\nsee$βλέπω$\r\n");
        Engine.Press(GameObject.Find("Unit 2 Lesson 3"));
        Assert.Equal("go see", search.WordsText.text.Replace(Environment.NewLine, " "));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AWordSearchLessonWithNoListShowsNoWords()
    {
        BookHost.Start();
        var search = Gm.PopUpCanvases[1].GetComponent<WordSearchManager>();
        search.WordListTextAssets[8] = new TextAsset("go$πηγαίνω$\n");
        BookHost.Press(GameObject.Find("Word Search"));
        Engine.Press(GameObject.Find("Unit 2 Lesson 3"));

        // Lesson 5 has no list, so the words of the lesson shown before it are cleared and the
        // text becomes empty.
        Engine.Press(GameObject.Find("Unit 2 Lesson 5"));
        Assert.Equal("", search.WordsText.text);
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: closing a pop-up on a menu page, which has no page links, threw.
    [Fact]
    public void APopUpOpensAndClosesOnAMenuPage()
    {
        BookHost.Start(5);
        BookHost.Press(Gm.goUpButton);
        // The same toolbar button is pressed twice, so the pop-up opens and closes again; after
        // that neither the open flag nor the canvas is on, and the window is Module again.
        BookHost.Press(Gm.InteractionButtons[7]);   // the toolbar's word search button
        BookHost.Press(Gm.InteractionButtons[7]);
        Assert.False(Gm.isCanvasOpen[1] || Gm.PopUpCanvases[1].enabled);
        Assert.Equal(VisibleWindows.Module, Gm.VisibleWindow);
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: each pop-up set another's window; the word list ran as Painting and threw on the home page.
    [Fact]
    public void EachPopUpSetsItsOwnWindowWhileOpen()
    {
        BookScenes.Open(PopUpPages.Task(links =>
        {
            links.showMore = new Texture[] { Ui.Texture(800, 300) };
            links.grammarReferenceEnglish.Add(Ui.Texture(800, 400));
        }));
        var windows = new List<VisibleWindows>();
        // Buttons 6 to 9 are pressed in turn without closing anything between them, and the window
        // is read after each press; the page's Show More and grammar textures give those windows
        // content.
        for (int i = 6; i < 10; i++)
        {
            BookHost.Press(Gm.InteractionButtons[i]);
            windows.Add(Gm.VisibleWindow);
        }

        Assert.Equal(new[] { VisibleWindows.ShowMore, VisibleWindows.WordSearch, VisibleWindows.WordList, VisibleWindows.GrammarReference }, windows);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AVerbCellPlaysItsClipAndTheEyesShowAndHideRows()
    {
        BookScenes.Open(PopUpPages.IrregularVerbs);
        var went = Ui.Clip("went");
        // The clip is registered under the "go" folder as "Audio 02" and is the one the "went"
        // cell is expected to play.
        Engine.RegisterResource("Irregular Verbs/go/Audio 02", went);
        var audio = GameObject.Find("IrregularVerbs").GetComponent<AudioSource>();
        var main = Object.FindObjectOfType<IrregularVerbsMainToggle>();
        // One character per eye, "+" while its row's forms are visible and "-" while they are
        // hidden.
        Func<string> shown = () => string.Concat(main.eyes.ConvertAll(e => e.target.activeSelf ? "+" : "-"));

        Engine.Press(GameObject.Find("went"));
        Assert.Same(went, audio.clip);
        Assert.True(audio.isPlaying);

        // Hiding one row turns the main eye off, and showing that row again turns it back on.
        Engine.Press(main.eyes[1].gameObject);
        Assert.Equal("+-++++++++++", shown());
        Assert.False(main.isSelected);
        Engine.Press(main.eyes[1].gameObject);
        Assert.True(main.isSelected);

        // The main eye hides all twelve rows and then shows all twelve again, including rows 10
        // and 11, whose parent rows are still inactive.
        Engine.Press(main.gameObject);
        Assert.Equal("------------", shown());
        Engine.Press(main.gameObject);
        Assert.Equal("++++++++++++", shown());

        // The remaining rows appear one at a time: row 10 is visible after 0.15 s, and row 11 only
        // after another 0.1 s.
        Engine.Press(GameObject.Find("MoreVerbs"));
        Engine.Run(0.15f);
        Assert.True(main.eyes[10].transform.parent.gameObject.activeSelf);
        Assert.False(main.eyes[11].transform.parent.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.True(main.eyes[11].transform.parent.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheCrosswordCellsComeFromTheTextAndAPressedCellIsHighlighted()
    {
        BookScenes.Open(() => PopUpPages.Crossword("CROSSWORDS\nGRIDLETTER\n"));
        var creator = Object.FindObjectOfType<CrosswordsCreator>();
        var logic = creator.GetComponent<CrosswordLogic>();

        creator.GenerateCrosswordCells();
        // Two lines of ten letters give 20 cells, so child 13 is row 1, column 3, named "b3", and
        // holds "D", the fourth letter of "GRIDLETTER".
        Assert.Equal(20, creator.CrosswordTransform.childCount);
        var cell = creator.CrosswordTransform.GetChild(13);
        Assert.Equal("b3", cell.name);
        Assert.Equal("D", cell.GetChild(0).GetComponent<TMP_Text>().text);

        // Row 1, column 3 of the grid whose top left is at (100, 880) on the screen.
        Engine.PointerDown(cell.gameObject, new Vector2(100 + 3 * 35 + 10, 880 - 35 - 10));
        var highlight = (RectTransform)logic.HighLightAreasContainer.GetChild(0);
        // The highlight is placed at the cell's top-left corner relative to the grid, 3 × 35
        // across and 1 × 35 down, with a top-left pivot.
        Assert.Equal(new Vector2(105, -35), highlight.anchoredPosition);
        Assert.Equal(new Vector2(0, 1), highlight.pivot);
        // The press state is held only between pointer down and pointer up.
        Assert.True(logic.isMouseDown);
        Engine.PointerUp(cell.gameObject);
        Assert.False(logic.isMouseDown);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowMoreLaysOutThePagesImagesAndIsOffOnAPageWithout()
    {
        BookScenes.Open(PopUpPages.Task(links => links.showMore = new Texture[] { Ui.Texture(2400, 1200), Ui.Texture(800, 300) }));
        var showMore = Gm.PopUpCanvases[0].GetComponent<ShowMoreManager>();
        // The page has Show More images, so the toolbar button is active before anything is
        // pressed.
        Assert.True(On(Gm.showMoreButton));

        BookHost.Press(Gm.showMoreButton);
        Assert.True(Gm.PopUpCanvases[0].enabled);
        Assert.False(Gm.GameCanvas.enabled);
        Assert.Equal(Gm.moduleLinks.showMore, Shown(showMore));
        // The wide image is scaled to 1920 wide; together they are taller than the window.
        Assert.Equal(new Vector2(1920, 960), showMore.rawImage[0].rectTransform.sizeDelta);
        Assert.Equal(new Vector2(800, 300), showMore.rawImage[1].rectTransform.sizeDelta);
        // The container is 1320 high, which is the images' 960 + 300 plus 60, and 50 of that lies
        // above the first image.
        Assert.Equal(new Vector2(0, -50), showMore.rawImage[0].rectTransform.anchoredPosition);
        Assert.Equal(new Vector2(0, 1320), showMore.ShowMore_Container.sizeDelta);

        // The next page has no Show More images, so moving to it closes the window and turns the
        // button off.
        BookHost.Press(Gm.nextButton);
        Assert.False(Gm.PopUpCanvases[0].enabled);
        Assert.False(On(Gm.showMoreButton));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheGrammarReferenceShowsTheEnglishPagesAndTheSwitchTheGreekOnes()
    {
        BookScenes.Open(PopUpPages.Task(links =>
        {
            links.grammarReferenceEnglish.AddRange(new[] { Ui.Texture(800, 400), Ui.Texture(800, 300) });
            links.grammarReferenceGreek.Add(Ui.Texture(800, 500));
        }));
        var grammar = Gm.PopUpCanvases[3].GetComponent<GrammarReferenceManager>();
        var language = grammar.GetComponentInChildren<SwitchGrammarReferenceButton>();

        BookHost.Press(Gm.grammarReferenceButton);
        Assert.True(Gm.PopUpCanvases[3].enabled);
        Assert.Equal(Gm.moduleLinks.grammarReferenceEnglish, Shown(grammar));
        // A short stack is pushed down by half the spare height of the 1080 window.
        Assert.Equal(new Vector2(0, -190), grammar.rawImage[0].rectTransform.anchoredPosition);

        // Each press of the language switch swaps the shown image set and the switch's own texture
        // between Greek and English.
        Engine.Press(language.gameObject);
        Assert.Equal(Gm.moduleLinks.grammarReferenceGreek, Shown(grammar));
        Assert.Same(language.Greek, language.GetComponent<RawImage>().texture);

        Engine.Press(language.gameObject);
        Assert.Equal(Gm.moduleLinks.grammarReferenceEnglish, Shown(grammar));
        Assert.Same(language.English, language.GetComponent<RawImage>().texture);
        Assert.Empty(Engine.Exceptions);
    }

    // A caption image fits under 70% of the 1080 canvas (area of its height plus 50) or is capped there.
    [Theory]
    [InlineData(400, 450, 43)]
    [InlineData(1000, 756, -251)]
    public void CaptionsManagerSizesAndPlacesTheCaptionImage(int height, float areaHeight, float containerY)
    {
        BookScenes.Open(PopUpPages.Task(links => links.captionsImage = Ui.Texture(600, height)));
        var captions = PopUpPages.Captions();

        // The canvas is built only here, after Captions() has wired its parts; the image keeps its
        // own size and the container is 7 taller than the image.
        captions.InstantiateCanvas();
        Assert.Same(Gm.moduleLinks.captionsImage, captions.imageLocation.texture);
        Assert.Equal(new Vector2(600, height), captions.imageLocation.rectTransform.sizeDelta);
        Assert.Equal(height + 7, captions.Captions_Container.rect.height);
        // The scrollable area's left edge is 1920 - 600 - 60 = 1260, which leaves room for the
        // 600-wide image.
        Assert.Equal(1920 - 600 - 60, captions.scrollableRect.offsetMin.x);
        Assert.Equal(areaHeight, captions.scrollArea.rect.height, 3);
        Assert.Equal(new Vector2(-5.5f, containerY), captions.Captions_Container.anchoredPosition);
        Assert.Empty(Engine.Exceptions);
    }

    static string Rows(WordListManager list) => string.Join(", ", list.WordListEntries.FindAll(r => r.gameObject.activeSelf)
        .ConvertAll(r => $"{Text(r.EnglishText)} {Text(r.GreekText)}"));

    static string Text(TMP_Text text) => text.gameObject.activeSelf ? text.text : "-";

    static void Press(Component parent, string child) => Engine.Press(parent.transform.Find(child).gameObject);

    [Fact]
    public void TheWordListShowsTheLessonsRowsWithTheirTogglesAudioAndPicture()
    {
        BookScenes.Open(PopUpPages.Task(links => { }));
        // The page's unit and lesson, read when the word list opens.
        (Gm.pageManager.UnitIndex, Gm.pageManager.LessonIndex) = (1, 2);
        var list = Gm.PopUpCanvases[2].GetComponent<WordListManager>();
        // Each line holds the English word, the Greek word and the picture text separated by $;
        // "@" in the picture text becomes a line break, as the assertion on TextAsImage shows.
        list.WordListTextAssets2[8] = new TextAsset("cat$γάτα$a small@animal\ndog$σκύλος$a pet\n");
        var dog = Ui.Clip("dog");
        // The sound for the second row is registered as "2", so row numbers in sound paths start
        // at 1.
        Engine.RegisterResource("WordListSounds/Unit 2/Lesson 3/2", dog);

        BookHost.Press(Gm.InteractionButtons[8]);   // the toolbar's word list button
        Assert.True(Gm.PopUpCanvases[2].enabled);
        // At first only the English side of each row is shown; a hidden side reads "-".
        Assert.Equal("cat -, dog -", Rows(list));

        var cat = list.WordListEntries[0];
        // The buttons on a row change only that row, while the list-wide Show and Hide toggles set
        // that side on every row.
        Press(cat, "GreekButton");
        Assert.Equal("cat γάτα, dog -", Rows(list));
        Press(cat, "EnglishButton");
        Assert.Equal("- γάτα, dog -", Rows(list));
        Press(list.greekToggle, "Show");
        Press(list.englishToggle, "Hide");
        Assert.Equal("- γάτα, - σκύλος", Rows(list));

        Press(list.WordListEntries[1], "Audio");
        // Index ^1 is the most recent one-shot, so the row's own clip is the last one played.
        Assert.Same(dog, list.audioSource.playedOneShots[^1]);

        Press(cat, "Picture");
        // Half a second lets the picture finish: the text has its line break and a trailing space,
        // the blinds are 700 tall and the glow is fully opaque.
        Engine.Run(0.5f);
        Assert.Equal("a small" + Environment.NewLine + "animal ", list.TextAsImage.text);
        Assert.Equal(700, list.Blinds.sizeDelta.y, 3);
        Assert.Equal(1, list.PhotoGlow.GetComponent<Image>().color.a);
        Assert.Empty(Engine.Exceptions);
    }

    // Opens the word list with the open page as unit 2 and the lesson at that index (0 is lesson 1).
    static WordListManager OpenWordList(int lesson)
    {
        (Gm.pageManager.UnitIndex, Gm.pageManager.LessonIndex) = (1, lesson);
        BookHost.Press(Gm.InteractionButtons[8]);
        Engine.Run(0.1f);
        return Gm.PopUpCanvases[2].GetComponent<WordListManager>();
    }

    // Rows from 20 on are filled a frame after the list opens; each still plays its own sound and picture.
    // The lines end in CR LF, and a blank line stands among them.
    [Fact]
    public void ARowPastTheFirstTwentyPlaysItsOwnSoundAndPicture()
    {
        BookScenes.Open(PopUpPages.Task(links => { }));
        // The file starts with a blank CR LF line and then holds 21 words, so w21 is row 20 and
        // its sound file is "21".
        var words = "\r\n" + string.Concat(Enumerable.Range(1, 21).Select(i => $"w{i}$λ{i}$picture {i}\r\n"));
        Gm.PopUpCanvases[2].GetComponent<WordListManager>().WordListTextAssets2[8] = new TextAsset(words);
        var clip = Ui.Clip("w21");
        Engine.RegisterResource("WordListSounds/Unit 2/Lesson 3/21", clip);
        // OpenWordList runs 0.1 s of engine time, which lets the rows past the first twenty be
        // filled before they are pressed.
        var list = OpenWordList(2);

        Press(list.WordListEntries[20], "Audio");
        Assert.Same(clip, list.audioSource.playedOneShots[^1]);
        Press(list.WordListEntries[20], "Picture");
        Engine.Run(0.1f);
        Assert.Equal("picture 21 ", list.TextAsImage.text);
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: unit 2, lesson 5 (no list) opened after a page whose list had words showed those words.
    [Fact]
    public void ALessonWithNoListShowsNoRowsAfterOneWithAList()
    {
        BookScenes.Open(PopUpPages.Task(links => { }));
        Gm.PopUpCanvases[2].GetComponent<WordListManager>().WordListTextAssets2[8] = new TextAsset("cat$γάτα$a pet\n");
        Assert.Equal("cat -", Rows(OpenWordList(2)));

        // The test moves to the next page and then opens lesson index 4 (lesson 5), which has no
        // list, so no rows remain visible.
        BookHost.Press(Gm.nextButton);
        Assert.Equal("", Rows(OpenWordList(4)));
        Assert.Empty(Engine.Exceptions);
    }
}
