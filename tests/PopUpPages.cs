using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pages for the pop-up, word list, irregular verbs, crossword and captions tests, opened through
/// the toolbar as the learner would.
/// </summary>
public static class PopUpPages
{
    static GameMaster Gm => BookHost.GameMaster;

    /// <summary>A task page (a circle exercise with no items) whose links setup fills.</summary>
    public static Action Task(Action<ShowMoreGrammarReferenceVideoLinks> setup) =>
        () => setup(PageScenes.Task("Circle", false, out _, typeof(CircleLogic)).GetComponent<ShowMoreGrammarReferenceVideoLinks>());

    public static readonly string[] Verbs =
    {
        "go went gone", "see saw seen", "take took taken", "eat ate eaten", "write wrote written", "give gave given",
        "know knew known", "drive drove driven", "speak spoke spoken", "break broke broken", "choose chose chosen", "fly flew flown",
    };

    /// <summary>The irregular verbs page: a row per verb (its eye, then the verb's forms with the
    /// base, past and participle at 0, 3 and 6), the first ten rows shown until "MoreVerbs" asks for
    /// the rest, and the main eye above.</summary>
    public static void IrregularVerbs()
    {
        var page = PageScenes.Page("IrregularVerbs", typeof(GrammarReferenceLogic), typeof(AudioSource));
        var main = Ui.Add<IrregularVerbsMainToggle>("MainEye", page);
        var table = Ui.Add<ShowRemainingIrregularVerbs>("Verbs", page);
        Ui.OnClick(Ui.Img("MoreVerbs", page).gameObject, table.ShowTheRemainingIrregularVerbs);
        for (int i = 0; i < Verbs.Length; i++)
        {
            var forms = Verbs[i].Split(' ');
            var row = Ui.Node("Row " + i, table.transform);
            var eye = Ui.Add<EyeController>("Eye", row.transform);
            eye.irregularVerbsMainToggle = main;
            eye.target = Ui.Node(forms[0], row.transform);
            main.eyes.Add(eye);
            for (int c = 0; c < 7; c++)
            {
                if (c % 3 != 0) { Ui.Node("Phonetics", eye.target.transform); continue; }
                var cell = Ui.Label(forms[c / 3], eye.target.transform, forms[c / 3]).gameObject.AddComponent<PlaySoundIrregularVerbs>();
                cell.audioSource = page.GetComponent<AudioSource>();
            }
            row.SetActive(i < 10);
        }
    }

    /// <summary>A crossword page: the grid (top left at (100, -200), cells 35 units) takes the
    /// presses and holds the creator's cells (each with its letter on child 0) and the highlights.</summary>
    public static void Crossword(string grid)
    {
        var logic = Ui.Add<CrosswordLogic>("Grid", PageScenes.Page("Crossword", typeof(BlankLogic)));
        var rect = TopLeft(logic.gameObject, new Vector2(350, 70));
        rect.anchoredPosition = new Vector2(100, -200);
        var creator = logic.gameObject.AddComponent<CrosswordsCreator>();
        creator.CrosswordText = new TextAsset(grid);
        creator.CrosswordTransform = logic.CrosswordTransform = Ui.Node("Cells", logic.transform).transform;
        logic.HighLightAreasContainer = Ui.Node("Highlights", logic.transform).transform;
        creator.cellPrefab = Engine.Prefab(() =>
        {
            var cell = Ui.Img("Cell", null).gameObject;
            Ui.Label("Letter", cell.transform, "");
            return cell;
        });
        logic.HighlightedAreaPrefab = Engine.Prefab(() => TopLeft(Ui.Img("Highlight", null).gameObject, new Vector2(35, 35)).gameObject);
    }

    static RectTransform TopLeft(GameObject go, Vector2 size)
    {
        var rect = (RectTransform)go.transform;
        rect.anchorMin = rect.anchorMax = rect.pivot = new Vector2(0, 1);
        rect.sizeDelta = size;
        return rect;
    }

    /// <summary>A captions panel over the screen: the scroll area, its visible part and the container
    /// with the caption image.</summary>
    public static CaptionsManager Captions()
    {
        var captions = Ui.RootCanvas("CaptionsCanvas", true, typeof(CaptionsManager)).GetComponent<CaptionsManager>();
        captions.gameMaster = Gm;
        captions.scrollArea = (RectTransform)Ui.Node("ScrollArea", captions.transform).transform;
        captions.scrollableRect = (RectTransform)Ui.Node("Scrollable", captions.scrollArea).transform;
        captions.Captions_Container = Ui.Top(Ui.Node("Container", captions.scrollableRect), 0);
        captions.imageLocation = Ui.Add<RawImage>("Image", captions.Captions_Container);
        TopLeft(captions.imageLocation.gameObject, Vector2.zero);
        captions.myScrollbar = Ui.Add<Scrollbar>("Scrollbar", captions.transform);
        return captions;
    }
}
