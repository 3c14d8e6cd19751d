/*
 * Freehand drawing surface. Pointer down starts a coroutine for the selected tool (pen, highlight
 * marker or eraser) that runs every frame, and pointer up stops it. The pen and the marker each
 * create a new LineRenderer child and add points as the mouse moves. The eraser shifts points of
 * every stored line that lie near the cursor. All positions come from the render camera converting
 * the mouse position to world space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DrawSurface : MonoBehaviour, IPointerDownHandler,  IPointerUpHandler
{
	public DrawTypes selectedDrawTool;

	/// <summary>
	/// Indexes PenSizes for both the pen and the marker; with the default five-entry array it must
	/// be 0 to 4.
	/// </summary>
	public int SelectedSizeIndex;
	/// <summary>
	/// Indexes penMaterial or markerMaterial depending on the tool, so both lists need an entry at
	/// this index.
	/// </summary>
	public int SelectedColorIndex;

	IEnumerator drawCoroutine;

	public List<GameObject> drawingLinesList = new List<GameObject>();
	public List<Material> penMaterial = new List<Material>();
	public List<Material> markerMaterial = new List<Material>();

	public GameObject drawLinePrefab;
	public Camera renderCamera;

    [Range(0.3f, 20f)] public float markerWidth = 18;
    /// <summary>
    /// Y taken when a marker stroke starts; every marker point reuses it, so the highlight stays
    /// horizontal.
    /// </summary>
    private float eternalY;
    public GameObject highlightMarkerCursor;
    public Vector3 offsetV;

    private Vector3 lastPosition = Vector3.zero;
    private Vector3 newPosition = Vector3.zero;

    public float[] PenSizes = new float[] { 4f, 8f, 12f, 16f, 20f };
    public float[] MarkerCursorScale = new float[] { 1f, 1.8f, 2.5f, 17f, 18f };

	public void OnPointerDown (PointerEventData eventData)
	{
		switch (selectedDrawTool)
		{
        case DrawTypes.Pen:
            drawCoroutine = Pen_coroutine();
            break;

        case DrawTypes.HighlightMarker:
            drawCoroutine = HighlightMarker_coroutine();
            break;

		case DrawTypes.Erasor:
			drawCoroutine = Eraser_coroutine ();
			break;

		}

		// drawCoroutine is kept so that OnPointerUp can stop this same coroutine.
		StartCoroutine (drawCoroutine);
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		StopCoroutine (drawCoroutine);
        if (selectedDrawTool == DrawTypes.Pen)
        {
            // After a pen stroke, the newest line (last in the list) is simplified with a
            // tolerance of 2, which removes points that lie within that distance of the reduced
            // path.
            drawingLinesList[drawingLinesList.Count - 1].GetComponent<LineRenderer>().Simplify(2f);
        }
	}

	IEnumerator Pen_coroutine()
	{
		GameObject drawLineObject = Instantiate(drawLinePrefab, gameObject.transform);
		drawLineObject.transform.SetAsFirstSibling();
		drawLineObject.name = "line" + gameObject.transform.childCount;

		int counter = 0;
		LineRenderer lineRenderer = drawLineObject.GetComponent<LineRenderer>();
		// sortingOrder grows with the child count, so each new stroke renders above earlier ones.
		lineRenderer.sortingOrder += this.gameObject.transform.childCount;
		drawingLinesList.Add(drawLineObject);
		lineRenderer.material = penMaterial[SelectedColorIndex];
		lineRenderer.startWidth = PenSizes[SelectedSizeIndex];
		lineRenderer.endWidth = PenSizes[SelectedSizeIndex];
		// The stroke begins with one point at the pen's position before the loop adds more.
		lineRenderer.positionCount++;

		lastPosition = MyPenPosition();
		lineRenderer.SetPosition(counter, lastPosition);
		counter++;

		while (true)
		{
			newPosition = MyPenPosition();

			// A point is added only after the mouse moves more than 1 world unit, so holding still
			// adds no duplicate points.
			if (Vector3.Distance(lastPosition, newPosition) > 1)
			{
				lineRenderer.positionCount++;
				lastPosition = newPosition;
				lineRenderer.SetPosition(counter, lastPosition);
				counter++;
			}

			// Runs once per frame until OnPointerUp stops it.
			yield return null;
		}
	}

    //Logic para sa highlightmarker
    IEnumerator HighlightMarker_coroutine()
    {
        GameObject drawLineObject = Instantiate(drawLinePrefab, gameObject.transform);
        drawLineObject.transform.SetAsFirstSibling();
        drawLineObject.name = "line" + gameObject.transform.childCount;

        int counter = 0;
        LineRenderer lineRenderer = drawLineObject.GetComponent<LineRenderer>();
        lineRenderer.sortingOrder += this.gameObject.transform.childCount;
        drawingLinesList.Add(drawLineObject);
        lineRenderer.material = markerMaterial[SelectedColorIndex];
        lineRenderer.startWidth = PenSizes[SelectedSizeIndex];
        lineRenderer.endWidth = PenSizes[SelectedSizeIndex];
        // Zero corner and cap vertices give the marker square ends and sharp joins.
        lineRenderer.numCornerVertices = 0;
        lineRenderer.numCapVertices = 0;
        lineRenderer.positionCount++;


        eternalY = renderCamera.ScreenToWorldPoint(Input.mousePosition).y;
        lastPosition = MyMarkerPosition();

        lineRenderer.SetPosition(counter, lastPosition);
        counter++;

        while (true)
        {
            newPosition = MyMarkerPosition();

            // Only rightward movement adds points, so moving left draws nothing and the stroke
            // never doubles back.
            if ((newPosition.x - lastPosition.x) > 0f)
            {
                lineRenderer.positionCount++;
                lastPosition = newPosition;
                lineRenderer.SetPosition(counter, lastPosition);
                counter++;
            }

            yield return null;
        }
    }

	IEnumerator Eraser_coroutine()
	{
        lastPosition = MyPenPosition();
		while (true)
		{
			newPosition = MyPenPosition();

			for (int i = 0; i < drawingLinesList.Count; i++)			
			{
				// Erasing happens only in frames where the mouse has moved right since the last
				// frame.
				if((newPosition.x - lastPosition.x) > 0 )
				{										
					LineRenderer lineRenderer = drawingLinesList[i].GetComponent<LineRenderer>();

					for (int j = 0; j < lineRenderer.positionCount; j++)
					{
						// Points within 200 units of the cursor are shifted 30 units along −Z
						// rather than removed, so the line's point count never drops.
						if(Vector3.Distance(lineRenderer.GetPosition(j), newPosition) < 200)
						{
							lineRenderer.SetPosition(j, lineRenderer.GetPosition(j) + Vector3.back * 30);
						}
					}
				}
			}
			lastPosition = newPosition;
			yield return null;
		}
	}

    public Vector3 MyPenPosition()
	{
        // Adds one unit along +Z to the converted mouse point.
        return renderCamera.ScreenToWorldPoint(Input.mousePosition) + Vector3.forward;
    }

    public Vector3 MyMarkerPosition()
    {
        // Marker points use the stroke's fixed Y and a fixed Z of −6; only X follows the mouse.
        return new Vector3(renderCamera.ScreenToWorldPoint(Input.mousePosition).x, eternalY, -6f);
    }
}
