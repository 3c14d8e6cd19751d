/*
 * Nudges a scrollbar by 50 units of content per press, converting units to the 0–1 scrollbar range
 * by dividing by the hidden height. AddToValue picks the direction. When a GameMaster exists in
 * the scene, hovering also swaps the cursor to a finger.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Scrollbar myScrollBar;
    private GameMaster gameMaster;
    public RectTransform Content_container;
    public RectTransform zoomImage;
    public bool AddToValue = true;

    private float HiddenContext;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (zoomImage == null)
        {
            // When no visible area was assigned, uses the first child of the object named
            // Game_canvas and keeps it for later presses.
            zoomImage = GameObject.Find("Game_canvas").transform.GetChild(0).GetComponent<RectTransform>();
        }

        // Hidden height is the content height minus the visible height. Content 1050 high in a
        // view 550 high gives 500, so one press moves the scrollbar by 50/500 = 0.1, then the
        // value is clamped to 0..1.
        HiddenContext = Content_container.rect.height - zoomImage.rect.height;
        float scroll = 50 / HiddenContext;

        if (AddToValue == true)
        {
            myScrollBar.value += scroll;
            if (myScrollBar.value > 1)
            {
                myScrollBar.value = 1;
            }
        }
        else
        {
            myScrollBar.value -= scroll;
            if (myScrollBar.value < 0)
            {
                myScrollBar.value = 0;
            }
        }
    }

    public void Awake()
    {
        // Looked up once on wake. Without a GameMaster, the hover handlers leave the cursor alone.
        gameMaster = FindObjectOfType<GameMaster>();
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameMaster != null)
        {
            CursorControllerStatic.CursorToFinger();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameMaster != null)
        {
            CursorControllerStatic.CursorToDefault();
        }
    }
}
