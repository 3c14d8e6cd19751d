/*
 * Runs the toolbar of the whiteboard on a page scene. Tool buttons set a brush on the shared
 * Drawable2 and keep at most one secondary panel open, tracked in LastPanelOpened. The zoom
 * controls and the magnifier scale and move ZoomBox through fixed steps. The notepad button
 * switches between the main drawing areas and the notepad pages and sets the undo and redo buttons
 * to match. Page content is read from the live UI into PageDrawing records keyed by the scene
 * build index, with PNGs written under TempSave, and is rebuilt from those records after a load.
 * gameMaster.LoadingPageComplete is cleared before a capture and set again only when the capture
 * coroutine finishes.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Diagnostics;
using TMPro;
using FreeDraw;
using Extensions;

/// <summary>
/// Unity component on the whiteboard UI. Other scripts and UI buttons call its public methods. It
/// shares state with Drawable2, NotePadManager and XMLManager through the references set in the
/// inspector.
/// </summary>
public class WhiteboardInteraction : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Source of the module links (the scrollable and static draw areas, the scroll rect and the
    /// scroll bar), the blocker objects and the visible window state used throughout.
    /// </summary>
    public GameMaster gameMaster;
    /// <summary>
    /// Transform that gets scaled and moved for zoom. It is set by FindZoomPanel_Coroutine from the
    /// Game_canvas root, or by MagnifierIconPressed from the first grandchild of GameCanvas.
    /// </summary>
    public GameObject ZoomBox;
    public WhiteboardControls whiteBoardControls;
    public Drawable2 myDrawable;

    /// <summary>
    /// Scale for each zoom step, indexed by zoomStepCounter. Index 0 is unzoomed and index 6 is the
    /// largest; ZoomIN and ZoomOut test for 6 and 5 directly, so changing the length means changing
    /// those checks too.
    /// </summary>
    public float[] zoomSteps = new float[] { 1f, 1.2f, 1.5f, 2f, 3f, 4.5f, 5f };
    /// <summary>
    /// Index into zoomSteps for the current zoom. Zero means unzoomed, and at zero dragging does
    /// nothing and the scroll rect can be turned back on.
    /// </summary>
    public int zoomStepCounter;
    /// <summary>
    /// Seconds for one smooth scale step in ScaleImage and for the LeanTween move back to the
    /// origin after the last zoom out.
    /// </summary>
    public float duration = 0.2f;
    /// <summary>
    /// Set while ScaleImage runs, so ZoomIN and ZoomOut ignore presses until the current scale
    /// animation reaches its target.
    /// </summary>
    public bool isZoomCoroutineRunning = false;
    /// <summary>
    /// When false, zoom steps set the scale at once instead of animating through ScaleImage.
    /// </summary>
    public bool isSmoothZoom = true;

    public float clickTime = 0;

    public float ClickPeriode = 0.2f;

    public ChangeTheCursorWhenExitingTheWhiteboardPanel changeTheCursorWhenExitingTheWhiteboardPanel;

    /// <summary>
    /// The single secondary panel currently open, or null. OpenPanel, CloseLastOpenPanel and the
    /// tool cases in DrawButtonPressed keep this one-open rule.
    /// </summary>
    public TogglePanel LastPanelOpened;
    /// <summary>
    /// Tool option panels indexed by number. Pen, marker and eraser use drawType - 1 (0, 1 and 3),
    /// the magnifier uses 4 and the web link address box uses 6.
    /// </summary>
    public List<TogglePanel> SecondaryPanels;

    /// <summary>
    /// Web link button being edited. The assign, go and delete handlers read it, and the assign and
    /// delete handlers clear it afterwards.
    /// </summary>
    public WWWDrawButton SelectedWebButton;

    public GameObject SelectedTextPanel;

    public GameObject SelectedHidePanel;

    public GameObject SelectedPeekPanel;

    public Vector3 zoomAreaStartingPoint;
    public Vector3 zoomAreaEndPoint = Vector3.zero;
    public Vector2 canvasZoomAreaStartingPoint;
    public Vector2 canvasZoomAreaEndPoint = Vector2.zero;

    public bool isZoomAreaOriginSelected = false;

    IEnumerator ResizeZoomAreaCoroutine;
    IEnumerator ScaleImage_Coroutine;

    Vector3 oldInput = Vector3.zero, newInput = Vector3.zero;
    Vector3 lastImagePanelPosition = Vector3.zero;

    public Texture2D cursorZoomIn;
    public Texture2D cursorZoomDrag;

    public Vector2 hotSpot = Vector2.zero;

    public WhiteboardCursors whiteboardCursor;

    public List<HighlightSquare> HighlightSquare = new List<HighlightSquare>();

    public GameObject zoomBoxPrefab;
    public GameObject currentZoomboxArea;

    public Image zoomInButton;
    /// <summary>
    /// White at half alpha. Paired with raycastTarget off, it gives the dimmed, non-clickable look
    /// of disabled undo, redo and zoom buttons.
    /// </summary>
    Color opaqueWhite = new Color(1f, 1f, 1f, 0.5f);
    public Image zoomOutButton;


    public Texture2D[] cursorTexture = new Texture2D[10];
    public Vector2[] cursorOffset = new Vector2[10];

    public ButtonSelected NotePadButton;
    public Canvas NotePadCanvas;
    public NotePadManager notePadManager;

    /// <summary>
    /// Toolbar buttons indexed by the WhiteboardCursors value of the active tool. The size of 10
    /// covers the cursor values 0 to 9 cast from drawType.
    /// </summary>
    public WhiteBoardButton[] whiteBoardButtons = new WhiteBoardButton[10];

    public XMLManager myXMLManager;
    public DrawTextController drawTextController;

    public NotesIndicator notesIndicator;

    /// <summary>
    /// Set once DisplayCurrentPageDrawings has run, whether or not the page had saved content.
    /// </summary>
    public bool DrawingFileLoaded = false;
    public string loadedFileName;

    public SaveLoadDrawingManager saveLoadDrawingManager;

    public Image MagnifierImage;

    /// <summary>
    /// True after the magnifier was chosen, so MouseIconPressed knows to undo the magnifier setup.
    /// ResetZoomBox clears it.
    /// </summary>
    bool magnifierLastPressed;

    /// <summary>
    /// Empties the TempSave folder at startup by deleting it with its contents and creating it
    /// again. Page images written by StorePageToXML, and images copied in by Load, live there.
    /// </summary>
    public void Awake()
    {
        //since everything for this moment is still temp,delete old temp save if exist and replace
        if (Directory.Exists(Application.persistentDataPath + "/TempSave/"))
            Directory.Delete(Application.persistentDataPath + "/TempSave/", true);

        Directory.CreateDirectory(Application.persistentDataPath + "/TempSave/");
    }

    /// <summary>
    /// Switches back to the plain pointer. It closes the open panel, hands clicks to the magnifier
    /// image instead of the draw surfaces, clears the brush, leaves the notepad if it is showing,
    /// and then captures the page into the book data.
    /// </summary>
    public void MouseIconPressed()
    {
        // The magnifier setup is only undone when a panel was still open.
        // ResetZoomBoxButtonPressed restores the zoom, the blockers, the scroll rect and the
        // buttons.
        if (LastPanelOpened != null)
        {
            LastPanelOpened.CloseMyPanel(false);
            if (magnifierLastPressed)
                ResetZoomBoxButtonPressed();
        }
        // Cleared here and set again at the end of StorePageToXML, so other code can wait for the
        // capture started below.
        gameMaster.LoadingPageComplete = false;

        gameMaster.VisibleWindow = VisibleWindows.Module;
        MagnifierImage.raycastTarget = true;
        myDrawable.scrollableRawImage.raycastTarget = false;
        myDrawable.staticRawImage.raycastTarget = false;

        CursorControllerStatic.CursorToDefault();
        whiteboardCursor = WhiteboardCursors.mouse;

        DeactivateAllTextBoxAssistants();

        myDrawable.SelectedDrawTool = DrawTools.None;
        myDrawable.current_brush = null;

        whiteboardCursor = WhiteboardCursors.mouse;

        // The notepad's current pixels and items are stored into its page lists before the notepad
        // closes, so the capture below finds them.
        if (NotePadCanvas.enabled)
        {
            notePadManager.StoreExistingPage();
            notePadManager.MoveAllChildrenToContainer(notePadManager.pageIndex); //moves the last Children   
            NotepadExitButtonSelected();
        }

        StartCoroutine(StorePageToXML());
    }

    /// <summary>
    /// Turns off the editing controls on the items placed on the draw surfaces. In the scrollable
    /// area each child gets either its text panel deactivated or, failing that, its peek or hide
    /// panel deactivated. In the static area only text panels are handled.
    /// </summary>
    public void DeactivateAllTextBoxAssistants()
    {
        //text panels in scrollable area
        Transform myScrollableImageChildren = gameMaster.moduleLinks.DrawAreaScrolable.transform;

        for (int i = 0; i < myScrollableImageChildren.childCount; i++)
        {
            if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().Deactivate();
            else if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().Deactivate();
        }

        //text panels in static image
        Transform myStaticImageChildren = gameMaster.moduleLinks.DrawAreaStatic.transform;

        for (int i = 0; i < myStaticImageChildren.childCount; i++)
            if (myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().Deactivate();
    }

    /// <summary>
    /// Reverses DeactivateAllTextBoxAssistants for text panels only: the Activate call reaches text
    /// panels in the scrollable and static areas, and peek and hide panels stay as they are.
    /// </summary>
    public void RestorePanelsToDrawMode()
    {
        //text panels in scrollable area
        Transform myScrollableImageChildren = gameMaster.moduleLinks.DrawAreaScrolable.transform;

        for (int i = 0; i < myScrollableImageChildren.childCount; i++)
        {
            if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().Activate();
        }

        //text panels in static image
        Transform myStaticImageChildren = gameMaster.moduleLinks.DrawAreaStatic.transform;

        for (int i = 0; i < myStaticImageChildren.childCount; i++)
            if (myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().Activate();
    }

    /// <summary>
    /// Clears the selection on every placed item it can reach: both main draw areas, the notepad
    /// raw image, and the item container of the page shown in the notepad.
    /// </summary>
    public void DeselectAll()
    {
        //text panels in scrollable area
        Transform myScrollableImageChildren = gameMaster.moduleLinks.DrawAreaScrolable.transform;

        for (int i = 0; i < myScrollableImageChildren.childCount; i++)
        {
            if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
            if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        }

        //text panels in static image
        Transform myStaticImageChildren = gameMaster.moduleLinks.DrawAreaStatic.transform;
        for (int i = 0; i < myStaticImageChildren.childCount; i++)
        {
            if (myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
        }

        //text panels in notepad raw image
        Transform myNotePadImageChildren = notePadManager.notePadRawImage.transform;

        for (int i = 0; i < myNotePadImageChildren.childCount; i++)
        {
            if (myNotePadImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myNotePadImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
            if (myNotePadImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myNotePadImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        }

        //text panels in last used item container
        Transform myItemContainerChildren = notePadManager.ListOfItemContainers[notePadManager.pageIndex - 1].transform;

        for (int i = 0; i < myItemContainerChildren.childCount; i++)
        {
            if (myItemContainerChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>())
                myItemContainerChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
            if (myItemContainerChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myItemContainerChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        }
    }

    /// <summary>
    /// Same sweep as DeselectAll, except that the text panel passed in keeps its selection. Peek
    /// and hide panels are always deselected, because the comparison is only made for text panels.
    /// </summary>
    public void DeselectAllButText(GameObject gameObjectText)
    {
        //text panels in scrollable area
        Transform myScrollableImageChildren = gameMaster.moduleLinks.DrawAreaScrolable.transform;

        for (int i = 0; i < myScrollableImageChildren.childCount; i++)
        {
            if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>() && myScrollableImageChildren.GetChild(i).gameObject != gameObjectText)
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
            if (myScrollableImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myScrollableImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        }

        //text panels in static image
        Transform myStaticImageChildren = gameMaster.moduleLinks.DrawAreaStatic.transform;
        for (int i = 0; i < myStaticImageChildren.childCount; i++)
        {
            if (myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>() && myStaticImageChildren.GetChild(i).gameObject != gameObjectText)
                myStaticImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
        }

        //text panels in notepad raw image
        Transform myNotePadImageChildren = notePadManager.notePadRawImage.transform;

        for (int i = 0; i < myNotePadImageChildren.childCount; i++)
        {
            if (myNotePadImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>() && myNotePadImageChildren.GetChild(i).gameObject != gameObjectText)
                myNotePadImageChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
            if (myNotePadImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myNotePadImageChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        }

        //text panels in last used item container
        Transform myItemContainerChildren = notePadManager.ListOfItemContainers[notePadManager.pageIndex - 1].transform;

        for (int i = 0; i < myItemContainerChildren.childCount; i++)
        {
            if (myItemContainerChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>() && myItemContainerChildren.GetChild(i).gameObject != gameObjectText)
                myItemContainerChildren.GetChild(i).GetComponent<DeactivateTextPanelContols>().DeSelect();
            if (myItemContainerChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>())
                myItemContainerChildren.GetChild(i).GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        }
    }

    /// <summary>
    /// Enters magnifier mode. It closes any tool panel, shows the two blockers over the board,
    /// stops clicks on the draw surfaces, opens panel 4 (left open if it already is), turns on the
    /// click catcher outside the board, and freezes scrolling so that zoom and drag take over.
    /// </summary>
    public void MagnifierIconPressed()
    {
        magnifierLastPressed = true;

        CloseLastOpenPanel(false);

        //show the chalk board blockers 
        gameMaster.PaintingPanelBlockerPartA.SetActive(true);
        gameMaster.PaintingPanelBlockerPartB.SetActive(true);

        DeactivateTheDrawingAreas();

        // Passing true means a second press while panel 4 is open leaves it open rather than
        // closing it.
        OpenPanel(4, true);

        whiteboardCursor = WhiteboardCursors.magnifier;

        //activate raycast target to non chalkboard, it will be used in case somebody taps outside the white board
        gameMaster.GameCanvas.transform.GetChild(0).GetChild(0).GetComponent<NonDrawingGraphic>().raycastTarget = true;

        //disable the scroll rect function and scroll bars
        ScrollRect myScrollRect = gameMaster.moduleLinks.ScrollAreaRect.GetChild(0).GetComponent<ScrollRect>();
        myScrollRect.enabled = false;
        gameMaster.moduleLinks.GameCanvasScrollBar.SetActive(false);


        // ZoomBox is pointed at the same object whose NonDrawingGraphic was just made a raycast
        // target, so the zoom and drag code below acts on that object.
        ZoomBox = gameMaster.GameCanvas.transform.GetChild(0).GetChild(0).gameObject;

        gameMaster.VisibleWindow = VisibleWindows.Painting;
    }

    public void DissableWhiteboardBlockersAB()
    {
        gameMaster.PaintingPanelBlockerPartA.SetActive(false);
        gameMaster.PaintingPanelBlockerPartB.SetActive(false);
    }

    /// <summary>
    /// Forces the notepad closed: the button's selected flag is cleared first so
    /// NotePadButtonPressed takes its closing branch.
    /// </summary>
    public void NotepadExitButtonSelected()
    {
        NotePadButton.isSelected = false;
        NotePadButton.SwitchImage();
        NotePadButtonPressed();
    }

    /// <summary>
    /// Toggles between notepad and main board according to NotePadButton.isSelected, which the
    /// button has already flipped before this runs. Each branch sets the undo and redo buttons from
    /// that surface's own counters. Afterwards the tool button is deselected, the cursor is reset
    /// and clicks on the draw surfaces are turned off.
    /// </summary>
    public void NotePadButtonPressed()
    {
        myDrawable.SetBrushToNothing();
        if (NotePadButton.isSelected)
        {
            // The notepad page shown is pageIndex - 1 in the zero-based notepadBlocks.
            DecideTheFateOfDoUndoButtons(notePadManager.pageIndex - 1);

            NotePadCanvas.enabled = true;

            //disable the scroll rect function and scroll bars
            ScrollRect myScrollRect = gameMaster.moduleLinks.ScrollAreaRect.GetChild(0).GetComponent<ScrollRect>();
            myScrollRect.enabled = false;
            gameMaster.moduleLinks.GameCanvasScrollBar.SetActive(false);
        }
        else
        {
            // Undo is offered while undoCounter_main is below stepsTaken_main and redo while it is
            // above zero. For example, 3 steps taken with the counter at 1 enables both; with the
            // counter at 3 only redo stays enabled.
            if (myDrawable.undoCounter_main < myDrawable.stepsTaken_main)
            {
                myDrawable.undoButton.raycastTarget = true;
                myDrawable.undoButton.color = Color.white;
            }
            else
            {
                myDrawable.undoButton.raycastTarget = false;
                myDrawable.undoButton.color = opaqueWhite;
            }

            if (myDrawable.undoCounter_main > 0)
            {
                myDrawable.redoButton.raycastTarget = true;
                myDrawable.redoButton.color = Color.white;
            }
            else
            {
                myDrawable.redoButton.raycastTarget = false;
                myDrawable.redoButton.color = opaqueWhite;
            }

            NotePadCanvas.enabled = false;

            CloseLastOpenPanel(false);

            // Scrolling only comes back when unzoomed. While zoomed the view is moved by
            // ImageDragsCanvas, and the counter is read from the WhiteboardInteraction on
            // gameMaster's object.
            if (gameMaster.GetComponent<WhiteboardInteraction>().zoomStepCounter == 0)
            {
                //reactivate the scroll rect function and scroll bars
                ScrollRect myScrollRect = gameMaster.moduleLinks.ScrollAreaRect.GetChild(0).GetComponent<ScrollRect>();
                myScrollRect.enabled = true;
                gameMaster.moduleLinks.GameCanvasScrollBar.SetActive(true);
            }
        }

        DeselectTheLastButtonSelection();

        whiteboardCursor = WhiteboardCursors.mouse;
        CursorControllerStatic.CursorToDefault();
        whiteboardCursor = WhiteboardCursors.mouse;

        DeactivateTheDrawingAreas();

        gameMaster.VisibleWindow = VisibleWindows.Painting;
    }

    /// <summary>
    /// Applies the same undo and redo enable rule as the main branch of NotePadButtonPressed, using
    /// the counters of one notepad page. Page is a zero-based index into notepadBlocks.
    /// </summary>
    public void DecideTheFateOfDoUndoButtons(int Page)
    {
        if (myDrawable.notepadBlocks[Page].undoCounter < myDrawable.notepadBlocks[Page].stepsTaken)
        {
            myDrawable.undoButton.raycastTarget = true;
            myDrawable.undoButton.color = Color.white;
        }
        else
        {
            myDrawable.undoButton.raycastTarget = false;
            myDrawable.undoButton.color = opaqueWhite;
        }

        if (myDrawable.notepadBlocks[Page].undoCounter > 0)
        {
            myDrawable.redoButton.raycastTarget = true;
            myDrawable.redoButton.color = Color.white;
        }
        else
        {
            myDrawable.redoButton.raycastTarget = false;
            myDrawable.redoButton.color = opaqueWhite;
        }
    }

    public void ZoomINButtonPressed()
    {
        ZoomIN();
    }

    public void ZoomOutButtonPressed()
    {
        ZoomOut();
    }

    /// <summary>
    /// Selects a tool by number. It sets the tool cursor, lets clicks reach the main surfaces
    /// unless the notepad is showing, sets the brush on Drawable2, and for pen, marker and eraser
    /// toggles that tool's option panel. It then records the tool as the whiteboard cursor and
    /// drops any selected text, web, hide or peek item.
    /// </summary>
    public void DrawButtonPressed(int drawType)
    {
        /* 1= pen, 2=marker, 3=text, 4=erasor, 6= hide panel, 7= partial hide panel, 8= website drawing */

        CursorControllerStatic.SetToWhiteBoardCursor(drawType);
        gameMaster.VisibleWindow = VisibleWindows.Painting;

        // With the notepad showing, the main surfaces stay unclickable so strokes go only to the
        // notepad.
        if (NotePadCanvas.enabled)
            DeactivateTheDrawingAreas();
        else
            ActivateTheDrawingAreas();

        switch (drawType)
        {
            case 1:
                myDrawable.SetPenBrush();

                if (LastPanelOpened) //if last panel has been opened, close it
                {
                    // Pressing the tool whose panel is already open closes that panel and leaves
                    // none open. Choosing a different tool closes the old panel at once (true) and
                    // opens this tool's panel.
                    if (LastPanelOpened == SecondaryPanels[drawType - 1])
                    {
                        LastPanelOpened.CloseMyPanel(false);
                        LastPanelOpened = null;
                    }
                    else
                    {
                        LastPanelOpened.CloseMyPanel(true);
                        SecondaryPanels[drawType - 1].OpenMyPanel();
                        LastPanelOpened = SecondaryPanels[drawType - 1];
                    }

                }
                else
                {
                    SecondaryPanels[drawType - 1].OpenMyPanel();
                    LastPanelOpened = SecondaryPanels[drawType - 1];
                }

                break;
            case 2:
                myDrawable.SetMarker();

                if (LastPanelOpened) //if last panel has been opened, close it
                {
                    if (LastPanelOpened == SecondaryPanels[drawType - 1])
                    {
                        LastPanelOpened.CloseMyPanel(false);
                        LastPanelOpened = null;
                    }
                    else
                    {
                        LastPanelOpened.CloseMyPanel(true);
                        SecondaryPanels[drawType - 1].OpenMyPanel();
                        LastPanelOpened = SecondaryPanels[drawType - 1];
                    }
                }
                else
                {
                    SecondaryPanels[drawType - 1].OpenMyPanel();
                    LastPanelOpened = SecondaryPanels[drawType - 1];
                }



                break;
            case 3:

                myDrawable.SetTextPanel();

                break;
            case 4:

                myDrawable.SetErasor();

                if (LastPanelOpened) //if last panel has been opened, close it
                {
                    if (LastPanelOpened == SecondaryPanels[drawType - 1])
                    {
                        LastPanelOpened.CloseMyPanel(false);
                        LastPanelOpened = null;
                    }
                    else
                    {
                        LastPanelOpened.CloseMyPanel(true);
                        SecondaryPanels[drawType - 1].OpenMyPanel();
                        LastPanelOpened = SecondaryPanels[drawType - 1];
                    }
                }
                else
                {
                    SecondaryPanels[drawType - 1].OpenMyPanel();
                    LastPanelOpened = SecondaryPanels[drawType - 1];
                }

                break;
            case 6:
                myDrawable.SetHidePanel();

                break;
            case 7:
                // Only one peek panel is kept per page, which matches the single peekPanel slot in
                // the save records, so the selected one is destroyed before a new one is set up.
                if (SelectedPeekPanel != null)
                    Destroy(SelectedPeekPanel);
                myDrawable.SetPeekPanel();

                break;
            // Number 9 clears everything on whichever surface is showing, the notepad or the main
            // board.
            case 9:
                if (NotePadCanvas.enabled)
                    myDrawable.EraseAllNotePad();
                else
                    myDrawable.EraseAllMain();

                break;
            case 8:
                myDrawable.SetWWWLink();
                break;
        }

        // The enum value is taken straight from drawType, so the cursor, the whiteBoardButtons
        // index and the CursorControllerStatic cursor all use the same number.
        whiteboardCursor = (WhiteboardCursors)drawType;

        if (SelectedTextPanel)
            SelectedTextPanel.GetComponent<DeactivateTextPanelContols>().DeSelect();
        if (SelectedWebButton)
            SelectedWebButton.DeActivate();
        if (SelectedHidePanel)
            SelectedHidePanel.GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        if (SelectedPeekPanel)
            SelectedPeekPanel.GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
    }

    /// <summary>
    /// Points Drawable2 at the raw images, the scroll rect and the scrollbar of the loaded module,
    /// and starts its size calculation. ExecuteTasksForNewScene then waits on CalculatingDimentions
    /// before drawing anything.
    /// </summary>
    void ExecuteFirstRoundCalculations()
    {
        myDrawable.scrollableRawImage = gameMaster.moduleLinks.DrawAreaScrolable.GetComponent<RawImage>();
        myDrawable.staticRawImage = gameMaster.moduleLinks.DrawAreaStatic.GetComponent<RawImage>();
        myDrawable.ScrollAreaRect = gameMaster.moduleLinks.ScrollAreaRect;
        // The scrollbar is read as child 2 of the GameCanvasScrollBar object.
        myDrawable.ScrollBar = gameMaster.moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();

        StartCoroutine(myDrawable.CalculateDimentions());

        // Both draw surfaces forward their input to this same Drawable2.
        gameMaster.moduleLinks.DrawAreaScrolable.GetComponent<DrawSurface2>().drawable2 = myDrawable;
        gameMaster.moduleLinks.DrawAreaStatic.GetComponent<DrawSurface2>().drawable2 = myDrawable;
    }

    /// <summary>
    /// Makes both main raw images ignore clicks, so pointer events go to whatever lies beneath or
    /// to the notepad.
    /// </summary>
    public void DeactivateTheDrawingAreas()
    {
        gameMaster.moduleLinks.DrawAreaScrolable.GetComponent<RawImage>().raycastTarget = false;
        gameMaster.moduleLinks.DrawAreaStatic.GetComponent<RawImage>().raycastTarget = false;
    }

    public void ActivateTheDrawingAreas()
    {
        gameMaster.moduleLinks.DrawAreaScrolable.GetComponent<RawImage>().raycastTarget = true;
        gameMaster.moduleLinks.DrawAreaStatic.GetComponent<RawImage>().raycastTarget = true;
    }

    /// <summary>
    /// Closes the tracked panel and forgets it. Nothing happens when no panel is open. The
    /// instantly flag is passed on to CloseMyPanel.
    /// </summary>
    public void CloseLastOpenPanel(bool instantly = false)
    {
        if (LastPanelOpened)
        {
            LastPanelOpened.CloseMyPanel(instantly);
            LastPanelOpened = null;
        }
    }

    /// <summary>
    /// Runs the delete, capture and print sequence as a coroutine, because the screenshot file
    /// appears only after the capture call has returned.
    /// </summary>
    public void PrinterButtonPressed()
    {
        StartCoroutine(PrintTheScreen());
    }

    /// <summary>
    /// Creates a selection rectangle from zoomBoxPrefab as a child of ZoomBox at the pointer
    /// position and returns its RectTransform for the caller to resize.
    /// </summary>
    public RectTransform CreateZoomBoxArea()
    {
        //create the selection image on screen
        currentZoomboxArea = Instantiate(zoomBoxPrefab, ZoomBox.transform);
        currentZoomboxArea.transform.position = Input.mousePosition;

        return currentZoomboxArea.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Applies an area zoom in one step: a uniform scale and a shift. It does not change
    /// zoomStepCounter or the zoom button states.
    /// </summary>
    public void ZoomInFromArea(float desiredScale, Vector2 requiredMovement)
    {
        // Both offsets get the same value, so the rect shifts by requiredMovement without
        // changing size.
        ZoomBox.transform.localScale = Vector3.one * desiredScale;
        ZoomBox.GetComponent<RectTransform>().offsetMin = requiredMovement;
        ZoomBox.GetComponent<RectTransform>().offsetMax = requiredMovement;


    }

    /// <summary>
    /// Sets a uniform scale on ZoomBox directly, without animation or step tracking.
    /// </summary>
    void ScaleUp(float value)
    {
        ZoomBox.transform.localScale = Vector3.one * value;
    }

    /// <summary>
    /// Resets the zoom panel state, then searches for the ZoomBox of the newly loaded module after
    /// a short delay.
    /// </summary>
    public void WhiteBoardToolBarTasks()
    {
        ResetZoomUI();
        StartCoroutine(FindZoomPanel_Coroutine());
    }

    /// <summary>
    /// Writes the drawable texture to TempDrawings only when Drawable2 has flagged that a temporary
    /// save is needed.
    /// </summary>
    void TempSaveDrawingCanvas()
    {
        if (myDrawable.weNeedToSaveTempCanvas)
            SaveTemp();
    }

    public void Start()
    {
        zoomStepCounter = 0;
    }

    /// <summary>
    /// Finds the ZoomBox object in the scene at BookNavigation.LoadedModulePath. It waits 0.2
    /// seconds, then checks one root object per frame until one named Game_canvas is found, and
    /// searches that root for a descendant named ZoomBox. If no root matches, ZoomBox keeps its old
    /// value.
    /// </summary>
    public IEnumerator FindZoomPanel_Coroutine()
    {
        yield return new WaitForSeconds(0.2f);

        Scene scene = SceneManager.GetSceneByPath(BookNavigation.LoadedModulePath);
        GameObject[] rootObjects = scene.GetRootGameObjects();
        for (int i = 0; i < rootObjects.Length; i++)
        {
            yield return null;
            if (rootObjects[i].name == "Game_canvas")
            {
                ZoomBox = MyGameUtilities.ReturnDecendantOfParent(rootObjects[i], "ZoomBox");
                break;
            }
        }
    }

    /// <summary>
    /// Pans the zoomed board by the pointer movement since the last call. For example, a pointer
    /// moving from (100, 200) to (110, 195) moves ZoomBox by (10, -5). When unzoomed it does
    /// nothing and leaves oldInput as it was.
    /// </summary>
    public void ImageDragsCanvas()
    {
        if (zoomStepCounter > 0)
        {
            newInput = Input.mousePosition;
            if (oldInput != newInput)
            {
                Vector3 mousedelta = newInput - oldInput;
                ZoomBox.transform.position += mousedelta;
            }

            oldInput = newInput;
        }
    }

    /// <summary>
    /// Maps the mouse wheel onto the zoom steps: a positive reading zooms in, otherwise it zooms
    /// out while the counter is above zero. ZoomIN and ZoomOut still apply their own limits and the
    /// running-animation guard.
    /// </summary>
    public void ScrollZoom()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (zoomStepCounter >= 0)
                ZoomIN();
        }
        else if (zoomStepCounter > 0)
            ZoomOut();
    }

    /// <summary>
    /// Returns to the unzoomed view. It glides ZoomBox back to its local origin and animates the
    /// scale from the current step to step 0. The move coroutine starts while zoomStepCounter still
    /// holds the old step, because its timing divides by that counter.
    /// </summary>
    public void ZoomPanelAction()
    {
        if (zoomStepCounter != 0)
        {
            StartCoroutine(MoveImageBackToZero());

            if (zoomStepCounter > 0)
            {
                ScaleImage_Coroutine = ScaleImage(zoomSteps[zoomStepCounter], zoomSteps[0]);
                StartCoroutine(ScaleImage_Coroutine);
                zoomStepCounter = 0;
            }
        }
    }

    /// <summary>
    /// Moves up one zoom step unless an animation is running or the last step is reached. For
    /// example, going from 0 to 1 animates 1 to 1.2 and enables zoom out, and going from 5 to 6
    /// reaches 5f and dims zoom in.
    /// </summary>
    public void ZoomIN()
    {
        if (!isZoomCoroutineRunning && zoomStepCounter < zoomSteps.Length - 1)
        {
            zoomStepCounter++;
            if (zoomStepCounter == 1)
            {
                ActivateZoomOutButton();
            }
            if (isSmoothZoom)
            {
                ScaleImage_Coroutine = ScaleImage(zoomSteps[zoomStepCounter - 1], zoomSteps[zoomStepCounter]);
                StartCoroutine(ScaleImage_Coroutine);
            }
            else
                ZoomBox.transform.localScale = Vector3.one * zoomSteps[zoomStepCounter];

            if (zoomStepCounter == 6)
            {
                DeactivateZoomInButton();
            }
        }
    }

    void ActivateZoomOutButton()
    {
        zoomOutButton.color = Color.white;
        zoomOutButton.raycastTarget = true;
    }

    void DeactivateZoomInButton()
    {
        zoomInButton.color = opaqueWhite;
        zoomInButton.raycastTarget = false;
    }

    /// <summary>
    /// Moves down one zoom step. Dropping from 6 to 5 re-enables zoom in, and reaching 0 also
    /// tweens ZoomBox back to its local origin and dims zoom out, because there is nothing left to
    /// pan.
    /// </summary>
    public void ZoomOut()
    {
        if (!isZoomCoroutineRunning && zoomStepCounter > 0)
        {
            zoomStepCounter--;

            if (zoomStepCounter == 5)
            {
                ActivateZoomInButton();
            }

            if (isSmoothZoom)
                StartCoroutine(ScaleImage(zoomSteps[zoomStepCounter + 1], zoomSteps[zoomStepCounter]));
            else
                ZoomBox.transform.localScale = Vector3.one * zoomSteps[zoomStepCounter];

            if (zoomStepCounter == 0)
            {
                LeanTween.moveLocal(ZoomBox, Vector3.zero, duration);
                DeactivateZoomOutButton();
            }
        }
    }

    void DeactivateZoomOutButton()
    {
        zoomOutButton.color = opaqueWhite;
        zoomOutButton.raycastTarget = false;
    }

    void ActivateZoomInButton()
    {
        zoomInButton.color = Color.white;
        zoomInButton.raycastTarget = true;
    }

    /// <summary>
    /// Animates the uniform scale of ZoomBox from currentValue to targetValue over duration seconds
    /// with SmoothStep easing. For example, 1.5 to 2 with 0.2 s gives 1.75 at 0.1 s. SmoothStep
    /// clamps its fraction at 1 and then returns exactly targetValue, which ends the loop.
    /// </summary>
    IEnumerator ScaleImage(float currentValue, float targetValue)
    {
        isZoomCoroutineRunning = true;
        float startTime = Time.time;

        while (ZoomBox.transform.localScale.x != targetValue)
        {
            float timeIntoLerp = (Time.time - startTime) / duration;
            float newValue = Mathf.SmoothStep(currentValue, targetValue, timeIntoLerp);
            ZoomBox.transform.localScale = Vector3.one * newValue;

            yield return null;
        }

        isZoomCoroutineRunning = false;
    }

    private IEnumerator RepositionImage()
    {
        yield return null;
    }

    /// <summary>
    /// Slerps the local position of ZoomBox toward zero each frame. The blend fraction is the
    /// elapsed time divided by duration times the zoom step counter as read that frame, so at step
    /// 3 with 0.2 s the fraction reaches 1 after 0.6 s.
    /// </summary>
    private IEnumerator MoveImageBackToZero()
    {
        float startTime = Time.time;

        while (ZoomBox.transform.localPosition != Vector3.zero)
        {
            float timeIntoLerp = (Time.time - startTime) / (duration * zoomStepCounter);
            Vector3 newValue = Vector3.Slerp(ZoomBox.transform.localPosition, Vector3.zero, timeIntoLerp);
            ZoomBox.transform.localPosition = newValue;
            yield return null;
        }
    }

    /// <summary>
    /// If the zoom panel is showing, resets the step counter and slides the panel down by its own
    /// height to hide it. Otherwise it only re-enables the zoom button on WhiteboardControls.
    /// </summary>
    public void ResetZoomUI()
    {
        if (whiteBoardControls.isZoomPanelVisable)
        {
            zoomStepCounter = 0;
            whiteBoardControls.ZoomPanel.transform.position -= Vector3.up * whiteBoardControls.ZoomPanel.GetComponent<RectTransform>().rect.height;
            whiteBoardControls.isZoomPanelVisable = false;
        }
        else
            whiteBoardControls.EnableZoomButton(true);
    }

    /// <summary>
    /// Satisfies IPointerClickHandler. Clicks on this object trigger nothing here.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Puts the zoom controls back to their unzoomed state: default cursor, counter 0, guard
    /// cleared, zoom out dimmed, zoom in enabled. It does not touch the scale of ZoomBox.
    /// </summary>
    public void ResetZoomPanel()
    {
        CursorControllerStatic.CursorToDefault();
        zoomStepCounter = 0;
        isZoomCoroutineRunning = false;
        DeactivateZoomOutButton();
        ActivateZoomInButton();
    }

    /// <summary>
    /// Leaves magnifier mode, reversing MagnifierIconPressed: it resets the zoom, deselects the
    /// magnifier button, switches off the outside click catcher, turns scrolling back on, closes
    /// the panel at once and resets the cursor and zoom buttons.
    /// </summary>
    public void ResetZoomBoxButtonPressed()
    {
        ResetZoomBox();
        // This runs while whiteboardCursor still names the magnifier, so the magnifier button is
        // the one deselected before the cursor becomes the mouse.
        DeselectTheLastButtonSelection();

        whiteboardCursor = WhiteboardCursors.mouse;

        //disable raycast target to non chalkboard
        gameMaster.GameCanvas.transform.GetChild(0).GetChild(0).GetComponent<NonDrawingGraphic>().raycastTarget = false;

        //reactivate the scroll rect function and scroll bars
        ScrollRect myScrollRect = gameMaster.moduleLinks.ScrollAreaRect.GetChild(0).GetComponent<ScrollRect>();
        myScrollRect.enabled = true;
        gameMaster.moduleLinks.GameCanvasScrollBar.SetActive(true);

        CloseLastOpenPanel(true);
        CursorControllerStatic.CursorToDefault();
        whiteboardCursor = WhiteboardCursors.mouse;

        ActivateZoomInButton();
        DeactivateZoomOutButton();
    }

    /// <summary>
    /// Restores ZoomBox to scale 1 with zero position and offsets, clears the zoom counter and the
    /// animation guard, hides the magnifier blockers and clears the magnifier flag. The null check
    /// lets it run before any ZoomBox has been found.
    /// </summary>
    public void ResetZoomBox()
    {
        if (ZoomBox != null)
        {
            ZoomBox.transform.localScale = Vector3.one;
            ZoomBox.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
            ZoomBox.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            ZoomBox.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        }
        zoomStepCounter = 0;
        isZoomCoroutineRunning = false;

        // If the scroll content was scrolled (positive anchored y), it is snapped back to the top
        // as well.
        if (gameMaster.moduleLinks.DrawAreaScrolable.transform.parent.GetComponent<RectTransform>().anchoredPosition.y > 0)
            gameMaster.moduleLinks.DrawAreaScrolable.transform.parent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        DissableWhiteboardBlockersAB();
        magnifierLastPressed = false;
    }

    /// <summary>
    /// Deletes the previous screenshot, waits until the file is gone, takes a new screenshot, waits
    /// for the file to appear and then sends it to the printer. The waits are needed because the
    /// screenshot file is written after CaptureScreenshot returns.
    /// </summary>
    public IEnumerator PrintTheScreen()
    {
        //delete last screenshot file
        if (File.Exists((Application.persistentDataPath + "/LastPrintScreen.png")))
            File.Delete(Application.persistentDataPath + "/LastPrintScreen.png");
        yield return new WaitUntil(() => (File.Exists((Application.persistentDataPath + "/LastPrintScreen.png")) == false));

        CaptureScreen();
        yield return new WaitUntil(() => (File.Exists((Application.persistentDataPath + "/LastPrintScreen.png"))));

        PrintFiles();

    }

    /// <summary>
    /// Prints a file.
    /// </summary>
    /// <param name="path">The file to print.</param>
    public void PrintFiles(string path = null)
    {
        // The parameter is replaced, so the printed file is always the last screenshot in
        // persistentDataPath.
        path = Application.persistentDataPath + "/LastPrintScreen.png";

        // UseShellExecute with the print verb asks the operating system's shell to print the file
        // with the application registered for PNG files.
        new Process { StartInfo = new ProcessStartInfo
        {
            CreateNoWindow = false,
            WindowStyle = ProcessWindowStyle.Hidden,
            UseShellExecute = true,
            FileName = path,
            Verb = "print"
        }
        }.Start();
    }

    public void CaptureScreen()
    {
        ScreenCapture.CaptureScreenshot(Application.persistentDataPath + "/LastPrintScreen.png");
    }

    /// <summary>
    /// Drops the active brush and shows the mouse cursor before handing the load request to the
    /// save and load manager.
    /// </summary>
    public void LoadButtonPressed()
    {
        myDrawable.SetBrushToNothing();

        whiteboardCursor = WhiteboardCursors.mouse;

        saveLoadDrawingManager.LoadRequest();
    }

    /// <summary>
    /// Loads a saved book. The XML data is read into bookData, TempSave is replaced by a copy of
    /// the saved file's folder, and the page rebuild then starts. The copy has to finish first,
    /// because DisplayCurrentPageDrawings reads its PNGs from TempSave.
    /// </summary>
    public void Load(string LoadedFileName)
    {
        loadedFileName = LoadedFileName;

        myXMLManager.LoadBookDrawings(loadedFileName);

        //copy the images in the module folder to the temp save folder
        if (Directory.Exists(Application.persistentDataPath + "/TempSave/"))
            Directory.Delete(Application.persistentDataPath + "/TempSave/", true);

        MyGameUtilities.Copy(Application.persistentDataPath + "/Saved Files/" + LoadedFileName + "/", Application.persistentDataPath + "/TempSave/");

        // The rebuild only runs when the scene is a task; ExecuteTasksForNewScene does nothing
        // else otherwise.
        StartCoroutine(ExecuteTasksForNewScene(gameMaster.isSceneATask));
    }

    /// <summary>
    /// Rebuilds the current page from bookData. It finds the page by scene build index in
    /// listOfPageBuildID, which runs in parallel with listOfPageDrawing. It reloads layer textures
    /// from TempSave, recreates every saved item from its prefab, and rebuilds all notepad pages
    /// with their item containers. With no entry for this page it only switches the notes indicator
    /// off.
    /// </summary>
    public void DisplayCurrentPageDrawings()
    {
        int index = gameMaster.moduleLinks.gameObject.scene.buildIndex;

        if (myXMLManager.bookData.listOfPageBuildID.IndexOf(index) != -1) //if page exists
        {
            // The main surfaces are cleared first so the restored items and textures do not mix
            // with whatever was already drawn.
            myDrawable.EraseAllMain();

            PageDrawing myPageDrawing = myXMLManager.bookData.listOfPageDrawing[myXMLManager.bookData.listOfPageBuildID.IndexOf(index)];

            // for textures in scollable image      
            if (myPageDrawing.scrollableDrawing.hasTexture)
            {
                // The file names match those written by StorePageToXML; for example, build index
                // 12 gives 12-Scrollable.png.
                ApplyTextureFromPath(0, index.ToString() + "-Scrollable.png");

                myDrawable.scrollableRawImage.texture = myDrawable.scrollableTexture;
                // Undo step 0 becomes the restored image, so undoing cannot go back past the
                // loaded drawing.
                myDrawable.undoStepsScrollable[0] = myDrawable.scrollableTexture.GetPixels32();
            }

            //for webite links
            for (int i = 0; i < myPageDrawing.scrollableDrawing.listOfWebLinks.Count; i++)
            {
                GameObject drawn = Instantiate(myDrawable.WWWLinkPrefab, myDrawable.scrollableRawImage.transform);
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.scrollableDrawing.listOfWebLinks[i].anchoredPosition;
                drawn.GetComponent<WWWDrawButton>().WebAddressString = myPageDrawing.scrollableDrawing.listOfWebLinks[i].webAddress;
            }

            //for hide panels
            for (int i = 0; i < myPageDrawing.scrollableDrawing.listOfHidePanels.Count; i++)
            {
                GameObject drawn = Instantiate(myDrawable.HidePanelPrefab, myDrawable.scrollableRawImage.transform);
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.scrollableDrawing.listOfHidePanels[i].anchoredPosition;
                drawn.GetComponent<RectTransform>().sizeDelta = myPageDrawing.scrollableDrawing.listOfHidePanels[i].sizeDelta;
                // Child 3 of the prefab is placed at (width, -height) of the panel; a saved size
                // of (200, 80) puts it at (200, -80). It is hidden because the restored panel
                // starts unselected.
                drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myPageDrawing.scrollableDrawing.listOfHidePanels[i].sizeDelta.x, -myPageDrawing.scrollableDrawing.listOfHidePanels[i].sizeDelta.y);
                drawn.transform.GetChild(3).gameObject.SetActive(false);
            }

            //for peek panel (there can only be one)
            if (myPageDrawing.scrollableDrawing.peekPanel != null)
            {
                // Only one peek panel is stored per area. It is rebuilt inactive with a clear
                // image, and CoverNonPeekArea applies its cover.
                GameObject drawn = Instantiate(myDrawable.PeekPanelPrefab, myDrawable.scrollableRawImage.transform);
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.scrollableDrawing.peekPanel.anchoredPosition;
                drawn.GetComponent<RectTransform>().sizeDelta = myPageDrawing.scrollableDrawing.peekPanel.sizeDelta;
                drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myPageDrawing.scrollableDrawing.peekPanel.sizeDelta.x, -myPageDrawing.scrollableDrawing.peekPanel.sizeDelta.y);
                drawn.GetComponent<DeactivatePeekANDHidePanels>().Deactivate();
                drawn.GetComponent<PeekCoverScreen>().CoverNonPeekArea();
                drawn.GetComponent<Image>().color = Color.clear;
            }

            //for textpanel
            for (int i = 0; i < myPageDrawing.scrollableDrawing.listOfTextPanels.Count; i++)
            {
                // A text panel keeps its text in several places: the input field (child 1), the
                // display text (child 0) and the TMP text at child 1/0/2. All of them are filled
                // from the record, and child 1/0/1 is emptied.
                GameObject drawn = Instantiate(myDrawable.TextPanelPrefab, myDrawable.scrollableRawImage.transform);
                drawn.transform.GetChild(1).GetComponent<TMP_InputField>().text = myPageDrawing.scrollableDrawing.listOfTextPanels[i].text;
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.scrollableDrawing.listOfTextPanels[i].anchoredPosition;
                drawn.GetComponent<RectTransform>().sizeDelta = myPageDrawing.scrollableDrawing.listOfTextPanels[i].sizeDelta;
                drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myPageDrawing.scrollableDrawing.listOfTextPanels[i].sizeDelta.x, -myPageDrawing.scrollableDrawing.listOfTextPanels[i].sizeDelta.y);
                drawn.transform.GetChild(3).gameObject.SetActive(false);
                drawn.transform.GetChild(1).gameObject.SetActive(false);
                drawn.transform.GetChild(2).gameObject.SetActive(false);
                drawn.transform.GetChild(4).gameObject.SetActive(false);
                drawn.GetComponent<Image>().color = myPageDrawing.scrollableDrawing.listOfTextPanels[i].BackGroundColor;
                drawn.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = string.Empty;
                TMP_Text myStaticText = drawn.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().text = myPageDrawing.scrollableDrawing.listOfTextPanels[i].text;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().color = myPageDrawing.scrollableDrawing.listOfTextPanels[i].FontColor;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().fontSize = myPageDrawing.scrollableDrawing.listOfTextPanels[i].fontsize;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().fontStyle = myPageDrawing.scrollableDrawing.listOfTextPanels[i].fontStyle;
                // fontUsed is an index into drawTextController.Fonts, as written by the capture
                // code.
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().font = drawTextController.Fonts[myPageDrawing.scrollableDrawing.listOfTextPanels[i].fontUsed];
                myStaticText.text = myPageDrawing.scrollableDrawing.listOfTextPanels[i].text;
                myStaticText.color = myPageDrawing.scrollableDrawing.listOfTextPanels[i].FontColor;
                myStaticText.fontSize = myPageDrawing.scrollableDrawing.listOfTextPanels[i].fontsize;
                myStaticText.fontStyle = myPageDrawing.scrollableDrawing.listOfTextPanels[i].fontStyle;
                myStaticText.font = drawTextController.Fonts[myPageDrawing.scrollableDrawing.listOfTextPanels[i].fontUsed];
            }

            //for textures in the static image
            if (myPageDrawing.staticDrawing.hasTexture)
            {
                ApplyTextureFromPath(1, index.ToString() + "-Static.png");

                myDrawable.staticRawImage.texture = myDrawable.staticTexture;
                myDrawable.undoStepsStatic[0] = myDrawable.staticTexture.GetPixels32();
            }

            //for hide panels
            for (int i = 0; i < myPageDrawing.staticDrawing.listOfHidePanels.Count; i++)
            {
                GameObject drawn = Instantiate(myDrawable.HidePanelPrefab, myDrawable.staticRawImage.transform);
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.staticDrawing.listOfHidePanels[i].anchoredPosition;
                drawn.GetComponent<RectTransform>().sizeDelta = myPageDrawing.staticDrawing.listOfHidePanels[i].sizeDelta;
                drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myPageDrawing.staticDrawing.listOfHidePanels[i].sizeDelta.x, -myPageDrawing.staticDrawing.listOfHidePanels[i].sizeDelta.y);
                drawn.transform.GetChild(3).gameObject.SetActive(false);
            }

            //for textpanels in the static area
            for (int i = 0; i < myPageDrawing.staticDrawing.listOfTextPanels.Count; i++)
            {
                GameObject drawn = Instantiate(myDrawable.TextPanelPrefab, myDrawable.staticRawImage.transform);
                drawn.transform.GetChild(1).GetComponent<TMP_InputField>().text = myPageDrawing.staticDrawing.listOfTextPanels[i].text;
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.staticDrawing.listOfTextPanels[i].anchoredPosition;
                drawn.GetComponent<RectTransform>().sizeDelta = myPageDrawing.staticDrawing.listOfTextPanels[i].sizeDelta;
                drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myPageDrawing.staticDrawing.listOfTextPanels[i].sizeDelta.x, -myPageDrawing.staticDrawing.listOfTextPanels[i].sizeDelta.y);
                drawn.transform.GetChild(3).gameObject.SetActive(false);
                drawn.transform.GetChild(1).gameObject.SetActive(false);
                drawn.transform.GetChild(2).gameObject.SetActive(false);
                drawn.transform.GetChild(4).gameObject.SetActive(false);
                drawn.GetComponent<Image>().color = myPageDrawing.staticDrawing.listOfTextPanels[i].BackGroundColor;
                drawn.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = string.Empty;
                TMP_Text myStaticText = drawn.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().text = myPageDrawing.staticDrawing.listOfTextPanels[i].text;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().color = myPageDrawing.staticDrawing.listOfTextPanels[i].FontColor;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().fontSize = myPageDrawing.staticDrawing.listOfTextPanels[i].fontsize;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().fontStyle = myPageDrawing.staticDrawing.listOfTextPanels[i].fontStyle;
                drawn.transform.GetChild(0).GetComponent<TMP_Text>().font = drawTextController.Fonts[myPageDrawing.staticDrawing.listOfTextPanels[i].fontUsed];
                myStaticText.text = myPageDrawing.staticDrawing.listOfTextPanels[i].text;
                myStaticText.color = myPageDrawing.staticDrawing.listOfTextPanels[i].FontColor;
                myStaticText.fontSize = myPageDrawing.staticDrawing.listOfTextPanels[i].fontsize;
                myStaticText.fontStyle = myPageDrawing.staticDrawing.listOfTextPanels[i].fontStyle;
                myStaticText.font = drawTextController.Fonts[myPageDrawing.staticDrawing.listOfTextPanels[i].fontUsed];
            }

            //for web links in static image
            for (int i = 0; i < myPageDrawing.staticDrawing.listOfWebLinks.Count; i++)
            {
                GameObject drawn = Instantiate(myDrawable.WWWLinkPrefab, myDrawable.staticRawImage.transform);
                drawn.GetComponent<RectTransform>().anchoredPosition = myPageDrawing.staticDrawing.listOfWebLinks[i].anchoredPosition;
                drawn.GetComponent<WWWDrawButton>().WebAddressString = myPageDrawing.staticDrawing.listOfWebLinks[i].webAddress;
            }

            //delete First entry only if its the only entry
            if (myPageDrawing.notePadDrawing.listOfNotePadPages.Count > 0)
                notePadManager.DeleteTheFirstEntry();

            for (int m = 0; m < myPageDrawing.notePadDrawing.listOfNotePadPages.Count; m++)
            {
                NotePadPage myNotePadPage = myPageDrawing.notePadDrawing.listOfNotePadPages[m];

                if (myNotePadPage.hasTexture) //for textures in the notepad
                {
                    // The PNG is loaded into myDrawable.notePadTexture. The page copy below takes
                    // the pixels of the texture the notepad raw image shows, at that texture's
                    // width and height.
                    ApplyTextureFromPath(2, index.ToString() + "-np-" + m.ToString() + ".png");

                    Texture2D pageTexture = new Texture2D(notePadManager.notePadRawImage.texture.width, notePadManager.notePadRawImage.texture.height, TextureFormat.RGBA32, false);
                    pageTexture.name = notePadManager.pageIndex.ToString();
                    pageTexture.SetPixels32(((Texture2D)notePadManager.notePadRawImage.texture).GetPixels32());
                    pageTexture.Apply();
                    notePadManager.notePadPages.Add(pageTexture);
                }
                else
                {
                    // A page saved without a texture becomes a fully transparent texture of the
                    // same size, so page indices stay aligned with the saved list.
                    Texture2D pageTexture = new Texture2D(notePadManager.notePadRawImage.texture.width, notePadManager.notePadRawImage.texture.height, TextureFormat.RGBA32, false);
                    pageTexture.name = notePadManager.pageIndex.ToString();
                    Color32[] clearPixels = new Color32[notePadManager.notePadRawImage.texture.width * notePadManager.notePadRawImage.texture.height];
                    clearPixels.Fill(new Color32(0, 0, 0, 0));

                    pageTexture.SetPixels32(clearPixels);
                    pageTexture.Apply();
                    notePadManager.notePadPages.Add(pageTexture);
                }

                // Each restored page gets its own undo history, starting from its restored pixels.
                myDrawable.notepadBlocks[m] = new FreeDraw.Drawable2.NotepadBlocks();
                myDrawable.notepadBlocks[m].undoStepsNotePadColor[0] = notePadManager.notePadPages[m].GetPixels32();

                // Items for page m go into ListOfItemContainers[m], so the container created here
                // has to end up at index m.
                notePadManager.CreateNewItemsContainer(true);

                //for webite links
                for (int i = 0; i < myNotePadPage.listOfWebLinks.Count; i++)
                {
                    GameObject drawn = Instantiate(myDrawable.WWWLinkPrefab, notePadManager.ListOfItemContainers[m]);
                    drawn.GetComponent<RectTransform>().anchoredPosition = myNotePadPage.listOfWebLinks[i].anchoredPosition;
                    drawn.GetComponent<WWWDrawButton>().WebAddressString = myNotePadPage.listOfWebLinks[i].webAddress;                    
                }

                //hide panels
                for (int i = 0; i < myNotePadPage.listOfHidePanels.Count; i++)
                {
                    GameObject drawn = Instantiate(myDrawable.HidePanelPrefab, notePadManager.ListOfItemContainers[m]);
                    drawn.GetComponent<RectTransform>().anchoredPosition = myNotePadPage.listOfHidePanels[i].anchoredPosition;
                    drawn.GetComponent<RectTransform>().sizeDelta = myNotePadPage.listOfHidePanels[i].sizeDelta;
                    drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myNotePadPage.listOfHidePanels[i].sizeDelta.x, -myNotePadPage.listOfHidePanels[i].sizeDelta.y);
                    drawn.transform.GetChild(3).gameObject.SetActive(false);
                }

                //for peek panel (there can only be one)
                if (myNotePadPage.peekPanel != null)
                {
                    GameObject drawn = Instantiate(myDrawable.PeekPanelPrefab, notePadManager.ListOfItemContainers[m]);
                    drawn.GetComponent<RectTransform>().anchoredPosition = myNotePadPage.peekPanel.anchoredPosition;
                    drawn.GetComponent<RectTransform>().sizeDelta = myNotePadPage.peekPanel.sizeDelta;
                    drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myNotePadPage.peekPanel.sizeDelta.x, -myNotePadPage.peekPanel.sizeDelta.y);
                    drawn.GetComponent<DeactivatePeekANDHidePanels>().Deactivate();
                    drawn.GetComponent<Image>().color = Color.clear;
                    drawn.GetComponent<PeekCoverScreen>().CoverNonPeekArea();
                }

                //for textpanel
                for (int i = 0; i < myNotePadPage.listOfTextPanels.Count; i++)
                {
                    GameObject drawn = Instantiate(myDrawable.TextPanelPrefab, notePadManager.ListOfItemContainers[m]);
                    drawn.transform.GetChild(1).GetComponent<TMP_InputField>().text = myNotePadPage.listOfTextPanels[i].text;
                    drawn.GetComponent<RectTransform>().anchoredPosition = myNotePadPage.listOfTextPanels[i].anchoredPosition;
                    drawn.GetComponent<RectTransform>().sizeDelta = myNotePadPage.listOfTextPanels[i].sizeDelta;
                    drawn.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(myNotePadPage.listOfTextPanels[i].sizeDelta.x, -myNotePadPage.listOfTextPanels[i].sizeDelta.y);
                    drawn.transform.GetChild(1).gameObject.SetActive(false);
                    drawn.transform.GetChild(2).gameObject.SetActive(false);
                    drawn.transform.GetChild(3).gameObject.SetActive(false);
                    drawn.transform.GetChild(4).gameObject.SetActive(false);
                    drawn.GetComponent<Image>().color = myNotePadPage.listOfTextPanels[i].BackGroundColor;
                    drawn.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<TMP_Text>().text = string.Empty;
                    drawn.transform.GetChild(0).GetComponent<TMP_Text>().text = myNotePadPage.listOfTextPanels[i].text;
                    drawn.transform.GetChild(0).GetComponent<TMP_Text>().color = myNotePadPage.listOfTextPanels[i].FontColor;
                    drawn.transform.GetChild(0).GetComponent<TMP_Text>().fontSize = myNotePadPage.listOfTextPanels[i].fontsize;
                    drawn.transform.GetChild(0).GetComponent<TMP_Text>().fontStyle = myNotePadPage.listOfTextPanels[i].fontStyle;
                    drawn.transform.GetChild(0).GetComponent<TMP_Text>().font = drawTextController.Fonts[myNotePadPage.listOfTextPanels[i].fontUsed];
                    TMP_Text myStaticText = drawn.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                    myStaticText.text = myNotePadPage.listOfTextPanels[i].text;
                    myStaticText.color = myNotePadPage.listOfTextPanels[i].FontColor;
                    myStaticText.fontSize = myNotePadPage.listOfTextPanels[i].fontsize;
                    myStaticText.fontStyle = myNotePadPage.listOfTextPanels[i].fontStyle;
                    myStaticText.font = drawTextController.Fonts[myNotePadPage.listOfTextPanels[i].fontUsed];
                }
            }

            // pageIndex is 1-based: setting it to 1 while loading texture 0 shows the first page,
            // and only its item container stays enabled.
            notePadManager.pageIndex = 1;
            notePadManager.UpdatePageCounterString();
            notePadManager.LoadPageTexture(0);
            notePadManager.DesideTheMovementButtons();
            notePadManager.DecideToOpenTheDeleteButton();
            notePadManager.DissableAllAllItemContainersExceptTheFirst();
            notesIndicator.NotesAvailable();
        }
        else
        {
            notesIndicator.NoNotes();
        }

        DrawingFileLoaded = true;
    }

    /// <summary>
    /// Same preparation as LoadButtonPressed: the brush is dropped and the mouse cursor shown
    /// before the save request goes to the save and load manager.
    /// </summary>
    public void SaveButtonPressed()
    {
        myDrawable.SetBrushToNothing();

        whiteboardCursor = WhiteboardCursors.mouse;

        saveLoadDrawingManager.SaveRequest();
    }

    public void LightUpIndicatorIfTheCurrentPageIsSaved()
    {
        int index = gameMaster.moduleLinks.gameObject.scene.buildIndex;

        // The indicator is turned on when the current page's build index is in the stored list.
        if (myXMLManager.bookData.listOfPageBuildID.IndexOf(index) != -1)
        {
            notesIndicator.NotesAvailable();
        }
    }

    /// <summary>
    /// Captures the current page into bookData under its scene build index, replacing any earlier
    /// record for that index. It walks the scrollable area, the static area and every notepad page,
    /// yielding a frame between sections and after each notepad page, and sets LoadingPageComplete
    /// when done. Layer images go to TempSave as PNGs named after the build index; only the XML
    /// data in memory is updated here.
    /// </summary>
    public IEnumerator StorePageToXML()
    {
        int index = gameMaster.moduleLinks.gameObject.scene.buildIndex;

        PageDrawing pageDrawing = new PageDrawing();

        //start off with the scrollable area
        ScrollableDrawing ScrollableArea = new ScrollableDrawing();

        //get the request stuff
        ScrollableArea.hasTexture = myDrawable.DoesImageHaveTexture(myDrawable.scrollableTexture);
        // When the scrollable layer has no drawing, any older PNG with the same name is removed,
        // so a later load does not restore an image that has since been erased.
        if (ScrollableArea.hasTexture) //if image exists then store the image, if not then nothing
            myXMLManager.SaveTEMPImage(myDrawable.scrollableTexture, index.ToString() + "-Scrollable.png");
        else //make sure there is no image stored with the current name, this is for overwrites
            myXMLManager.AttemptToDeleteImage(index.ToString() + "-Scrollable.png");

        //now serial the childrens stuff that we need
        for (int i = 0; i < myDrawable.scrollableRawImage.transform.childCount; i++)
        {
            Transform Child = myDrawable.scrollableRawImage.transform.GetChild(i);

            // Children are classified in order: web link, then text panel, and anything else must
            // carry DeactivatePeekANDHidePanels and counts as a hide or peek panel.
            if (Child.GetComponent<WWWDrawButton>())
            {
                WebLink webLink = new WebLink();
                webLink.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                webLink.webAddress = Child.GetComponent<WWWDrawButton>().WebAddressString;
                ScrollableArea.listOfWebLinks.Add(webLink);
            }
            else if (Child.GetComponent<DraggableDrawingText>())
            {
                RectTransform panelRect = Child.GetComponent<RectTransform>();
                TextPanel textPanel = new TextPanel();

                textPanel.anchoredPosition = panelRect.anchoredPosition;
                textPanel.sizeDelta = panelRect.sizeDelta;
                textPanel.BackGroundColor = panelRect.GetComponent<Image>().color;
                // For text in the scrollable area, the TMP text at child 1/0/2 is read, which
                // DisplayCurrentPageDrawings fills with the same text, color, size, style and
                // font.
                TMP_Text panelText = panelRect.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                textPanel.FontColor = panelText.color;
                textPanel.fontsize = (int)panelText.fontSize;
                textPanel.fontStyle = panelText.fontStyle;
                textPanel.text = panelText.text;
                // Only fonts 1 and 2 are detected; for any other font, fontUsed keeps whatever
                // value a new TextPanel gives it.
                if (panelText.font == drawTextController.Fonts[1])
                    textPanel.fontUsed = 1;
                else if (panelText.font == drawTextController.Fonts[2])
                    textPanel.fontUsed = 2;

                ScrollableArea.listOfTextPanels.Add(textPanel);
            }
            else // all peek panels and hide panels
            {
                UnityEngine.Debug.Log("item name= " + Child.name);
                if (Child.GetComponent<DeactivatePeekANDHidePanels>().isHideComponent)
                {
                    HidePanel hidePanel = new HidePanel();

                    hidePanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    hidePanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                    ScrollableArea.listOfHidePanels.Add(hidePanel);
                }
                else
                {
                    PeekPanel peekPanel = new PeekPanel();

                    peekPanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    peekPanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                    // Each peek panel found overwrites the single slot, so only the last one in
                    // child order is kept.
                    ScrollableArea.peekPanel = peekPanel;
                }
            }

        }
        //assign it to the page area of collection
        pageDrawing.scrollableDrawing = ScrollableArea;

        yield return null;
        //now go to the static image for the page
        StaticDrawing staticArea = new StaticDrawing();
        staticArea.hasTexture = myDrawable.DoesImageHaveTexture(myDrawable.staticTexture);
        if (staticArea.hasTexture) //if image exists then store the image, if not then nothing
            myXMLManager.SaveTEMPImage(myDrawable.staticTexture, index.ToString() + "-Static.png");

        //now serial the children stuff
        for (int i = 0; i < myDrawable.staticRawImage.transform.childCount; i++)
        {
            Transform Child = myDrawable.staticRawImage.transform.GetChild(i);

            if (Child.GetComponent<WWWDrawButton>())
            {
                WebLink webLink = new WebLink();
                webLink.anchoredPosition = myDrawable.staticRawImage.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition;
                webLink.webAddress = myDrawable.staticRawImage.transform.GetChild(i).GetComponent<WWWDrawButton>().WebAddressString;
                staticArea.listOfWebLinks.Add(webLink);
            }
            else if (Child.GetComponent<DraggableDrawingText>())
            {
                RectTransform panelRect = Child.GetComponent<RectTransform>();
                TextPanel textPanel = new TextPanel();

                textPanel.anchoredPosition = panelRect.anchoredPosition;
                textPanel.sizeDelta = panelRect.sizeDelta;
                textPanel.BackGroundColor = panelRect.GetComponent<Image>().color;
                TMP_Text panelText = panelRect.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                textPanel.FontColor = panelText.color;
                textPanel.fontsize = (int)panelText.fontSize;
                textPanel.fontStyle = panelText.fontStyle;
                textPanel.text = panelText.text;

                if (panelText.font == drawTextController.Fonts[1])
                    textPanel.fontUsed = 1;
                else if (panelText.font == drawTextController.Fonts[2])
                    textPanel.fontUsed = 2;

                staticArea.listOfTextPanels.Add(textPanel);
            }
            else if (Child.GetComponent<DeactivatePeekANDHidePanels>().isHideComponent)
            {
                HidePanel hidePanel = new HidePanel();

                hidePanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                hidePanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                staticArea.listOfHidePanels.Add(hidePanel);
            }

        }
        //assign it to the page area
        pageDrawing.staticDrawing = staticArea;

        yield return null;
        //notepad drawings
        NotePadDrawing notepadPages = new NotePadDrawing();

        // The page shown in the notepad is first written back into notePadPages and its item
        // container, so the loop below sees the latest pixels and items.
        notePadManager.StoreExistingPage(); //this will store item container to texture2D
        notePadManager.MoveAllChildrenToContainer(notePadManager.pageIndex); //moves the last children to the list of item Container

        // Loops over the container count and indexes notePadPages with the same i, so both lists
        // must be at least this long. For example, page 0 of build index 12 saves as 12-np-0.png.
        for (int i = 0; i < notePadManager.ListOfItemContainers.Count; i++)
        {
            NotePadPage notePadPage = new NotePadPage();

            //get the textures
            notePadPage.hasTexture = myDrawable.DoesImageHaveTexture(notePadManager.notePadPages[i]);
            if (notePadPage.hasTexture)
            {
                myXMLManager.SaveTEMPImage(notePadManager.notePadPages[i], index.ToString() + "-np-" + i.ToString() + ".png");
            }

            //get the children in the item container
            for (int j = 0; j < notePadManager.ListOfItemContainers[i].childCount; j++)
            {
                Transform Child = notePadManager.ListOfItemContainers[i].GetChild(j);

                if (Child.GetComponent<WWWDrawButton>())
                {
                    WebLink webLink = new WebLink();
                    webLink.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    webLink.webAddress = Child.GetComponent<WWWDrawButton>().WebAddressString;
                    notePadPage.listOfWebLinks.Add(webLink);
                }
                else if (Child.GetComponent<DraggableDrawingText>())
                {
                    RectTransform panelRect = Child.GetComponent<RectTransform>();
                    TextPanel textPanel = new TextPanel();

                    textPanel.anchoredPosition = panelRect.anchoredPosition;
                    textPanel.sizeDelta = panelRect.sizeDelta;
                    textPanel.BackGroundColor = panelRect.GetComponent<Image>().color;

                    // Notepad text panels are read from child 0, the display text.
                    TMP_Text panelText = panelRect.transform.GetChild(0).GetComponent<TMP_Text>();
                    textPanel.FontColor = panelText.color;
                    textPanel.fontsize = (int)panelText.fontSize;
                    textPanel.fontStyle = panelText.fontStyle;
                    textPanel.text = panelText.text;
                    if (panelText.font == drawTextController.Fonts[1])
                        textPanel.fontUsed = 1;
                    else if (panelText.font == drawTextController.Fonts[2])
                        textPanel.fontUsed = 2;
                    notePadPage.listOfTextPanels.Add(textPanel);
                }
                else if (Child.GetComponent<DeactivatePeekANDHidePanels>().isHideComponent)
                {
                    HidePanel hidePanel = new HidePanel();

                    hidePanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    hidePanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                    notePadPage.listOfHidePanels.Add(hidePanel);
                }
                else
                {
                    PeekPanel peekPanel = new PeekPanel();

                    peekPanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    peekPanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;

                    notePadPage.peekPanel = peekPanel;
                }
            }

            notepadPages.listOfNotePadPages.Add(notePadPage);
            yield return null;
        }

        pageDrawing.notePadDrawing = notepadPages;

        // now add the the corrent page id in the the XML and assign values;
        int currentPageIDLocation = myXMLManager.bookData.listOfPageBuildID.IndexOf(index);
        if (currentPageIDLocation == -1) //if page id does not exist
        {
            myXMLManager.bookData.listOfPageBuildID.Add(index);
            myXMLManager.bookData.listOfPageDrawing.Add(pageDrawing);
        }
        else //if pageid exists simply update it
        {
            myXMLManager.bookData.listOfPageDrawing[currentPageIDLocation] = pageDrawing;
        }

        yield return null;

        gameMaster.LoadingPageComplete = true;
    }

    /// <summary>
    /// Same capture as StorePageToXML, but it can also write the whole book to FileName once the
    /// record is updated and then light the notes indicator. hasTexture is only set when a layer
    /// has a drawing, and no older PNG is removed for empty layers.
    /// </summary>
    public IEnumerator StorePageToXMLAndThenSave(bool SaveToFileAfter, string FileName)
    {
        int index = gameMaster.moduleLinks.gameObject.scene.buildIndex;

        PageDrawing pageDrawing = new PageDrawing();

        //start off with the scrollable area
        ScrollableDrawing ScrollableArea = new ScrollableDrawing();

        //get the request stuff
        if (myDrawable.DoesImageHaveTexture(myDrawable.scrollableTexture) == true) //if image exists then store the image, if not then nothing
        {
            ScrollableArea.hasTexture = true;
            myXMLManager.SaveTEMPImage(myDrawable.scrollableTexture, index.ToString() + "-Scrollable.png");
        }

        //now serial the childrens stuff that we need
        for (int i = 0; i < myDrawable.scrollableRawImage.transform.childCount; i++)
        {
            Transform Child = myDrawable.scrollableRawImage.transform.GetChild(i);

            if (Child.GetComponent<WWWDrawButton>())
            {
                WebLink webLink = new WebLink();
                webLink.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                webLink.webAddress = Child.GetComponent<WWWDrawButton>().WebAddressString;
                ScrollableArea.listOfWebLinks.Add(webLink);
            }
            else if (Child.GetComponent<DraggableDrawingText>())
            {
                RectTransform panelRect = Child.GetComponent<RectTransform>();
                TextPanel textPanel = new TextPanel();

                textPanel.anchoredPosition = panelRect.anchoredPosition;
                textPanel.sizeDelta = panelRect.sizeDelta;
                textPanel.BackGroundColor = panelRect.GetComponent<Image>().color;
                // Here scrollable text is read from child 0, while the static and notepad loops
                // below read the TMP text at child 1/0/2.
                TMP_Text panelText = panelRect.transform.GetChild(0).GetComponent<TMP_Text>();
                textPanel.FontColor = panelText.color;
                textPanel.fontsize = (int)panelText.fontSize;
                textPanel.fontStyle = panelText.fontStyle;
                textPanel.text = panelText.text;

                if (panelText.font == drawTextController.Fonts[1])
                    textPanel.fontUsed = 1;
                else if (panelText.font == drawTextController.Fonts[2])
                    textPanel.fontUsed = 2;

                ScrollableArea.listOfTextPanels.Add(textPanel);
            }
            else // all peek panels and hide panels
            {
                if (Child.GetComponent<DeactivatePeekANDHidePanels>().isHideComponent)
                {
                    HidePanel hidePanel = new HidePanel();

                    hidePanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    hidePanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                    ScrollableArea.listOfHidePanels.Add(hidePanel);
                }
                else
                {
                    PeekPanel peekPanel = new PeekPanel();

                    peekPanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    peekPanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                    ScrollableArea.peekPanel = peekPanel;
                }
            }
        }
        //assign it to the page area of collection
        pageDrawing.scrollableDrawing = ScrollableArea;

        yield return null;
        //now go to the static image for the page
        StaticDrawing staticArea = new StaticDrawing();
        if (myDrawable.DoesImageHaveTexture(myDrawable.staticTexture) == true) //if image exists then store the image, if not then nothing
        {
            staticArea.hasTexture = true;
            myXMLManager.SaveTEMPImage(myDrawable.staticTexture, index.ToString() + "-Static.png");
        }

        //now serial the children stuff
        for (int i = 0; i < myDrawable.staticRawImage.transform.childCount; i++)
        {
            Transform Child = myDrawable.staticRawImage.transform.GetChild(i);

            if (Child.GetComponent<WWWDrawButton>())
            {
                WebLink webLink = new WebLink();
                webLink.anchoredPosition = myDrawable.staticRawImage.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition;
                webLink.webAddress = myDrawable.staticRawImage.transform.GetChild(i).GetComponent<WWWDrawButton>().WebAddressString;
                staticArea.listOfWebLinks.Add(webLink);
            }
            else if (Child.GetComponent<DraggableDrawingText>())
            {
                RectTransform panelRect = Child.GetComponent<RectTransform>();
                TextPanel textPanel = new TextPanel();

                textPanel.anchoredPosition = panelRect.anchoredPosition;
                textPanel.sizeDelta = panelRect.sizeDelta;
                textPanel.BackGroundColor = panelRect.GetComponent<Image>().color;
                TMP_Text panelText = panelRect.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                textPanel.FontColor = panelText.color;
                textPanel.fontsize = (int)panelText.fontSize;
                textPanel.fontStyle = panelText.fontStyle;
                textPanel.text = panelText.text;

                if (panelText.font == drawTextController.Fonts[1])
                    textPanel.fontUsed = 1;
                else if (panelText.font == drawTextController.Fonts[2])
                    textPanel.fontUsed = 2;

                staticArea.listOfTextPanels.Add(textPanel);
            }
            else if (Child.GetComponent<DeactivatePeekANDHidePanels>().isHideComponent)
            {
                HidePanel hidePanel = new HidePanel();

                hidePanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                hidePanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                staticArea.listOfHidePanels.Add(hidePanel);
            }
        }
        //assign it to the page area
        pageDrawing.staticDrawing = staticArea;

        yield return null;
        //notepad drawings
        NotePadDrawing notepadPages = new NotePadDrawing();

        notePadManager.StoreExistingPage(); //this will store item container to texture2D
        notePadManager.MoveAllChildrenToContainer(notePadManager.pageIndex); //moves the last children to the list of item Container

        for (int i = 0; i < notePadManager.ListOfItemContainers.Count; i++)
        {
            NotePadPage notePadPage = new NotePadPage();

            //get the textures
            if (myDrawable.DoesImageHaveTexture(notePadManager.notePadPages[i]) == true)
            {
                notePadPage.hasTexture = true;
                myXMLManager.SaveTEMPImage(notePadManager.notePadPages[i], index.ToString() + "-np-" + i.ToString() + ".png");
            }

            //get the children in the item container
            for (int j = 0; j < notePadManager.ListOfItemContainers[i].childCount; j++)
            {
                Transform Child = notePadManager.ListOfItemContainers[i].GetChild(j);

                if (Child.GetComponent<WWWDrawButton>())
                {
                    WebLink webLink = new WebLink();
                    webLink.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    webLink.webAddress = Child.GetComponent<WWWDrawButton>().WebAddressString;
                    notePadPage.listOfWebLinks.Add(webLink);
                }
                else if (Child.GetComponent<DraggableDrawingText>())
                {
                    RectTransform panelRect = Child.GetComponent<RectTransform>();
                    TextPanel textPanel = new TextPanel();

                    textPanel.anchoredPosition = panelRect.anchoredPosition;
                    textPanel.sizeDelta = panelRect.sizeDelta;
                    textPanel.BackGroundColor = panelRect.GetComponent<Image>().color;
                    TMP_Text panelText = panelRect.transform.GetChild(1).GetChild(0).GetChild(2).GetComponent<TMP_Text>();
                    textPanel.FontColor = panelText.color;
                    textPanel.fontsize = (int)panelText.fontSize;
                    textPanel.fontStyle = panelText.fontStyle;
                    textPanel.text = panelText.text;
                    if (panelText.font == drawTextController.Fonts[1])
                        textPanel.fontUsed = 1;
                    else if (panelText.font == drawTextController.Fonts[2])
                        textPanel.fontUsed = 2;

                    notePadPage.listOfTextPanels.Add(textPanel);
                }
                else if (Child.GetComponent<DeactivatePeekANDHidePanels>().isHideComponent)
                {
                    HidePanel hidePanel = new HidePanel();

                    hidePanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    hidePanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;
                    notePadPage.listOfHidePanels.Add(hidePanel);
                }
                else
                {
                    PeekPanel peekPanel = new PeekPanel();

                    peekPanel.anchoredPosition = Child.GetComponent<RectTransform>().anchoredPosition;
                    peekPanel.sizeDelta = Child.GetComponent<RectTransform>().sizeDelta;

                    notePadPage.peekPanel = peekPanel;
                }
            }

            notepadPages.listOfNotePadPages.Add(notePadPage);
            yield return null;
        }

        pageDrawing.notePadDrawing = notepadPages;

        // now add the the corrent page id in the the XML and assign values;
        int currentPageIDLocation = myXMLManager.bookData.listOfPageBuildID.IndexOf(index);

        if (currentPageIDLocation == -1) //if page id does not exist
        {
            myXMLManager.bookData.listOfPageBuildID.Add(index);
            myXMLManager.bookData.listOfPageDrawing.Add(pageDrawing);
        }
        else //if pageid exists simply update it
        {
            myXMLManager.bookData.listOfPageDrawing[currentPageIDLocation] = pageDrawing;
        }

        yield return null;

        // Writing the file happens only after the record for this page has been stored, so the
        // saved book includes the page being viewed.
        if (SaveToFileAfter == true)
        {
            myXMLManager.SaveBookDrawings(FileName);
            LightUpIndicatorIfTheCurrentPageIsSaved();
        }

        gameMaster.LoadingPageComplete = true;
    }

    /// <summary>
    /// Encodes the drawable texture as PNG and writes it to TempDrawings as &lt;build
    /// index&gt;.png, creating the folder on first use. This folder is separate from TempSave.
    /// </summary>
    public void SaveTemp()
    {
        byte[] pngBytes = myDrawable.drawable_texture.EncodeToPNG();

        if (!Directory.Exists(Application.persistentDataPath + "/TempDrawings"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/TempDrawings");
        }

        File.WriteAllBytes(Application.persistentDataPath + "/TempDrawings/" + gameMaster.pageManager.gameObject.scene.buildIndex + ".png", pngBytes);
    }

    /// <summary>
    /// Prepares a newly loaded scene. The undo and redo buttons always start disabled. For task
    /// scenes it also wires Drawable2 to the new surfaces, resets the main undo counters, waits
    /// until the size calculation finishes, creates a blank notepad, applies the textures and then
    /// restores the saved page.
    /// </summary>
    public IEnumerator ExecuteTasksForNewScene(bool isTask)
    {
        //reset the undo redo buttons

        myDrawable.undoButton.raycastTarget = false;
        myDrawable.undoButton.color = opaqueWhite;
        myDrawable.redoButton.raycastTarget = false;
        myDrawable.redoButton.color = opaqueWhite;

        if (isTask) //this if for when we have a exam instantiated etc etc
        {
            ExecuteFirstRoundCalculations();

            myDrawable.stepsTaken_main = 0;
            myDrawable.undoCounter_main = 0;
            // The textures and restored items depend on the dimensions computed by
            // CalculateDimentions, so this waits frame by frame until that flag clears.
            while (myDrawable.CalculatingDimentions)
                yield return null;



            //initial setup code before scene loads, sets textures on to the main paintable surface
            //instantiate a new blank notePad
            notePadManager.InstantiateNotePad();
            myDrawable.PassTheTexturesToRawImages();

            DisplayCurrentPageDrawings();
        }
    }

    /// <summary>
    /// Stores the typed address on the selected web button twice, once escaped for use as a URL and
    /// once as typed. For example, site/a b becomes site/a%20b. It then closes the address panel,
    /// restores the button's normal sprite and clears the selection.
    /// </summary>
    public void AssignWebAddressToSelectedWebLink(TMP_Text inputText)
    {
        SelectedWebButton.WebAddressURL = Uri.EscapeUriString(inputText.text);
        SelectedWebButton.WebAddressString = inputText.text;
        CloseLastOpenPanel(false);
        SelectedWebButton.GetComponent<Image>().sprite = SelectedWebButton.normal;
        SelectedWebButton = null;
    }

    /// <summary>
    /// Saves the typed address like AssignWebAddressToSelectedWebLink and opens it in the browser,
    /// without closing the panel or clearing the selection.
    /// </summary>
    public void GoButtonPressedForWebLink(TMP_Text inputText)
    {
        SelectedWebButton.WebAddressURL = Uri.EscapeUriString(inputText.text);
        SelectedWebButton.WebAddressString = inputText.text;
        // An address typed with its own scheme is opened as it is.
        Application.OpenURL((SelectedWebButton.WebAddressURL.Contains("://") ? "" : "https://") + SelectedWebButton.WebAddressURL);
    }

    /// <summary>
    /// Closes the address panel and destroys the selected web link. This needs SelectedWebButton to
    /// be set.
    /// </summary>
    public void DeleteSelectedWebLink()
    {
        CloseLastOpenPanel(false);
        Destroy(SelectedWebButton.gameObject);
        SelectedWebButton = null;
    }

    /// <summary>
    /// Shows an address in the input field of the web link panel, which is child 0 of
    /// SecondaryPanels[6].
    /// </summary>
    public void UpdateTheWebAddressInWindow(string webAddress)
    {
        SecondaryPanels[6].transform.GetChild(0).GetComponent<TMP_InputField>().text = webAddress;
    }

    /// <summary>
    /// Makes a web button the selection and gives the previously selected one its normal sprite
    /// back.
    /// </summary>
    public void NewSelectedWebButton(WWWDrawButton newWebButton)
    {
        if (SelectedWebButton != null)
            SelectedWebButton.GetComponent<Image>().sprite = SelectedWebButton.normal;

        SelectedWebButton = newWebButton;
    }

    /// <summary>
    /// Makes a text panel the selection. The previous one is deselected, and drawTextController is
    /// pointed at this panel's display text (child 0) and input field (child 1), so later style
    /// edits apply to it.
    /// </summary>
    public void NewSelectedTextPanel(GameObject newTextPanel)
    {
        if (SelectedTextPanel != null)
            SelectedTextPanel.GetComponent<DeactivateTextPanelContols>().DeSelect();

        myDrawable.drawTextController.myText = newTextPanel.transform.GetChild(0).GetComponent<TMP_Text>();
        myDrawable.drawTextController.myInput = newTextPanel.transform.GetChild(1).GetComponent<TMP_InputField>();

        SelectedTextPanel = newTextPanel;
    }

    /// <summary>
    /// Opens a secondary panel while keeping at most one open. Another open panel is closed first.
    /// If this same panel is already open, it is closed when IfAlreadyOpenLeaveItAlone is false and
    /// left as it is when true.
    /// </summary>
    public void OpenPanel(int SecondaryPanelId, bool IfAlreadyOpenLeaveItAlone)
    {
        if (LastPanelOpened) // if something is already opened (there can only be one opened)
        {
            if (LastPanelOpened == SecondaryPanels[SecondaryPanelId])
            {
                if (!IfAlreadyOpenLeaveItAlone)
                {
                    LastPanelOpened.CloseMyPanel(false);
                    LastPanelOpened = null;
                    return; //do not open the panel
                }
                //else leave it be, as is;
            }
            else //close the last opened panel and open the one currently selected
            {
                LastPanelOpened.CloseMyPanel(false);
                SecondaryPanels[SecondaryPanelId].OpenMyPanel();
                LastPanelOpened = SecondaryPanels[SecondaryPanelId];
            }
        }
        else // if nothing is open, simply open the currently sellect panel
        {
            SecondaryPanels[SecondaryPanelId].OpenMyPanel();
            LastPanelOpened = SecondaryPanels[SecondaryPanelId];
        }
    }

    /// <summary>
    /// Shows the cursor for the current tool. Value 0 (the mouse) uses the default cursor, and any
    /// other value selects the matching whiteboard cursor.
    /// </summary>
    public void ChangeTheCursor()
    {
        int whCursor = (int)whiteboardCursor;

        if (whCursor != 0)
            CursorControllerStatic.SetToWhiteBoardCursor(whCursor);
        else
            CursorControllerStatic.CursorToDefault();
    }

    /// <summary>
    /// Deselects the toolbar button for the current tool, using the cursor value as the index into
    /// whiteBoardButtons. Empty slots are skipped.
    /// </summary>
    public void DeselectTheLastButtonSelection()
    {
        int whCursor = (int)whiteboardCursor;

        if (whiteBoardButtons[whCursor] != null)
            whiteBoardButtons[whCursor].ButtonDeselected();
    }

    public void DeselectTheMouseButton()
    {
        whiteBoardButtons[0].ButtonDeselected();
    }

    /// <summary>
    /// Loads a PNG from TempSave into one texture of Drawable2: 0 is the scrollable layer, 1 the
    /// static layer and 2 the notepad. A missing file leaves the texture unchanged, and any other
    /// panelID does nothing.
    /// </summary>
    public void ApplyTextureFromPath(int panelID, string secondPartOfName)
    {
        if (panelID == 0) //if layer0
        {
            string imageFileName = Application.persistentDataPath + "/TempSave/" + secondPartOfName;
            byte[] pngBytes;
            if (File.Exists(imageFileName))
            {
                pngBytes = File.ReadAllBytes(imageFileName);
                // LoadImage replaces the texture's contents with the decoded PNG, and Apply sends
                // the new pixels to the GPU.
                myDrawable.scrollableTexture.LoadImage(pngBytes);
                myDrawable.scrollableTexture.Apply();
            }
        }
        else if (panelID == 1) //if layer1
        {
            string imageFileName = Application.persistentDataPath + "/TempSave/" + secondPartOfName;
            byte[] pngBytes;
            if (File.Exists(imageFileName))
            {
                pngBytes = File.ReadAllBytes(imageFileName);
                myDrawable.staticTexture.LoadImage(pngBytes);
                myDrawable.staticTexture.Apply();
            }
        }
        else if (panelID == 2) //if notepad
        {
            string imageFileName = Application.persistentDataPath + "/TempSave/" + secondPartOfName;
            byte[] pngBytes;
            if (File.Exists(imageFileName))
            {
                pngBytes = File.ReadAllBytes(imageFileName);
                myDrawable.notePadTexture.LoadImage(pngBytes);
                myDrawable.notePadTexture.Apply();
            }
        }
    }
}
