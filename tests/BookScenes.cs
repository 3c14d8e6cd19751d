using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A build list laid out as BookNavigation expects (depth counted in '/'), started the way a player
/// starts: build index 0 holds UI_InitialLoad, which loads the page at SceneToLoadIndex.
/// </summary>
public static class BookScenes
{
    public static readonly string[] Paths =
    {
        "Assets/Scenes/Toolbar.unity",
        "Assets/Scenes/Loader.unity",
        "Assets/Scenes/Book/Coursebook/Coursebook.unity",
        "Assets/Scenes/Book/Coursebook/Lessons 1-3.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Page 1.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Page 2.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Review A.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Page 3.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 2/Review B.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Page 2.unity",
        "Assets/Scenes/Book/Coursebook/Units 1-3/Unit 1/Review-1/Part 1.unity",
        "Assets/Scenes/Book/Workbook/Units 1-3/Unit 1/Review.unity",
    };

    /// <summary>Resets the world and starts the player with UI_InitialLoad loading page startIndex.</summary>
    public static void Start(int startIndex = 2)
    {
        Engine.Reset();
        BookNavigation.LoadedModulePath = null;
        BookNavigation.isReviewMode = false;
        var scenes = new (string, Action)[Paths.Length];
        for (int i = 0; i < Paths.Length; i++)
            scenes[i] = (Paths[i], () => { });
        scenes[0] = (Paths[0], () => new GameObject("Loader", typeof(UI_InitialLoad)).GetComponent<UI_InitialLoad>().SceneToLoadIndex = startIndex);
        Engine.SetBuildScenes(scenes);
        Engine.LoadFirstScene();
        Engine.Run(0.5f);
    }
}
