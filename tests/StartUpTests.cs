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
}
