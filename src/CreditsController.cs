/*
 * Slides the BlackScreen rect in and out with LeanTween, using a four-state window model.
 * CreditButtonPressed toggles the panel, while OpenMyPanel and CloseMyPanel start a tween to x
 * -1000 or x 0 depending on the current state. Each tween's completion calls ChangeState, which
 * moves Opening to Opened or Closing to Closed. TweenID holds the running tween so that a reversal
 * mid-way can cancel it first.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour
{
    public LeanTweenType easetype;
    public RectTransform BlackScreen;
    public RectTransform CreditsText;
    public WindowState thisWindow = WindowState.Closed;
    private int TweenID;
    public void CreditButtonPressed()
    {
        // A press while closing reverses into opening; a press while opening or opened closes the
        // panel.
        if (thisWindow == WindowState.Closed || thisWindow == WindowState.Closing)
        {
            OpenMyPanel();

        }
        else
            CloseMyPanel();

    }

    public void CloseMyPanel(bool closeInstantly = false)
    {
        // Closed and Closing match no case, so repeated close calls do nothing.
        switch (thisWindow)
        {
            case WindowState.Opened:
                thisWindow = WindowState.Closing;
                if (closeInstantly)
                {
                    // Even the zero-length tween reaches Closed through its completion callback,
                    // keeping the same state flow as the animated path.
                    TweenID= LeanTween.moveX(BlackScreen, 0, 0).setOnComplete(() => { ChangeState(); })
                        .setEaseInCubic().id;
                    return;
                }
                
                TweenID= LeanTween.moveX(BlackScreen, 0, 0.7f).setOnComplete(() => { ChangeState(); })
                    .setEaseInCubic().setDelay(0.2f).id;


                break;
            
            case WindowState.Opening :
                // Cancelling the opening tween keeps its completion callback from later setting
                // Opened while the panel is closing.
                LeanTween.cancel(TweenID);
                thisWindow = WindowState.Closing;
                TweenID = LeanTween.moveX(BlackScreen, 0, 0.6f).setOnComplete(() => { ChangeState(); }).id;
                break;
        }
    }

    public void OpenMyPanel()
    {
        switch (thisWindow)
        {
            case WindowState.Closed:
                thisWindow = WindowState.Opening;
                TweenID = LeanTween.moveX(BlackScreen, -1000, 0.6f).setEase(easetype).
                    setOnComplete(() => { ChangeState(); }).id;
                break;
            
            case WindowState.Closing:
                LeanTween.cancel(TweenID);
                thisWindow = WindowState.Opening;
                TweenID = LeanTween.moveX(BlackScreen, -1000, 0.6f).setOnComplete(() => { ChangeState(); }).id;
                break;
        }
    }

    /// <summary>
    /// Only the two transitional states change; in Opened or Closed this does nothing.
    /// </summary>
    public void ChangeState()
    {
        if (thisWindow ==WindowState.Closing)
        {
            thisWindow = WindowState.Closed;
            return;
        }

        if (thisWindow == WindowState.Opening)
        {
            thisWindow = WindowState.Opened;
            return;
        }
    }
}
