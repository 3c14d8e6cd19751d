/*
 * Drives the credits panel and the whiteboard tools' pen and marker panels with a press followed
 * by Engine.Run. After each step the test reads the panel's thisWindow state and its anchored
 * position. Runs of 0.3 s or 0.5 s leave a panel mid-slide, while 0.6 s or 0.9 s let the slide
 * finish. A second press during a slide reverses it. Closing the settings panel or pressing
 * another tool ends an open panel within one frame.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The credits (from the settings panel) and the whiteboard tools' option panels slide open
/// and closed through Closed, Opening, Opened and Closing, close at once, and turn back mid-way.
/// </summary>
public class SlidingPanelTests
{
    /// <summary>
    /// Each assertion after Press sees the panel exactly that many seconds after the press.
    /// </summary>
    static void Press(string button, float seconds)
    {
        Engine.Press(GameObject.Find(button));
        Engine.Run(seconds);
    }

    [Fact]
    public void TheCreditsOpenCloseAtOnceAndTurnBackMidway()
    {
        BookHost.Start();
        BookHost.Press(GameObject.Find("Settings"));
        var credits = Object.FindObjectOfType<CreditsController>();
        (WindowState, float) Credits() => (credits.thisWindow, credits.BlackScreen.anchoredPosition.x);

        // 0.3 s after the first press the credits are still Opening.
        Press("CreditsButton", 0.3f);
        Assert.Equal(WindowState.Opening, credits.thisWindow);
        // A press while Opening reverses the slide, and 0.6 s later the credits are back at x 0.
        Press("CreditsButton", 0.6f);
        Assert.Equal((WindowState.Closed, 0f), Credits());

        Press("CreditsButton", 0.6f);
        // Fully open credits sit at x -1000; closed ones sit at 0.
        Assert.Equal((WindowState.Opened, -1000f), Credits());
        Press("CreditsButton", 0.5f);
        Assert.Equal(WindowState.Closing, credits.thisWindow);
        Press("CreditsButton", 0.6f);
        Assert.Equal((WindowState.Opened, -1000f), Credits());
        Press("CreditsButton", 0.9f);
        Assert.Equal((WindowState.Closed, 0f), Credits());

        Press("CreditsButton", 0.6f);
        // One frame (1/60 s) is enough here, so closing the settings shuts the credits at once
        // rather than sliding them.
        Press("CloseSettings", 1 / 60f);
        Assert.Equal((WindowState.Closed, 0f), Credits());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AToolsOptionsPanelOpensClosesAtOnceAndTurnsBackMidway()
    {
        // The tool panels are reached on the page after page 5. SecondaryPanels[0] and [1] are the
        // pen and marker panels pressed below.
        BookHost.Start(5);
        BookHost.Press(BookHost.GameMaster.nextButton);
        var panels = BookHost.GameMaster.GetComponent<WhiteboardInteraction>().SecondaryPanels;
        TogglePanel pen = panels[0], marker = panels[1];
        (WindowState, float) Panel(TogglePanel p) => (p.thisWindow, ((RectTransform)p.transform).anchoredPosition.y);

        Press("Pen_button", 0.6f);
        // An open pen panel sits at y 78; a closed one sits at 0.
        Assert.Equal((WindowState.Opened, 78f), Panel(pen));

        // Closing hides the sub-panels the learner opened and keeps the "IgnoreMe" options.
        pen.transform.GetChild(1).gameObject.SetActive(true);
        Press("Pen_button", 0.9f);
        Assert.Equal((WindowState.Closed, 0f), Panel(pen));
        // Child 0 is expected to stay active and child 1 to be hidden.
        Assert.True(pen.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(pen.transform.GetChild(1).gameObject.activeSelf);

        Press("Pen_button", 0.6f);
        Press("Pen_button", 0.5f);
        Assert.Equal(WindowState.Closing, pen.thisWindow);
        Press("Pen_button", 0.6f);
        Assert.Equal((WindowState.Opened, 78f), Panel(pen));

        // Another tool closes the open panel at once.
        Press("Marker_button", 1 / 60f);
        Assert.Equal((WindowState.Closed, 0f), Panel(pen));
        // After one frame the marker panel has only started Opening, while the pen panel is
        // already fully Closed.
        Assert.Equal(WindowState.Opening, marker.thisWindow);

        Press("Marker_button", 0.6f);
        // A second Marker press during Opening reverses it, so the marker never reaches Opened.
        Assert.Equal((WindowState.Closed, 0f), Panel(marker));
        Assert.Empty(Engine.Exceptions);
    }
}
