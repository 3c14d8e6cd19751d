/*
 * Builds the toolbar scene, build index 0, when it loads and wires its objects straight into the
 * GameMaster component. Build makes the GameMaster object first, then hands it to helpers that
 * fill its fields and its lists (buttons, sockets, pop-ups), and each helper relies on objects an
 * earlier step made. Toolbar must run before PopUps, which reads InteractionButtons[8]; Whiteboard
 * must run before ToolPanels and NotePad, which read whiteBoardControls and myDrawable; Settings
 * must run before SettingsButtons, which reads SettingsPanel. The loader made here is given
 * startIndex, and BookHost.Start keeps stepping frames while any UI_InitialLoad still exists.
 */
using FreeDraw;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Build index 0, the toolbar scene, as it holds its objects when loaded: GameMaster (tag
/// "GameMaster") with WhiteboardInteraction and SettingsManager, the toolbar buttons wired to
/// GameMaster, the pop-up, timer, notepad and settings canvases, the whiteboard, the scene
/// transition, the cursor and the loader (UI_InitialLoad) that opens the first page.
/// </summary>
public static class ToolbarScene
{
    /// <summary>The toolbar buttons GameMaster has no field for, by object name.</summary>
    public static GameObject BookTypeButton => GameObject.Find("BookType");
    /// <summary>
    /// GameObject.Find only returns active objects, so this is null while the toggle's socket stays
    /// inactive, as Whiteboard leaves it.
    /// </summary>
    public static GameObject WhiteboardToggle => GameObject.Find("ToggleWhiteboard");

    /// <summary>
    /// startIndex is only stored on the loader, as SceneToLoadIndex; nothing else here depends on
    /// it.
    /// </summary>
    public static void Build(int startIndex)
    {
        // UI pointer events, including the presses BookHost sends, are dispatched through an
        // EventSystem, so the scene needs one.
        new GameObject("EventSystem", typeof(EventSystem));
        // The tag is what BookHost.GameMaster looks up with FindGameObjectWithTag. All five
        // components sit on this one object, so later helpers reach the whiteboard, settings and
        // XML parts through gm.GetComponent.
        var master = new GameObject("GameMaster", typeof(AudioSource), typeof(GameMaster), typeof(WhiteboardInteraction),
            typeof(SettingsManager), typeof(XMLManager)) { tag = "GameMaster" };
        var gm = master.GetComponent<GameMaster>();
        gm.audioSource = master.GetComponent<AudioSource>();
        // The chained assignment makes the three cursor fields share a single 32×32 texture.
        gm.handCursor = gm.grabCursor = gm.grabbedCursor = Ui.Texture(32, 32);
        new GameObject("Loader", typeof(UI_InitialLoad)).GetComponent<UI_InitialLoad>().SceneToLoadIndex = startIndex;

        var background = Ui.RootCanvas("Background");
        gm.BackgroundImage = Ui.Add<RawImage>("BackgroundImage", background.transform);
        gm.BackgroundBlue = Ui.Texture();
        gm.BackGroundGreen = Ui.Texture();

        var toolbar = Ui.RootCanvas("Toolbar").transform;
        Toolbar(gm, toolbar);
        Whiteboard(gm, toolbar);
        // Only PaintingPanelBlocker starts active; the other three blockers start hidden.
        gm.UIPanelBlocker = Blocker("UIPanelBlocker", toolbar, false);
        gm.PaintingPanelBlocker = Blocker("PaintingPanelBlocker", toolbar, true);
        gm.PaintingPanelBlockerPartA = Blocker("PaintingPanelBlockerPartA", toolbar, false);
        gm.PaintingPanelBlockerPartB = Blocker("PaintingPanelBlockerPartB", toolbar, false);

        // Pop-up i is opened by InteractionButtons[i + 6]; PopUpCanvasImage is their common backdrop.
        gm.PopUpCanvasImage = (RectTransform)Ui.Img("PopUpCanvasImage", Ui.RootCanvas("PopUpBackground").transform).transform;
        // The order of these names fixes each pop-up's index: 0 Show More, 1 Word Search, 2 Word
        // List, 3 Grammar Reference. PopUps and the toolbar's ShowAndHidePopUpPanels calls use the
        // same numbers.
        foreach (var name in new[] { "ShowMoreCanvas", "WordSearchCanvas", "WordListCanvas", "GrammarReferenceCanvas" })
        {
            // Each pass adds exactly one entry to PopUpCanvases, CanvasGroups, isCanvasOpen and
            // isCanvasLoaded, so index i means the same pop-up in all four lists.
            var popUp = Ui.RootCanvas(name, false, typeof(CanvasGroup));
            popUp.GetComponent<CanvasGroup>().enabled = false;
            gm.PopUpCanvases.Add(popUp);
            gm.CanvasGroups.Add(popUp.GetComponent<CanvasGroup>());
            gm.isCanvasOpen.Add(false);
            gm.isCanvasLoaded.Add(false);
        }
        // This has to come after Toolbar, because PopUps adds a listener to InteractionButtons[8].
        PopUps(gm);

        gm.TimerCanvas = Ui.RootCanvas("TimerCanvas", false, typeof(CanvasGroup), typeof(Timer));
        var timer = gm.TimerCanvas.GetComponent<Timer>();
        timer.gameMaster = gm;
        timer.timerCanvas = gm.TimerCanvas;
        // TimerPanel later fetches this image as TimerCanvas child 0, so it must stay the canvas's
        // first child.
        Ui.Img("TimerPanel", gm.TimerCanvas.transform);
        TimerPanel(timer, gm);

        Settings(master.GetComponent<SettingsManager>(), gm);
        SettingsButtons(master.GetComponent<SettingsManager>());
        // ToolPanels reads wb.whiteBoardControls, which Whiteboard set above.
        ToolPanels(gm.GetComponent<WhiteboardInteraction>());
        // NotePad reads wb.myDrawable, which Whiteboard also set, so the two calls cannot swap.
        NotePad(gm);
        WhiteboardScene.Build(gm);

        var transition = Ui.RootCanvas("SceneTransition", true, typeof(SceneTransition), typeof(FadeToBlackAnimation));
        var plane = Ui.Img("Plane", transition.transform);
        // The plane starts as fully transparent black and ignores raycasts, so until a fade runs
        // it neither shows nor swallows clicks.
        plane.color = new Color(0, 0, 0, 0);
        plane.raycastTarget = false;
        gm.sceneTransition = transition.GetComponent<SceneTransition>();
        gm.sceneTransition.fadeToBlackAnimation = transition.GetComponent<FadeToBlackAnimation>();
        gm.sceneTransition.fadeToBlackAnimation.plane = plane.rectTransform;

        CursorCanvas();
    }

    // What the four pop-up canvases hold: Show More and Grammar Reference stack a page's images in a
    // window (the latter with its language switch); the word search has its unit/lesson list and
    // words; the word list a pool of 90 rows. The word lists are the book's, six slots a unit (two
    // units here, left empty: tests put in their own).
    static void PopUps(GameMaster gm)
    {
        // Show More and Grammar Reference are built by the same ImageWindow call.
        ImageWindow(gm, gm.PopUpCanvases[0].gameObject.AddComponent<ShowMoreManager>());
        // The GrammarReferenceManager is passed where ImageWindow expects a ShowMoreManager, so it
        // has to convert to that type.
        var grammar = gm.PopUpCanvases[3].gameObject.AddComponent<GrammarReferenceManager>();
        ImageWindow(gm, grammar);
        var language = Ui.Add<RawImage>("SwitchLanguage", grammar.transform).gameObject.AddComponent<SwitchGrammarReferenceButton>();
        language.grammarReferenceManager = grammar;
        // The chained assignment shows the English texture first; Greek is the other texture the
        // switch can use.
        language.GetComponent<RawImage>().texture = language.English = Ui.Texture();
        language.Greek = Ui.Texture();
        language.enlarge = 1.1f;

        var search = gm.PopUpCanvases[1].gameObject.AddComponent<WordSearchManager>();
        // Twelve slots is two units of six lessons each, the same count as the entries built
        // below.
        search.WordListTextAssets.AddRange(new TextAsset[12]);
        search.WordsText = Ui.Label("Words", search.transform, "");
        var list = Ui.Node("UnitLessonList", search.transform).transform;
        for (int i = 0; i < 12; i++)
        {
            // Unit and lesson come from i / 6 and i % 6. For example, i = 7 gives unit 1 and
            // lesson 1 (both counted from zero), and the object is named "Unit 2 Lesson 2".
            var entry = Ui.Node($"Unit {i / 6 + 1} Lesson {i % 6 + 1}", list, typeof(Image), typeof(UnitLessonSearchListPressed)).GetComponent<UnitLessonSearchListPressed>();
            entry.manager = search;
            entry.unit = i / 6;
            entry.lesson = i % 6;
            Ui.Label("Text", entry.transform, entry.name);
        }

        var wordList = gm.PopUpCanvases[2].gameObject.AddComponent<WordListManager>();
        WordList(gm, wordList);
        // The word list button also asks the list to finish its rows and reset (WordListManager.InstantiateCanvas).
        gm.InteractionButtons[8].GetComponent<Button>().onClick.AddListener(wordList.InstantiateCanvas);
    }

    // A window whose container stacks up to five images, with its scroll bar.
    static void ImageWindow(GameMaster gm, ShowMoreManager window)
    {
        window.gameMaster = gm;
        window.myScrollbar = Ui.Add<Scrollbar>("Scrollbar", window.transform);
        // Container sits inside Window, and both are children of the pop-up canvas.
        window.ShowMore_Container = Ui.Top(Ui.Node("Container", Ui.Node("Window", window.transform).transform), 0);
        for (int i = 0; i < 5; i++)
        {
            var image = Ui.Add<RawImage>($"Image {i + 1}", window.ShowMore_Container);
            // Anchors and pivot at (0.5, 1) hang each image from the container's top edge, centred
            // horizontally.
            image.rectTransform.anchorMin = image.rectTransform.anchorMax = image.rectTransform.pivot = new Vector2(0.5f, 1);
            window.rawImage.Add(image);
        }
    }

    // The word list: 90 rows (each: audio, English, its button, Greek, its button, picture), the
    // show/hide-all toggles for English and Greek, and the picture panel behind its blinds.
    static void WordList(GameMaster gm, WordListManager list)
    {
        list.gameMaster = gm;
        list.audioSource = list.gameObject.AddComponent<AudioSource>();
        // Again twelve empty slots, one per unit and lesson.
        list.WordListTextAssets2 = new System.Collections.Generic.List<TextAsset>(new TextAsset[12]);
        list.UnitNames.AddRange(new[] { "Unit 1", "Unit 2" });
        for (int i = 1; i <= 6; i++) list.LessonNames.Add("Lesson " + i);
        list.content_Container = Ui.Node("Content", Ui.Node("Window", list.transform).transform);
        // All 90 rows are made up front and deactivated, so the manager can only show them, never
        // create them.
        for (int i = 1; i <= 90; i++)
        {
            var row = Ui.Add<WordListComponent>("Row " + i, list.content_Container.transform);
            list.WordListEntries.Add(row);
            // The Audio click is bound to this row's PlaySound.
            Ui.OnClick(Ui.Img("Audio", row.transform).gameObject, row.PlaySound);
            row.EnglishText = Ui.Label("English", row.transform, "");
            RowButton(row, "EnglishButton", true);
            row.GreekText = Ui.Label("Greek", row.transform, "");
            RowButton(row, "GreekButton", false);
            var picture = Ui.Img("Picture", row.transform).transform;
            // row and picture are declared inside the loop body, so each lambda captures its own
            // row's objects and not the last row's.
            Ui.OnClick(picture.gameObject, () => row.ShowPicture(picture));
            row.gameObject.SetActive(false);
        }
        // The IDs keep the two switches apart: 0 is English, 1 is Greek.
        list.englishToggle = ShowHideAll(list, "EnglishToggle", 0);
        list.greekToggle = ShowHideAll(list, "GreekToggle", 1);
        // blinds2 holds the GameObject and Blinds its RectTransform; PhotoImage and TextAsImage
        // are children of it.
        list.Blinds = (RectTransform)(list.blinds2 = Ui.Node("Blinds", list.transform)).transform;
        list.PhotoImage = Ui.Img("Photo", list.Blinds);
        list.TextAsImage = Ui.Label("TextAsImage", list.Blinds, "");
        // PhotoGlow is a child of the list itself, not of Blinds.
        list.PhotoGlow = Ui.Img("PhotoGlow", list.transform).gameObject;
    }

    static void RowButton(WordListComponent row, string name, bool isEnglish)
    {
        // isEnglish says which of the row's two languages this button serves.
        var button = Ui.Node(name, row.transform, typeof(Image), typeof(SimpleToggleButton)).GetComponent<SimpleToggleButton>();
        button.wordListComponent = row;
        button.isEnglish = isEnglish;
    }

    // A show/hide-all switch: its Show and Hide halves set it and ask the list to follow.
    static ToggleShowHide ShowHideAll(WordListManager list, string name, int id)
    {
        var toggle = Ui.Node(name, list.transform, typeof(Image), typeof(ToggleShowHide)).GetComponent<ToggleShowHide>();
        toggle.ID = id;
        toggle.imageComponent = toggle.GetComponent<Image>();
        toggle.toggleShow = Ui.Sprite("ToggleShow");
        toggle.toggleHide = Ui.Sprite("ToggleHide");
        toggle.audioSource = list.audioSource;
        toggle.toggleSound = Ui.Clip("Toggle", 0.2f);
        // The toggle's own state is set before the list is asked to follow, and the toggle is
        // passed in so the list can read it.
        Ui.OnClick(Ui.Img("Show", toggle.transform).gameObject, () => { toggle.ShowPressed(true); list.ShowAndHideAll(toggle); });
        Ui.OnClick(Ui.Img("Hide", toggle.transform).gameObject, () => { toggle.HidePressed(true); list.ShowAndHideAll(toggle); });
        return toggle;
    }

    static GameObject Blocker(string name, Transform parent, bool active)
    {
        var blocker = Ui.Img(name, parent).gameObject;
        blocker.SetActive(active);
        return blocker;
    }

    // The toolbar strip, as GameMaster leaves it on the home page the book opens on (a main menu, whose
    // toolbar set-up GameMaster does not run at start): Back off (no page before it in its folder) and the exercise
    // sockets (check, show all, show more, grammar reference) hidden. The buttons' renderers are held
    // by the scene, so GameMaster can grey the sleeping check button on the next page load.
    static void Toolbar(GameMaster gm, Transform canvas)
    {
        // uiInteractionGroupRect is this strip, placed 11 units below its anchor.
        var group = Ui.Node("UI_Interaction", canvas, typeof(InteractionGroupInfo));
        gm.uiInteractionGroupRect = (RectTransform)group.transform;
        gm.uiInteractionGroupRect.anchoredPosition = Vector2.down * 11;
        var info = group.GetComponent<InteractionGroupInfo>();
        info.gameMaster = gm;
        info.audioSource = gm.audioSource;
        // These colours are shared by every button and toggle that points at this
        // InteractionGroupInfo.
        info.normalButtonColor = new Color(0.1f, 0.4f, 0.8f);
        info.normalIconColor = info.normalButtonGlowColor = Color.white;
        info.toggledButtonColor = new Color(1f, 0.6f, 0.1f);
        info.toggledIconColor = Color.white;
        info.disabledButtonColor = info.disabledIconColor = Color.grey;
        var bar = group.transform;

        gm.homeButton = ToolButton(info, bar, "Home", gm.NavigateHome);
        gm.goUpButton = ToolButton(info, bar, "GoUp", gm.GoUp);
        gm.backButton = ToolButton(info, bar, "Back", gm.LoadPreviousScene);
        gm.nextButton = ToolButton(info, bar, "Next", gm.LoadNextScene);
        // Reset, Timer and Settings are the only buttons made with enableAfterClick set to true.
        gm.resetButton = ToolButton(info, bar, "Reset", gm.Reset, true);
        gm.UpwardsInfo = Ui.Label("UpwardsInfo", bar, "");
        gm.checkButton = ToolToggle(info, Socket(gm, bar, "CheckSocket"), "Check", () => gm.Check());
        gm.showAllButton = ToolToggle(info, Socket(gm, bar, "ShowAllSocket"), "ShowAll", gm.ShowAll);
        gm.showMoreButton = ToolToggle(info, Socket(gm, bar, "ShowMoreSocket"), "ShowMore", () => gm.ShowAndHidePopUpPanels(0));
        var wordSearch = ToolToggle(info, bar, "WordSearch", () => gm.ShowAndHidePopUpPanels(1));
        var wordList = ToolToggle(info, bar, "WordList", () => gm.ShowAndHidePopUpPanels(2));
        gm.grammarReferenceButton = ToolToggle(info, Socket(gm, bar, "GrammarReferenceSocket"), "GrammarReference", () => gm.ShowAndHidePopUpPanels(3));
        // The order of this list is the index GameMaster uses: 0 home, 1 go up, 2 back, 3 next, 4
        // check, 5 show all, 6 show more, 7 word search, 8 word list, 9 grammar reference.
        gm.InteractionButtons.AddRange(new[] { gm.homeButton, gm.goUpButton, gm.backButton, gm.nextButton, gm.checkButton,
            gm.showAllButton, gm.showMoreButton, wordSearch, wordList, gm.grammarReferenceButton });

        // BookType is a toggle that also switches its icon; it sits outside InteractionButtons and
        // is found by name through BookTypeButton.
        var bookType = ToolToggle(info, bar, "BookType", gm.LoadTheOtherBookTypeScene).GetComponent<MyUIToggle>();
        bookType.SwitchIcon = true;
        // TimerSocket is made with Ui.Node, not Socket, so it is not in InteractionSockets and is
        // not hidden by the final step.
        gm.timerButton = ToolButton(info, Ui.Node("TimerSocket", bar).transform, "Timer", gm.ToggleTimer, true);
        ToolButton(info, bar, "Settings", gm.GetComponent<SettingsManager>().TurnOnSettings, true);
        gm.backButton.GetComponent<MyUIButton>().TurnOffButton();
        // Only the four sockets made through Socket are hidden: check, show all, show more and
        // grammar reference.
        gm.InteractionSockets.ForEach(socket => socket.SetActive(false));
    }

    static Transform Socket(GameMaster gm, Transform parent, string name)
    {
        var socket = Ui.Node(name, parent);
        // The socket order, with check first, is why Program reads InteractionSockets[0] as the
        // exercise controls.
        gm.InteractionSockets.Add(socket);
        return socket.transform;
    }

    // A toolbar button: its own Image takes the pointer, "Face" (with "Icon") shows its state, "Glow"
    // and "InfoBubble" react to hover.
    static GameObject ButtonObject(Transform parent, string name, out GameObject face, out CanvasRenderer glow, out GameObject bubble)
    {
        var button = Ui.Img(name, parent).gameObject;
        face = Ui.Img("Face", button.transform).gameObject;
        // Icon must stay Face's first child, because ToolButton and ToolToggle fetch it with
        // GetChild(0).
        Ui.Img("Icon", face.transform);
        glow = Ui.Img("Glow", button.transform).canvasRenderer;
        bubble = Ui.Img("InfoBubble", button.transform).gameObject;
        Ui.Label("Text", bubble.transform, name);
        // The info bubble starts hidden.
        bubble.SetActive(false);
        return button;
    }

    static GameObject ToolButton(InteractionGroupInfo info, Transform parent, string name, UnityAction onClick, bool enableAfterClick = false)
    {
        var go = ButtonObject(parent, name, out var face, out var glow, out var bubble);
        var button = go.AddComponent<MyUIButton>();
        button.genericButtoninfo = info;
        button.myButton = face;
        button.buttonRenderer = face.GetComponent<Image>();
        button.iconRenderer = face.transform.GetChild(0).GetComponent<Image>();
        button.ButtonGlow = glow.gameObject;
        button.glowRenderer = glow;
        button.InfoBubble = bubble;
        // This is the enableAfterClick flag passed in by the caller.
        button.EnableInteractionAfterClick = enableAfterClick;
        Ui.OnClick(go, onClick);
        return go;
    }

    static GameObject ToolToggle(InteractionGroupInfo info, Transform parent, string name, UnityAction onClick)
    {
        var go = ButtonObject(parent, name, out var face, out var glow, out var bubble);
        var toggle = go.AddComponent<MyUIToggle>();
        toggle.genericButtoninfo = info;
        toggle.myButtonImageHolder = face;
        toggle.buttonRenderer = face.GetComponent<Image>();
        toggle.iconRenderer = face.transform.GetChild(0).GetComponent<Image>();
        toggle.glowRenderer = glow;
        toggle.InfoBubble = bubble;
        // icon1 and frontButton share one sprite, named from the button name plus "Icon".
        toggle.icon1 = toggle.frontButton = Ui.Sprite(name + "Icon");
        Ui.OnClick(go, onClick);
        return go;
    }

    // The whiteboard tools panel (hidden below the toolbar until "Show Tools"), its toggle, the zoom
    // controls and the drawing surface logic (Drawable2).
    static void Whiteboard(GameMaster gm, Transform canvas)
    {
        var wb = gm.GetComponent<WhiteboardInteraction>();
        wb.gameMaster = gm;
        wb.myXMLManager = gm.GetComponent<XMLManager>();
        // WhiteboardControls and Drawable2 live on the same panel object, which is why both are
        // read from it below.
        var panel = Ui.Node("WhiteboardPanel", canvas, typeof(WhiteboardControls), typeof(Drawable2));
        gm.whiteBoardPanelRect = (RectTransform)panel.transform;
        // The panel starts 100 units below its anchor, the place it is hidden in until shown.
        gm.whiteBoardPanelRect.anchoredPosition = Vector2.down * 100;

        var controls = panel.GetComponent<WhiteboardControls>();
        controls.whiteboardInteraction = wb;
        controls.ZoomPanel = Ui.Node("ZoomPanel", panel.transform);
        wb.whiteBoardControls = controls;
        wb.zoomInButton = Ui.Img("ZoomIn", controls.ZoomPanel.transform);
        wb.zoomOutButton = Ui.Img("ZoomOut", controls.ZoomPanel.transform);
        wb.MagnifierImage = Ui.Img("Magnifier", panel.transform);
        wb.notesIndicator = Ui.Node("NotesIndicator", panel.transform, typeof(Image), typeof(NotesIndicator)).GetComponent<NotesIndicator>();
        wb.notesIndicator.BlankNotes = Ui.Sprite("BlankNotes");
        wb.notesIndicator.NotesTick = Ui.Sprite("NotesTick");

        var drawable = panel.GetComponent<Drawable2>();
        wb.myDrawable = drawable;
        // The whiteboard and its drawable hold references to each other.
        drawable.whiteboardInteraction = wb;
        drawable.undoButton = Ui.Img("Undo", panel.transform);
        drawable.redoButton = Ui.Img("Redo", panel.transform);

        var toggle = Ui.Img("ToggleWhiteboard", Ui.Node("ToggleWhiteboardSocket", canvas).transform);
        Ui.Label("Text", Ui.Node("Label", toggle.transform).transform, "Show Tools");
        Ui.Img("Arrow", toggle.transform);
        Ui.OnClick(toggle.gameObject, gm.ToggleWhiteboardPanel);
        gm.ToggleWhiteBoardbutton = toggle.rectTransform;
        // The socket, not the toggle, is deactivated; Program's whiteboard toggle report reads
        // this parent's activeSelf.
        toggle.transform.parent.gameObject.SetActive(false);
    }

    static void NotePad(GameMaster gm)
    {
        var wb = gm.GetComponent<WhiteboardInteraction>();
        wb.NotePadCanvas = Ui.RootCanvas("NotePadCanvas", false, typeof(NotePadManager));
        var notePad = wb.NotePadCanvas.GetComponent<NotePadManager>();
        // One NotePadManager is shared by WhiteboardInteraction and Drawable2, and the next lines
        // also share its raw image with the drawable.
        wb.notePadManager = wb.myDrawable.notePadManager = notePad;
        notePad.whiteboardInteraction = wb;
        notePad.notePadRawImage = wb.myDrawable.notepadRawImage = Ui.Add<RawImage>("NotePadRawImage", wb.NotePadCanvas.transform);
        // The counter starts at "1/1", showing a single page.
        notePad.pageCounter = Ui.Label("PageCounter", wb.NotePadCanvas.transform, "1/1");
        notePad.NextPageButton = Ui.Img("NextPage", wb.NotePadCanvas.transform);
        notePad.PreviousPageButton = Ui.Img("PreviousPage", wb.NotePadCanvas.transform);
        notePad.RemoveButton = Ui.Img("RemovePage", wb.NotePadCanvas.transform);
        notePad.ConfirmationCanvas = Ui.RootCanvas("ConfirmationCanvas", false);
        // The confirmation question starts hidden inside its panel.
        Ui.Img("Question", Ui.Node("Panel", notePad.ConfirmationCanvas.transform).transform).gameObject.SetActive(false);
    }

    // The settings panel: the controls SettingsManager.Awake sets up from saved PlayerPrefs.
    static void Settings(SettingsManager settings, GameMaster gm)
    {
        var canvas = Ui.RootCanvas("SettingsCanvas", false).transform;
        settings.gameMaster = gm;
        settings.BlockPanel = Ui.Img("BlockPanel", canvas).rectTransform;
        settings.SettingsPanel = Ui.Node("SettingsPanel", canvas);
        var panel = settings.SettingsPanel.transform;

        settings.tapTapUIController = Ui.Add<MultipleButtonController>("TapTapOrDrag", panel);
        var tapTap = settings.tapTapUIController.transform;
        // The two options are TapTap (index 0) and Drag (index 1), each given a
        // MultipleButtonRequest.
        settings.tapTapUIController.buttons = new[] { Ui.Img("TapTap", tapTap), Ui.Img("Drag", tapTap) };
        foreach (var button in settings.tapTapUIController.buttons) button.gameObject.AddComponent<MultipleButtonRequest>();
        // Only the first option is given this green tint.
        settings.tapTapUIController.buttons[0].color = new Color(0.56f, 1f, 0.33f, 1f);

        var minimized = Ui.Label("ToolbarMinimized", panel, "Keep the whiteboard tools minimized");
        settings.WhiteboardToolbarToggleOnOff = Ui.Add<ToggleOnOff>("Toggle", minimized.transform);
        settings.WhiteboardToolbarToggleOnOff.whiteboardToolBarMinimizedSetting = IWBSettings.WhiteboardMenuMinimized;
        // The RawImage starts on ToggleOn, which matches isToggled being true below.
        settings.WhiteboardToolbarToggleOnOff.gameObject.AddComponent<RawImage>().texture = settings.WhiteboardToolbarToggleOnOff.ToggleOn = Ui.Texture();
        settings.WhiteboardToolbarToggleOnOff.ToggleOff = Ui.Texture();
        settings.WhiteboardToolbarToggleOnOff.isToggled = true;

        settings.scrollSpeedController = Ui.Add<SliderController>("ScrollSpeed", panel);
        var slider = Ui.Add<Slider>("Slider", settings.scrollSpeedController.transform);
        slider.minValue = 5;
        slider.maxValue = 50;
        // The slider runs from 5 to 50 and starts at 20, the same value the Display label starts
        // with.
        slider.value = 20;
        // The listener ignores the value it is passed and hands ValueChanged the slider itself.
        slider.onValueChanged.AddListener(v => settings.scrollSpeedController.ValueChanged(slider));
        Ui.Label("Value", Ui.Node("Display", settings.scrollSpeedController.transform).transform, "20");
    }

    // The settings panel's Close (which also shuts the credits at once), Restore Defaults, and the credits
    // (CreditsController slides its black screen out from the panel).
    static void SettingsButtons(SettingsManager settings)
    {
        var panel = settings.SettingsPanel.transform;
        var credits = Ui.Add<CreditsController>("Credits", panel);
        credits.BlackScreen = Ui.Img("BlackScreen", credits.transform).rectTransform;
        credits.CreditsText = (RectTransform)Ui.Label("CreditsText", credits.BlackScreen, "Credits").transform;
        Ui.OnClick(Ui.Img("CreditsButton", panel).gameObject, credits.CreditButtonPressed);
        Ui.OnClick(Ui.Img("RestoreDefaults", panel).gameObject, settings.RestoreDefaultValues);
        // Ui.OnClick returns the Button, so a second listener can be added. The listeners run in
        // the order added: TurnOffSettings first, then CloseMyPanel(true).
        var close = Ui.OnClick(Ui.Img("CloseSettings", panel).gameObject, settings.TurnOffSettings);
        close.onClick.AddListener(() => credits.CloseMyPanel(true));
    }

    // The timer panel (TimerCanvas child 0, dragged by DraggablePanel): the clock's minutes and seconds
    // (event triggers: a press, then vertical drags), Start, Reset and Close; the clock docks at a point in
    // the timer button's socket.
    static void TimerPanel(Timer timer, GameMaster gm)
    {
        timer.gameObject.AddComponent<AudioSource>();
        timer.TimeIsUpSound = Ui.Clip("TimeIsUp");
        timer.cursorTexture = Ui.Texture(32, 32);
        // Child 0 is the TimerPanel image that Build made just before calling this.
        var panel = (RectTransform)gm.TimerCanvas.transform.GetChild(0);
        panel.gameObject.AddComponent<DraggablePanel>();
        panel.anchorMin = panel.anchorMax = new Vector2(0.5f, 0.5f);
        // The panel is centred on its canvas and sized 420 by 320.
        panel.sizeDelta = new Vector2(420, 320);
        timer.minutesSecondsOBJ = Ui.Node("Clock", panel);
        timer.timerTextMinutes = Digits(timer, "Minutes", true);
        timer.timerTextSeconds = Digits(timer, "Seconds", false);
        timer.StartButton = Ui.Img("StartTimer", panel);
        timer.StartButtonText = Ui.Label("Text", timer.StartButton.transform, "Start");
        Ui.OnClick(timer.StartButton.gameObject, timer.StartTimer);
        timer.ResetButton = Ui.Img("ResetTimer", panel);
        Ui.OnClick(timer.ResetButton.gameObject, timer.ResetTimer);
        // Start and Reset begin without raycast targets, so they take no clicks until something
        // turns the targets back on.
        timer.StartButton.raycastTarget = timer.ResetButton.raycastTarget = false;
        Ui.OnClick(Ui.Img("CloseTimer", panel).gameObject, timer.ClosePanel);

        // The parent is TimerSocket, built in Toolbar, so Toolbar must run before this.
        var socket = (RectTransform)gm.timerButton.transform.parent;
        socket.anchorMin = socket.anchorMax = new Vector2(1, 1);
        // The socket is anchored at the top right and sized 202.5 by 158; ClockPoint inside it is
        // the clock's reference point on the toolbar.
        socket.sizeDelta = new Vector2(202.5f, 158);
        timer.ToolBarReferencePoint = Ui.Node("ClockPoint", socket);
    }

    static TMPro.TMP_Text Digits(Timer timer, string name, bool isMinutes)
    {
        var digits = Ui.Label(name, timer.minutesSecondsOBJ.transform, "00");
        var trigger = digits.gameObject.AddComponent<EventTrigger>();
        // This local helper adds one EventTrigger entry per event type. The entry's BaseEventData
        // is discarded, so each call takes no arguments.
        void On(EventTriggerType type, UnityAction call)
        {
            var entry = new EventTrigger.Entry { eventID = type };
            entry.callback.AddListener(_ => call());
            trigger.triggers.Add(entry);
        }
        On(EventTriggerType.PointerEnter, timer.CursorEntered);
        On(EventTriggerType.PointerExit, timer.CursorExit);
        On(EventTriggerType.PointerDown, timer.Clicked);
        // isMinutes is captured, so dragging the minutes digits calls TimeDrag(true) and dragging
        // the seconds digits calls TimeDrag(false).
        On(EventTriggerType.Drag, () => timer.TimeDrag(isMinutes));
        On(EventTriggerType.PointerUp, timer.MouseReleased);
        return digits;
    }

    // The whiteboard tools' option panels (SecondaryPanels[tool - 1], TogglePanel sliding up 78 when
    // open): each keeps its "IgnoreMe" options and closes its other children (sub-panels); the pen and
    // marker tool buttons open and close them.
    static void ToolPanels(WhiteboardInteraction wb)
    {
        var panel = wb.whiteBoardControls.transform;
        // A new list replaces whatever SecondaryPanels held before.
        wb.SecondaryPanels = new System.Collections.Generic.List<TogglePanel>();
        // List order sets the index: tool 1 (pen) uses index 0 and tool 2 (marker) uses index 1,
        // for DrawButtonPressed(1) and DrawButtonPressed(2). Text and Eraser get panels here but
        // no tool button.
        foreach (var name in new[] { "PenPanel", "MarkerPanel", "TextPanel", "EraserPanel" })
        {
            var options = Ui.Add<TogglePanel>(name, panel);
            Ui.Node("Options", options.transform).tag = "IgnoreMe";
            // The colour picker is the sub-panel that starts closed.
            Ui.Node("ColourPicker", options.transform).SetActive(false);
            wb.SecondaryPanels.Add(options);
        }
        Ui.OnClick(Ui.Img("Pen_button", panel).gameObject, () => wb.DrawButtonPressed(1));
        Ui.OnClick(Ui.Img("Marker_button", panel).gameObject, () => wb.DrawButtonPressed(2));
    }

    // The cursor canvas as CursorControllerStatic walks it: child 0 holds the pointer (0) and the
    // brush (1), child 1 the default arrow; the cursor image's first child is its particle trail.
    static void CursorCanvas()
    {
        var canvas = Ui.RootCanvas("CursorCanvas", true, typeof(CursorControllerUI));
        var cursor = canvas.GetComponent<CursorControllerUI>();
        // Cursor is the canvas's first child, made before Arrow, and Pointer is made before Brush,
        // so the child indices CursorControllerStatic expects hold.
        cursor.targetRect = (RectTransform)Ui.Node("Cursor", canvas.transform).transform;
        cursor.cursorRect = (RectTransform)Ui.Node("Pointer", cursor.targetRect).transform;
        Ui.Node("Brush", cursor.targetRect).SetActive(false);
        Ui.Node("Arrow", canvas.transform);
        cursor.cursorImage = Ui.Img("Image", cursor.cursorRect);
        cursor.cursorImage.raycastTarget = false;
        // Particles must stay the cursor image's first child.
        Ui.Node("Particles", cursor.cursorImage.transform);
        cursor.handCursor = Ui.Sprite("hand");
        cursor.handDragCursor = Ui.Sprite("handDrag");
        cursor.selectedCursor = Ui.Sprite("arrow");
        cursor.pen = Ui.Sprite("pen");
        cursor.marker = Ui.Sprite("marker");
        cursor.text = Ui.Sprite("text");
        cursor.eraser = Ui.Sprite("eraser");
        cursor.magnifier = Ui.Sprite("magnifier");
        cursor.peek = Ui.Sprite("peek");
        cursor.hide = Ui.Sprite("hide");
        cursor.earth = Ui.Sprite("earth");
    }
}
