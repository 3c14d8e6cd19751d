using System;
using UnityEngine;

/// <summary>
/// A task page holding one drag-and-drop module of a given kind (gap-fill, pairs or table) with no
/// items, on the module links every task page has (scroll area, drawing areas, scroll bar). It takes
/// build index 6 in place of the book's own page; a start opens page 5 and Next loads it through
/// GameMaster.
/// </summary>
public static class SettingsPages
{
    public static void StartOn(Type kind)
    {
        var scenes = BookHost.Scenes(5);
        scenes[6].Item2 = () => DragAndDrop(kind);
        BookHost.Start(scenes);
        BookHost.Press(BookHost.GameMaster.nextButton);
    }

    static void DragAndDrop(Type kind)
    {
        var manager = new GameObject("PageManager", typeof(PageManager)).GetComponent<PageManager>();
        var canvas = Ui.RootCanvas("Game_canvas").transform;
        var zoomBox = Ui.Node("ZoomBox", Ui.Node("Page", canvas).transform, typeof(NonDrawingGraphic), typeof(DraggableZoom));
        var module = Ui.Node("DragAndDrop", zoomBox.transform, kind, typeof(ShowMoreGrammarReferenceVideoLinks));
        manager.ListOfModulesInTask.Add(module);
        PageScenes.Links(module, canvas, out _);
    }
}
