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
}
