using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Task pages for the match, multiple choice, true or false and cross-off tests, laid out as
/// PageScenes lays out the circle page and wired as the scene's inspector would wire them.
/// </summary>
public static class ExercisePages
{
    public static GameMaster Gm => BookHost.GameMaster;

    /// <summary>The toolbar Check button as the learner sees it: "on" or "off", and ", toggled".</summary>
    public static string CheckButton()
    {
        var check = Gm.checkButton.GetComponent<MyUIToggle>();
        return (check.isActive ? "on" : "off") + (check.isToggled ? ", toggled" : "");
    }

    /// <summary>The name of the sprite an item's Image shows.</summary>
    public static string Look(Component item) => item.GetComponent<Image>().sprite.name;

    static T Module<T>(string name, out ShowMoreGrammarReferenceVideoLinks links, out Transform content) where T : Component
    {
        var module = PageScenes.Task(name, false, out content, typeof(T), typeof(AudioSource));
        links = module.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        return module.GetComponent<T>();
    }

    // A T on an Image showing the named sprite.
    static T Part<T>(string name, Transform parent, string sprite) where T : Component
    {
        var image = Ui.Img(name, parent);
        image.sprite = Ui.Sprite(sprite);
        return image.gameObject.AddComponent<T>();
    }

    // The blue/orange toggle (show correct, write): its pointer down flips it, its click calls onClick.
    public static OrangeBlueToggleButton Toggle(string name, Transform parent, Action<OrangeBlueToggleButton> onClick, bool active)
    {
        var toggle = Part<OrangeBlueToggleButton>(name, parent, "Blue");
        toggle.bluePen = toggle.GetComponent<Image>().sprite;
        toggle.orangePen = Ui.Sprite("Orange");
        Ui.OnClick(toggle.gameObject, () => onClick(toggle));
        toggle.gameObject.SetActive(active);
        return toggle;
    }

    /// <summary>Match: pairs sender i with receiver i, senders on the left, receivers on the right;
    /// each sender's own check button sits in the "Checks" column.</summary>
    public static void Match(int pairs)
    {
        var logic = Module<MatchLogic>("Match", out var links, out var content);
        logic.moduleLinks = links;
        logic.audioSource = logic.GetComponent<AudioSource>();
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        logic.CanvasTransform = logic.transform.root;
        logic.content_Container = Ui.Node("Exercise", content);
        logic.entries_Container = Ui.Node("Entries", logic.content_Container.transform);
        logic.LineContainer = Ui.Node("Lines", logic.entries_Container.transform).transform;
        logic.ShowAllLinesContainer = Ui.Node("ShowAllLines", logic.entries_Container.transform).transform;
        logic.DrawLinePrefab = Engine.Prefab(() =>
        {
            var line = Ui.Img("Line", null);
            // Grows from its start (pivot); a second segment parented to it keeps its place.
            line.rectTransform.anchorMin = line.rectTransform.anchorMax = line.rectTransform.pivot = new Vector2(0, 0.5f);
            line.color = Color.black;
            return line.gameObject;
        });
        var checks = Ui.Node("Checks", logic.content_Container.transform).transform;
        for (int i = 0; i < pairs; i++)
        {
            var sender = Dot(logic, false, i);
            sender.soloCheckButton = PageScenes.SoloCheck(checks);
            Ui.OnClick(sender.soloCheckButton.gameObject, () => sender.SoloCheckPressed1(true));
            logic.Senders.Add(sender);
            logic.Receivers.Add(Dot(logic, true, i));
        }
    }

    // A dot with its highlight (child 0, which takes no pointer).
    static MatchDot Dot(MatchLogic logic, bool receiver, int id)
    {
        var dot = Part<MatchDot>((receiver ? "Receiver" : "Sender") + id, logic.entries_Container.transform, "Dot");
        var rt = (RectTransform)dot.transform;
        rt.anchorMin = rt.anchorMax = Vector2.one / 2;
        rt.sizeDelta = Vector2.one * 20;
        rt.anchoredPosition = new Vector2(receiver ? 300 : -300, -100 * id);
        Ui.Img("Highlight", dot.transform).raycastTarget = false;
        dot.matchLogic = logic;
        dot.isReceiver = receiver;
        dot.ID = id;
        return dot;
    }

