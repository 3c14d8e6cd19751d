/*
 * Opens a true-or-false page whose three statements are true, false, false, using helpers from
 * BookScenes and ExercisePages. Each row is read as the faces of its True, False and solo check
 * buttons through Look, and the page check button through CheckButton. The learner's presses are
 * checked against row checks, page checks and a Show All press and release.
 */
using UnityEngine;
using Xunit;
using static BookScenes;
using static ExercisePages;

/// <summary>True or false, on a page loaded through GameMaster, answered by presses.</summary>
public class TrueOrFalseTests
{
    /// <summary>
    /// The row is looked up again on each call through the page's first module logic.
    /// </summary>
    static TrueOrFalseComponent Row(int i) => ((TrueOrFalseLogic)Gm.moduleLogic[0]).trueOrFalseComponents[i];

    // The True and False buttons and the statement's own check button.
    static string Marks(int i) => $"{Look(Row(i).TrueButton.transform)} {Look(Row(i).FalseButton.transform)} {Look(Row(i).soloCheckButton)}";

    /// <summary>
    /// A correction counts as shown when the first target of the row's ShowCorrect ShowAndHide is
    /// active.
    /// </summary>
    static bool CorrectionShown(int i) => Row(i).ShowCorrect.GetComponent<ShowAndHide>().targets[0].activeSelf;

    [Fact]
    public void LearnerAnswersChecksAndShowsAll()
    {
        Open(() => TrueOrFalse(true, false, false));
        Assert.Equal("off", CheckButton());

        Engine.Press(Row(0).TrueButton);
        Engine.Press(Row(1).FalseButton);
        Engine.Press(Row(2).TrueButton);
        Assert.Equal("Selected Answer CheckBlue", Marks(2));
        Assert.Equal("on", CheckButton());

        Engine.Press(Row(1).soloCheckButton.gameObject);
        // Row 1 answered False is right, so its solo check marks it Correct and plays the Correct
        // clip.
        Assert.Equal("Answer Correct Correct", Marks(1));
        Assert.Equal("Correct", Gm.audioSource.lastPlayed.name);
        Engine.Press(Row(1).ShowCorrect.gameObject);
        Assert.True(CorrectionShown(1));
        Assert.Equal("on", CheckButton());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("Correct Answer Correct", Marks(0));
        Assert.Equal("Wrong Answer Wrong", Marks(2));
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        // The page check marks the unchecked rows, plays Wrong because row 2 is wrong, and toggles
        // the check button.
        Assert.Equal("on, toggled", CheckButton());
        Engine.Press(Row(2).FalseButton);
        // A checked row ignores further answer presses.
        Assert.Equal("Wrong Answer Wrong", Marks(2));

        BookHost.Press(Gm.showAllButton);
        // Show All puts the right answer and a gray check on row 2, shows its correction and hides
        // its ShowCorrect button.
        Assert.Equal("Answer Correct CheckGray", Marks(2));
        Assert.True(CorrectionShown(2));
        Assert.False(Row(2).ShowCorrect.gameObject.activeSelf);
        Engine.Press(Row(0).FalseButton);
        // Presses during Show All are ignored, and the check button reads off while it is held.
        Assert.Equal("Correct Answer CheckGray", Marks(0));
        Assert.Equal("off, toggled", CheckButton());

        BookHost.Press(Gm.showAllButton);
        // Release brings back every row's checked marks, hides the corrections and shows row 1's
        // ShowCorrect button again.
        Assert.Equal("Correct Answer Correct", Marks(0));
        Assert.Equal("Answer Correct Correct", Marks(1));
        Assert.Equal("Wrong Answer Wrong", Marks(2));
        Assert.False(CorrectionShown(1) || CorrectionShown(2));
        Assert.True(Row(1).ShowCorrect.gameObject.activeSelf);
        Assert.Equal("on, toggled", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }
}
