/*
 * Tests drive the save and load dialogs, the XML manager and the printer button against the
 * per-test persistent data folder that WhiteboardPage sets up, checking the files written under
 * Saved Files and what comes back after a reload. Some go through the UI, pressing dialog buttons
 * by their path under SaveLoadCanvas, while others call SaveBookDrawings, LoadBookDrawings and
 * Load directly to check files and records. Each test but the printer one ends with no logged
 * exceptions; the printer test expects exactly one.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Drawings saved and loaded under a name, and the printer button.</summary>
public class WhiteboardSaveTests : WhiteboardPage
{
    /// <summary>
    /// The dialog manager holds the name field, the overwrite panel and the load list used below.
    /// </summary>
    static SaveLoadDrawingManager Dialogs => Wb.saveLoadDrawingManager;
    /// <summary>
    /// Sprite name of the notes indicator; the tests expect NotesTick after a save or load and
    /// BlankNotes on a freshly opened page.
    /// </summary>
    static string Indicator => Wb.notesIndicator.GetComponent<Image>().sprite.name;

    // Saving used to leave the indicator dark, and the load list showed whole paths where paths
    // use '/', so the name could not be loaded.
    [Fact]
    public void ASavedDrawingComesBackOnItsPageWhenLoadedLater()
    {
        // Content goes on the scrollable surface and on a notepad page, so the save must write a
        // texture for each.
        Press("Pen_button");
        Stroke(Scrollable, new Vector2(400, 600), new Vector2(800, 600));
        PlaceText("Hello");
        Press("Hide_button");
        Stroke(Scrollable, new Vector2(200, 900), new Vector2(500, 700));
        PlaceLink(new Vector2(1200, 600), "www.example.com");
        Press("NotePad_button");
        Press("Pen_button");
        Stroke(NotePad, new Vector2(400, 500), new Vector2(800, 500));
        Press("NotePad_button");

        Press("Save");
        Type(Dialogs.inputField, "lesson");
        // Run(1f) gives the save time to finish before the files on disk are checked.
        Press("SaveLoadCanvas/Dialogs/SaveDialog/OK");
        Engine.Run(1f);
        var saved = Path.Combine(folder, "Saved Files", "lesson");
        // The folder holds the named xml plus textures prefixed with build index 6:
        // 6-Scrollable.png for the surface and 6-np-0.png for notepad page 0.
        Assert.True(File.Exists(Path.Combine(saved, "lesson.xml")));
        Assert.True(File.Exists(Path.Combine(saved, "6-Scrollable.png")));
        Assert.True(File.Exists(Path.Combine(saved, "6-np-0.png")));
        Assert.Equal("NotesTick", Indicator);

        // Opening the task page again starts it blank, so anything found after Load comes from the
        // saved files.
        OpenTaskPage();
        Assert.Equal("BlankNotes", Indicator);
        Assert.Equal(0, Painted(Drawable.scrollableTexture));
        Press("Load");
        // The first list entry's label must show only the saved name, which is what Load is given.
        var entry = Dialogs.LoadedFiles_Content_container.GetChild(0);
        Assert.Equal("lesson", entry.GetChild(0).GetComponent<TMP_Text>().text);
        Engine.Press(entry.gameObject);
        Press("SaveLoadCanvas/Dialogs/LoadDialog/OK");
        Engine.Run(1f);

        Assert.Equal((Color32)Color.black, PixelUnder(new Vector2(600, 600)));
        Assert.Equal("Hello", Placed("TextPanel").GetChild(0).GetComponent<TMP_Text>().text);
        Assert.Equal(new Vector2(300, 200), Placed("HidePanel").sizeDelta);
        Assert.Equal("www.example.com", Placed("WWWLink").GetComponent<WWWDrawButton>().WebAddressString);
        Assert.True(Painted(Drawable.notePadTexture) > 0);
        Assert.Equal("NotesTick", Indicator);
        Assert.Empty(Engine.Exceptions);
    }

    // Nothing hid the overwrite question: after an overwrite, the next Save showed it at once.
    [Fact]
    public void TheOverwriteQuestionHidesOnYesAndOnNo()
    {
        // A first save creates lesson, so each later save under that name raises the overwrite
        // question.
        Press("Save");
        Type(Dialogs.inputField, "lesson");
        Press("SaveLoadCanvas/Dialogs/SaveDialog/OK");
        Engine.Run(1f);
        // Both answers are tried in turn; after each, the next Save must open with the question
        // hidden.
        foreach (var answer in new[] { "Yes", "No" })
        {
            Press("Save");
            Assert.False(Dialogs.SaveConfirmationPanel.activeInHierarchy);
            Type(Dialogs.inputField, "lesson");
            Press("SaveLoadCanvas/Dialogs/SaveDialog/OK");
            Assert.True(Dialogs.SaveConfirmationPanel.activeInHierarchy);
            Press("SaveLoadCanvas/Dialogs/SaveDialog/Overwrite/" + answer);
            Engine.Run(1f);
            // activeSelf is checked so the panel itself is switched off, not only hidden by an
            // inactive parent.
            Assert.False(Dialogs.SaveConfirmationPanel.activeSelf);
        }
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: "Week 4 notes" saved after loading "Week 3 notes" held both xml files.
    [Fact]
    public void ASaveAfterALoadHoldsOnlyItsOwnXml()
    {
        var xml = Wb.myXMLManager;
        // Saving and then loading Week 3 notes makes it the current drawing before the next save.
        xml.SaveBookDrawings("Week 3 notes");
        Wb.Load("Week 3 notes");
        Engine.Run(1f);

        xml.SaveBookDrawings("Week 4 notes");
        // GetFiles returns full paths, so they are reduced to file names before comparing with the
        // single expected xml.
        Assert.Equal(new[] { "Week 4 notes.xml" }, Directory.GetFiles(Path.Combine(folder, "Saved Files", "Week 4 notes"), "*.xml").Select(Path.GetFileName));
        Assert.Empty(Engine.Exceptions);
    }

    // The records as StorePageToXMLAndThenSave fills them and Load reads them back.
    [Fact]
    public void TheDrawingRecordsRoundTripThroughTheXmlFile()
    {
        var xml = Wb.myXMLManager;
        var page = new PageDrawing();
        page.scrollableDrawing.hasTexture = true;
        page.scrollableDrawing.peekPanel = new PeekPanel { anchoredPosition = new Vector2(10, -20), sizeDelta = new Vector2(300, 200) };
        page.scrollableDrawing.listOfTextPanels.Add(new TextPanel
        {
            anchoredPosition = new Vector2(5, -6), sizeDelta = new Vector2(400, 250), BackGroundColor = Color.yellow,
            FontColor = Color.blue, fontsize = 32, fontStyle = FontStyles.Underline, text = "Hello", fontUsed = 2,
        });
        page.staticDrawing.listOfWebLinks.Add(new WebLink { anchoredPosition = new Vector2(1, -2), webAddress = "www.example.com/page" });
        page.notePadDrawing.listOfNotePadPages.Add(new NotePadPage { hasTexture = true });
        page.notePadDrawing.listOfNotePadPages[0].listOfHidePanels.Add(new HidePanel { sizeDelta = new Vector2(120, 130) });
        // The build ID and the page drawing are added in step, so index 0 of each describes page
        // 6.
        xml.bookData.listOfPageBuildID.Add(6);
        xml.bookData.listOfPageDrawing.Add(page);
        // The PNG is written through SaveTEMPImage, and the check below expects SaveBookDrawings
        // to place it in the named folder.
        xml.SaveTEMPImage(Drawable.scrollableTexture, "6-Scrollable.png");

        xml.SaveBookDrawings("round");
        // bookData is replaced with an empty one so every record read back must come from the
        // file.
        xml.bookData = new BookData();
        xml.LoadBookDrawings("round");

        Assert.True(File.Exists(Path.Combine(folder, "Saved Files", "round", "6-Scrollable.png")));
        Assert.Equal(new[] { 6 }, xml.bookData.listOfPageBuildID);
        var back = xml.bookData.listOfPageDrawing[0];
        Assert.True(back.scrollableDrawing.hasTexture);
        Assert.Equal(new Vector2(300, 200), back.scrollableDrawing.peekPanel.sizeDelta);
        var text = back.scrollableDrawing.listOfTextPanels[0];
        Assert.Equal((Color.yellow, Color.blue, 32, FontStyles.Underline, "Hello", 2, new Vector2(5, -6)),
            (text.BackGroundColor, text.FontColor, text.fontsize, text.fontStyle, text.text, text.fontUsed, text.anchoredPosition));
        Assert.Equal("www.example.com/page", back.staticDrawing.listOfWebLinks[0].webAddress);
        // A list left empty comes back empty, while a peek panel never set comes back null.
        Assert.Empty(back.staticDrawing.listOfHidePanels);
        Assert.True(back.notePadDrawing.listOfNotePadPages[0].hasTexture);
        Assert.Null(back.notePadDrawing.listOfNotePadPages[0].peekPanel);
        Assert.Equal(new Vector2(120, 130), back.notePadDrawing.listOfNotePadPages[0].listOfHidePanels[0].sizeDelta);
        Assert.Empty(Engine.Exceptions);
    }

    // The screenshot is written; handing it to the system's print verb needs a print handler,
    // which these machines do not have, so the hand-off fails and is logged.
    [Fact]
    public void ThePrinterButtonWritesTheScreenshotForThePrintVerb()
    {
        // The screenshot lands at the top of the data folder, not under Saved Files.
        Press("Printer");
        Engine.Run(0.5f);

        Assert.True(File.Exists(Path.Combine(folder, "LastPrintScreen.png")));
        // Assert.Single also fails if any other exception was logged alongside the print failure.
        var failure = Assert.Single(Engine.Exceptions);
        Assert.IsType<Win32Exception>(failure);
        Assert.Contains(nameof(WhiteboardInteraction.PrintFiles), failure.StackTrace);
    }
}