    /// <summary>Multiple choice: one question per array, its options right where true. A "Collapse"
    /// button folds the questions away (HideShowAndMoveComponents).</summary>
    public static void MultipleChoice(bool multipleAnswers, params bool[][] questions)
    {
        var logic = Module<MultipleChoiceLogic>("MultipleChoice", out _, out var content);
        logic.allowMultipleAnswers = multipleAnswers;
        logic.audioSource = logic.GetComponent<AudioSource>();
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        logic.content_Container = Ui.Node("Exercise", content);
        logic.entries_Container = Ui.Node("Questions", logic.content_Container.transform);
        var collapse = Part<HideShowAndMoveComponents>("Collapse", logic.content_Container.transform, "Arrow");
        collapse.componentsToHide.Add(logic.entries_Container);
        Ui.OnClick(collapse.gameObject, collapse.CompressExpand);
        logic.hideShowAndMoveComponents = collapse;
        for (int q = 0; q < questions.Length; q++)
        {
            var row = Ui.Add<MultipleChoiceComponent>("Question" + q, logic.entries_Container.transform);
            row.multipleChoiceLogic = logic;
            for (int i = 0; i < questions[q].Length; i++)
            {
                var option = Part<FourStateMultipleChoicesButton>("Option" + i, row.transform, "Option");
                option.ID = i;
                option.defaultIcon = option.GetComponent<Image>().sprite;
                option.selected = Ui.Sprite("Selected");
                option.correct = Ui.Sprite("Correct");
                option.wrong = Ui.Sprite("Wrong");
                option.myRenderer = option.GetComponent<CanvasRenderer>();
                option.multipleChoiceLogic = logic;
                option.multipleChoiceComponent = row;
                row.buttons.Add(option);
                row.isCorrect.Add(questions[q][i]);
            }
            row.soloCheckButton = PageScenes.SoloCheck(row.transform);
            Ui.OnClick(row.soloCheckButton.gameObject, () => row.SoloCheckPressed(row.soloCheckButton));
            row.ShowCorrectButton = Toggle("ShowCorrect", row.transform, row.SoloShowCorrectPressed, false).gameObject;
            logic.MultipleChoiceComponents.Add(row);
        }
    }

    /// <summary>True or false: one statement per value. A false statement has its correction, shown
    /// by its "ShowCorrect" toggle.</summary>
    public static void TrueOrFalse(params bool[] statements)
    {
        var logic = Module<TrueOrFalseLogic>("TrueOrFalse", out var links, out var content);
        logic.moduleLinks = links;
        logic.audioSource = logic.GetComponent<AudioSource>();
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        logic.content_Container = Ui.Node("Exercise", content);
        for (int i = 0; i < statements.Length; i++)
        {
            var row = Ui.Add<TrueOrFalseComponent>("Statement" + i, logic.content_Container.transform);
            row.trueOrFalseLogic = logic;
            row.isTrue = statements[i];
            row.TrueButton = Answer("True", row);
            row.FalseButton = Answer("False", row);
            row.soloCheckButton = PageScenes.SoloCheck(row.transform);
            Ui.OnClick(row.soloCheckButton.gameObject, row.CheckButtonPressed);
            if (!row.isTrue)
            {
                row.ShowCorrect = Toggle("ShowCorrect", row.transform, t => row.ShowCorrectButtonPressed(), false);
                var correction = Ui.Label("Correction", row.transform, "The right sentence").gameObject;
                correction.SetActive(false);
                row.ShowCorrect.gameObject.AddComponent<ShowAndHide>().targets.Add(correction);
            }
            logic.trueOrFalseComponents.Add(row);
        }
    }

    static GameObject Answer(string name, TrueOrFalseComponent row)
    {
        var button = Part<FourStateTrueOrFalseButton>(name, row.transform, "Answer");
        button.defaultIcon = button.GetComponent<Image>().sprite;
        button.selected = Ui.Sprite("Selected");
        button.correct = Ui.Sprite("Correct");
        button.wrong = Ui.Sprite("Wrong");
        button.trueOrFalseComponent = row;
        return button.gameObject;
    }

    /// <summary>Cross off: items whose line and right word the learner's write button shows.</summary>
    public static void CrossOff(int items)
    {
        var logic = Module<CrossOffLogic>("CrossOff", out var links, out var content);
        logic.moduleLinks = links;
        logic.audioSource = logic.GetComponent<AudioSource>();
        var exercise = Ui.Node("Exercise", content).transform;
        for (int i = 0; i < items; i++)
        {
            var item = Ui.Add<CrossOffComponent>("Item" + i, exercise);
            item.Granite = Color.grey;
            item.CrossOffLine = Ui.Img("Line", item.transform);
            item.CrossOffLine.color = Color.clear;
            item.CorrectText = Ui.Label("Word", item.transform, "word");
            item.CorrectText.color = Color.clear;
            item.writeButton = Toggle("Write", item.transform, t => item.WriteButtonPressed(), true);
            logic.CrossOffComponents.Add(item);
        }
    }
}
