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
    public static GameObject WhiteboardToggle => GameObject.Find("ToggleWhiteboard");

    public static void Build(int startIndex)
    {
        new GameObject("EventSystem", typeof(EventSystem));
        var master = new GameObject("GameMaster", typeof(AudioSource), typeof(GameMaster), typeof(WhiteboardInteraction),
            typeof(SettingsManager), typeof(XMLManager)) { tag = "GameMaster" };
        var gm = master.GetComponent<GameMaster>();
        gm.audioSource = master.GetComponent<AudioSource>();
        gm.handCursor = gm.grabCursor = gm.grabbedCursor = Ui.Texture(32, 32);
        new GameObject("Loader", typeof(UI_InitialLoad)).GetComponent<UI_InitialLoad>().SceneToLoadIndex = startIndex;

        var background = Ui.RootCanvas("Background");
        gm.BackgroundImage = Ui.Add<RawImage>("BackgroundImage", background.transform);
        gm.BackgroundBlue = Ui.Texture();
        gm.BackGroundGreen = Ui.Texture();

        var toolbar = Ui.RootCanvas("Toolbar").transform;
        Toolbar(gm, toolbar);
        Whiteboard(gm, toolbar);
        gm.UIPanelBlocker = Blocker("UIPanelBlocker", toolbar, false);
        gm.PaintingPanelBlocker = Blocker("PaintingPanelBlocker", toolbar, true);
        gm.PaintingPanelBlockerPartA = Blocker("PaintingPanelBlockerPartA", toolbar, false);
        gm.PaintingPanelBlockerPartB = Blocker("PaintingPanelBlockerPartB", toolbar, false);

        // Pop-up i is opened by InteractionButtons[i + 6]; PopUpCanvasImage is their common backdrop.
        gm.PopUpCanvasImage = (RectTransform)Ui.Img("PopUpCanvasImage", Ui.RootCanvas("PopUpBackground").transform).transform;
        foreach (var name in new[] { "ShowMoreCanvas", "WordSearchCanvas", "WordListCanvas", "GrammarReferenceCanvas" })
        {
            var popUp = Ui.RootCanvas(name, false, typeof(CanvasGroup));
            popUp.GetComponent<CanvasGroup>().enabled = false;
            gm.PopUpCanvases.Add(popUp);
            gm.CanvasGroups.Add(popUp.GetComponent<CanvasGroup>());
            gm.isCanvasOpen.Add(false);
            gm.isCanvasLoaded.Add(false);
        }

        gm.TimerCanvas = Ui.RootCanvas("TimerCanvas", false, typeof(CanvasGroup), typeof(Timer));
        var timer = gm.TimerCanvas.GetComponent<Timer>();
        timer.gameMaster = gm;
        timer.timerCanvas = gm.TimerCanvas;
        Ui.Img("TimerPanel", gm.TimerCanvas.transform);

        Settings(master.GetComponent<SettingsManager>(), gm);
        NotePad(gm);

        var transition = Ui.RootCanvas("SceneTransition", true, typeof(SceneTransition), typeof(FadeToBlackAnimation));
        var plane = Ui.Img("Plane", transition.transform);
        plane.color = new Color(0, 0, 0, 0);
        plane.raycastTarget = false;
        gm.sceneTransition = transition.GetComponent<SceneTransition>();
        gm.sceneTransition.fadeToBlackAnimation = transition.GetComponent<FadeToBlackAnimation>();
        gm.sceneTransition.fadeToBlackAnimation.plane = plane.rectTransform;

        CursorCanvas();
    }

    static GameObject Blocker(string name, Transform parent, bool active)
    {
        var blocker = Ui.Img(name, parent).gameObject;
        blocker.SetActive(active);
        return blocker;
    }

    // The toolbar strip. The exercise sockets (check, show all, show more, grammar reference) start
    // active so that their buttons wake (GameMaster greys the check button on every page load); the
    // first page GameMaster loads hides them unless it is a task page.
    static void Toolbar(GameMaster gm, Transform canvas)
    {
        var group = Ui.Node("UI_Interaction", canvas, typeof(InteractionGroupInfo));
        gm.uiInteractionGroupRect = (RectTransform)group.transform;
        gm.uiInteractionGroupRect.anchoredPosition = Vector2.down * 11;
        var info = group.GetComponent<InteractionGroupInfo>();
        info.gameMaster = gm;
        info.audioSource = gm.audioSource;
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
        gm.resetButton = ToolButton(info, bar, "Reset", gm.Reset, true);
        gm.UpwardsInfo = Ui.Label("UpwardsInfo", bar, "");
        gm.checkButton = ToolToggle(info, Socket(gm, bar, "CheckSocket"), "Check", () => gm.Check());
        gm.showAllButton = ToolToggle(info, Socket(gm, bar, "ShowAllSocket"), "ShowAll", gm.ShowAll);
        gm.showMoreButton = ToolToggle(info, Socket(gm, bar, "ShowMoreSocket"), "ShowMore", () => gm.ShowAndHidePopUpPanels(0));
        var wordSearch = ToolToggle(info, bar, "WordSearch", () => gm.ShowAndHidePopUpPanels(1));
        var wordList = ToolToggle(info, bar, "WordList", () => gm.ShowAndHidePopUpPanels(2));
        gm.grammarReferenceButton = ToolToggle(info, Socket(gm, bar, "GrammarReferenceSocket"), "GrammarReference", () => gm.ShowAndHidePopUpPanels(3));
        gm.InteractionButtons.AddRange(new[] { gm.homeButton, gm.goUpButton, gm.backButton, gm.nextButton, gm.checkButton,
            gm.showAllButton, gm.showMoreButton, wordSearch, wordList, gm.grammarReferenceButton });

        var bookType = ToolToggle(info, bar, "BookType", gm.LoadTheOtherBookTypeScene).GetComponent<MyUIToggle>();
        bookType.SwitchIcon = true;
        gm.timerButton = ToolButton(info, Ui.Node("TimerSocket", bar).transform, "Timer", gm.ToggleTimer, true);
        ToolButton(info, bar, "Settings", gm.GetComponent<SettingsManager>().TurnOnSettings, true);
    }

    static Transform Socket(GameMaster gm, Transform parent, string name)
    {
        var socket = Ui.Node(name, parent);
        gm.InteractionSockets.Add(socket);
        return socket.transform;
    }

    // A toolbar button: its own Image takes the pointer, "Face" (with "Icon") shows its state, "Glow"
    // and "InfoBubble" react to hover.
    static GameObject ButtonObject(Transform parent, string name, out GameObject face, out CanvasRenderer glow, out GameObject bubble)
    {
        var button = Ui.Img(name, parent).gameObject;
        face = Ui.Img("Face", button.transform).gameObject;
        Ui.Img("Icon", face.transform);
        glow = Ui.Img("Glow", button.transform).canvasRenderer;
        bubble = Ui.Img("InfoBubble", button.transform).gameObject;
        Ui.Label("Text", bubble.transform, name);
        bubble.SetActive(false);
        return button;
    }

    static GameObject ToolButton(InteractionGroupInfo info, Transform parent, string name, UnityAction onClick, bool enableAfterClick = false)
    {
        var go = ButtonObject(parent, name, out var face, out var glow, out var bubble);
        var button = go.AddComponent<MyUIButton>();
        button.genericButtoninfo = info;
        button.myButton = face;
        button.ButtonGlow = glow.gameObject;
        button.glowRenderer = glow;
        button.InfoBubble = bubble;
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
        toggle.glowRenderer = glow;
        toggle.InfoBubble = bubble;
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
        var panel = Ui.Node("WhiteboardPanel", canvas, typeof(WhiteboardControls), typeof(Drawable2));
        gm.whiteBoardPanelRect = (RectTransform)panel.transform;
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
        drawable.whiteboardInteraction = wb;
        drawable.undoButton = Ui.Img("Undo", panel.transform);
        drawable.redoButton = Ui.Img("Redo", panel.transform);

        var toggle = Ui.Img("ToggleWhiteboard", Ui.Node("ToggleWhiteboardSocket", canvas).transform);
        Ui.Label("Text", Ui.Node("Label", toggle.transform).transform, "Show Tools");
        Ui.Img("Arrow", toggle.transform);
        Ui.OnClick(toggle.gameObject, gm.ToggleWhiteboardPanel);
        gm.ToggleWhiteBoardbutton = toggle.rectTransform;
        toggle.transform.parent.gameObject.SetActive(false);
    }

    static void NotePad(GameMaster gm)
    {
        var wb = gm.GetComponent<WhiteboardInteraction>();
        wb.NotePadCanvas = Ui.RootCanvas("NotePadCanvas", false, typeof(NotePadManager));
        var notePad = wb.NotePadCanvas.GetComponent<NotePadManager>();
        wb.notePadManager = wb.myDrawable.notePadManager = notePad;
        notePad.whiteboardInteraction = wb;
        notePad.notePadRawImage = wb.myDrawable.notepadRawImage = Ui.Add<RawImage>("NotePadRawImage", wb.NotePadCanvas.transform);
        notePad.pageCounter = Ui.Label("PageCounter", wb.NotePadCanvas.transform, "1/1");
        notePad.NextPageButton = Ui.Img("NextPage", wb.NotePadCanvas.transform);
        notePad.PreviousPageButton = Ui.Img("PreviousPage", wb.NotePadCanvas.transform);
        notePad.RemoveButton = Ui.Img("RemovePage", wb.NotePadCanvas.transform);
        notePad.ConfirmationCanvas = Ui.RootCanvas("ConfirmationCanvas", false);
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
        settings.tapTapUIController.buttons = new[] { Ui.Img("TapTap", panel), Ui.Img("Drag", panel) };
        for (int i = 0; i < 2; i++)
        {
            int id = i;
            Ui.OnClick(settings.tapTapUIController.buttons[i].gameObject, () => settings.tapTapUIController.ButtonPressed(id));
        }

        var minimized = Ui.Label("ToolbarMinimized", panel, "Keep the whiteboard tools minimized");
        settings.WhiteboardToolbarToggleOnOff = Ui.Add<ToggleOnOff>("Toggle", minimized.transform);
        settings.WhiteboardToolbarToggleOnOff.whiteboardToolBarMinimizedSetting = IWBSettings.WhiteboardMenuMinimized;
        settings.WhiteboardToolbarToggleOnOff.gameObject.AddComponent<RawImage>();

        settings.scrollSpeedController = Ui.Add<SliderController>("ScrollSpeed", panel);
        var slider = Ui.Add<Slider>("Slider", settings.scrollSpeedController.transform);
        slider.minValue = 5;
        slider.maxValue = 50;
        slider.value = 20;
        slider.onValueChanged.AddListener(v => settings.scrollSpeedController.ValueChanged(slider));
        Ui.Label("Value", Ui.Node("Display", settings.scrollSpeedController.transform).transform, "20");
        Ui.OnClick(Ui.Img("RestoreDefaults", panel).gameObject, settings.RestoreDefaultValues);
    }

    // The cursor canvas as CursorControllerStatic walks it: child 0 holds the pointer (0) and the
    // brush (1), child 1 the default arrow; the cursor image's first child is its particle trail.
    static void CursorCanvas()
    {
        var canvas = Ui.RootCanvas("CursorCanvas", true, typeof(CursorControllerUI));
        var cursor = canvas.GetComponent<CursorControllerUI>();
        cursor.targetRect = (RectTransform)Ui.Node("Cursor", canvas.transform).transform;
        cursor.cursorRect = (RectTransform)Ui.Node("Pointer", cursor.targetRect).transform;
        Ui.Node("Brush", cursor.targetRect).SetActive(false);
        Ui.Node("Arrow", canvas.transform);
        cursor.cursorImage = Ui.Img("Image", cursor.cursorRect);
        cursor.cursorImage.raycastTarget = false;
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
