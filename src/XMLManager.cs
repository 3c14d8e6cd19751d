/*
 * Holds the book's drawing data in bookData and moves it between memory and disk with
 * XmlSerializer, under Application.persistentDataPath. SaveTEMPImage writes page images as PNG
 * files into TempSave, and AttemptToDeleteImage removes them by name. SaveBookDrawings copies
 * every PNG in TempSave into the named save folder and then writes bookData as XML beside them,
 * while LoadBookDrawings replaces bookData with the object read back. The plain classes after
 * XMLManager are the tree the serializer walks: a BookData holds pages, and each page holds a
 * scrollable, a static and a notepad part built from links, hide and peek panels and text panels.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;

/// <summary>
/// Keeps the whiteboard drawings of the book (bookData) and writes them, one XML file per saved
/// drawing, to "Saved Files/&lt;name&gt;/&lt;name&gt;.xml" with the page images of TempSave beside it.
/// </summary>
public class XMLManager : MonoBehaviour
{
    /// <summary>
    /// Each load swaps in a new object, so a reference to bookData taken earlier keeps the old
    /// drawings.
    /// </summary>
    public BookData bookData = new BookData();

    private string TempSaveFolder { get { return Application.persistentDataPath + "/TempSave/"; } }

    private string SavedFolder(string name)
    {
        return Application.persistentDataPath + "/Saved Files/" + name + "/";
    }

    public void SaveBookDrawings(string name)
    {
        // Created before GetFiles, which throws when the folder does not exist yet.
        Directory.CreateDirectory(TempSaveFolder);
        // Only the page images go with the drawing (not a loaded drawing's xml in TempSave), so
        // loading it can copy them back to TempSave.
        Directory.CreateDirectory(SavedFolder(name));
        // Overwrites images of the same name from an earlier save; images which that earlier save
        // had but TempSave no longer holds stay in the folder.
        foreach (string image in Directory.GetFiles(TempSaveFolder, "*.png"))
            File.Copy(image, SavedFolder(name) + Path.GetFileName(image), true);

        // FileMode.Create empties an existing file, so saving under a name already used replaces
        // that drawing.
        using (FileStream stream = new FileStream(SavedFolder(name) + name + ".xml", FileMode.Create))
            new XmlSerializer(typeof(BookData)).Serialize(stream, bookData);
    }

    public void LoadBookDrawings(string name)
    {
        // Throws when nothing was saved under this name; bookData is assigned only after a full
        // read, so it is left unchanged then.
        using (FileStream stream = new FileStream(SavedFolder(name) + name + ".xml", FileMode.Open))
            bookData = (BookData)new XmlSerializer(typeof(BookData)).Deserialize(stream);
    }

    public void SaveTEMPImage(Texture2D texture, string fileName)
    {
        Directory.CreateDirectory(TempSaveFolder);
        File.WriteAllBytes(TempSaveFolder + fileName, texture.EncodeToPNG());
    }

    public void AttemptToDeleteImage(string fileName)
    {
        if (File.Exists(TempSaveFolder + fileName))
            File.Delete(TempSaveFolder + fileName);
    }
}

/// <summary>
/// listOfPageBuildID and listOfPageDrawing are parallel: the same position belongs to one page.
/// </summary>
public class BookData
{
    public List<int> listOfPageBuildID = new List<int>();
    public List<PageDrawing> listOfPageDrawing = new List<PageDrawing>();
}

public class PageDrawing
{
    public ScrollableDrawing scrollableDrawing = new ScrollableDrawing();
    public StaticDrawing staticDrawing = new StaticDrawing();
    public NotePadDrawing notePadDrawing = new NotePadDrawing();
}

public class ScrollableDrawing
{
    public bool hasTexture;
    public List<WebLink> listOfWebLinks = new List<WebLink>();
    public List<HidePanel> listOfHidePanels = new List<HidePanel>();
    /// <summary>
    /// Has no initializer, so it stays null until set; a null field is left out of the XML and
    /// reads back as null.
    /// </summary>
    public PeekPanel peekPanel;
    public List<TextPanel> listOfTextPanels = new List<TextPanel>();
}

public class StaticDrawing
{
    public bool hasTexture;
    public List<HidePanel> listOfHidePanels = new List<HidePanel>();
    public List<TextPanel> listOfTextPanels = new List<TextPanel>();
    public List<WebLink> listOfWebLinks = new List<WebLink>();
}

public class NotePadDrawing
{
    public List<NotePadPage> listOfNotePadPages = new List<NotePadPage>();
}

public class NotePadPage
{
    public bool hasTexture;
    public List<WebLink> listOfWebLinks = new List<WebLink>();
    public List<HidePanel> listOfHidePanels = new List<HidePanel>();
    public PeekPanel peekPanel;
    public List<TextPanel> listOfTextPanels = new List<TextPanel>();
}

public class WebLink
{
    public Vector2 anchoredPosition;
    public string webAddress;
}

public class HidePanel
{
    public Vector2 anchoredPosition;
    public Vector2 sizeDelta;
}

public class PeekPanel
{
    public Vector2 anchoredPosition;
    public Vector2 sizeDelta;
}

public class TextPanel
{
    public Vector2 anchoredPosition;
    public Vector2 sizeDelta;
    public Color BackGroundColor;
    public Color FontColor;
    public int fontsize;
    public FontStyles fontStyle;
    public string text;
    public int fontUsed;
}

public class HighlightSquare
{
}
