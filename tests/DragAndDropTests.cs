using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The drag-and-drop gap fill, pairs and table on a page GameMaster loaded, in the
/// tap-tap and the drag mode of the "TapTap" setting, with the toolbar's Check and Show All.
/// </summary>
public class DragAndDropTests : System.IDisposable
{
    static GameMaster Gm => BookHost.GameMaster;
    bool tap = true;

    public void Dispose() => PlayerPrefs.SetInt("TapTap", 0);

    // The learner takes an answer (or a placed one) to a place: two presses in tap-tap mode; in drag
    // mode a press, the pointer moved over the place, released.
    void Take(GameObject from, GameObject to)
    {
        Engine.PointerEnter(from);
        if (tap) Engine.Press(from); else Engine.PointerDown(from);
        Engine.PointerEnter(to);
        if (tap) Engine.Press(to); else Engine.PointerUp(from);
        Engine.Run(0.1f);
    }

    static GameObject Outside => Object.FindObjectOfType<DragAndDropClickOutside>().gameObject;

    static string Texts(IEnumerable<GameObject> places) => string.Join(" | ", places.Select(p =>
    {
        var t = p.GetComponentInChildren<TMP_Text>();
        return t.text == "" ? "_" : t.text + (t.color == Color.red ? " red" : t.color.g > 0.5f ? " green" : "");
    }));

    static string Answers(List<GameObject> buttons) =>
        string.Join(" ", buttons.Select(b => b.GetComponent<Image>().sprite.name == "AnswerDisabled" ? $"({b.name})" : b.name));

    static string Sprites(IEnumerable<SoloCheckButton> solos) => string.Join(" ", solos.Select(s => s.myImage.sprite.name));

    static bool Locked(IEnumerable<GameObject> places) => places.All(p => !p.GetComponent<Image>().raycastTarget);

    static string Played => Gm.audioSource.lastPlayed.name;

    static bool On(GameObject button) => button.GetComponent<IInteractiveButton>().isActive();

    static List<GameObject> Gaps(DragAndDropLogic logic) => logic.dragAndDropComponents.SelectMany(c => c.slots.Where(s => s != null)).ToList();

