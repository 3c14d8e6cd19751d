/*
 * Builds the task pages for the tick, write, oral summary, warm-up and static modules by creating
 * UI nodes and filling each logic component's fields directly. Each public builder starts from
 * PageScenes.Task, which returns the module object and the content transform its items go under.
 * Items come from Item, which makes an Image node carrying the wanted component. Write and
 * OralSummary share WriteItem, so the two modules' items are built the same way. Sprite names the
 * sprite an Image shows, so tests can check a button's state by name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Task pages for the tick, write, oral summary, warm-up and static display modules, built as their
/// scenes hold them, and the way in: the book starts on page 5, the page's builder takes the place of
/// page 6's and the toolbar's Next has GameMaster load it.
/// </summary>
public static class TickWriteSoundPages
{
    public static GameMaster Gm => BookHost.GameMaster;

    /// <summary>
    /// Tests compare a button's look through this name, for example "selected" or "correct", as
    /// Item and the builders set them.
    /// </summary>
    public static string Sprite(Component c) => c.GetComponent<Image>().sprite.name;

    /// <summary>
    /// Makes a node with an Image and a T, gives the Image the named sprite and adds a "Text" label
    /// child whose text is the node's name. The label is therefore the first child, ahead of
    /// anything a builder adds later.
    /// </summary>
    static T Item<T>(string name, Transform parent, string sprite) where T : Component
    {
        var item = Ui.Node(name, parent, typeof(Image), typeof(T));
        item.GetComponent<Image>().sprite = Ui.Sprite(sprite);
        Ui.Label("Text", item.transform, name);
        return item.GetComponent<T>();
    }

    /// <summary>Tick the true sentences: questions of sentences, the true ones by index, each
    /// question with its own check and show-correct buttons.</summary>
    public static void TickMultiple(params int[][] correct)
    {
        // Each array in correct is one question and lists the indexes of its true sentences among
        // exactly three ticks. For example, TickMultiple(new[] { 0, 2 }, new[] { 1 }) builds two
        // questions: the first is right with ticks 0 and 2, the second with tick 1. An index above
        // 2 has no tick to match.
        var logic = PageScenes.Task("TickMultiple", false, out var content, typeof(TickMultipleSentenceLogic)).GetComponent<TickMultipleSentenceLogic>();
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        for (int q = 0; q < correct.Length; q++)
        {
            var question = Ui.Add<TickMultipleSentencesComponent>("Question " + q, content);
            question.tickMultipleSentenceLogic = logic;
            question.IndexesOfCorrectAnswers.AddRange(correct[q]);
            for (int i = 0; i < 3; i++)
            {
                // Names read as "Sentence q.i", so "Sentence 1.2" is the third tick of the second
                // question.
                var tick = Item<FourStateTickButtonMultipleTickSentences>($"Sentence {q}.{i}", question.transform, "default");
                (tick.ID, tick.myRenderer, tick.ModuleLogic, tick.tickMultipleSentencesComponent) = (i, tick.GetComponent<CanvasRenderer>(), logic, question);
                (tick.defaultIcon, tick.selected, tick.correct, tick.wrong) = (Ui.Sprite("default"), Ui.Sprite("selected"), Ui.Sprite("correct"), Ui.Sprite("wrong"));
                Ui.OnClick(tick.gameObject, tick.ButtonClicked);
                question.ListOfButtonScr.Add(tick);
                // One false entry per tick keeps isButtonSelected the same length as
                // ListOfButtonScr, so index i refers to the same tick in both lists.
                question.isButtonSelected.Add(false);
            }
            // The solo check starts on its gray sprite, the same one it is given as Disabled.
            question.soloCheckButton = Item<SoloCheckButton>("SoloCheck", question.transform, "CheckGray");
            var solo = question.soloCheckButton;
            (solo.myImage, solo.Disabled, solo.Available, solo.Correct, solo.Wrong) = (solo.GetComponent<Image>(), Ui.Sprite("CheckGray"), Ui.Sprite("CheckBlue"), Ui.Sprite("Correct"), Ui.Sprite("Wrong"));
            Ui.OnClick(solo.gameObject, question.SoloCheckButtonPressed);
            question.ShowCorrectButton = Item<OrangeBlueToggleButton>("ShowCorrect", question.transform, "blue");
            (question.ShowCorrectButton.bluePen, question.ShowCorrectButton.orangePen) = (Ui.Sprite("blue"), Ui.Sprite("orange"));
            Ui.OnClick(question.ShowCorrectButton.gameObject, question.ShowCorrectButtonPressed);
            // The show-correct toggle starts hidden.
            question.ShowCorrectButton.gameObject.SetActive(false);
            logic.tickMultipleSentencesComponents.Add(question);
        }
    }

    /// <summary>Tick the true sentence: sentences of which the one at correctAnswerID is true.</summary>
    public static void TickTheTrue(int correctAnswerID, int sentences)
    {
        // Tick IDs run from 0 to sentences - 1, the range correctAnswerID points into.
        var logic = PageScenes.Task("TickTheTrue", false, out var content, typeof(TickTheTrueSentenceLogic)).GetComponent<TickTheTrueSentenceLogic>();
        (logic.correctAnswerID, logic.Correct, logic.Wrong) = (correctAnswerID, Ui.Clip("Correct"), Ui.Clip("Wrong"));
        for (int i = 0; i < sentences; i++)
        {
            var sentence = Ui.Add<TickTheTrueSentencesComponent>("Sentence " + i, content);
            // The sentence holds its tick, and the tick holds the logic as ModuleLogic, so a click
            // can reach both.
            var tick = sentence.fourStateButton = Item<FourStateTickButtonScr>("Tick", sentence.transform, "default");
            (tick.ID, tick.myRenderer, tick.ModuleLogic) = (i, tick.GetComponent<CanvasRenderer>(), logic);
            (tick.defaultIcon, tick.selected, tick.correct, tick.wrong) = (Ui.Sprite("default"), Ui.Sprite("selected"), Ui.Sprite("correct"), Ui.Sprite("wrong"));
            Ui.OnClick(tick.gameObject, tick.ButtonClicked);
            logic.sentences.Add(sentence);
        }
    }

    // A write item: its answer (hidden) and its "Write_button1" that opens it.
    static OralSummaryComponent WriteItem(Transform content, int id)
    {
        // The answer label starts hidden. The button's ID is set to the item's id, and
        // writeComponent links the button back to its item.
        var item = Ui.Add<OralSummaryComponent>("Item " + id, content);
        item.answer1 = Ui.Label("Answer", item.transform, "answer " + id).gameObject;
        item.answer1.SetActive(false);
        var button = Item<WriteButton>("Write_button1", item.transform, "Blue");
        (button.ID, button.Blue, button.Orange, button.writeComponent) = (id, Ui.Sprite("Blue"), Ui.Sprite("Orange"), item);
        return item;
    }

    public static void Write(int items)
    {
        var logic = PageScenes.Task("Write", false, out var content, typeof(WriteLogic)).GetComponent<WriteLogic>();
        // Item ids run from 0 to items - 1 in list order.
        for (int i = 0; i < items; i++) logic.writeComponents.Add(WriteItem(content, i));
    }

    /// <summary>An oral summary: a play button a section of the recording, and the items' answers.</summary>
    public static void OralSummary(int sections)
    {
        var logic = PageScenes.Task("OralSummary", false, out var content, typeof(AudioSource), typeof(OralSummaryLogic)).GetComponent<OralSummaryLogic>();
        logic.audioSource = logic.GetComponent<AudioSource>();
        for (int i = 0; i < sections; i++)
        {
            // Clip i, play button i and item i share one index, so ID i on a play button matches
            // sections[i].
            logic.sections.Add(Ui.Clip("Section " + i, 5));
            var play = Item<ButtonPlaySection>("Play " + i, content, "play");
            (play.ID, play.oralSummaryLogic) = (i, logic);
            logic.playSectionButtons.Add(play);
            logic.oralSummaryComponents.Add(WriteItem(content, i));
        }
    }

    /// <summary>A warm up with its main track and the secondary clips of its SA buttons.</summary>
    public static void WarmUp(int clips)
    {
        var logic = PageScenes.Task("WarmUp", false, out var content, typeof(WarmUpLogic)).GetComponent<WarmUpLogic>();
        logic.audioSource = logic.GetComponent<AudioSource>();
        var master = logic.GetComponent<SAMaster>();
        master.mainTrack = Ui.Clip("Main track", 60);
        for (int i = 0; i < clips; i++)
        {
            // Secondary clip i belongs to the SA button with ID i.
            master.audioClipsSA.Add(Ui.Clip("SA " + i, 3));
            var button = Item<SAButton>("SA " + i, content, "Blue");
            (button.ID, button.master, button.Blue, button.Orange) = (i, master, Ui.Sprite("Blue"), Ui.Sprite("Orange"));
        }
    }

    /// <summary>A static display page: groups of hidden text, each opened by its own button.</summary>
    public static void Static(int groups)
    {
        var logic = PageScenes.Task("Static", false, out var content, typeof(AudioSource), typeof(StaticDisplayLogic)).GetComponent<StaticDisplayLogic>();
        logic.audioSource = logic.GetComponent<AudioSource>();
        for (int i = 0; i < groups; i++)
        {
            // The group's node is its own button, holding ShowAndHide, its sprite and the toggle,
            // so a click on it calls ShowHide. The hidden label is added to content as the group's
            // sibling, not as its child.
            var group = Item<ShowAndHide>("Group " + i, content, "blue");
            group.targets.Add(Ui.Label("Hidden", content, "hidden " + i).gameObject);
            // Each hidden text starts off and appears only through its group's ShowHide.
            group.targets[0].SetActive(false);
            var toggle = group.gameObject.AddComponent<OrangeBlueToggleButton>();
            (toggle.bluePen, toggle.orangePen) = (Ui.Sprite("blue"), Ui.Sprite("orange"));
            Ui.OnClick(group.gameObject, group.ShowHide);
            logic.ShowHideComponents.Add(group);
        }
    }
}
