using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ExercisePages;

/// <summary>Job 6: match, on a page loaded through GameMaster, linked by dot presses.</summary>
public class MatchTests
{
    static GameMaster Gm => BookHost.GameMaster;

    static void Link(MatchLogic match, int sender, int receiver)
    {
        Engine.Press(match.Senders[sender].gameObject);
        Engine.Press(match.Receivers[receiver].gameObject);
        Engine.Run(0.5f);
    }

    static Color LineColour(MatchDot sender) => sender.lineConnected.GetComponent<Image>().color;

    [Fact]
    public void LearnerLinksChecksAndShowsAll()
    {
        Open(() => Match(3));
        var match = (MatchLogic)Gm.moduleLogic[0];
        Assert.Equal("off", CheckButton());

        Link(match, 0, 0);
        Link(match, 1, 2);
        Assert.Equal("on", CheckButton());
        Assert.Equal(2, match.Lines.Count);

        Engine.Press(match.Senders[0].soloCheckButton.gameObject);
        Assert.Equal("Correct", Look(match.Senders[0].soloCheckButton));
        Assert.Equal(match.ValrirexGreen, LineColour(match.Senders[0]));
        Assert.Equal("Correct", match.audioSource.playedOneShots[0].name);
        Assert.Equal("on", CheckButton());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("Wrong", Look(match.Senders[1].soloCheckButton));
        Assert.Equal(Color.red, LineColour(match.Senders[1]));
        Assert.Equal("CheckGray", Look(match.Senders[2].soloCheckButton));
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        Assert.Equal("on, toggled", CheckButton());
        Engine.Press(match.Senders[1].gameObject);
        Assert.Null(match.lastClickedSender);

        BookHost.Press(Gm.showAllButton);
        Assert.False(match.LineContainer.gameObject.activeInHierarchy);
        Assert.Equal(3, match.ShowAllLinesContainer.childCount);
        Assert.All(match.ShowAllLinesContainer.GetComponentsInChildren<Image>(), line => Assert.Equal(match.ValrirexGreen, line.color));
        Engine.Press(match.Senders[2].gameObject);
        Assert.Null(match.lastClickedSender);
        Assert.Equal("off, toggled", CheckButton());

        BookHost.Press(Gm.showAllButton);
        Assert.True(match.LineContainer.gameObject.activeInHierarchy);
        Assert.Equal(0, match.ShowAllLinesContainer.childCount);
        Assert.Equal(match.ValrirexGreen, LineColour(match.Senders[0]));
        Assert.Equal(Color.red, LineColour(match.Senders[1]));
        Assert.Equal("on, toggled", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }
}
