using System;
using System.IO;
using System.Linq;
using FreeDraw;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The whiteboard on a task page (build index 6) loaded through GameMaster (Next from page 5), in a persistent data
/// folder of its own (PlayerPrefs, TempSave, Saved Files), and the learner's moves on it.
/// </summary>
public abstract class WhiteboardPage : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "whiteboard-tests-" + Guid.NewGuid().ToString("N"));
    readonly string previousFolder = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");

    protected WhiteboardPage()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
        OpenTaskPage();
    }

    protected static void OpenTaskPage()
    {
        BookHost.Start(5);
        BookHost.Press(BookHost.GameMaster.nextButton);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", previousFolder);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    protected static GameMaster Gm => BookHost.GameMaster;
    protected static WhiteboardInteraction Wb => Gm.GetComponent<WhiteboardInteraction>();
    protected static Drawable2 Drawable => Wb.myDrawable;
    protected static GameObject Scrollable => Gm.moduleLinks.DrawAreaScrolable;
    protected static GameObject NotePad => Wb.notePadManager.notePadRawImage.gameObject;
    protected static string Cursor => CursorControllerStatic.CCUI.cursorImage.sprite.name;

    /// <summary>A press on a whiteboard tool button (or any object of that name in the toolbar scene).</summary>
    protected static void Press(string name)
    {
        Engine.Press(Drawable.transform.Find(name)?.gameObject ?? GameObject.Find(name));
        Engine.Run(0.1f);
    }

    protected static bool Highlighted(string tool)
    {
        var button = Drawable.transform.Find(tool).GetComponent<WhiteBoardButton>();
        return button.GetComponent<Image>().sprite == button.iconHighlighted;
    }

    /// <summary>A press on an option of the tool option panel WhiteboardInteraction.SecondaryPanels[panel].</summary>
    protected static void PressOption(int panel, string name)
    {
        Engine.Press(Wb.SecondaryPanels[panel].transform.Find("Options/" + name).gameObject);
        Engine.Run(0.1f);
    }

    /// <summary>Pointer down at from, the mouse moving to to over a few frames, pointer up.</summary>
    protected static void Stroke(GameObject surface, Vector2 from, Vector2 to, int steps = 4)
    {
        Engine.PointerDown(surface, from);
        Engine.Step();
        for (int i = 1; i <= steps; i++)
        {
            Engine.MousePosition = Vector2.Lerp(from, to, (float)i / steps);
            Engine.Step();
        }
        Engine.PointerUp(surface, to);
        Engine.Step();
    }

    /// <summary>A press on target and a move of the mouse by delta before the release (resize handles).</summary>
    protected static void Pull(Transform target, Vector2 delta)
    {
        Vector2 at = target.position;
        Engine.PointerDown(target.gameObject, at);
        Engine.Step();
        Engine.MousePosition = at + delta;
        Engine.Run(0.5f);
        Engine.PointerUp(target.gameObject, at + delta);
        Engine.Step();
    }

    protected static void DragBy(GameObject target, Vector2 delta)
    {
        Engine.BeginDrag(target);
        Engine.Drag(target, delta);
        Engine.EndDrag(target);
    }

    /// <summary>The item of that name the learner placed on the scrollable surface.</summary>
    protected static RectTransform Placed(string name) =>
        Scrollable.transform.Cast<Transform>().Select(t => (RectTransform)t).Single(t => t.name.StartsWith(name));

    protected static int Painted(Texture2D texture) => texture.GetPixels32().Count(c => c.a > 0);

    // Screen point to the scrollable texture's pixel, as Drawable2.CalculateSuperPosition maps it.
    protected static Color32 PixelUnder(Vector2 screen)
    {
        float hidden = ((RectTransform)Scrollable.transform).rect.height - Drawable.ScrollAreaRect.rect.height;
        return Drawable.scrollableTexture.GetPixel((int)screen.x, (int)(screen.y - 124.5f + Drawable.ScrollBar.value * hidden));
    }

    /// <summary>Types into a field, as the learner's keys do.</summary>
    protected static void Type(TMP_InputField field, string text) => field.text = text;

    protected static TMP_InputField WebAddress => Wb.SecondaryPanels[6].transform.GetChild(0).GetComponent<TMP_InputField>();

    /// <summary>The text tool: a box dragged out from (300, 700) to (600, 500), then the text typed.</summary>
    protected static RectTransform PlaceText(string text)
    {
        Press("Text_button");
        Stroke(Scrollable, new Vector2(300, 700), new Vector2(600, 500));
        var box = Placed("TextPanel");
        Type(box.GetChild(1).GetComponent<TMP_InputField>(), text);
        return box;
    }

    /// <summary>The link tool pressed on the page, the address typed (and tried with Go) and OK pressed.</summary>
    protected static RectTransform PlaceLink(Vector2 at, string address, bool go = false)
    {
        Press("WWWLink_button");
        Stroke(Scrollable, at, at, 1);
        Type(WebAddress, address);
        if (go) PressOption(6, "Go");
        PressOption(6, "OK");
        return Placed("WWWLink");
    }
}
