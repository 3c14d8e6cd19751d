/*
 * Adds the whiteboard's behaviour to objects the toolbar scene already holds: the GameMaster's
 * WhiteboardInteraction, its Drawable2 panel, its SecondaryPanels, the notepad manager and the
 * undo, redo and zoom buttons. Build is the single entry point. It adds components to the panel,
 * creates or reuses tool buttons at fixed sibling indices, fills the pen and text option panels,
 * appends three more option panels, registers the placeable prefabs through Engine.Prefab, and
 * then wires the notepad and the save and load canvas. The helpers below Build only create
 * children and listeners; the shared state is the fields they write on wb, drawable and the
 * notepad and save managers.
 */
using FreeDraw;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The whiteboard's tools as the toolbar scene holds them: the tool buttons on the whiteboard panel
/// (in the child order Drawable2 reads: 3 text, 8 hide, 9 peek, 16 web link), the tools' option
/// panels (WhiteboardInteraction.SecondaryPanels), the text, hide, peek and web-link prefabs, the
/// notepad's drawing surface and page buttons, and the save and load dialogs.
/// </summary>
public static class WhiteboardScene
{
    /// <summary>
    /// Expects gm to carry a WhiteboardInteraction whose myDrawable panel already has "Pen_button"
    /// and "Marker_button" children. Its SecondaryPanels must hold entries 0 and 2, each with a
    /// child, and the notepad objects must already exist; otherwise a lookup below returns null and
    /// the next member access throws.
    /// </summary>
    public static void Build(GameMaster gm)
    {
        var wb = gm.GetComponent<WhiteboardInteraction>();
        var drawable = wb.myDrawable;
        var panel = drawable.transform;
        panel.gameObject.AddComponent<WhiteBoardPanelManager>();
        var exit = panel.gameObject.AddComponent<ChangeTheCursorWhenExitingTheWhiteboardPanel>();
        exit.whiteboardInteraction = wb;
        // The chained assignment gives the interaction and the drawable the same exit component.
        wb.changeTheCursorWhenExitingTheWhiteboardPanel = drawable.changeTheCursorWhenExiting = exit;
        drawable.PenColor = Color.black;
        drawable.MarkerColor = new Color(1, 1, 0, 0.5f);

        // Tool buttons. The one-shot tools (WhiteBoardButton: highlighted and closed to presses until
        // the tool is used or another is chosen) act on the press itself, through an event trigger;
        // whiteBoardButtons holds them by WhiteboardCursors. The pen, marker and eraser can be pressed
        // again (MoreThanOneClickWhiteboardButton) to close their option panels; the pen and marker
        // buttons are ToolbarScene.ToolPanels' (click null).
        wb.whiteBoardButtons[0] = Tool(panel, 0, "Mouse_button", wb.MouseIconPressed);
        // A null click makes Command fetch the existing child by name with panel.Find instead of
        // creating one, so here it only sets the sibling index and adds
        // MoreThanOneClickWhiteboardButton.
        Command(wb, panel, 1, "Pen_button", null);
        Command(wb, panel, 2, "Marker_button", null);
        // The whiteBoardButtons slot, the sibling index and the DrawButtonPressed argument are
        // separate numbers. They match here (3, 3, 3) but not for Hide, which has slot 6, sibling
        // 8 and argument 6.
        wb.whiteBoardButtons[3] = Tool(panel, 3, "Text_button", () => wb.DrawButtonPressed(3));
        Command(wb, panel, 4, "Eraser_button", () => wb.DrawButtonPressed(4));
        wb.whiteBoardButtons[5] = Tool(panel, 5, "Magnifier_button", wb.MagnifierIconPressed);
        // EraseAll is a Command, not a Tool, so it fires on each click and is never held
        // highlighted.
        Command(wb, panel, 6, "EraseAll", () => wb.DrawButtonPressed(9));
        var notePad = Ui.Img("NotePad_button", panel);
        // Index 7 sits between EraseAll (6) and Hide (8). Creating the children in rising index
        // order keeps each one where it was placed.
        notePad.transform.SetSiblingIndex(7);
        // The notepad button is a ButtonSelected with its own on and off sprites, driven by a
        // Button click rather than a PointerDown trigger.
        wb.NotePadButton = notePad.gameObject.AddComponent<ButtonSelected>();
        wb.NotePadButton.myImage = notePad;
        wb.NotePadButton.spriteOn = Ui.Sprite("NotePadOn");
        // The image starts with the off sprite.
        wb.NotePadButton.spriteOff = notePad.sprite = Ui.Sprite("NotePadOff");
        Ui.OnClick(notePad.gameObject, wb.NotePadButtonPressed);
        wb.whiteBoardButtons[6] = Tool(panel, 8, "Hide_button", () => wb.DrawButtonPressed(6));
        wb.whiteBoardButtons[7] = Tool(panel, 9, "Peek_button", () => wb.DrawButtonPressed(7));
        Command(wb, panel, 10, "Save", wb.SaveButtonPressed);
        Command(wb, panel, 11, "Load", wb.LoadButtonPressed);
        Command(wb, panel, 12, "Printer", wb.PrinterButtonPressed);
        // Undo and redo already exist on the drawable. They are only moved to 13 and 14 so that
        // ZoomReset at 15 and the web link at 16 follow them.
        drawable.undoButton.transform.SetSiblingIndex(13);
        drawable.redoButton.transform.SetSiblingIndex(14);
        Ui.OnClick(drawable.undoButton.gameObject, drawable.UndoPainting);
        Ui.OnClick(drawable.redoButton.gameObject, drawable.RedoPainting);
        Command(wb, panel, 15, "ZoomReset", wb.ResetZoomBoxButtonPressed);
        wb.whiteBoardButtons[8] = Tool(panel, 16, "WWWLink_button", () => wb.DrawButtonPressed(8));
        // The zoom buttons already exist; only their clicks are added.
        Ui.OnClick(wb.zoomInButton.gameObject, wb.ZoomINButtonPressed);
        Ui.OnClick(wb.zoomOutButton.gameObject, wb.ZoomOutButtonPressed);

        // The option panels: pen, marker, text and eraser (ToolbarScene.ToolPanels), then the
        // magnifier's, an unused one and the web link's (panel 6).
        PenOptions(drawable, wb.SecondaryPanels[0].transform.GetChild(0));
        // Only SecondaryPanels 0 (pen) and 2 (text) get options here; entries 1 and 3 are left as
        // they are.
        TextOptions(wb, wb.SecondaryPanels[2].transform.GetChild(0));
        Secondary(wb, panel, "MagnifierPanel");
        Secondary(wb, panel, "ImagePanel");
        // Each Secondary call appends to SecondaryPanels, so the web link's panel is entry 6 only
        // when exactly four entries were there before the magnifier's.
        WebLinkOptions(wb, Secondary(wb, panel, "WebLinkPanel"));

        // Engine.Prefab receives a builder; TextPanel is passed as a method group and is not
        // called here.
        drawable.TextPanelPrefab = Engine.Prefab(TextPanel);
        // Hide and peek panels share CoverPanel, and the flag picks the resize component and
        // whether covers are made.
        drawable.HidePanelPrefab = Engine.Prefab(() => CoverPanel("HidePanel", true));
        drawable.PeekPanelPrefab = Engine.Prefab(() => CoverPanel("PeekPanel", false));
        drawable.WWWLinkPrefab = Engine.Prefab(() =>
        {
            // A null parent makes the image a root, and TopLeft pins it to a 100 by 100 square at
            // its top-left corner.
            var link = TopLeft(Ui.Img("WWWLink", null), new Vector2(100, 100));
            var button = link.gameObject.AddComponent<WWWDrawButton>();
            button.normal = Ui.Sprite("earth");
            button.highlighted = Ui.Sprite("earthHighlighted");
            return link.gameObject;
        });

        NotePadPages(wb);
        SaveLoad(wb);
    }

