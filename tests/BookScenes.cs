using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests start the book as the example does (example/, BookHost): its build list, laid out as
/// BookNavigation expects (depth counted in '/'), and its start, build index 0 (the toolbar scene)
/// whose UI_InitialLoad opens the page at startIndex.
/// </summary>
public static class BookScenes
{
    public static string[] Paths => BookHost.Paths;

    public static void Start(int startIndex = 2) => BookHost.Start(startIndex);

    /// <summary>Starts the book on page 5, puts page's builder at build index 6 of the build list and
    /// presses the toolbar's Next, so GameMaster loads it; tapTap, when given, is first saved as the
    /// "TapTap" setting SettingsManager reads. Returns the page's first module logic.</summary>
    public static IInteractiveModuleLogic Open(System.Action page, bool? tapTap = null)
    {
        if (tapTap.HasValue) UnityEngine.PlayerPrefs.SetInt("TapTap", tapTap.Value ? 0 : 1);
        BookHost.Start(5);
        var scenes = BookHost.Scenes(5);
        scenes[6].Item2 = page;
        UnityEngine.Engine.SetBuildScenes(scenes);
        BookHost.Press(BookHost.GameMaster.nextButton);
        return BookHost.GameMaster.moduleLogic[0];
    }
}
