/*
 * Starts the book on a page index with BookHost and presses toolbar buttons and page links as a
 * pointer would. After each press AssertPage checks that exactly the expected page scene is loaded
 * and recorded as the loaded module. Toolbar() then checks the home, up, back and next buttons,
 * the whiteboard toggle and the Upwards label for that page. Indexes are positions in
 * BookHost.Paths, so the tests read as moves between numbered pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Page navigation through the toolbar, pressed as the learner's pointer would, with the
/// toolbar following the page type.
/// </summary>
public class ToolbarNavigationTests
{
    static GameMaster Gm => BookHost.GameMaster;

    /// <summary>
    /// The button's IInteractiveButton decides whether it reads "on" or "off".
    /// </summary>
    static string On(GameObject button) => button.GetComponent<IInteractiveButton>().isActive() ? "on" : "off";

    /// <summary>
    /// Folding the whole toolbar into one string makes a failed assert show every button at once.
    /// The whiteboard reads "shown" when ToolbarScene.WhiteboardToggle is not null.
    /// </summary>
    static string Toolbar() =>
        $"home {On(Gm.homeButton)}, up {On(Gm.goUpButton)}, back {On(Gm.backButton)}, next {On(Gm.nextButton)}, " +
        $"whiteboard {(ToolbarScene.WhiteboardToggle != null ? "shown" : "hidden")}, {Gm.UpwardsInfo.text}";

    // The page is the loaded module and the only page scene loaded.
    static void AssertPage(int page)
    {
        Assert.Equal(BookHost.Paths[page], BookNavigation.LoadedModulePath);
        // The loop starts at 1, so Paths[0] is left out of the check; every other page must be
        // loaded exactly when it is the expected one.
        for (int i = 1; i < BookHost.Paths.Length; i++)
            Assert.Equal(i == page, SceneManager.GetSceneByPath(BookHost.Paths[i]).isLoaded);
    }

    [Fact]
    public void NextAndBackLoadTheNeighbourPage()
    {
        BookHost.Start(5);

        BookHost.Press(Gm.nextButton);
        AssertPage(6);
        Assert.Equal("home on, up on, back on, next on, whiteboard shown, Lesson Menu", Toolbar());
        // On page 6 every interaction socket is active; back on page 5 none are.
        Assert.True(Gm.InteractionSockets.TrueForAll(s => s.activeSelf));

        BookHost.Press(Gm.backButton);
        AssertPage(5);
        Assert.Equal("home on, up on, back off, next on, whiteboard hidden, Module Menu", Toolbar());
        Assert.True(Gm.InteractionSockets.TrueForAll(s => !s.activeSelf));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GoUpContentsLinksAndHomeClimbTheBook()
    {
        BookHost.Start(6);

        BookHost.Press(Gm.goUpButton);
        // Go Up from 6 lands on 4, not 5, so it climbs to the parent menu rather than stepping
        // back.
        AssertPage(4);
        Assert.Equal("home on, up on, back off, next off, whiteboard hidden, Module Menu", Toolbar());

        BookHost.Press(Gm.goUpButton);
        AssertPage(3);
        Assert.Equal("home on, up off, back on, next off, whiteboard hidden, Contents", Toolbar());

        // The "Unit 1" link on the contents page leads to page 4.
        BookHost.Press(GameObject.Find("Unit 1"));
        AssertPage(4);

        BookHost.Press(Gm.homeButton);
        AssertPage(2);
        Assert.Equal("home on, up on, back off, next on, whiteboard hidden, Module Menu", Toolbar());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheOtherBookTypeAndResetReloadThePage()
    {
        BookHost.Start(10);

        BookHost.Press(ToolbarScene.BookTypeButton);
        // The book type button pairs page 10 with page 6, and the second press below returns to
        // 10.
        AssertPage(6);
        var circle = (CircleLogic)Gm.moduleLogic[0];
        Engine.Press(circle.circleComponents[0].Slots[0].gameObject);
        Assert.Equal("on", On(Gm.checkButton));

        BookHost.Press(Gm.resetButton);
        AssertPage(6);
        // Unity's == reports a destroyed component as null, so this shows Reset reloaded the page
        // rather than clearing the old logic.
        Assert.True(circle == null);
        var fresh = (CircleLogic)Gm.moduleLogic[0];
        Assert.False(fresh.circleComponents[0].Slots[0].isSelected);
        Assert.Equal("off", On(Gm.checkButton));

        BookHost.Press(ToolbarScene.BookTypeButton);
        AssertPage(10);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheBookTypeButtonOnTheHomePageOpensTheWorkbook()
    {
        BookHost.Start();

        BookHost.Press(ToolbarScene.BookTypeButton);
        // From the home page the same button leads to page 13.
        AssertPage(13);
        // Turned off and on again while toggled, it takes back its normal face, not the grey one.
        var bookType = ToolbarScene.BookTypeButton.GetComponent<MyUIToggle>();
        bookType.TurnOffButton();
        bookType.TurnOnButton();
        Assert.Equal(bookType.genericButtoninfo.normalButtonColor, bookType.buttonRenderer.color);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ASecondNextWhileAPageLoadsIsIgnored()
    {
        BookHost.Start(5);

        Engine.Press(Gm.nextButton);
        // The second press comes 0.3 s into the first load, and the book must end one page on, at
        // 6, not 7.
        Engine.Run(0.3f);
        Engine.Press(Gm.nextButton);
        BookHost.Settle();

        AssertPage(6);
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: a page whose "PageManager" root came after "Game_canvas" was set up from the page before.
    [Fact]
    public void APageWhosePageManagerComesAfterItsCanvasIsSetUpFromItsOwnModule()
    {
        // The builder moves the Circle task's root to the top of the scene, ahead of the
        // PageManager root.
        var logic = BookScenes.Open(() => PageScenes.Task("Circle", false, out _, typeof(CircleLogic)).transform.root.SetAsFirstSibling());

        AssertPage(6);
        Assert.IsType<CircleLogic>(logic);
        Assert.Equal("home on, up on, back on, next on, whiteboard shown, Lesson Menu", Toolbar());
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: a page with no module list threw while loading and left every toolbar button dead.
    [Fact]
    public void APageWithNoModuleListLeavesNavigationWorking()
    {
        var scenes = BookHost.Scenes(5);
        // Item2 of page 6's tuple is its builder. It is replaced by one whose only content is a
        // PageManager with a null ListOfModulesInTask.
        scenes[6].Item2 = () => new GameObject("PageManager", typeof(PageManager)).GetComponent<PageManager>().ListOfModulesInTask = null;
        BookHost.Start(scenes);

        BookHost.Press(Gm.nextButton);
        AssertPage(6);
        BookHost.Press(Gm.homeButton);
        AssertPage(2);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ReviewPagesKeepNextAndBackAmongReviewPages()
    {
        BookHost.Start(4);

        BookHost.Press(GameObject.Find("Review A"));
        // "Review A" on page 4 opens page 7 and sets review mode. Next then skips page 8 to reach
        // 9, the next review page.
        AssertPage(7);
        Assert.True(BookNavigation.isReviewMode);
        Assert.Equal("home on, up on, back off, next on, whiteboard shown, Lesson Menu", Toolbar());

        BookHost.Press(Gm.nextButton);
        AssertPage(9);
        BookHost.Press(Gm.backButton);
        AssertPage(7);

        BookHost.Press(Gm.goUpButton);
        AssertPage(4);
        // Going up to the menu leaves review mode.
        Assert.False(BookNavigation.isReviewMode);
        Assert.Empty(Engine.Exceptions);
    }
}
