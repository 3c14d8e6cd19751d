using UnityEngine;
using Xunit;

/// <summary>
/// The timer on the toolbar scene: the timer button opens its panel, vertical drags on the
/// digits set the time, Start/Pause/Continue/Reset, the countdown to time-up, and the clock docking in
/// the toolbar while the panel is closed.
/// </summary>
public class TimerTests
{
    static GameMaster Gm => BookHost.GameMaster;
    static Timer Timer => Gm.TimerCanvas.GetComponent<Timer>();
    static string Clock => Timer.timerTextMinutes.text + ":" + Timer.timerTextSeconds.text;

    // A press on the digits, then one drag event a frame moving the mouse dy up (down if negative).
    static void DragDigits(TMPro.TMP_Text digits, int frames, float dy)
    {
        Engine.PointerDown(digits.gameObject, new Vector2(900, 500));
        for (int i = 0; i < frames; i++)
        {
            Engine.Drag(digits.gameObject, new Vector2(0, dy));
            Engine.Step();
        }
        Engine.PointerUp(digits.gameObject);
    }

    static void Press(GameObject button, float seconds = 0)
    {
        Engine.Press(button);
        Engine.Run(seconds);
    }

    [Fact]
    public void TheTimerCountsDownFromDraggedDigitsAndDocksInTheToolbar()
    {
        BookHost.Start();
        Press(Gm.timerButton);
        Assert.True(Gm.TimerCanvas.enabled);
        Assert.False(Timer.StartButton.raycastTarget);

        DragDigits(Timer.timerTextMinutes, 6, 4);   // three frames a step
        DragDigits(Timer.timerTextMinutes, 3, -4);
        DragDigits(Timer.timerTextSeconds, 6, 4);
        Assert.Equal("01:02", Clock);
        Assert.True(Timer.StartButton.raycastTarget && Timer.ResetButton.raycastTarget);

        Press(Timer.StartButton.gameObject, 1.01f);
        Assert.Equal(("01:00", "Pause"), (Clock, Timer.StartButtonText.text));
        Press(Timer.StartButton.gameObject, 2);
        Assert.Equal(("01:00", "Continue"), (Clock, Timer.StartButtonText.text));
        Press(Timer.StartButton.gameObject, 0.5f);
        Assert.Equal(("00:59", "Pause"), (Clock, Timer.StartButtonText.text));

        // Closed while running: the clock flies to the toolbar, the panel hides, the socket widens.
        Press(GameObject.Find("CloseTimer"), 1.01f);
        Assert.Equal(Timer.ToolBarReferencePoint.transform, Timer.minutesSecondsOBJ.transform.parent);
        Assert.False(Gm.TimerCanvas.enabled);
        Assert.Equal(406, ((RectTransform)Gm.timerButton.transform.parent).sizeDelta.x);
        Assert.Equal(-106.5f, Gm.timerButton.transform.localPosition.x);
        Assert.Equal("00:58", Clock);

        Press(Gm.timerButton, 1.01f);
        Assert.Equal(Gm.TimerCanvas.transform.GetChild(0), Timer.minutesSecondsOBJ.transform.parent);
        Assert.True(Gm.TimerCanvas.enabled);
        Assert.Equal(202.5f, ((RectTransform)Gm.timerButton.transform.parent).sizeDelta.x);

        Press(Timer.ResetButton.gameObject);
        Assert.Equal(("00:00", "Start"), (Clock, Timer.StartButtonText.text));
        Assert.False(Timer.StartButton.raycastTarget);

        // Time-up: at 00:00 the digits wobble and the sound plays, then they settle.
        DragDigits(Timer.timerTextSeconds, 6, 4);
        Press(Timer.StartButton.gameObject, 2.3f);
        Assert.Equal(("00:00", "Start"), (Clock, Timer.StartButtonText.text));
        Assert.NotEqual(Vector3.zero, Timer.minutesSecondsOBJ.transform.GetChild(0).eulerAngles);
        Assert.Equal(new[] { Timer.TimeIsUpSound }, Gm.TimerCanvas.GetComponent<AudioSource>().playedOneShots);
        Engine.Run(2.1f);
        Assert.Equal(Vector3.zero, Timer.minutesSecondsOBJ.transform.GetChild(0).eulerAngles);
        Assert.True(Gm.timerButton.GetComponent<UnityEngine.UI.Image>().raycastTarget);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheDigitsKeepTheirLimitsAndHoldWhileRunning()
    {
        BookHost.Start();
        Press(Gm.timerButton);

        DragDigits(Timer.timerTextMinutes, 3, -4);
        Assert.Equal("00:00", Clock);
        Assert.False(Timer.StartButton.raycastTarget);
        // Reset before any Start clears the time set on the digits.
        DragDigits(Timer.timerTextSeconds, 6, 4);
        Press(Timer.ResetButton.gameObject);
        Assert.Equal("00:00", Clock);
        DragDigits(Timer.timerTextMinutes, 3 * 101, 1);
        DragDigits(Timer.timerTextSeconds, 3 * 61, 1);
        Assert.Equal("99:60", Clock);

        Press(Timer.StartButton.gameObject);
        DragDigits(Timer.timerTextSeconds, 6, -4);
        Assert.Equal("99:59", Clock);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ThePanelFollowsTheMouseInsideTheScreenWhileHeld()
    {
        BookHost.Start();
        Press(Gm.timerButton);
        var panel = Gm.TimerCanvas.transform.GetChild(0);
        Assert.Equal(new Vector3(960, 540, 0), panel.position);

        Engine.PointerDown(panel.gameObject, new Vector2(1000, 600));
        Engine.MousePosition = new Vector2(1100, 500);
        Engine.Step();
        Assert.Equal(new Vector3(1060, 440, 0), panel.position);
        Engine.MousePosition = new Vector2(3000, 2000);
        Engine.Step();
        Assert.Equal(new Vector3(1920 - 420, 1080 - 160, 0), panel.position);

        Engine.PointerUp(panel.gameObject);
        Engine.MousePosition = new Vector2(100, 100);
        Engine.Step();
        Assert.Equal(new Vector3(1500, 920, 0), panel.position);
        Assert.Empty(Engine.Exceptions);
    }
}
