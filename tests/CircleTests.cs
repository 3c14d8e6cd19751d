using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ExercisePages;
using static PageScenes;

/// <summary>Job 9: circle the word, on the example's circle page loaded through GameMaster.</summary>
public class CircleTests
{
    static GameMaster Gm => BookHost.GameMaster;

    static CircleLogic Logic => (CircleLogic)Gm.moduleLogic[0];

    static string Marks(int row) => string.Join(" ", Logic.circleComponents[row].Slots.ConvertAll(word =>
    {
        var c = word.GetComponent<Image>().color;
        return c == Color.clear ? "plain" : c == Color.red ? "red" : c.g > 0.7f ? "green" : "blue";
    }));

    static void Circle(int row, int word) => Engine.Press(Logic.circleComponents[row].Slots[word].gameObject);

    [Fact]
    public void LearnerCirclesChecksAndShowsAll()
    {
        Open(() => PageScenes.Circle(false, Exercise));
        var rows = Logic.circleComponents;
        Assert.Equal("off", CheckButton());

        Circle(0, 1);
        Circle(1, 0);
        Circle(1, 1);
        Assert.Equal("plain blue", Marks(1));
        Assert.Equal("on", CheckButton());

        Engine.Press(rows[0].soloCheckButton.gameObject);
        Assert.Equal("plain green", Marks(0));
        Assert.Equal("Correct", Look(rows[0].soloCheckButton));
        Assert.Equal("Correct", Logic.audioSource.playedOneShots[^1].name);
        Assert.Equal("on", CheckButton());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("plain red", Marks(1));
        Assert.Equal("Wrong", Look(rows[1].soloCheckButton));
        Assert.Equal("Wrong", Logic.audioSource.playedOneShots[^1].name);
        Assert.Equal("on, toggled", CheckButton());
        Circle(1, 0);
        Assert.Equal("plain red", Marks(1));

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("green plain", Marks(1));
        Assert.Equal("CheckGray", Look(rows[1].soloCheckButton));
        Assert.Equal("off, toggled", CheckButton());

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("plain green", Marks(0));
        Assert.Equal("plain red", Marks(1));
        Assert.Equal("on, toggled", CheckButton());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("plain blue", Marks(1));
        Circle(1, 0);
        Assert.Equal("blue plain", Marks(1));
        Assert.Equal("on", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OnlyOneWordStaysCircledWhenTheExerciseSaysSo()
    {
        var item = new CircleItem("I ___ tea.", 0, "like", "likes", "liking");
        Open(() => PageScenes.Circle(false, item));
        Circle(0, 0);
        Circle(0, 1);
        Assert.Equal("blue blue plain", Marks(0));
        Engine.Press(Logic.circleComponents[0].soloCheckButton.gameObject);
        Assert.Equal("green red plain", Marks(0));
        Assert.Equal("Wrong", Look(Logic.circleComponents[0].soloCheckButton));

        Open(() => PageScenes.Circle(false, item));
        Logic.thereCanBeOnlyOne = true;
        Circle(0, 0);
        Circle(0, 1);
        Assert.Equal("plain blue plain", Marks(0));
        Assert.Empty(Engine.Exceptions);
    }
}
