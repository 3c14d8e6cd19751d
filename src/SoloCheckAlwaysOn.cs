/*
 * Holds the look of a check button that has no disabled state. It shows Available when not
 * selected, and Correct or Wrong when selected, chosen by isAllCorrect. It handles no input and
 * checks nothing itself; other code sets its state through these methods and reads isSelected,
 * isAllCorrect and ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoloCheckAlwaysOn : MonoBehaviour
{
    public bool isSelected = false;
    public Sprite Available;
    public Sprite Correct;
    public Sprite Wrong;
    public Image myImage;
    public bool isAllCorrect = false;
    public int ID;

    public void EnableSmallButton()
    {
        // Every raycastTarget assignment in this class sets true, so the button stays clickable
        // whatever the state.
        myImage.raycastTarget = true;
        if (isSelected)
        {
            SilentlyToggle();
        }
        else
        {
            myImage.sprite = Available;
            myImage.raycastTarget = true;
        }
    }

    public void SilentlyUntoggle()
    {
        isSelected = false;
        myImage.sprite = Available;
    }

    public void SilentlyToggle(int wrongAnswers = -1)
    {
        isSelected = true;
        // -1 keeps the stored isAllCorrect. 0 wrong answers sets it true and any other count sets
        // it false, so SilentlyToggle(3) shows Wrong.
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
    /// Behaves like SilentlyToggle with no argument: selects the button and shows the stored
    /// result.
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
    /// Same as SilentlyUntoggle.
    /// </summary>
    public void UnToggle()
    {
        isSelected = false;
        myImage.sprite = Available;
    }

    /// <summary>
    /// The ChangeTo methods swap only the sprite and keep it clickable, leaving isSelected and
    /// isAllCorrect unchanged.
    /// </summary>
    public void ChangeToCheckBlue()
    {
        myImage.sprite = Available;
        myImage.raycastTarget = true;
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
