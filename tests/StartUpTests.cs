using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartUpTests
{
    [Fact]
    public void TheLoaderOpensTheHomePageAndRemovesItself()
    {
        BookScenes.Start();

        Assert.Equal(2, SceneManager.GetSceneByPath(BookScenes.Paths[2]).buildIndex);
        Assert.Equal(BookScenes.Paths[2], BookNavigation.LoadedModulePath);
        Assert.NotNull(GameObject.Find("Loader"));
        Assert.Null(Object.FindObjectOfType<UI_InitialLoad>());
        Assert.Empty(Engine.Exceptions);
    }

    // The toolbar used to start with every button on: Back loaded build index -1, Show More threw.
    [Fact]
    public void TheToolbarStartsAsOnTheHomePage()
    {
        BookScenes.Start();
        var gm = BookHost.GameMaster;

        Assert.False(gm.backButton.GetComponent<IInteractiveButton>().isActive());
        Assert.False(gm.InteractionSockets.Exists(socket => socket.activeInHierarchy));
        BookHost.Press(gm.backButton);
        BookHost.Press(gm.showMoreButton);
        Assert.Equal(BookScenes.Paths[2], BookNavigation.LoadedModulePath);
        Assert.Empty(Engine.Exceptions);
    }

    // Seen: GameMaster had no page until the first page turn, so the word list threw right after the start.
    [Fact]
    public void TheWordListOpensRightAfterTheStart()
    {
        BookScenes.Start();
        var gm = BookHost.GameMaster;

        BookHost.Press(gm.InteractionButtons[8]);
        Assert.True(gm.PopUpCanvases[2].enabled);
        Assert.Empty(Engine.Exceptions);
    }
}