    // The toolbar's Check marks each place right or wrong (the places' solo checks too) and plays the
    // wrong sound; Show All shows the right answers, locks the places and greys every answer, and
    // releasing it brings back the learner's answers, checked as they were.
    static void CheckAndShowAll(List<GameObject> places, List<GameObject> answers, IEnumerable<SoloCheckButton> solos,
        string marked, string sprites, string shown)
    {
        var placed = Answers(answers);
        BookHost.Press(Gm.checkButton);
        Assert.Equal(marked, Texts(places));
        Assert.Equal(sprites, Sprites(solos));
        Assert.Equal("Wrong", Played);

        BookHost.Press(Gm.showAllButton);
        Assert.Equal(shown, Texts(places));
        Assert.True(Locked(places));
        Assert.DoesNotContain(answers, a => a.GetComponent<DragAndDropButton>().isEnabled);
        Assert.False(On(Gm.checkButton));

        BookHost.Press(Gm.showAllButton);
        Assert.Equal(marked, Texts(places));
        Assert.Equal(placed, Answers(answers));
        Assert.True(On(Gm.checkButton));
        Assert.Empty(Engine.Exceptions);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void GapFill(bool tapTap)
    {
        tap = tapTap;
        var page = new DragAndDropPages.GapFill { Words = new[] { "am", "is", "are", "was" }, Second = (1, 3),
            Sentences = new[] { new[] { 0 }, new[] { 1 }, new[] { 2 }, new[] { 3 } } };
        var logic = (DragAndDropLogic)BookScenes.Open(page.Build, tapTap);
        Assert.Equal(tapTap, logic.isTapTap);
        var gaps = Gaps(logic);
        var answers = logic.Buttons;
        var solos = logic.dragAndDropComponents.Select(c => c.soloCheckButtons[0]).ToList();

        Take(answers[2], gaps[0]);
        Take(answers[3], gaps[1]);
        Take(answers[0], gaps[3]);
        Take(gaps[0], gaps[2]);
        Take(gaps[3], Outside);
        Assert.Equal("_ | was | are | _", Texts(gaps));
        Take(answers[1], gaps[0]);
        Assert.Equal("is | was | are | _", Texts(gaps));
        Assert.Equal("am (is) (are) (was)", Answers(answers));
        Assert.True(On(Gm.checkButton));

        Engine.Press(solos[2].gameObject);
        Assert.Equal("are green", Texts(gaps.Skip(2).Take(1)));
        Assert.Equal("Correct", Played);

        CheckAndShowAll(gaps, answers, solos, "is red | was green | are green | _", "Wrong Correct Correct CheckGray",
            "am green | is / was green | are green | was green");
        var showCorrect = logic.dragAndDropComponents[0].soloCheckCorrectButtons[0];
        Engine.Press(showCorrect);
        Assert.Equal("am green", Texts(gaps.Take(1)));
        Engine.Press(showCorrect);
        Assert.Equal("is red", Texts(gaps.Take(1)));
        Assert.Empty(Engine.Exceptions);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void Pairs(bool tapTap)
    {
        tap = tapTap;
        var logic = (DragAndDropLogicAlternative1)BookScenes.Open(() =>
            DragAndDropPages.Pairs(new[] { "cat", "dog", "cow" }, new[] { "kitten", "puppy", "calf" }, 0, 1, 2), tapTap);
        Assert.Equal(tapTap, logic.isTapTap);
        var pairs = logic.dragAndDropComponentAlternative1s;
        var slots = pairs.SelectMany(p => p.slots).ToList();
        var answers = logic.Buttons;

        Take(answers[2], pairs[0].slots[0]);
        Take(answers[1], pairs[1].slots[0]);
        Take(pairs[0].slots[0], pairs[2].slots[0]);
        Take(pairs[1].slots[0], Outside);
        Assert.Equal("_ | _ | _ | _ | cow | calf", Texts(slots));
        Take(answers[1], pairs[0].slots[1]);
        Assert.Equal("dog | puppy | _ | _ | cow | calf", Texts(slots));
        Assert.Equal("cat kitten (dog puppy) (cow calf)", Answers(answers));

        Engine.Press(pairs[2].soloCheckButton.gameObject);
        Assert.Equal("cow green | calf green", Texts(pairs[2].slots));
        Assert.Equal("Correct", Played);

        CheckAndShowAll(slots, answers, pairs.Select(p => p.soloCheckButton), "dog red | puppy red | _ | _ | cow green | calf green",
            "Wrong CheckGray Correct", "cat green | kitten green | dog green | puppy green | cow green | calf green");
    }

    // A checked pair shows each slot's own final form, and a pair with no show-correct button is
    // checked with the others by the page's Check.
    [Fact]
    public void APairShowsItsOwnFormsAndOneWithoutShowCorrectIsChecked()
    {
        var logic = (DragAndDropLogicAlternative1)BookScenes.Open(() =>
            DragAndDropPages.Pairs(new[] { "cat", "dog", "cow" }, new[] { "kitten", "puppy", "calf" }, 0, 1), true);
        var pairs = logic.dragAndDropComponentAlternative1s;
        pairs[0].slots[0].GetComponent<DragAndDropSlot>().finalForm = "cats";
        pairs[0].slots[1].GetComponent<DragAndDropSlot>().finalForm = "kittens";
        pairs[1].soloCheckCorrectButton = null;
        Take(logic.Buttons[0], pairs[0].slots[0]);
        Take(logic.Buttons[2], pairs[1].slots[0]);

        Engine.Press(pairs[0].soloCheckButton.gameObject);
        Assert.Equal("cats green | kittens green", Texts(pairs[0].slots));
        BookHost.Press(Gm.checkButton);
        Assert.Equal("cow red | calf red", Texts(pairs[1].slots));
        Assert.Equal("Correct Wrong", Sprites(pairs.Select(p => p.soloCheckButton)));
        Assert.Empty(Engine.Exceptions);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void Table(bool tapTap)
    {
        tap = tapTap;
        var logic = (DragAndDropLogicForTable)BookScenes.Open(() =>
            DragAndDropPages.Table(2, new[] { "apple", "water", "book", "milk" }, 0, 1, 2, 3), tapTap);
        Assert.Equal(tapTap, logic.isTapTap);
        var cells = logic.dragAndDropCells.Select(c => c.slot).ToList();
        var answers = logic.Buttons;

        Take(answers[2], cells[0]);
        Take(answers[0], cells[1]);
        Take(answers[3], cells[2]);
        Take(cells[2], cells[3]);
        Take(cells[1], Outside);
        Assert.Equal("book | _ | _ | milk", Texts(cells));
        Take(answers[1], cells[2]);
        Assert.Equal("book | _ | water | milk", Texts(cells));
        Assert.Equal("apple (water) (book) (milk)", Answers(answers));

        Engine.Press(logic.dragAndDropCells[3].soloCheckButton.gameObject);
        Assert.Equal("milk green", Texts(cells.Skip(3)));
        Assert.Equal("Correct", Played);

        CheckAndShowAll(cells, answers, logic.dragAndDropCells.Select(c => c.soloCheckButton), "book green | _ | water red | milk green",
            "Correct CheckGray Wrong Correct", "apple green | water green | book green | milk green");
    }

    // The table reports its own module type, so restoring the default settings finds its logic and
    // puts it back to tap-tap.
    [Fact]
    public void RestoringDefaultSettingsPutsATablePageBackToTapTap()
    {
        var logic = (DragAndDropLogicForTable)BookScenes.Open(() => DragAndDropPages.Table(2, new[] { "apple", "water" }, 0, 1), false);
        Assert.False(logic.isTapTap);

        BookHost.Press(GameObject.Find("Settings"));
        BookHost.Press(GameObject.Find("RestoreDefaults"));

        Assert.True(logic.isTapTap);
        Assert.Equal(0, PlayerPrefs.GetInt("TapTap"));
        Assert.Empty(Engine.Exceptions);
    }

    // In drag mode only a placed answer is picked up, and one taken off the page is gone: a press on
    // an empty cell or a drag from an empty pair leaves the page as it was, still scrolling; a pair
    // taken off by its second slot is emptied whole; taking the last answer off turns Check off, as
    // clearing it does in tap-tap mode.
    [Fact]
    public void InDragModeOnlyPlacedAnswersArePickedUpAndTheLastOneTakenOffTurnsCheckOff()
    {
        tap = false;
        bool Scrolls(ShowMoreGrammarReferenceVideoLinks links) =>
            links.ScrollAreaRect.GetChild(0).GetComponent<ScrollRect>().GetType() == typeof(ScrollRect);
        var table = (DragAndDropLogicForTable)BookScenes.Open(() => DragAndDropPages.Table(2, new[] { "apple", "water" }, 0, 1), false);
        var cell = table.dragAndDropCells[0].slot;
        Take(cell, cell);
        Assert.Equal("_ | _", Texts(table.dragAndDropCells.Select(c => c.slot)));
        Assert.True(Scrolls(table.moduleLinks));
        Assert.Empty(Engine.Exceptions);

        var pairs = (DragAndDropLogicAlternative1)BookScenes.Open(() =>
            DragAndDropPages.Pairs(new[] { "cat", "dog" }, new[] { "kitten", "puppy" }, 0, 1), false);
        var blocks = pairs.dragAndDropComponentAlternative1s;
        Take(blocks[0].slots[0], Outside);
        Take(pairs.Buttons[0], blocks[0].slots[0]);
        Assert.True(On(Gm.checkButton));
        Take(blocks[0].slots[1], Outside);
        Take(blocks[0].slots[0], blocks[1].slots[0]);
        Assert.Equal("_ | _ | _ | _", Texts(blocks.SelectMany(b => b.slots)));
        Assert.Equal("cat kitten dog puppy", Answers(pairs.Buttons));
        Assert.False(On(Gm.checkButton));
        Assert.True(Scrolls(pairs.moduleLinks));
        Assert.Empty(Engine.Exceptions);

        var gapFill = (DragAndDropLogic)BookScenes.Open(new DragAndDropPages.GapFill { Words = new[] { "is" }, Sentences = new[] { new[] { 0 } } }.Build, false);
        Take(gapFill.Buttons[0], Gaps(gapFill)[0]);
        Take(Gaps(gapFill)[0], Outside);
        Assert.Equal("_", Texts(Gaps(gapFill)));
        Assert.False(On(Gm.checkButton));
        Assert.Empty(Engine.Exceptions);
    }

    // An answer dropped on a checked gap (the page's Check on) is new and unchecked: the gap turns
    // blue with its own check ready, the page's Check is no longer on, and the gap's check marks it.
    [Fact]
    public void AnAnswerReplacedInACheckedGapIsUnchecked()
    {
        tap = false;
        var page = new DragAndDropPages.GapFill { Words = new[] { "am", "is" }, Sentences = new[] { new[] { 0 } } };
        var logic = (DragAndDropLogic)BookScenes.Open(page.Build, false);
        var solo = logic.dragAndDropComponents[0].soloCheckButtons[0];
        Take(logic.Buttons[1], Gaps(logic)[0]);
        BookHost.Press(Gm.checkButton);
        Assert.Equal("is red", Texts(Gaps(logic)));

        Take(logic.Buttons[0], Gaps(logic)[0]);
        Assert.Equal("am CheckBlue", Texts(Gaps(logic)) + " " + Sprites(new[] { solo }));
        Assert.False(Gm.checkButton.GetComponent<IInteractiveButton>().isToggleOn());
        Engine.Press(solo.gameObject);
        Assert.Equal("am green", Texts(Gaps(logic)));
        Assert.Empty(Engine.Exceptions);
    }

    // With DontAllowSameValuesInBothSlots an answer already in one gap of a sentence is refused in
    // the other, whether it comes from the answers or is moved from another sentence: the gap that
    // holds it shakes.
    [Fact]
    public void TheSameAnswerInBothGapsOfASentenceShakesTheOtherGap()
    {
        var page = new DragAndDropPages.GapFill { Words = new[] { "is", "are" }, OnlyOne = false, NoSameInBoth = true,
            Sentences = new[] { new[] { 0, 1 }, new[] { 1, 0 } } };
        var logic = (DragAndDropLogic)BookScenes.Open(page.Build, true);
        var gaps = Gaps(logic);
        var holder = gaps[1].transform.GetChild(0);

        Take(logic.Buttons[0], gaps[1]);
        Take(logic.Buttons[0], gaps[0]);
        Assert.Equal("_ | is | _ | _", Texts(gaps));
        Assert.True(holder.localPosition.y > 0);

        Engine.Run(1f);
        Take(logic.Buttons[0], gaps[2]);
        Take(gaps[2], gaps[0]);
        Assert.Equal("_ | is | is | _", Texts(gaps));
        Assert.True(holder.localPosition.y > 0);
        Assert.Empty(Engine.Exceptions);
    }

    // An answer that may be used in several gaps greys only when used in as many gaps as the page
    // has (numberOfSlots), stays grey through Show All, and a use comes back when a gap is cleared,
    // by pressing outside or by picking another answer while the gap is selected.
    [Fact]
    public void AnAnswerUsedInEveryGapGreysUntilOneUseIsCleared()
    {
        var page = new DragAndDropPages.GapFill { Words = new[] { "is", "are" }, OnlyOne = false,
            Sentences = new[] { new[] { 0 }, new[] { 0 }, new[] { 1 } } };
        var logic = (DragAndDropLogic)BookScenes.Open(page.Build, true);
        var gaps = Gaps(logic);

        Take(logic.Buttons[0], gaps[0]);
        Take(logic.Buttons[0], gaps[1]);
        Take(gaps[1], logic.Buttons[1]);
        Assert.Equal("is | _ | _", Texts(gaps));
        Take(logic.Buttons[0], gaps[1]);
        Assert.Equal("is are", Answers(logic.Buttons));
        Take(logic.Buttons[0], gaps[2]);
        Assert.Equal("(is) are", Answers(logic.Buttons));

        BookHost.Press(Gm.showAllButton);
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("(is) are", Answers(logic.Buttons));

        Take(gaps[2], Outside);
        Assert.Equal("is | is | _", Texts(gaps));
        Assert.Equal("is are", Answers(logic.Buttons));
        Assert.Empty(Engine.Exceptions);
    }

    // A gap's letter (LetterDisplay, kept by DisplayLetterManager) shows the letter of the answer in
    // the gap, the right answer's letter while it is shown in green, and nothing for an empty gap.
    [Fact]
    public void AGapsLetterFollowsItsAnswer()
    {
        var page = new DragAndDropPages.GapFill { Words = new[] { "am", "is", "are" }, Letters = true,
            Sentences = new[] { new[] { 0 }, new[] { 1 } } };
        var logic = (DragAndDropLogic)BookScenes.Open(page.Build, true);
        var letters = logic.GetComponent<DisplayLetterManager>().display;
        string Letters() => string.Join(" ", letters.Select(l => l.text == "" ? "_" : l.text));

        Take(logic.Buttons[2], Gaps(logic)[0]);
        Assert.Equal("C _", Letters());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("C _", Letters());
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("A B", Letters());
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("C _", Letters());
        Assert.Empty(Engine.Exceptions);
    }
}
