/*
 * Opens multiple choice pages, answers them by pressing option buttons and reads each question
 * back as the looks of its options followed by its own check button. Each bool array passed to
 * MultipleChoice makes one question, with true on its correct options, and the first argument
 * allows several answers. Tests move through answering, per-question checks, the page check, Show
 * Correct and Show All, and assert which presses change the marks and which ones are ignored.
 */
using UnityEngine;
using Xunit;
using static BookScenes;
using static ExercisePages;

/// <summary>Multiple choice, on a page loaded through GameMaster, answered by option presses.</summary>
public class MultipleChoiceTests
{
    /// <summary>
    /// The cast and index read the first module logic, so this works only after Open has loaded a
    /// multiple choice page.
    /// </summary>
    static MultipleChoiceComponent Question(int q) => ((MultipleChoiceLogic)Gm.moduleLogic[0]).MultipleChoiceComponents[q];

    static void Pick(int q, int option) => Engine.Press(Question(q).buttons[option].gameObject);

    static void SoloCheck(int q) => Engine.Press(Question(q).soloCheckButton.gameObject);

    // The options, then the question's own check button.
    static string Marks(int q) => string.Join(" ", Question(q).buttons.ConvertAll(b => Look(b))) + " " + Look(Question(q).soloCheckButton);

    [Fact]
    public void LearnerAnswersChecksAndShowsAll()
    {
        Open(() => MultipleChoice(false, new[] { false, true, false }, new[] { false, false, true }));
        Assert.Equal("off", CheckButton());

        // Question 0 gets its correct option 1, and question 1 gets option 0 while its correct
        // option is 2.
        Pick(0, 1);
        Pick(1, 0);
        Assert.Equal("on", CheckButton());

        // A solo check grades question 0 only: its chosen option and check button read Correct,
        // "Correct" plays, and the page check stays on because question 1 is still unchecked.
        SoloCheck(0);
        Assert.Equal("Option Correct Option Correct", Marks(0));
        Assert.Equal("Correct", Gm.audioSource.lastPlayed.name);
        Assert.Equal("on", CheckButton());

        // The page check grades question 1: option 0 and its check button read Wrong, and Show
        // Correct appears; a later pick does not change the checked answer.
        BookHost.Press(Gm.checkButton);
        Assert.Equal("Wrong Option Option Wrong", Marks(1));
        Assert.True(Question(1).ShowCorrectButton.activeSelf);
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        Assert.Equal("on, toggled", CheckButton());
        Pick(1, 2);
        Assert.Equal("Wrong Option Option Wrong", Marks(1));

        // The learner folds the questions away; Show All unfolds them.
        Engine.Press(GameObject.Find("Collapse"));
        Assert.False(Question(1).gameObject.activeInHierarchy);
        BookHost.Press(Gm.showAllButton);
        Assert.True(Question(1).gameObject.activeInHierarchy);
        // While Show All is held, only the right option 2 reads Correct, the check button is gray,
        // Show Correct is hidden, picks are ignored, and the page check turns off.
        Assert.Equal("Option Option Correct CheckGray", Marks(1));
        Assert.False(Question(1).ShowCorrectButton.activeSelf);
        Pick(1, 1);
        Assert.Equal("Option Option Correct CheckGray", Marks(1));
        Assert.Equal("off, toggled", CheckButton());

        BookHost.Press(Gm.showAllButton);
        // Releasing Show All brings back each question's checked look and its Show Correct button.
        Assert.Equal("Option Correct Option Correct", Marks(0));
        Assert.Equal("Wrong Option Option Wrong", Marks(1));
        Assert.True(Question(1).ShowCorrectButton.activeSelf);
        Assert.Equal("on, toggled", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OneAnswerReplacesTheLastUnlessManyAreAllowedAndThenEachMustMatch()
    {
        Open(() => MultipleChoice(false, new[] { false, true, false }));
        Pick(0, 0);
        Pick(0, 1);
        // With one answer allowed, the pick of option 1 replaces option 0; the blue check button
        // means answered but not yet checked.
        Assert.Equal("Option Selected Option CheckBlue", Marks(0));

        Open(() => MultipleChoice(true, new[] { true, true, false }));
        Pick(0, 0);
        SoloCheck(0);
        // Options 0 and 1 are both correct, so choosing only 0 marks that option Correct but the
        // question Wrong.
        Assert.Equal("Correct Option Option Wrong", Marks(0));
        // A second solo check undoes the check but keeps option 0 chosen, so adding option 1 and
        // checking again marks both options and the question correct.
        SoloCheck(0);
        Pick(0, 1);
        SoloCheck(0);
        Assert.Equal("Correct Correct Option Correct", Marks(0));
        // A checked question keeps its answers.
        Pick(0, 2);
        Assert.Equal("Correct Correct Option Correct", Marks(0));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowCorrectAfterAWrongAnswerShowsTheRightOptionAndBack()
    {
        Open(() => MultipleChoice(false, new[] { false, false, true }, new[] { true, false, false }));
        // Question 0 is answered wrongly with option 0 and then checked; question 1 gets its
        // correct option 0 but stays unchecked, so Show All can be held and released over it.
        Pick(0, 0);
        Pick(1, 0);
        SoloCheck(0);

        Engine.Press(Question(0).ShowCorrectButton);
        // Show Correct puts the right option 2 beside the wrong check mark and turns its button
        // orange; a second press restores the learner's wrong answer.
        Assert.Equal("Option Option Correct Wrong", Marks(0));
        Assert.Equal("Orange", Look(Question(0).ShowCorrectButton.transform));
        // Show All pressed and released (the other answer left unchecked) gives the shown correction
        // back, its toggle still on.
        BookHost.Press(Gm.showAllButton);
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("Option Option Correct Wrong Orange", Marks(0) + " " + Look(Question(0).ShowCorrectButton.transform));
        Engine.Press(Question(0).ShowCorrectButton);
        Assert.Equal("Wrong Option Option Wrong", Marks(0));

        SoloCheck(0);
        // A further solo check undoes the check: Show Correct is hidden and option 0 goes back to
        // Selected with a blue check button.
        Assert.False(Question(0).ShowCorrectButton.activeSelf);
        Assert.Equal("Selected Option Option CheckBlue", Marks(0));
        Assert.Empty(Engine.Exceptions);
    }
}
