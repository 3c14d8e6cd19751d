/*
 * Builds the gap fill, pairs and table drag-and-drop pages the tests open, each on a PageScenes
 * task page. Each builder wires its logic component to the sound clips, the answer buttons with
 * their sprites, a background that takes outside presses, and solo check and show-correct buttons
 * for every item. The logic's word lists and usage counters are filled in button order, so button
 * i, its word and its counter all share index i. numberOfSlots is set to the number of gaps, pairs
 * or cells built.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The drag-and-drop task pages as their scenes hold them, built on the example's task page
/// (PageScenes.Task): the answers as buttons (pressed through an EventTrigger's pointer down),
/// the gaps, pairs or cells with their solo check and show-correct buttons, and a background that
/// takes presses outside. BookScenes.Open puts a page at build index 6 and goes there with Next.
/// </summary>
public static class DragAndDropPages
{
    /// <summary>
    /// Given to the logics as ValrirexBlue; the gap fill and pairs builders set it, the table
    /// builder does not.
    /// </summary>
    public static readonly Color Blue = new Color(0f, 0.4f, 0.8f);

    /// <summary>A gap fill: sentences (DragAndDropComponent) of one or two gaps, each gap's right
    /// answer an index into Words; Second gives one gap a second accepted answer.</summary>
    public class GapFill
    {
        /// <summary>
        /// A gap's right answer and each button's ID are indices into this array.
        /// </summary>
        public string[] Words;
        /// <summary>
        /// One inner array per sentence, holding the right answer of each of its gaps in order.
        /// </summary>
        public int[][] Sentences;
        /// <summary>
        /// The gap is counted across all sentences from 0; the default -1 matches no gap, so no
        /// extra answer is added.
        /// </summary>
        public (int gap, int answer) Second = (-1, -1);
        /// <summary>
        /// OnlyOne and NoSameInBoth go straight to the logic's flags, and Letters adds a letter
        /// display for every gap.
        /// </summary>
        public bool OnlyOne = true, NoSameInBoth, Letters;

        public void Build()
        {
            var module = PageScenes.Task("DragAndDrop", false, out var content, typeof(DragAndDropLogic));
            var logic = module.GetComponent<DragAndDropLogic>();
            logic.content_Container = content.gameObject;
            logic.Correct = Ui.Clip("Correct");
            logic.Wrong = Ui.Clip("Wrong");
            logic.ValrirexBlue = Blue;
            logic.ThereCanBeOnlyOne = OnlyOne;
            logic.DontAllowSameValuesInBothSlots = NoSameInBoth;
            // The three sprites come back through out arguments straight into the logic's fields.
            logic.Buttons = Answers(content, Words, b => b.dragAndDropLogic = logic, out logic.BlueButton, out logic.SelectedButton, out logic.DisabledButton);
            logic.entries_Container = logic.Buttons[0].transform.parent.gameObject;
            logic.ListWithAllButtons.AddRange(Words);
            // One zero counter per word, running parallel to ListWithAllButtons and Buttons.
            logic.buttonUsageCounter.AddRange(new int[Words.Length]);
            Outside(content).dragAndDropLogic = logic;
            var letters = Letters ? module.AddComponent<DisplayLetterManager>() : null;
            // gap keeps counting across sentences, so for Sentences {{0}, {1, 2}} the gaps are
            // numbered 0, 1 and 2, and numberOfSlots ends at 3.
            int gap = 0;
            foreach (var answers in Sentences)
            {
                var sentence = Ui.Node("Sentence", content, typeof(DragAndDropComponent)).GetComponent<DragAndDropComponent>();
                sentence.dragAndDropLogic = logic;
                logic.dragAndDropComponents.Add(sentence);
                var line = Ui.Node("Line", sentence.transform).transform;
                for (int i = 0; i < answers.Length; i++, gap++)
                {
                    var slot = Ui.Node("Slot" + (i + 1), line, typeof(Image), typeof(DragAndDropSlot)).GetComponent<DragAndDropSlot>();
                    var text = Ui.Label("Text", slot.transform, "");
                    slot.correctID = answers[i];
                    slot.dragAndDropComponent = sentence;
                    // The slots and solo button arrays are indexed by the gap's position i within
                    // its sentence, not by the page-wide gap.
                    sentence.slots[i] = slot.gameObject;
                    // A per-iteration copy for the lambda below, since capturing the loop's i
                    // would give every show-correct button the value i has after the loop.
                    int id = i;
                    // The button passes itself, so MonoCheckPressed receives the pressed button
                    // and its ID i.
                    sentence.soloCheckButtons[i] = SoloCheck(sentence.transform, i, s => sentence.MonoCheckPressed(s));
                    sentence.soloCheckCorrectButtons[i] = ShowCorrect(sentence.transform, () => sentence.SoloShowButtonPressed(id));
                    if (gap == Second.gap)
                    {
                        var second = slot.gameObject.AddComponent<DragAndDropAcceptMultipleAnswers>();
                        second.additionalCorrectAnswer = Second.answer;
                        second.includeMeInShowAll = true;
                    }
                    // Without Letters, letters is null and the rest of the loop body is skipped.
                    if (!Letters) continue;
                    var letter = Ui.Node("Letter", sentence.transform, typeof(TextMeshProUGUI), typeof(LetterDisplay)).GetComponent<LetterDisplay>();
                    letter.mySlot = slot;
                    letter.ChangingText = letter.GetComponent<TMP_Text>();
                    // slotText and display grow together, one entry per gap, so entry n of each
                    // belongs to the same slot.
                    letters.slotText.Add(text);
                    letters.display.Add(letter.ChangingText);
                }
            }
            logic.numberOfSlots = gap;
        }
    }

    /// <summary>Pairs: each block (DragAndDropComponentAlternative1) shows answer i as WordsA[i] in
    /// its first slot and WordsB[i] in its second; Blocks are the blocks' right answers.</summary>
    public static void Pairs(string[] wordsA, string[] wordsB, params int[] blocks)
    {
        var module = PageScenes.Task("DragAndDropPairs", false, out var content, typeof(DragAndDropLogicAlternative1));
        var logic = module.GetComponent<DragAndDropLogicAlternative1>();
        logic.moduleLinks = module.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        logic.content_Container = content.gameObject;
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        logic.ValrirexBlue = Blue;
        var labels = new string[wordsA.Length];
        // Each button shows both halves joined by a space, so "go" and "went" become "go went",
        // while the logic keeps the halves in two parallel lists.
        for (int i = 0; i < labels.Length; i++) labels[i] = wordsA[i] + " " + wordsB[i];
        logic.Buttons = Answers(content, labels, b => b.dropLogicAlternative1 = logic, out logic.BlueButton, out logic.SelectedButton, out logic.DisabledButton);
        logic.ListWithAllButtonsA.AddRange(wordsA);
        logic.ListWithAllButtonsB.AddRange(wordsB);
        logic.buttonUsageCounter.AddRange(new int[labels.Length]);
        // This counts blocks rather than slots, although each block holds two slots.
        logic.numberOfSlots = blocks.Length;
        Outside(content).dragAndDropLogicAlternative1 = logic;
        foreach (var answer in blocks)
        {
            var block = Ui.Node("Pair", content, typeof(DragAndDropComponentAlternative1)).GetComponent<DragAndDropComponentAlternative1>();
            block.dragAndDropLogic = logic;
            logic.dragAndDropComponentAlternative1s.Add(block);
            var line = Ui.Node("Line", block.transform).transform;
            for (int i = 0; i < 2; i++)
            {
                var slot = Ui.Node("Slot" + (i + 1), line, typeof(Image), typeof(DragAndDropSlot)).GetComponent<DragAndDropSlot>();
                Ui.Label("Text", slot.transform, "");
                // Both slots of a block take the block's entry in blocks as their right answer.
                slot.correctID = answer;
                slot.dragAndDropComponentAlternative1 = block;
                block.slots[i] = slot.gameObject;
            }
            // One solo check, with ID 0, and one show-correct toggle serve the whole block.
            block.soloCheckButton = SoloCheck(block.transform, 0, block.MonoCheckPressed);
            block.soloCheckCorrectButton = ShowCorrect(block.transform, block.SoloShowButtonPressed);
        }
    }

    /// <summary>A table of Cells (cell i in column i % columns, its right answer Cells[i]); a word
    /// counts as right in any cell of its own column (word index % columns).</summary>
    public static void Table(int columns, string[] words, params int[] cells)
    {
        var module = PageScenes.Task("DragAndDropTable", false, out var content, typeof(DragAndDropLogicForTable));
        var logic = module.GetComponent<DragAndDropLogicForTable>();
        logic.moduleLinks = module.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        logic.content_Container = content.gameObject;
        logic.Correct = Ui.Clip("Correct");
        logic.Wrong = Ui.Clip("Wrong");
        // A word's column is its index modulo columns, so with 2 columns word 3 falls in column 1
        // and is accepted in any cell of that column.
        logic.numberOfColumns = columns;
        logic.words.AddRange(words);
        logic.Buttons = Answers(content, words, b => b.dragAndDropLogicForTable = logic, out logic.BlueButton, out logic.SelectedButton, out logic.DisabledButton);
        logic.buttonUsageCounter.AddRange(new int[words.Length]);
        logic.numberOfSlots = cells.Length;
        Outside(content).dragAndDropLogicForTable = logic;
        var table = Ui.Node("Table", content).transform;
        foreach (var answer in cells)
        {
            var cell = Ui.Node("Cell", table, typeof(DragAndDropCell)).GetComponent<DragAndDropCell>();
            cell.dragAndDropLogicForTable = logic;
            cell.correctID = answer;
            // The slot is its own child with an EventTrigger, so a press on it reaches SlotClicked
            // through pointer down rather than through a click handler.
            cell.slot = Ui.Node("Slot", cell.transform, typeof(Image), typeof(EventTrigger));
            Ui.Label("Text", cell.slot.transform, "");
            OnPointerDown(cell.slot, cell.SlotClicked);
            cell.soloCheckButton = SoloCheck(cell.transform, 0, cell.MonoCheckPressed);
            cell.soloCheckCorrectButton = ShowCorrect(cell.transform, cell.SoloShowButtonPressed);
            logic.dragAndDropCells.Add(cell);
        }
    }

    // The answer buttons, blue, in "Answers": each a DragAndDropButton whose EventTrigger calls
    // ButtonClicked on pointer down, its text the first child.
    static List<GameObject> Answers(Transform content, string[] texts, System.Action<DragAndDropButton> logicOf,
        out Sprite blue, out Sprite selected, out Sprite disabled)
    {
        // Every button starts with the blue sprite, and all three sprites go back to the caller
        // for its logic's fields.
        blue = Ui.Sprite("AnswerBlue");
        selected = Ui.Sprite("AnswerSelected");
        disabled = Ui.Sprite("AnswerDisabled");
        var entries = Ui.Node("Answers", content).transform;
        var buttons = new List<GameObject>();
        for (int i = 0; i < texts.Length; i++)
        {
            var go = Ui.Node(texts[i], entries, typeof(Image), typeof(DragAndDropButton), typeof(EventTrigger), typeof(HandCursor));
            go.GetComponent<Image>().sprite = blue;
            var button = go.GetComponent<DragAndDropButton>();
            // ID is the index into texts, which matches the logic's word lists and usage counters.
            button.ID = i;
            // Points the button at whichever logic field its page uses, since each logic type has
            // its own field on DragAndDropButton.
            logicOf(button);
            Ui.Label("Text", go.transform, texts[i]);
            OnPointerDown(go, button.ButtonClicked);
            buttons.Add(go);
        }
        return buttons;
    }

    static void OnPointerDown(GameObject go, UnityAction call)
    {
        // A PointerDown entry whose listener ignores the event data and calls the action; it is
        // added to the object's existing EventTrigger, so the object must already have one.
        var entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        entry.callback.AddListener(e => call());
        go.GetComponent<EventTrigger>().triggers.Add(entry);
    }

    // The page's background behind the exercise: a press there is a press outside every slot.
    static DragAndDropClickOutside Outside(Transform content)
    {
        var outside = Ui.Node("Background", content, typeof(Image), typeof(DragAndDropClickOutside));
        // As the first sibling the background sits behind the rest of the content, so answers and
        // slots receive their own presses and only presses elsewhere reach it.
        outside.transform.SetAsFirstSibling();
        return outside.GetComponent<DragAndDropClickOutside>();
    }

    static SoloCheckButton SoloCheck(Transform parent, int id, System.Action<SoloCheckButton> press)
    {
        // ID tells the owner which slot the button checks, and the four sprites are its disabled,
        // available, correct and wrong looks.
        var solo = Ui.Node("SoloCheck", parent, typeof(Image), typeof(SoloCheckButton)).GetComponent<SoloCheckButton>();
        solo.ID = id;
        solo.myImage = solo.GetComponent<Image>();
        solo.Disabled = Ui.Sprite("CheckGray");
        solo.Available = Ui.Sprite("CheckBlue");
        solo.Correct = Ui.Sprite("Correct");
        solo.Wrong = Ui.Sprite("Wrong");
        Ui.OnClick(solo.gameObject, () => press(solo));
        return solo;
    }

    // The show-correct toggle (OrangeBlueToggleButton), hidden until a check finds the item wrong.
    static GameObject ShowCorrect(Transform parent, UnityAction press)
    {
        var show = Ui.Node("ShowCorrect", parent, typeof(Image), typeof(OrangeBlueToggleButton));
        show.GetComponent<OrangeBlueToggleButton>().bluePen = Ui.Sprite("PenBlue");
        show.GetComponent<OrangeBlueToggleButton>().orangePen = Ui.Sprite("PenOrange");
        Ui.OnClick(show, press);
        // Inactive from the start, so presses can reach it only after its owner activates it.
        show.SetActive(false);
        return show;
    }
}
