/*
 * Builds a scene with the FPS, version and screen-height displays and a read-along scroll, steps
 * the engine, and checks the displays' texts and where the scroll puts its content. Each authoring
 * tool runs in a fresh temporary working folder, so the relative paths it writes land there and
 * are removed afterwards. The written bytes, caption pairs, crossword cells and formatted word
 * lists are then read back, for both LF and CR LF line ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using Xunit;
using static WidgetScenes;

/// <summary>
/// The status displays and the read-along scroll; the authoring tools, each on a
/// small text, writing their files under a temporary folder.
/// </summary>
public class DisplayAndAuthoringTests
{
    [Fact]
    public void DisplaysShowTheirTextsAndTheReadAlongKeepsTheLineInTheBand()
    {
        Engine.Reset();
        var c = Scene("Displays");
        var fps = c.gameObject.AddComponent<FPSDisplay>();
        fps.display_Text = Ui.Label("FPS", c, "");
        var version = Ui.Label("Version", c, "");
        version.gameObject.AddComponent<VersionDisplay>();
        // An assignment yields its right-hand value, so height holds the same label that
        // ScreenHeight's height field now refers to.
        var height = c.gameObject.AddComponent<ScreenHeight>().height = Ui.Label("Height", c, "");
        // The read-along: a window 500 high (the logic's first child) over content 2000 high.
        var reading = Part<ListenAndReadLogic>("ListenAndRead", c);
        Box(reading, 1800, 500);
        var content = Ui.Top(Ui.Node("Content", Ui.Node("Window", reading.transform).transform), 2000);
        var paragraph = Ui.Top(Ui.Node("Paragraph", content), 200);
        reading.contentContainer = content;
        var karaoke = reading.gameObject.AddComponent<TestKaraoke>();
        (karaoke.listenAndReadLogic, karaoke.line) = (reading, Ui.Top(Ui.Node("Line", paragraph), 40).gameObject);
        Wake(c);

        Assert.Equal("OS: " + SystemInfo.operatingSystem + "| Version " + Application.version, version.text);
        Engine.SetScreenSize(1280, 720);
        // Thirty steps of 0.02 seconds each are expected to settle the display at 1 / 0.02 = 50
        // frames per second.
        for (int i = 0; i < 30; i++) Engine.Step(0.02f);
        Assert.Equal("50 FPS", fps.display_Text.text);
        Assert.Equal("720", height.text);
        // The band runs from 50 to 450 of the window; a line outside it brings the container to
        // 91 above the line (clamped to the 1500 it can move), a line inside leaves it.
        float LineAt(float paragraphY, float lineY)
        {
            // Places the paragraph and the line inside it, has the karaoke check the line, then
            // runs 2.1 seconds so any scroll ends before the container's y is read.
            paragraph.anchoredPosition = new Vector2(0, paragraphY);
            ((RectTransform)karaoke.line.transform).anchoredPosition = new Vector2(0, lineY);
            karaoke.CheckPosition();
            Engine.Run(2.1f);
            return content.anchoredPosition.y;
        }
        Assert.Equal(609, LineAt(-600, -100));
        // The line at -800 with the container at 609 sits 191 down the window, inside the band, so
        // the container stays where the previous call left it.
        Assert.Equal(609, LineAt(-700, -100));
        // The line at -100 with the container at 609 sits 509 down, past 450, so the container
        // moves to 100 - 91 = 9.
        Assert.Equal(9, LineAt(-50, -50));
        // The line at -1950 would need 1859, which is clamped to 1500.
        Assert.Equal(1500, LineAt(-1900, -50));
        Assert.Empty(Engine.Exceptions);
    }

    // Runs the tool in a fresh temporary folder, the working folder its relative paths start from.
    static void InTempFolder(Action<string> run)
    {
        // The current directory belongs to the whole process, so it is restored in finally before
        // the folder is deleted, even if the tool throws; BookScenes turns off parallel test runs.
        string folder = Directory.CreateTempSubdirectory("authoring").FullName, start = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try { run(folder); }
        finally { Directory.SetCurrentDirectory(start); Directory.Delete(folder, true); }
    }

    [Fact]
    public void AuthoringToolsWriteTheBinaryTextTheCaptionPairsAndTheCrosswordCells()
    {
        Engine.Reset();
        InTempFolder(folder =>
        {
            var binary = new GameObject("Converter").AddComponent<ConvertTxtToBinary>();
            binary.txtFile = new TextAsset("Abba\r\nDancing queen\n\nΚαλημέρα");
            binary.Convert();
            // The whole text is expected in Abba.bin as UTF-16 little-endian bytes, which is what
            // Encoding.Unicode gives, and textLine splits on both CR LF and LF while keeping the
            // empty line.
            Assert.Equal(Encoding.Unicode.GetBytes(binary.txtFile.text), File.ReadAllBytes(Path.Combine(folder, "Abba.bin")));
            Assert.Equal(new[] { "Abba", "Dancing queen", "", "Καλημέρα" }, binary.textLine);

            Directory.CreateDirectory("Assets/Videos/Captions");
            var captions = new GameObject("Captions").AddComponent<ConvertYoutubeCaptions>();
            captions.TxTFileToConvert = new TextAsset("0:01\nHello there\n\n0:04\nHow are you?\n0:07") { name = "Lesson 1" };
            captions.ConvertUtubeCaptions();
            // Each timestamp line pairs with the next text line as "time#text", and the file is
            // named after the asset; the blank line and the final timestamp, which has no text
            // after it, add nothing.
            Assert.Equal(new[] { "0:01#Hello there", "0:04#How are you?" }, File.ReadAllLines(Path.Combine(folder, "Assets/Videos/Captions/Lesson 1.txt")));
            // CR LF line ends pair the same way.
            captions.TxTFileToConvert = new TextAsset("0:01\r\nHello there\r\n\r\n0:04\r\nHow are you?\r\n") { name = "Lesson 2" };
            captions.ConvertUtubeCaptions();
            Assert.Equal(new[] { "0:01#Hello there", "0:04#How are you?" }, File.ReadAllLines(Path.Combine(folder, "Assets/Videos/Captions/Lesson 2.txt")));
        });
        // The grid is rebuilt from the text, one cell a letter, named by row and column.
        var creator = new GameObject("Crossword").AddComponent<CrosswordsCreator>();
        creator.CrosswordTransform = Ui.Node("Grid", null).transform;
        // The old child is there so the check shows generation replaces earlier cells rather than
        // adding to them.
        Ui.Node("Old cell", creator.CrosswordTransform);
        creator.cellPrefab = Engine.Prefab(() =>
        {
            var cell = Ui.Node("Cell", null);
            Ui.Label("Letter", cell.transform, "");
            return cell;
        });
        creator.CrosswordText = new TextAsset("cat\ndog");
        creator.GenerateCrosswordCells();
        string Grid() => string.Join(" ", Enumerable.Range(0, creator.CrosswordTransform.childCount).Select(i => creator.CrosswordTransform.GetChild(i))
            .Select(c => c.name + ":" + c.GetComponentInChildren<TMP_Text>().text));
        // Rows are lettered from a and columns numbered from 0, so "dog" on the second row gives
        // cells b0, b1 and b2.
        Assert.Equal("a0:c a1:a a2:t b0:d b1:o b2:g", Grid());
        creator.CrosswordText = new TextAsset("cat\r\ndog");
        creator.GenerateCrosswordCells();
        Assert.Equal("a0:c a1:a a2:t b0:d b1:o b2:g", Grid());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WordListFormatterWritesEachEnglishWordInBold()
    {
        Engine.Reset();
        InTempFolder(folder =>
        {
            Directory.CreateDirectory("Assets/TextFiles/Raw Wordlist");
            var formatter = new GameObject("Formatter").AddComponent<EditorWordListFormater>();
            formatter.RawText = new TextAsset("# Unit 1\r\n01 apple$=μήλο@$\r\n02 <i>go</i>$=πηγαίνω@$\r\n");
            formatter.FormatRawText();
            // The leading number is dropped and the @ moves from after the Greek word to before
            // it. The English word, with its tags stripped, is appended in bold with a trailing
            // space, and the heading line passes through unchanged.
            Assert.Equal(new[] { "# Unit 1", "apple$=@μήλο$<b>apple </b>", "<i>go</i>$=@πηγαίνω$<b>go </b>" },
                File.ReadAllLines(Path.Combine(folder, "Assets/TextFiles/Raw Wordlist/sortedWordlist.txt")));
            formatter.sortedWordListNew = new TextAsset("# Unit 1\r\nhouse$=@σπίτι$house <br>\r\n");
            formatter.MakeTheEnglishWordBold();
            // The word in the last field is wrapped in bold together with its space, and the <br>
            // that followed it stays after the closing tag.
            Assert.Equal(new[] { "# Unit 1", "house$=@σπίτι$<b>house </b><br>" },
                File.ReadAllLines(Path.Combine(folder, "Assets/TextFiles/Raw Wordlist/sortedWordlist2.txt")));
        });
    }
}
