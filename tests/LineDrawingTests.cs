/*
 * Drives one drawing surface through simulated pointer presses and moves to check how the pen, the
 * highlight marker and the eraser each shape the LineRenderer points they leave. MoveThrough sets
 * the mouse position and steps the engine once per point, so every point falls in its own frame.
 * Points reads a line's positions back in drawing order. The three strokes share the surface and
 * run in sequence, so the eraser acts on the two lines drawn before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The line drawing surface (DrawSurface) with its pen, highlight marker and eraser.</summary>
public class LineDrawingTests
{
    static void MoveThrough(params Vector2[] points)
    {
        foreach (var p in points)
        {
            Engine.MousePosition = p;
            Engine.Step();
        }
    }

    static Vector3[] Points(GameObject line)
    {
        var renderer = line.GetComponent<LineRenderer>();
        return Enumerable.Range(0, renderer.positionCount).Select(renderer.GetPosition).ToArray();
    }

    [Fact]
    public void PenLinesAreSimplifiedTheMarkerKeepsItsRowAndTheEraserPushesNearPointsBack()
    {
        BookHost.Start();
        var surface = Ui.Add<DrawSurface>("LineSurface", Ui.RootCanvas("Board").transform);
        surface.renderCamera = new GameObject("Camera", typeof(Camera)).GetComponent<Camera>();
        surface.drawLinePrefab = Engine.Prefab(() => new GameObject("Line", typeof(LineRenderer)));
        surface.penMaterial.Add(new Material());
        surface.markerMaterial.Add(new Material());

        Engine.PointerDown(surface.gameObject, new Vector2(100, 100));
        MoveThrough(new Vector2(150, 100), new Vector2(200, 100), new Vector2(250, 100), new Vector2(250, 200));
        Engine.PointerUp(surface.gameObject);
        var pen = surface.drawingLinesList[0];
        // Five pen points come back as three: (150, 100) and (200, 100) lie on the straight run
        // along y 100 and are dropped, which leaves its ends and the corner at (250, 200), all at
        // z 1.
        Assert.Equal(new[] { new Vector3(100, 100, 1), new Vector3(250, 100, 1), new Vector3(250, 200, 1) }, Points(pen));
        Assert.Equal(4f, pen.GetComponent<LineRenderer>().startWidth);

        surface.selectedDrawTool = DrawTypes.HighlightMarker;
        Engine.PointerDown(surface.gameObject, new Vector2(100, 300));
        MoveThrough(new Vector2(200, 350), new Vector2(150, 320), new Vector2(300, 400));
        Engine.PointerUp(surface.gameObject);
        var marker = surface.drawingLinesList[1];
        // The marker holds every point to its first y of 300 and keeps only forward steps in x, so
        // 100, 200 and 300 stay and the step back to 150 leaves no point.
        Assert.Equal(new[] { new Vector3(100, 300, -6), new Vector3(200, 300, -6), new Vector3(300, 300, -6) }, Points(marker));

        surface.selectedDrawTool = DrawTypes.Erasor;
        Engine.PointerDown(surface.gameObject, new Vector2(100, 100));
        MoveThrough(new Vector2(200, 100));
        Engine.PointerUp(surface.gameObject);
        // After the eraser passes from (100, 100) to (200, 100), every pen point is at z -29, the
        // marker is untouched and no line has been removed from the list.
        Assert.All(Points(pen), p => Assert.Equal(-29, p.z));
        Assert.All(Points(marker), p => Assert.Equal(-6, p.z));
        Assert.Equal(2, surface.drawingLinesList.Count);
        Assert.Empty(Engine.Exceptions);
    }
}