    /// <summary>
    /// Creates a one-shot tool button and returns it so the caller can store it in its
    /// whiteBoardButtons slot.
    /// </summary>
    static WhiteBoardButton Tool(Transform panel, int index, string name, UnityAction press)
    {
        var image = Ui.Img(name, panel);
        image.transform.SetSiblingIndex(index);
        var button = image.gameObject.AddComponent<WhiteBoardButton>();
        // The image starts with the normal icon, which is also stored as iconNormal.
        button.iconNormal = image.sprite = Ui.Sprite(name);
        button.iconHighlighted = Ui.Sprite(name + "Highlighted");
        var entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        // The trigger's event data is discarded; press runs on pointer down, before any release.
        entry.callback.AddListener(_ => press());
        image.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
        return button;
    }

    // A button that can be pressed again and again; it drops the current tool first.
    static void Command(WhiteboardInteraction wb, Transform panel, int index, string name, UnityAction click)
    {
        // Both branches end with the same sibling index and MoreThanOneClickWhiteboardButton; only
        // new images get a click listener.
        var image = click == null ? panel.Find(name).GetComponent<Image>() : Ui.Img(name, panel);
        image.transform.SetSiblingIndex(index);
        image.gameObject.AddComponent<MoreThanOneClickWhiteboardButton>().whiteboardInteraction = wb;
        if (click != null) Ui.OnClick(image.gameObject, click);
    }

