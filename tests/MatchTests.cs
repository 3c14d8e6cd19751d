/*
 * Opens Match pages and drives them with dot presses, then checks the line each link draws, each
 * sender's check button and line colour, the sounds played, and the page-wide check and Show All
 * buttons. Link presses a sender and then a receiver, then runs half a second of engine time
 * before any assertion. Marks reduces a sender to its check button's look plus a colour name.
 * Logic casts the first module logic to MatchLogic, so each test opens a Match page before using
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static BookScenes;
using static ExercisePages;

/// <summary>Match, on a page loaded through GameMaster, linked by dot presses.</summary>
public class MatchTests
{
    static MatchLogic Logic => (MatchLogic)Gm.moduleLogic[0];

    static void Link(int sender, int receiver)
    {
        Engine.Press(Logic.Senders[sender].gameObject);
        Engine.Press(Logic.Receivers[receiver].gameObject);
        Engine.Run(0.5f);
    }

    // The sender's own check button and the colour of its line.
    static string Marks(int sender)
    {
        var dot = Logic.Senders[sender];
        // A sender with no line gets Color.clear, so Marks reports "none"; a colour other than
        // black, red or the exercise green is also reported as "none".
        var colour = dot.lineConnected ? dot.lineConnected.GetComponent<Image>().color : Color.clear;
        return $"{Look(dot.soloCheckButton)} {(colour == Color.black ? "black" : colour == Color.red ? "red" : colour == Logic.ValrirexGreen ? "green" : "none")}";
    }

    [Fact]
    public void ALinkWithAnObstacleInTheWayBendsAroundIt()
    {
        Open(() => Match(1));
        var obstacle = new GameObject("Obstacle", typeof(RectTransform), typeof(BoxCollider2D));
        obstacle.transform.SetParent(Logic.entries_Container.transform, false);
        obstacle.GetComponent<BoxCollider2D>().size = Vector2.one * 40;

        // The obstacle is a 40-unit box collider placed in the same container as the entries, in
        // the way of the link from sender 0 to receiver 0.
        Link(0, 0);

        Transform second = Logic.Lines[0].transform.GetChild(0);
        // The line bends through a "dadot" placed at anchored (-48, -20), its second child sits on
        // that point, and the line itself has a nonzero z rotation.
        Assert.Equal("(-48.00, -20.00)", ((RectTransform)GameObject.Find("dadot").transform).anchoredPosition.ToString());
        Assert.True(second.position == GameObject.Find("dadot").transform.position);
        Assert.NotEqual(0f, Logic.Lines[0].transform.localEulerAngles.z);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void LearnerLinksChecksAndShowsAll()
    {
        Open(() => Match(3));
        Assert.Equal("off", CheckButton());

        Link(0, 0);
        Link(1, 2);
        // Two links exist but none is checked yet: sender 1 shows a blue check button and a black
        // line, and the page check button turns on.
        Assert.Equal("CheckBlue black", Marks(1));
        Assert.Equal("on", CheckButton());

        // Checking sender 0 alone turns it green and plays "Correct" on the logic's own audio
        // source, while the page check button stays on.
        Engine.Press(Logic.Senders[0].soloCheckButton.gameObject);
        Assert.Equal("Correct green", Marks(0));
        Assert.Equal("Correct", Logic.audioSource.playedOneShots[0].name);
        Assert.Equal("on", CheckButton());

        // The page check marks the 1-to-2 link wrong and red, leaves unlinked sender 2 gray with
        // no line, and plays "Wrong"; after that a sender press no longer selects it.
        BookHost.Press(Gm.checkButton);
        Assert.Equal("Wrong red", Marks(1));
        Assert.Equal("CheckGray none", Marks(2));
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        Assert.Equal("on, toggled", CheckButton());
        Engine.Press(Logic.Senders[1].gameObject);
        Assert.Null(Logic.lastClickedSender);

        // Show All hides the learner's lines and draws three green lines in a separate container,
        // sender presses are still ignored, and the check button turns off.
        BookHost.Press(Gm.showAllButton);
        Assert.False(Logic.LineContainer.gameObject.activeInHierarchy);
        Assert.Equal(3, Logic.ShowAllLinesContainer.childCount);
        Assert.All(Logic.ShowAllLinesContainer.GetComponentsInChildren<Image>(), line => Assert.Equal(Logic.ValrirexGreen, line.color));
        Engine.Press(Logic.Senders[2].gameObject);
        Assert.Null(Logic.lastClickedSender);
        Assert.Equal("off, toggled", CheckButton());

        // Releasing Show All empties that container and brings back the learner's lines with their
        // checked colours.
        BookHost.Press(Gm.showAllButton);
        Assert.True(Logic.LineContainer.gameObject.activeInHierarchy);
        Assert.Equal(0, Logic.ShowAllLinesContainer.childCount);
        Assert.Equal("Correct green", Marks(0));
        Assert.Equal("Wrong red", Marks(1));
        Assert.Equal("on, toggled", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }
}
