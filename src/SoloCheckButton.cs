/*
 * A check button that starts gray and unclickable. When enabled, it shows Available, or its stored
 * Correct/Wrong result if it was selected. It takes no pointer events itself, and Unity requires a
 * HandCursor on the same object. Other code drives its state through these methods and reads
 * isSelected, isAllCorrect and ID.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(HandCursor))]
public class SoloCheckButton : MonoBehaviour
{
    public bool isSelected = false;
    public Sprite Disabled;
    public Sprite Available;
    public Sprite Correct;
    public Sprite Wrong;
    public Image myImage;
    public bool isAllCorrect = false;
    public int ID;

    public void Start()
    {
        // Because the button starts disabled, EnableSmallButton has to be called before it can be
        // clicked.
        DisableSmallButton();
    }

    public void DisableSmallButton()
    {
        myImage.sprite = Disabled;
        myImage.raycastTarget = false;
    }

    public void EnableSmallButton()
    {
        myImage.raycastTarget = true;
        // A selection made earlier survives disabling, because DisableSmallButton changes only the
        // sprite and the raycast flag.
        if (isSelected)
        {
            SilentlyToggle();
        }
        else
        {
            // Unlike DisableSmallButton's reverse, this branch sets only the sprite; raycastTarget
            // was already turned on above.
            myImage.sprite = Available;
        }
    }

    public void SilentlyUntoggle()
    {
        isSelected = false;
        myImage.sprite = Available;
    }

    public void SilentlyToggle(int wrongAnswers = -1)
    {
        // -1 keeps the stored isAllCorrect. 0 wrong answers sets it true and any other count sets
        // it false, so SilentlyToggle(2) shows Wrong.
        isSelected = true;
        if (wrongAnswers != -1)
        {
            if (wrongAnswers == 0)
            {
                isAllCorrect = true;
            }
            else
            {
                isAllCorrect = false;
            }
        }
        if (isAllCorrect)
        {
            myImage.sprite = Correct;
        }
        else
        {
            myImage.sprite = Wrong;
        }
    }

    /// <summary>
    /// Selects the button and shows the stored result without changing isAllCorrect.
    /// </summary>
    public void Toggle()
    {
        isSelected = true;
        if (isAllCorrect)
        {
            myImage.sprite = Correct;
        }
        else
        {
            myImage.sprite = Wrong;
        }
    }

    /// <summary>
    /// Identical in effect to SilentlyUntoggle.
    /// </summary>
    public void UnToggle()
    {
        isSelected = false;
        myImage.sprite = Available;
    }

    public void ChangeToCheckBlue()
    {
        myImage.sprite = Available;
        myImage.raycastTarget = true;
    }

    /// <summary>
    /// Gives the same gray, unclickable look as DisableSmallButton, but leaves isSelected and
    /// isAllCorrect as they are.
    /// </summary>
    public void ChangeToCheckGray()
    {
        myImage.sprite = Disabled;
        myImage.raycastTarget = false;
    }

    public void ChangeToCorrect()
    {
        myImage.sprite = Correct;
        myImage.raycastTarget = true;
    }

    public void ChangeToWrong()
    {
        myImage.sprite = Wrong;
        myImage.raycastTarget = true;
    }
}