    // An option panel as ToolbarScene.ToolPanels makes them: its "IgnoreMe" options stay when it closes.
    static Transform Secondary(WhiteboardInteraction wb, Transform panel, string name)
    {
        // The new panel's index in SecondaryPanels is the list's count before this call.
        var options = Ui.Add<TogglePanel>(name, panel);
        wb.SecondaryPanels.Add(options);
        var content = Ui.Node("Options", options.transform);
        // The tag goes on the Options child, not on the panel itself.
        content.tag = "IgnoreMe";
        return content.transform;
    }

    static void PenOptions(Drawable2 drawable, Transform content)
    {
        // DrawingSettings sits on the options node and drives the drawable given here.
        var settings = content.gameObject.AddComponent<DrawingSettings>();
        settings.myDrawable2 = drawable;
        var display = Ui.Add<DisplayDrawingSelections>("Selection", content);
        // The selection display starts in the pen colour set in Build, black.
        display.gameObject.AddComponent<Image>().color = drawable.PenColor;
        var red = Ui.Img("Red", content);
        red.color = Color.red;
        // Red first changes the pen colour through the settings and then points the display at the
        // red swatch.
        Ui.OnClick(red.gameObject, () => { settings.ChangeInDrawingColor(DrawTools.Pen, red.color, 1); display.ChangeColor(red.gameObject); });
    }

    // The text panel's controls; DrawTextController is found by its tag.
    static void TextOptions(WhiteboardInteraction wb, Transform content)
    {
        // The controller goes on the text option panel itself (the content's parent), where a
        // lookup by tag can find it.
        var controller = content.parent.gameObject.AddComponent<DrawTextController>();
        controller.tag = "DrawTextController";
        wb.drawTextController = wb.myDrawable.drawTextController = controller;
        // Three fonts match the Font0 to Font2 buttons below, which pass ids 0 to 2.
        controller.Fonts = new[] { Font("Regular"), Font("Handwriting"), Font("Print") };
        // The size field starts at "30", and Bigger and Smaller step it by 2 in either direction.
        controller.myPanelInput = Input(content, "FontSize", "30");
        Ui.OnClick(Ui.Img("Bigger", content).gameObject, () => controller.ChangeFontSize(2));
        Ui.OnClick(Ui.Img("Smaller", content).gameObject, () => controller.ChangeFontSize(-2));
        var colours = content.gameObject.AddComponent<TextColorSelected>();
        colours.drawTextController = controller;
        // Black text and a clear frame start as the last selected colours.
        colours.LastSelectedTextColor = Swatch(content, "TextBlack", Color.black, colours.PassTheColorToTheTextControlller);
        Swatch(content, "TextBlue", Color.blue, colours.PassTheColorToTheTextControlller);
        colours.LastSelectedFrameColor = Swatch(content, "FrameClear", Color.clear, colours.PassTheColorToTheTextBackground);
        Swatch(content, "FrameYellow", Color.yellow, colours.PassTheColorToTheTextBackground);
        for (int i = 0; i < 3; i++)
        {
            // Copying i gives each lambda its own value; capturing i itself would give all three
            // buttons 3 after the loop.
            int id = i;
            Ui.OnClick(Ui.Img("Font" + i, content).gameObject, () => controller.passFont(id));
        }
        Ui.OnClick(Ui.Img("Underline", content).gameObject, () => controller.PassEffect(0));
        Ui.OnClick(Ui.Img("Strikethrough", content).gameObject, () => controller.PassEffect(1));
    }

