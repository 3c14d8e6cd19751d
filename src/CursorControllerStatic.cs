/*
 * Draws a sprite cursor on a UI canvas in place of the system pointer. CursorControllerUI hides
 * the system pointer in Awake and hands itself to CursorControllerStatic through CreateLink. After
 * that, it moves targetRect to the mouse in canvas units every frame. CursorControllerStatic keeps
 * that instance and a table of whiteboard sprites, so callers can swap the sprite, align its
 * pivot, toggle a brush object against the cursor, fade it and switch its particle child. Every
 * other static method reads CCUI, cursorCanvas or the table, so CreateLink must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CursorControllerUI : MonoBehaviour
{
    public Sprite handCursor;
    public Sprite handDragCursor;
    public Sprite selectedCursor;

    //whiteborad cursors
    public Sprite pen;
    public Sprite marker;
    public Sprite text;
    public Sprite eraser;
    public Sprite magnifier;
    public Sprite peek;
    public Sprite hide;
    public Sprite earth;

    public RectTransform cursorRect;
    public Image cursorImage;
    /// <summary>
    /// This is this object's own transform, cached in Awake; its x scale converts screen pixels to
    /// canvas units in Update.
    /// </summary>
    private RectTransform CanvasRect;
    public RectTransform targetRect;


    void Awake()
    {
        CanvasRect = transform as RectTransform;
        // The system pointer is hidden so only the drawn sprite shows; registering afterwards lets
        // the static methods reach this instance.
        Cursor.visible = false;
        CursorControllerStatic.CreateLink(this);
    }

    private void Update()
    {
        // Dividing screen pixels by the canvas scale gives canvas units: with a scale of 0.5, a
        // mouse at (400, 300) puts the target at (800, 600). The x scale is used for both axes.
        targetRect.anchoredPosition = Input.mousePosition * 1 / CanvasRect.localScale.x;
    }

    public void ResizeCursor(int cursorSize)
    {
        // The size is square, so a cursorSize of 32 gives a 32 by 32 rect whatever the sprite's
        // proportions.
        cursorRect.sizeDelta = Vector2.one * cursorSize;
    }
}


public static class CursorControllerStatic
{
    public static CursorControllerUI CCUI;
    private static Transform cursorCanvas;
    public static CursorState cursorState;
    /// <summary>
    /// This is true while the brush object is shown instead of the cursor; CursorToPaintBrush sets
    /// it, and PaintBrushToCursor or SetToWhiteBoardCursor clear it.
    /// </summary>
    public static bool isCursorBrush;

    /// <summary>
    /// SetToWhiteBoardCursor reads slot cursorType - 1, so the order matters: 1 pen, 2 marker, 3
    /// text, 4 eraser, 5 magnifier, 6 hide, 7 peek, 8 earth.
    /// </summary>
    static Sprite[] whiteboardCursors;

    public static void StoreWhiteboardCursors()
    {
        // The table is rebuilt on every link, so it holds the sprites of whichever instance linked
        // last.
        whiteboardCursors = new Sprite[8];

        whiteboardCursors[0] = CCUI.pen;
        whiteboardCursors[1] = CCUI.marker;
        whiteboardCursors[2] = CCUI.text;
        whiteboardCursors[3] = CCUI.eraser;
        whiteboardCursors[4] = CCUI.magnifier;
        whiteboardCursors[5] = CCUI.hide;
        whiteboardCursors[6] = CCUI.peek;
        whiteboardCursors[7] = CCUI.earth;
    }

    public static void CreateLink(CursorControllerUI _cursorControllerUI)
    {
        CCUI = _cursorControllerUI;
        // The brush toggles switch this root's children by index.
        cursorCanvas = CCUI.gameObject.transform;

        StoreWhiteboardCursors();
    }

    public static void SetSelectedCursor(Sprite image)
    {
        // Storing it as selectedCursor lets CursorToDefault and ReturnSelectedCursor bring it back
        // after hand or tool sprites.
        CCUI.selectedCursor = image;
        CCUI.cursorImage.sprite = CCUI.selectedCursor;
        // A sprite's pivot is in pixels; dividing by the sprite's size gives the 0..1 fraction
        // the RectTransform pivot takes, so a pivot of (32, 32) on a 64 by 64 sprite is (0.5, 0.5).
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.selectedCursor.pivot / CCUI.selectedCursor.rect.size;
        // A zero offset puts the pivot exactly on the anchor, so the new pivot decides which point
        // of the sprite marks the pointer.
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public static void CursorToFinger()
    {
        // These are the same steps as SetSelectedCursor, but selectedCursor is left alone so
        // CursorToDefault can return to it.
        CCUI.cursorImage.sprite = CCUI.handCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.handCursor.pivot / CCUI.handCursor.rect.size;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public static void CursorToDragHand()
    {
        CCUI.cursorImage.sprite = CCUI.handDragCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.handDragCursor.pivot / CCUI.handDragCursor.rect.size;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public static void CursorToDefault()
    {
        CCUI.cursorImage.sprite = CCUI.selectedCursor;
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = CCUI.selectedCursor.pivot / CCUI.selectedCursor.rect.size;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public static void CursorToPaintBrush()
    {
        isCursorBrush = true;
        // Child 0 of the canvas holds the cursor at index 0 and the brush at index 1, and child 1
        // is hidden along with the cursor. PaintBrushToCursor reverses all three switches, so this
        // child order must hold.
        cursorCanvas.GetChild(0).GetChild(0).gameObject.SetActive(false);
        cursorCanvas.GetChild(0).GetChild(1).gameObject.SetActive(true);
        cursorCanvas.GetChild(1).gameObject.SetActive(false);
    }
    public static void PaintBrushToCursor()
    {
        isCursorBrush = false;
        cursorCanvas.GetChild(0).GetChild(0).gameObject.SetActive(true);
        cursorCanvas.GetChild(0).GetChild(1).gameObject.SetActive(false);
        cursorCanvas.GetChild(1).gameObject.SetActive(true);
        // This also switches on the cursor image's grandparent, the same object ActivateCoolCursor
        // turns on.
        RestoreAwesomeFromTempDisableCursor();
    }

    public static void Hide()
    {
        // The last argument makes the fade ignore Time.timeScale. Hide fades over one second and
        // Show over half a second, while child 0 switches at once.
        CCUI.cursorImage.CrossFadeAlpha(0.0f, 1f, true);
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(false);
    }
    public static void Show()
    {
        CCUI.cursorImage.CrossFadeAlpha(1f, 0.5f, true);
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(true);
    }
    public static void ActivateCoolCursor()
    {
        CCUI.cursorImage.transform.parent.parent.gameObject.SetActive(true);
        CursorToDefault();
    }
       
    public static void TurnOnParticles()
    {
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(true);
    }
    public static void TurnOffParticles()
    {
        CCUI.cursorImage.transform.GetChild(0).gameObject.SetActive(false);
    }

    public static void RestoreAwesomeFromTempDisableCursor()
    {
        CCUI.cursorImage.transform.parent.parent.gameObject.SetActive(true);
    }

    public static Sprite ReturnSelectedCursor()
    {
        return CCUI.selectedCursor;
    }

    public static void SetToMagnifier()
    {
        // Slot 4 holds the magnifier sprite, the same one SetToWhiteBoardCursor(5) picks.
        CCUI.cursorImage.sprite = whiteboardCursors[4];
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = whiteboardCursors[4].pivot / whiteboardCursors[4].rect.size;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    public static void SetToWhiteBoardCursor(int cursorType)
    {
        // A type of 9 changes nothing; types 1 to 8 map to slots 0 to 7.
        if (cursorType != 9)
        {

        CCUI.cursorImage.sprite = whiteboardCursors[cursorType - 1];
        CCUI.cursorImage.GetComponent<RectTransform>().pivot = whiteboardCursors[cursorType - 1].pivot / whiteboardCursors[cursorType - 1].rect.size;
        CCUI.cursorImage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            // Picking a whiteboard tool while the brush is shown puts back the same child states
            // PaintBrushToCursor sets, and the brush is no longer the cursor.
            if (isCursorBrush)
            {
                isCursorBrush = false;
                cursorCanvas.GetChild(0).GetChild(0).gameObject.SetActive(true);
                cursorCanvas.GetChild(0).GetChild(1).gameObject.SetActive(false);
                cursorCanvas.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
}
