/*
 * Handles dragging and area selection on the zoom layer, acting only while its NonDrawingGraphic
 * is a raycast target. On a drag, horizontal motion moves this transform within limits that grow
 * with its scale. Vertical motion scrolls the content container instead. A press sets the grabbed
 * cursor and captures screen-to-canvas factors. RecalculateZoomAreaMarker uses those factors to
 * size the marker. CalculateScaleAndMovementForareaZoom turns the marker into a zoom scale and an
 * offset for WhiteboardInteraction, then destroys the marker.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableZoom : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler,IDragHandler
{

    public LastStateHand myLastState = LastStateHand.outside;
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;


    public bool isCreatingArea;

    public RectTransform ZoomAreaMarker;

    public Vector2 AreaStartingPoint;
    public Vector3 StartingPointPosiiton;
    Vector2 ZoomAreaEndPoint;

    //for scalling the mouse on zoom area fit
    public float aspectRatio;
    public float multiplierX;
    public float multiplierY;
    public float canvasAdjustedHeight;

    //Member for the drag and drop of the content container
    private Vector3 deltaMovement;
    public RectTransform contentContainerRect;
    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    public void OnDrag(PointerEventData eventData)
    {
        
            // Every handler checks raycastTarget, so disabling it switches the whole component
            // off.
            if (this.GetComponent<NonDrawingGraphic>().raycastTarget)
            {
                deltaMovement = (Vector3)eventData.delta;

                // Horizontal motion stops once offsetMax.x passes ±960·(scaleX − 1) and the drag
                // pushes further out. Example: at scale 2 the limit is 960, so offsetMax.x 1000
                // with a rightward delta keeps x still. At scale 1 the limit is 0.
                if((this.GetComponent<RectTransform>().offsetMax.x > (960 * (this.transform.localScale.x - 1)) && deltaMovement.x > 0) || (this.GetComponent<RectTransform>().offsetMax.x < (-960 * (this.transform.localScale.x -1)) && deltaMovement.x < 0) )
                 {
                     deltaMovement.x = 0;
                 }
                this.MoveContentContainer(deltaMovement.y);
                // Vertical motion goes only to the content container, never to this transform.
                deltaMovement.y = 0;
                this.transform.position += deltaMovement;
            }


        
    }
    private void MoveContentContainer(float valueY)
    {
        if(valueY > 0)
        {
            // Both signs add valueY along y, so a downward drag moves the container down by the
            // same amount.
            contentContainerRect.anchoredPosition += Vector2.up * valueY;
        }
        else
        {
            contentContainerRect.anchoredPosition += Vector2.up * valueY;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (this.GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            // Screen factors are refreshed on every press, so a window resize between presses is
            // picked up.
            CalculateScreenVariablesForThisBrushStroke();
        }
        
    }
    public void ChangeToGrab()
    {
        if (this.GetComponent<NonDrawingGraphic>().raycastTarget)
        {

            gameMaster.ChangeToGrab();
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (this.GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            myLastState = LastStateHand.inside;
            CursorControllerStatic.CursorToDefault();
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (this.GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            gameMaster.ChangeToGrab();
        }
    }
    

    void CalculateScaleAndMovementForareaZoom()
    {
        // The zoom scale is the smaller of the width and height fit ratios, capped at 6. Height
        // fits into canvasAdjustedHeight minus 280. Example: a 480×270 marker with
        // canvasAdjustedHeight 1080 gives width 4 and height 800/270 ≈ 2.96, so the scale is 2.96.
        float widthRatio = 1920 / ZoomAreaMarker.sizeDelta.x;
        float heightRatio = ( canvasAdjustedHeight - (240 + 40)) / ZoomAreaMarker.sizeDelta.y;

        Transform markerChild = ZoomAreaMarker.transform.GetChild(0);

        // Reparenting puts the child's anchoredPosition in the marker's parent space before it is
        // read as the zoom offset.
        markerChild.SetParent(ZoomAreaMarker.transform.parent);

        float scale = widthRatio;
        if (widthRatio > heightRatio)
        {
            scale = heightRatio;
            
        }
        if (scale > 6)
            scale = 6;

        Vector2 anchorMovement = markerChild.GetComponent<RectTransform>().anchoredPosition;

        whiteboardInteraction.ZoomInFromArea(scale, anchorMovement);


        // Both the child and the marker are destroyed, so ZoomAreaMarker refers to a destroyed
        // object after this call.
        Destroy(markerChild.gameObject);
         Destroy(ZoomAreaMarker.gameObject);


        
    }
    
    public void RecalculateZoomAreaMarker()
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ZoomAreaMarker.transform.parent.GetComponent<RectTransform>(), Input.mousePosition, null, out ZoomAreaEndPoint);

        // The mouse travel since the start point is scaled from screen pixels to canvas units. The
        // y term is reversed, so dragging down gives a positive height. Example: at 1280×720, 100
        // right and 50 down gives 150×75.
        ZoomAreaMarker.sizeDelta = new Vector2(((Input.mousePosition.x - StartingPointPosiiton.x) * (multiplierX)), ((StartingPointPosiiton.y - Input.mousePosition.y) * multiplierY));
    }
    private void CalculateScreenVariablesForThisBrushStroke()
    {

        // Example: at 1280×720, aspectRatio is 1.778, multiplierX is 1.5, canvasAdjustedHeight is 1080
        // and multiplierY is 1.5.
        aspectRatio = (float)Screen.width / Screen.height;
        // Factor that converts screen pixels to units of a 1920-wide canvas.
        multiplierX = 1920f / Screen.width;

        canvasAdjustedHeight = 1920 / aspectRatio;
        multiplierY = canvasAdjustedHeight / Screen.height;
    }

}
