/*
 * Opens a three-item cross-off page and presses item 0's write button, Show All and the button
 * again. An item reads as shown only when both its cross-off line and its correct text carry its
 * Granite colour, paired with the write button's look.
 */
using UnityEngine;
using Xunit;
using static BookScenes;
using static ExercisePages;

/// <summary>Cross off, on a page loaded through GameMaster, revealed by write presses.</summary>
public class CrossOffTests
{
    static string Shown() => string.Join(" ", ((CrossOffLogic)Gm.moduleLogic[0]).CrossOffComponents.ConvertAll(item =>
        $"{(item.CrossOffLine.color == item.Granite && item.CorrectText.color == item.Granite ? "shown" : "hidden")}:{Look(item.writeButton)}"));

    [Fact]
    public void LearnerRevealsAnItemShowsAllAndBack()
    {
        Open(() => CrossOff(3));
        var items = ((CrossOffLogic)Gm.moduleLogic[0]).CrossOffComponents;

        Engine.Press(items[0].writeButton.gameObject);
        Assert.Equal("shown:Orange hidden:Blue hidden:Blue", Shown());

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("shown:Orange shown:Orange shown:Orange", Shown());
        Assert.Equal("off", CheckButton());

        // A second Show All press restores the state from before the first one, with only item 0
        // shown, and Check stays off throughout.
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("shown:Orange hidden:Blue hidden:Blue", Shown());
        Assert.Equal("off", CheckButton());

        Engine.Press(items[0].writeButton.gameObject);
        Assert.Equal("hidden:Blue hidden:Blue hidden:Blue", Shown());
        Assert.Empty(Engine.Exceptions);
    }
}
