/*
 * Opens each page kind through BookScenes with a builder from TickWriteSoundPages, then presses
 * buttons as the learner would. The visible state is compared as short strings: one word per
 * button from the Sprite helper, joined by spaces, plus the page check button summarized by
 * CheckButton. Tests on audio pages also advance the engine with Engine.Run, so clips can start,
 * play and end before the source and the button faces are read. Sounds played on a check are
 * identified through Gm.audioSource.lastPlayed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TickWriteSoundPages;

/// <summary>
/// Tick the true sentences, tick the true sentence, write, oral summary, warm up with
/// secondary audio and static display pages, loaded by GameMaster and pressed as the learner would.
/// </summary>
public class TickWriteSoundTests
{
    /// <summary>
    /// Button order is kept, so "correct wrong default" means button 0 is correct, button 1 wrong
    /// and button 2 untouched.
    /// </summary>
    static string Sprites(IEnumerable<Component> buttons) => string.Join(" ", buttons.Select(Sprite));

    static string Ticks(TickMultipleSentencesComponent q) => Sprites(q.ListOfButtonScr);

    /// <summary>
    /// The page is built with (2, 3) and the sentences' four-state buttons are returned in page
    /// order. The asserts below treat index 2 as the true sentence.
    /// </summary>
    static FourStateTickButtonScr[] OpenTickTheTrue() =>
        ((TickTheTrueSentenceLogic)BookScenes.Open(() => TickTheTrue(2, 3))).sentences.Select(s => s.fourStateButton).ToArray();

    static string CheckButton()
    {
        var check = Gm.checkButton.GetComponent<MyUIToggle>();
        // Being inactive wins over being toggled. A toggled button that is inactive reads "off";
        // an active one reads "toggled" or "on".
        return !check.isActive ? "off" : check.isToggled ? "toggled" : "on";
    }

    [Fact]
    public void AQuestionIsCheckedAloneAndShowsItsCorrectSentences()
    {
        // From Show Correct's result, question 0's correct sentences are 0 and 2, and question 1's
        // is sentence 1.
        var logic = (TickMultipleSentenceLogic)BookScenes.Open(() => TickMultiple(new[] { 0, 2 }, new[] { 1 }));
        var q = logic.tickMultipleSentencesComponents[0];

        Engine.Press(q.ListOfButtonScr[0].gameObject);
        Engine.Press(q.ListOfButtonScr[1].gameObject);
        Assert.Equal("selected selected default", Ticks(q));
        Assert.Equal(("CheckBlue", "on"), (Sprite(q.soloCheckButton), CheckButton()));

        Engine.Press(q.soloCheckButton.gameObject);
        // Only ticked sentences are marked, so the untouched sentence 2 stays default although it
        // is correct. One wrong tick makes the solo check show Wrong and plays the Wrong clip.
        Assert.Equal("correct wrong default", Ticks(q));
        Assert.Equal(("Wrong", "toggled"), (Sprite(q.soloCheckButton), CheckButton()));
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        Assert.True(q.ShowCorrectButton.gameObject.activeSelf);

        Engine.Press(q.ShowCorrectButton.gameObject);
        Assert.Equal("correct default correct", Ticks(q));
        Engine.Press(q.ShowCorrectButton.gameObject);
        // A second Show Correct press brings back the checked marks, not the raw ticks.
        Assert.Equal("correct wrong default", Ticks(q));

        // Pressing the solo check again undoes the check. The ticks return as "selected", the page
        // check goes back to "on" and Show Correct hides.
        Engine.Press(q.soloCheckButton.gameObject);
        Assert.Equal("selected selected default", Ticks(q));
        Assert.Equal(("CheckBlue", "on"), (Sprite(q.soloCheckButton), CheckButton()));
        Assert.False(q.ShowCorrectButton.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PageCheckAndShowAllGoThroughEveryTickedQuestion()
    {
        var logic = (TickMultipleSentenceLogic)BookScenes.Open(() => TickMultiple(new[] { 0, 2 }, new[] { 1 }));
        var (q0, q1) = (logic.tickMultipleSentencesComponents[0], logic.tickMultipleSentencesComponents[1]);
        Engine.Press(q0.ListOfButtonScr[1].gameObject);
        Engine.Press(q0.soloCheckButton.gameObject);
        Engine.Press(q0.ShowCorrectButton.gameObject);
        Engine.Press(q1.ListOfButtonScr[1].gameObject);
        // One tick in each question is enough to turn the page check on.
        Assert.Equal("on", CheckButton());

        // A show-correct button left on is off once Show All is released or the page is checked.
        BookHost.Press(Gm.showAllButton);
        // Show All ignores the ticks and shows every question's correct sentences, and the page
        // check turns off while it is held.
        Assert.Equal(("correct default correct", "default correct default", "off"), (Ticks(q0), Ticks(q1), CheckButton()));
        BookHost.Press(Gm.showAllButton);
        // Release restores question 0's earlier solo check (sentence 1 wrong) and question 1's
        // plain tick.
        Assert.Equal(("default wrong default", "default selected default", "on"), (Ticks(q0), Ticks(q1), CheckButton()));
        Engine.Press(q0.ShowCorrectButton.gameObject);
        Assert.Equal("correct default correct", Ticks(q0));

        BookHost.Press(Gm.checkButton);
        // The page check marks question 1, keeps question 0's existing marks and toggles the check
        // button.
        Assert.Equal(("default wrong default", "default correct default", "toggled"), (Ticks(q0), Ticks(q1), CheckButton()));
        Engine.Press(q0.ShowCorrectButton.gameObject);
        Assert.Equal("correct default correct", Ticks(q0));

        BookHost.Press(Gm.checkButton);
        // A second page check clears the marks on every question back to their ticks.
        Assert.Equal(("default selected default", "default selected default", "on"), (Ticks(q0), Ticks(q1), CheckButton()));
        Engine.Press(q0.ListOfButtonScr[1].gameObject);
        Assert.Equal("on", CheckButton());
        Engine.Press(q1.ListOfButtonScr[1].gameObject);
        // Unticking question 0 leaves question 1 ticked, so the button stays on. Once question 1
        // is unticked too, nothing is ticked and it turns off.
        Assert.Equal("off", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OneSentenceIsTickedAndCheckMarksIt()
    {
        var ticks = OpenTickTheTrue();

        Engine.Press(ticks[0].gameObject);
        Engine.Press(ticks[1].gameObject);
        // Ticking sentence 1 moves the tick off sentence 0; only one sentence is selected at a
        // time.
        Assert.Equal("default selected default", Sprites(ticks));
        Assert.Equal("on", CheckButton());

        BookHost.Press(Gm.checkButton);
        Assert.Equal("default wrong default", Sprites(ticks));
        Assert.Equal("Wrong", Gm.audioSource.lastPlayed.name);
        Engine.Press(ticks[2].gameObject);
        // While checked, a press on another sentence is ignored.
        Assert.Equal("default wrong default", Sprites(ticks));

        // The first press undoes the check and frees the ticks; sentence 2 is ticked and checked
        // again, which plays Correct.
        BookHost.Press(Gm.checkButton);
        Engine.Press(ticks[2].gameObject);
        BookHost.Press(Gm.checkButton);
        Assert.Equal("default default correct", Sprites(ticks));
        Assert.Equal("Correct", Gm.audioSource.lastPlayed.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowAllShowsTheTrueSentenceAndReleaseBringsBackTheTick()
    {
        var ticks = OpenTickTheTrue();
        Engine.Press(ticks[1].gameObject);

        BookHost.Press(Gm.showAllButton);
        Assert.Equal(("default default correct", "off"), (Sprites(ticks), CheckButton()));
        // Ticks pressed while Show All is held are ignored; on release the earlier tick on
        // sentence 1 is back.
        Engine.Press(ticks[0].gameObject);
        BookHost.Press(Gm.showAllButton);
        Assert.Equal(("default selected default", "on"), (Sprites(ticks), CheckButton()));

        Engine.Press(ticks[1].gameObject);
        // Pressing the only ticked sentence unticks it, and with no tick left the check button
        // goes off.
        Assert.Equal(("default default default", "off"), (Sprites(ticks), CheckButton()));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowAllShowsEveryAnswerAndReleaseHidesThoseNotOpened()
    {
        var logic = (WriteLogic)BookScenes.Open(() => Write(2));
        var items = logic.writeComponents;
        // Each item is written as its first answer's visibility plus the sprite of its
        // Write_button1, for example "shown:Orange".
        string State() => string.Join(" ", items.Select(i => (i.answer1.activeSelf ? "shown:" : "hidden:") + Sprite(i.transform.Find("Write_button1"))));

        Engine.Press(items[0].transform.Find("Write_button1").gameObject);
        Assert.Equal("shown:Orange hidden:Blue", State());

        BookHost.Press(Gm.showAllButton);
        // Show All opens every answer, and release hides only those the learner had not opened.
        Assert.Equal("shown:Orange shown:Orange", State());
        BookHost.Press(Gm.showAllButton);
        Assert.Equal("shown:Orange hidden:Blue", State());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ASectionPressPlaysItsAudioAndColoursTheButtons()
    {
        var logic = (OralSummaryLogic)BookScenes.Open(() => OralSummary(2));
        // Any colour other than exactly Color.blue reads as "orange".
        string Colours() => string.Join(" ", logic.playSectionButtons.Select(b => b.GetComponent<UnityEngine.UI.Image>().color == Color.blue ? "blue" : "orange"));

        Engine.Press(logic.playSectionButtons[1].gameObject);
        Assert.Equal("Section 1", logic.audioSource.clip.name);
        Assert.True(logic.audioSource.isPlaying);
        // The pressed section plays its clip and its button turns orange, while the other stays
        // blue.
        Assert.Equal("blue orange", Colours());

        Engine.Press(logic.playSectionButtons[0].gameObject);
        Assert.Equal("Section 0", logic.audioSource.clip.name);
        Assert.Equal("orange blue", Colours());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnSAButtonStopsTheMainTrackAndASecondPressStopsIt()
    {
        var logic = (WarmUpLogic)BookScenes.Open(() => WarmUp(2));
        var master = logic.GetComponent<SAMaster>();
        var sa = master.transform.GetComponentsInChildren<SAButton>()[1];
        // Nothing in the project starts the main track: the scene's source plays it.
        logic.audioSource.clip = master.mainTrack;
        logic.audioSource.Play();
        // Two seconds of main track are played so the SA press interrupts a running clip.
        Engine.Run(2);

        Engine.Press(sa.gameObject);
        Engine.Run(1);
        // The same source now plays "SA 1" instead of the main track, and the button shows Orange
        // while it plays.
        Assert.Equal(("SA 1", true, "Orange"), (logic.audioSource.clip.name, logic.audioSource.isPlaying, Sprite(sa)));

        Engine.Press(sa.gameObject);
        Engine.Run(1);
        // A second press on the playing SA stops the source and the button returns to Blue.
        Assert.Equal((false, "Blue"), (logic.audioSource.isPlaying, Sprite(sa)));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AnotherSAButtonTakesOverAndAFinishedClipTurnsItsButtonBlue()
    {
        var master = ((WarmUpLogic)BookScenes.Open(() => WarmUp(2))).GetComponent<SAMaster>();
        var sa = master.transform.GetComponentsInChildren<SAButton>();

        Engine.Press(sa[0].gameObject);
        Engine.Press(sa[1].gameObject);
        Engine.Run(1);
        // Pressing sa[1] right after sa[0] switches the master's source to SA 1 and turns sa[0]
        // back to Blue.
        Assert.Equal(("SA 1", "Blue", "Orange"), (master.audioSource.clip.name, Sprite(sa[0]), Sprite(sa[1])));
        Engine.Run(3);
        // Once the clip has ended, the button returns to Blue without a press.
        Assert.Equal((false, "Blue"), (master.audioSource.isPlaying, Sprite(sa[1])));
        Engine.Press(sa[1].gameObject);
        // A press after the clip has ended plays it again from the button.
        Assert.Equal((true, "Orange"), (master.audioSource.isPlaying, Sprite(sa[1])));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShowAllPressedAndReleasedShowsAndHidesTheGroups()
    {
        var logic = (StaticDisplayLogic)BookScenes.Open(() => Static(2));
        // Each group is written as its first target's visibility plus the group's sprite.
        string State() => string.Join(" ", logic.ShowHideComponents.Select(g => (g.targets[0].activeSelf ? "shown:" : "hidden:") + Sprite(g)));

        BookHost.Press(Gm.showAllButton);
        Assert.Equal("shown:orange shown:orange", State());
        BookHost.Press(Gm.showAllButton);
        // On this page the check button stays off throughout.
        Assert.Equal("hidden:blue hidden:blue", State());
        Assert.Equal("off", CheckButton());
        Assert.Empty(Engine.Exceptions);
    }
}