    /// <summary>
    /// An empty font asset that carries only a name.
    /// </summary>
    static TMP_FontAsset Font(string name)
    {
        var font = ScriptableObject.CreateInstance<TMP_FontAsset>();
        font.name = name;
        return font;
    }

    /// <summary>
    /// The swatch image is transparent and its colour lives in ColorValue; the click hands the
    /// swatch's transform to pass.
    /// </summary>
    static GameObject Swatch(Transform content, string name, Color color, UnityAction<Transform> pass)
    {
        var swatch = Ui.Img(name, content);
        swatch.color = Color.clear;
        swatch.gameObject.AddComponent<ColorValue>().myColor = color;
        Ui.OnClick(swatch.gameObject, () => pass(swatch.transform));
        return swatch.gameObject;
    }

    /// <summary>
    /// The text component is attached before text is set, so the initial value goes through a field
    /// that has its label.
    /// </summary>
    static TMP_InputField Input(Transform parent, string name, string text = "")
    {
        var input = Ui.Add<TMP_InputField>(name, parent);
        input.textComponent = Ui.Label("Text", input.transform, "");
        input.text = text;
        return input;
    }

    // Panel 6: the selected link's address (child 0) and its buttons.
    static void WebLinkOptions(WhiteboardInteraction wb, Transform content)
    {
        // The address field sits on the panel itself as child 0, beside the Options node, while
        // the three buttons go inside Options.
        var panel = content.parent;
        var address = Input(panel, "Address");
        address.transform.SetAsFirstSibling();
        address.tag = "IgnoreMe";
        // OK and Go pass the address field's text component, not the input field.
        foreach (var (name, click) in new (string, UnityAction)[] {
            ("OK", () => wb.AssignWebAddressToSelectedWebLink(address.textComponent)),
            ("Go", () => wb.GoButtonPressedForWebLink(address.textComponent)), ("Delete", wb.DeleteSelectedWebLink) })
            Ui.OnClick(Ui.Img(name, content).gameObject, click);
    }

    // Placed items sit at the top-left corner of the surface they are drawn on.
    static RectTransform TopLeft(Graphic graphic, Vector2 size)
    {
        // Anchors and pivot are all the top-left corner, so the size grows to the right and
        // downwards from it.
        var rt = graphic.rectTransform;
        rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(0, 1);
        rt.sizeDelta = size;
        return rt;
    }

    // Child 0 the shown text, 1 the input field (its text area: caret, placeholder, text), 2 the
    // tools, 3 the resize handle at the bottom-right corner, 4 the frame.
    static GameObject TextPanel()
    {
        // The root starts with zero size and a transparent image.
        var root = TopLeft(Ui.Img("TextPanel", null), Vector2.zero);
        root.GetComponent<Image>().color = Color.clear;
        root.gameObject.AddComponent<DraggableDrawingText>();
        root.gameObject.AddComponent<DeactivateTextPanelContols>();
        var shown = Ui.Label("Text", root, "");
        var input = Ui.Add<TMP_InputField>("InputField", root);
        var area = Ui.Node("Text Area", input.transform).transform;
        Ui.Node("Caret", area);
        Ui.Label("Placeholder", area, "Type here");
        input.textComponent = Ui.Label("Text", area, "");
        var controls = input.gameObject.AddComponent<TextInputControls>();
        controls.myText = shown;
        controls.myInput = input;
        // The listener is added as a persistent one, the kind kept with the object's event data,
        // unlike a listener added with AddListener.
        UnityEventTools.AddPersistentListener(input.onValueChanged, controls.UpdateText);
        // The tools start hidden.
        Ui.Node("Tools", root).SetActive(false);
        // Creation order sets the child indices: Text 0, InputField 1, Tools 2, the handle 3 and
        // Frame 4.
        var resize = Handle(root).gameObject.AddComponent<ResizePanel>();
        resize.PanelRect = root;
        resize.myRect = (RectTransform)resize.transform;
        resize.InputField = input;
        OnPointer(resize.gameObject, resize.mouseDown, resize.MouseUp);
        Ui.Node("Frame", root);
        return root.gameObject;
    }

