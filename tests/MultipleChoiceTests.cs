using UnityEngine;
using Xunit;
using static ExercisePages;

/// <summary>Job 7: multiple choice, on a page loaded through GameMaster, answered by option presses.</summary>
public class MultipleChoiceTests
{
    static GameMaster Gm => BookHost.GameMaster;

    static MultipleChoiceLogic Logic => (MultipleChoiceLogic)Gm.moduleLogic[0];

    static void Pick(int question, int option) => Engine.Press(Logic.MultipleChoiceComponents[question].buttons[option].gameObject);

    static string Options(int question) => string.Join(" ", Logic.MultipleChoiceComponents[question].buttons.ConvertAll(b => Look(b)));

    [Fact]
    public void LearnerAnswersChecksAndShowsAll()
    {
        Open(() => MultipleChoice(false, new[] { false, true, false }, new[] { false, false, true }));
        var questions = Logic.MultipleChoiceComponents;
        Assert.Equal("off", CheckButton());

        Pick(0, 1);
        Pick(1, 0);
        Assert.Equal("on", CheckButton());

        Engine.Press(questions[0].soloCheckButton.gameObject);
        Assert.Equal("Option Correct Option", Options(0));
        Assert.Equal("Correct", Look(questions[0].soloCheckButton));
        Assert.Equal("Correct", Gm.audioSource.lastPlayed.name);
        Assert.Equal("on", CheckButton());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("Wrong Option Option", Options(1));
        Assert.Equal("Wrong", Look(questions[1].soloCheckButton));
        Assert.True(questions[1].ShowCorrectButton.activeSelf);
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        Assert.Equal("on, toggled", CheckButton());
        Pick(1, 2);
        Assert.Equal("Wrong Option Option", Options(1));

        Engine.Press(GameObject.Find("Collapse"));
        Assert.False(Logic.entries_Container.activeSelf);
        BookHost.Press(Gm.showAllButton);
        Assert.True(Logic.entries_Container.activeSelf);
        Assert.Equal("Option Option Correct", Options(1));
        Assert.False(questions[1].ShowCorrectButton.activeSelf);
        Pick(1, 1);
        Assert.Equal("Option Option Correct", Options(1));
        Assert.Equal("off, toggled", CheckButton());

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("Option Correct Option", Options(0));
        Assert.Equal("Wrong Option Option", Options(1));
        Assert.True(questions[1].ShowCorrectButton.activeSelf);
        Assert.Equal("on, toggled", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OneAnswerReplacesTheLastUnlessManyAreAllowedAndThenEachMustMatch()
    {
        Open(() => MultipleChoice(false, new[] { false, true, false }));
        Pick(0, 0);
        Pick(0, 1);
        Assert.Equal("Option Selected Option", Options(0));

        Open(() => MultipleChoice(true, new[] { true, true, false }));
        var question = Logic.MultipleChoiceComponents[0];
        Pick(0, 0);
        Engine.Press(question.soloCheckButton.gameObject);
        Assert.Equal("Wrong", Look(question.soloCheckButton));

        Engine.Press(question.soloCheckButton.gameObject);
        Pick(0, 1);
        Assert.Equal("Selected Selected Option", Options(0));
        Engine.Press(question.soloCheckButton.gameObject);
        Assert.Equal("Correct Correct Option", Options(0));
        Assert.Equal("Correct", Look(question.soloCheckButton));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowCorrectAfterAWrongAnswerShowsTheRightOptionAndBack()
    {
        Open(() => MultipleChoice(false, new[] { false, false, true }));
        var question = Logic.MultipleChoiceComponents[0];
        Pick(0, 0);
        Engine.Press(question.soloCheckButton.gameObject);

        Engine.Press(question.ShowCorrectButton);
        Assert.Equal("Option Option Correct", Options(0));
        Assert.Equal("Orange", Look(question.ShowCorrectButton.transform));
        Engine.Press(question.ShowCorrectButton);
        Assert.Equal("Wrong Option Option", Options(0));

        Engine.Press(question.soloCheckButton.gameObject);
        Assert.False(question.ShowCorrectButton.activeSelf);
        Assert.Equal("Selected Option Option", Options(0));
        Assert.Empty(Engine.Exceptions);
    }
}
