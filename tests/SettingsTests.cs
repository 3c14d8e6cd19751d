/*
 * Exercises the settings panel against a DragAndDrop task page opened through BookScenes. Presses
 * change the three options, and the test reads them back in three places: from PlayerPrefs through
 * Saved, from the panel's own controls, and from the page's logic component and ScrollRect. A
 * second StartOn stands in for the next launch and must pick the saved values up again. The
 * constructor and Dispose both wipe PlayerPrefs, so no test sees values another one wrote.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The settings panel (tap-tap or drag, the whiteboard tools minimized, the scroll speed) saves
/// to PlayerPrefs, is read back on the next start, reaches the open page, and Restore Defaults puts it
/// back. PlayerPrefs live in a file, so each test starts and ends with none saved.
/// </summary>
public class SettingsTests : IDisposable
{
    static GameMaster Gm => BookHost.GameMaster;
    static SettingsManager Settings => Gm.GetComponent<SettingsManager>();
    static Slider Slider => Settings.scrollSpeedController.GetComponentInChildren<Slider>();
    static float PageScrollSpeed => Gm.moduleLinks.ScrollAreaRect.GetChild(0).GetComponent<ScrollRect>().scrollSensitivity;
    /// <summary>
    /// Keys are joined in the order tap-tap, toolbar minimized, scroll speed, and -1 is returned
    /// for a key never written. The stored "TapTap" int is 1 while the page is in drag mode and 0
    /// in tap-tap mode, as the asserts below show.
    /// </summary>
    static string Saved => $"{PlayerPrefs.GetInt("TapTap", -1)} {PlayerPrefs.GetInt("WhiteboardToolBarMinimized", -1)} {PlayerPrefs.GetInt("ScrollSpeed", -1)}";

    /// <summary>
    /// Reflection on the public "isTapTap" field lets one helper read any of the three logic types
    /// passed as a Type. The cast throws if the field is missing or not a bool.
    /// </summary>
    static bool IsTapTap(Type kind) => (bool)kind.GetField("isTapTap").GetValue(Gm.moduleLinks.GetComponent(kind));

    public SettingsTests() => PlayerPrefs.DeleteAll();

    public void Dispose() => PlayerPrefs.DeleteAll();

    /// <summary>
    /// Each call opens the page afresh, so settings are reread from PlayerPrefs; calling it twice
    /// in one test is how a restart is simulated.
    /// </summary>
    static void StartOn(Type kind) => BookScenes.Open(() => PageScenes.Task("DragAndDrop", false, out _, kind));

    static void OpenSettings()
    {
        BookHost.Press(GameObject.Find("Settings"));
        // Opening is judged by the Canvas on the panel's parent, not by the panel object itself.
        Assert.True(Settings.SettingsPanel.transform.parent.GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void SettingsAreSavedReadBackAppliedToThePageAndRestored()
    {
        StartOn(typeof(DragAndDropLogic));
        OpenSettings();
        Engine.PointerDown(GameObject.Find("Drag"));
        Engine.PointerDown(Settings.WhiteboardToolbarToggleOnOff.gameObject);
        // A press near the slider's right end lands on 50, which is then checked in PlayerPrefs,
        // on the page's ScrollRect and in the label.
        Engine.PointerDown(Slider.gameObject, new Vector2(1900, 540));
        Assert.Equal("1 0 50", Saved);
        Assert.False(IsTapTap(typeof(DragAndDropLogic)));
        Assert.Equal(50, PageScrollSpeed);
        // The label is the first child of the controller's second child.
        Assert.Equal("50", Settings.scrollSpeedController.transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text);

        StartOn(typeof(DragAndDropLogic));
        // After the restart, selectedButton 1 is the drag choice. Comparing one tuple makes a
        // failure print all four values.
        Assert.Equal((false, 1, true, 50f), (Settings.isTapTap, Settings.tapTapUIController.selectedButton, Gm.isWhiteboardPanelVisible, Slider.value));
        Assert.Equal(Settings.WhiteboardToolbarToggleOnOff.ToggleOff, Settings.WhiteboardToolbarToggleOnOff.GetComponent<RawImage>().texture);
        Assert.False(IsTapTap(typeof(DragAndDropLogic)));
        Assert.Equal(50, PageScrollSpeed);

        OpenSettings();
        Engine.Press(GameObject.Find("RestoreDefaults"));
        // Restore Defaults writes tap-tap (0), toolbar flag 1 and speed 20, and the page takes
        // them at once, with no restart.
        Assert.Equal("0 1 20", Saved);
        Assert.Equal((true, 0, true, 20f), (Settings.isTapTap, Settings.tapTapUIController.selectedButton, Settings.WhiteboardToolbarToggleOnOff.isToggled, Slider.value));
        Assert.True(IsTapTap(typeof(DragAndDropLogic)));
        Assert.Equal(20, PageScrollSpeed);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// The same drag press is repeated on the other two logic kinds, so the setting must reach each
    /// of them.
    /// </summary>
    [Theory]
    [InlineData(typeof(DragAndDropLogicAlternative1))]
    [InlineData(typeof(DragAndDropLogicForTable))]
    public void DragModeReachesTheOpenPageOfEachKind(Type kind)
    {
        StartOn(kind);
        OpenSettings();
        Engine.PointerDown(GameObject.Find("Drag"));
        Assert.False(IsTapTap(kind));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RestoreDefaultsPutsAnOpenPairsPageBackToTapTap()
    {
        // Storing 1 first makes this page open in drag mode, so Restore Defaults has a change to
        // undo.
        PlayerPrefs.SetInt("TapTap", 1);
        StartOn(typeof(DragAndDropLogicAlternative1));
        OpenSettings();
        Engine.Press(GameObject.Find("RestoreDefaults"));
        Assert.True(IsTapTap(typeof(DragAndDropLogicAlternative1)));
        Assert.Empty(Engine.Exceptions);
    }
}