    // Hide panel: child 0 holds the peek covers (none for a hide panel), 1 the frame, 2 the tools,
    // 3 the resize handle.
    static GameObject CoverPanel(string name, bool hide)
    {
        // The children are made in order: Covers 0, Frame 1, Tools 2 and the handle 3.
        var root = TopLeft(Ui.Img(name, null), Vector2.zero);
        root.gameObject.AddComponent<DraggableHidePanel>();
        root.gameObject.AddComponent<DeactivatePeekANDHidePanels>().isHideComponent = hide;
        var covers = Ui.Node("Covers", root).transform;
        Ui.Img("Frame", root);
        Ui.Node("Tools", root).SetActive(false);
        var handle = Handle(root);
        // A hide panel returns here with a plain ResizePanel and no covers; a peek panel continues
        // and gets PeekCoverScreen and ResizePeekPanel.
        if (hide)
        {
            var resize = handle.gameObject.AddComponent<ResizePanel>();
            resize.PanelRect = root;
            resize.myRect = handle;
            OnPointer(handle.gameObject, resize.mouseDown, resize.MouseUp);
            return root.gameObject;
        }
        var peek = root.gameObject.AddComponent<PeekCoverScreen>();
        peek.PeekPanel = root;
        // Each cover starts at the peek window's centre and reaches outwards from its edge.
        peek.TOP = Cover(covers, "TOP", new Vector2(0.5f, 0));
        peek.RIGHT = Cover(covers, "RIGHT", new Vector2(0, 0.5f));
        peek.BOTTOM = Cover(covers, "BOTTOM", new Vector2(0.5f, 1));
        peek.LEFT = Cover(covers, "LEFT", new Vector2(1, 0.5f));
        var resizePeek = handle.gameObject.AddComponent<ResizePeekPanel>();
        resizePeek.PanelRect = root;
        resizePeek.myRect = handle;
        resizePeek.peekCoverScreen = peek;
        OnPointer(handle.gameObject, resizePeek.mouseDown, resizePeek.MouseUp);
        return root.gameObject;
    }

    /// <summary>
    /// Each cover is anchored at its parent's centre with the given pivot and ignores raycasts, so
    /// pointer events pass through it.
    /// </summary>
    static RectTransform Cover(Transform covers, string name, Vector2 pivot)
    {
        var rt = Ui.Img(name, covers).rectTransform;
        rt.anchorMin = rt.anchorMax = new Vector2(0.5f, 0.5f);
        rt.pivot = pivot;
        rt.GetComponent<Image>().raycastTarget = false;
        return rt;
    }

    /// <summary>
    /// The handle is a 20 by 20 image anchored at its panel's top-left point.
    /// </summary>
    static RectTransform Handle(RectTransform panel)
    {
        var rt = Ui.Img("ResizeHandle", panel).rectTransform;
        rt.anchorMin = rt.anchorMax = new Vector2(0, 1);
        rt.sizeDelta = new Vector2(20, 20);
        return rt;
    }

    // The handle's EventTrigger, wired in the prefab to its own resize component.
    static void OnPointer(GameObject go, UnityAction down, UnityAction up)
    {
        // A single trigger carries two entries, PointerDown to down and PointerUp to up.
        var trigger = go.AddComponent<EventTrigger>();
        foreach (var (id, call) in new[] { (EventTriggerType.PointerDown, down), (EventTriggerType.PointerUp, up) })
        {
            var entry = new EventTrigger.Entry { eventID = id };
            UnityEventTools.AddPersistentListener(entry.callback, call);
            trigger.triggers.Add(entry);
        }
    }

