/*
 * Opens the example's circle page through BookScenes.Open, presses words and buttons, and reads
 * back each row's word colours and its solo check button's look. The tests follow a learner
 * through circling, a solo check, the page-wide Check, and Show All pressed on and then off again.
 * After each step they check three things: that presses on checked or shown rows change nothing,
 * that the last one-shot sound names the result, and that the single-answer flag keeps only one
 * word circled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static BookScenes;
using static ExercisePages;
using static PageScenes;

/// <summary>Circle the word, on the example's circle page loaded through GameMaster.</summary>
public class CircleTests
{
    /// <summary>
    /// Row i is the i-th CircleComponent of the first module logic, cast to CircleLogic, so the
    /// cast throws if the opened page holds another logic.
    /// </summary>
    static CircleComponent Row(int i) => ((CircleLogic)Gm.moduleLogic[0]).circleComponents[i];

    static void Circle(int row, int word) => Engine.Press(Row(row).Slots[word].gameObject);

    // The words' colours, then the sentence's own check button.
    static string Marks(int row) => string.Join(" ", Row(row).Slots.ConvertAll(word =>
    {
        var c = word.GetComponent<Image>().color;
        // A colour equal to clear reads as plain and exact red as red; otherwise a green channel
        // above 0.7 reads as green and anything else as blue, so (0.2, 0.8, 0.2) is green and (0,
        // 0.4, 0.8) is blue.
        return c == Color.clear ? "plain" : c == Color.red ? "red" : c.g > 0.7f ? "green" : "blue";
    })) + " " + Look(Row(row).soloCheckButton);

    [Fact]
    public void LearnerCirclesChecksAndShowsAll()
    {
        Open(() => PageScenes.Circle(false, Exercise));
        var sounds = ((CircleLogic)Gm.moduleLogic[0]).audioSource.playedOneShots;
        Assert.Equal("off", CheckButton());

        Circle(0, 1);
        Circle(1, 0);
        Circle(1, 1);
        Assert.Equal("plain blue CheckBlue", Marks(1));
        Assert.Equal("on", CheckButton());

        Engine.Press(Row(0).soloCheckButton.gameObject);
        Assert.Equal("plain green Correct", Marks(0));
        Assert.Equal("Correct", sounds[^1].name);
        Assert.Equal("on", CheckButton());

        BookHost.Press(Gm.checkButton);
        // The page-wide check turns row 1's circled word red and its check to Wrong, while row 0
        // keeps the green it got from its own check.
        Assert.Equal("plain red Wrong", Marks(1));
        Assert.Equal("Wrong", sounds[^1].name);
        Assert.Equal("on, toggled", CheckButton());
        Circle(1, 0);
        Assert.Equal("plain red Wrong", Marks(1));

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("green plain CheckGray", Marks(1));
        Circle(1, 1);
        Assert.Equal("green plain CheckGray", Marks(1));
        Assert.Equal("off, toggled", CheckButton());

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("plain green Correct", Marks(0));
        Assert.Equal("plain red Wrong", Marks(1));
        Assert.Equal("on, toggled", CheckButton());

        BookHost.Press(Gm.checkButton);
        Circle(1, 0);
        Assert.Equal("blue plain CheckBlue", Marks(1));
        Assert.Equal("on", CheckButton());
        // Show All pressed while Check still flips: Check stays off when its flip ends.
        Engine.Press(Gm.checkButton);
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("off, toggled", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowAllGivesBackAShownCorrection()
    {
        Open(() => PageScenes.Circle(false, Exercise));
        // Gives row 1 a show-correct toggle whose press calls SoloShowCorrectOnly, so the two Show
        // All presses below can be seen to leave the row wrong with its correction still shown in
        // orange.
        Row(1).ShowCorrectButton = Toggle("ShowCorrect", Row(1).transform, t => Row(1).SoloShowCorrectOnly(), false).gameObject;
        Circle(0, 0);
        Circle(1, 1);
        Engine.Press(Row(1).soloCheckButton.gameObject);
        Engine.Press(Row(1).ShowCorrectButton);
        BookHost.Press(Gm.showAllButton);
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("green plain Wrong Orange", Marks(1) + " " + Look(Row(1).ShowCorrectButton.transform));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OnlyOneWordStaysCircledWhenTheExerciseSaysSo()
    {
        var item = new CircleItem("I ___ tea.", 0, "like", "likes", "liking");
        Open(() => PageScenes.Circle(false, item));
        Circle(0, 0);
        Circle(0, 1);
        Engine.Press(Row(0).soloCheckButton.gameObject);
        Assert.Equal("green red plain Wrong", Marks(0));

        Open(() => PageScenes.Circle(false, item));
        ((CircleLogic)Gm.moduleLogic[0]).thereCanBeOnlyOne = true;
        Circle(0, 0);
        Circle(0, 1);
        Assert.Equal("plain blue plain CheckBlue", Marks(0));
        Assert.Empty(Engine.Exceptions);
    }
}