    // The notepad's drawing surface, page buttons and the delete confirmation's answers.
    static void NotePadPages(WhiteboardInteraction wb)
    {
        // The notepad surface uses PanelID 2, where the pages' drawing areas use 0 (scrollable)
        // and 1 (static).
        var notePad = wb.notePadManager;
        var surface = notePad.notePadRawImage.gameObject.AddComponent<DrawSurface2>();
        surface.PanelID = 2;
        surface.drawable2 = wb.myDrawable;
        notePad.EnabledArrowNext = Ui.Sprite("NextOn");
        notePad.DisabledArrowNext = Ui.Sprite("NextOff");
        notePad.EnabledArrowPrevious = Ui.Sprite("PreviousOn");
        notePad.DisabledArrowPrevious = Ui.Sprite("PreviousOff");
        Ui.OnClick(notePad.NextPageButton.gameObject, notePad.GoToNextPage);
        Ui.OnClick(notePad.PreviousPageButton.gameObject, notePad.GoToPreviousPage);
        Ui.OnClick(notePad.RemoveButton.gameObject, notePad.AskForDeletionConfirmation);
        Ui.OnClick(Ui.Img("AddPage", wb.NotePadCanvas.transform).gameObject, notePad.AddNewPage);
        // The confirmation must already hold a child 0 with its own child 0 to host Yes and No.
        var question = notePad.ConfirmationCanvas.transform.GetChild(0).GetChild(0);
        Ui.OnClick(Ui.Img("Yes", question).gameObject, notePad.DeletePage);
        Ui.OnClick(Ui.Img("No", question).gameObject, notePad.DeletingPageCanceled);
    }

    // The save and load canvas: child 0 holds the backdrop, the save dialog (1) and the load dialog (2).
    static void SaveLoad(WhiteboardInteraction wb)
    {
        // The canvas starts disabled and carries the manager that the dialogs call.
        var canvas = Ui.RootCanvas("SaveLoadCanvas", false, typeof(SaveLoadDrawingManager));
        var manager = wb.saveLoadDrawingManager = canvas.GetComponent<SaveLoadDrawingManager>();
        manager.whiteboardInteraction = wb;
        var dialogs = Ui.Node("Dialogs", canvas.transform).transform;
        Ui.Img("Backdrop", dialogs);
        // The out arguments write the name field and list straight into the manager's fields.
        var save = Dialog(dialogs, "SaveDialog", manager.SaveFileOKButtonPressed, manager.saveFileCancelButtonPressed,
            out manager.inputField, out manager.SavedFiles_Content_container);
        var overwrite = manager.SaveConfirmationPanel = Ui.Node("Overwrite", save);
        Ui.Label("Question", overwrite.transform, "");
        // Yes overwrites and hides the question, No only hides it (GameObject.SetActive(false)).
        Ui.OnClick(Ui.Img("Yes", overwrite.transform).gameObject, manager.ConfirmationOKPressed).onClick.AddListener(() => overwrite.SetActive(false));
        Ui.OnClick(Ui.Img("No", overwrite.transform).gameObject, () => overwrite.SetActive(false));
        // The overwrite question starts hidden.
        overwrite.SetActive(false);

        var load = Dialog(dialogs, "LoadDialog", manager.OkButtonpressedForLoading, manager.CancelButtonpressedForLoading,
            out manager.loadingName, out manager.LoadedFiles_Content_container);
        // The not-found warning is created hidden.
        manager.LoadingErrorWarning = Ui.Label("NotFound", load, "No drawing of that name").gameObject;
        manager.LoadingErrorWarning.SetActive(false);

        manager.savedEntryPrefab = Engine.Prefab(() =>
        {
            var entry = Ui.Img("SavedEntry", null);
            entry.gameObject.AddComponent<FileNameClicked>();
            Ui.Label("Name", entry.transform, "");
            return entry.gameObject;
        });
    }

    // A dialog (hidden until asked for): the name field, the list of saved names, OK and Cancel.
    static Transform Dialog(Transform dialogs, string name, UnityAction ok, UnityAction cancel, out TMP_InputField input, out Transform list)
    {
        // Each dialog starts inactive. Its children are made in order: name field 0, list 1, OK 2
        // and Cancel 3, with any extras the caller adds after them.
        var dialog = Ui.Node(name, dialogs).transform;
        dialog.gameObject.SetActive(false);
        input = Input(dialog, "Name");
        list = Ui.Node("SavedFiles", dialog).transform;
        Ui.OnClick(Ui.Img("OK", dialog).gameObject, ok);
        Ui.OnClick(Ui.Img("Cancel", dialog).gameObject, cancel);
        return dialog;
    }
}
