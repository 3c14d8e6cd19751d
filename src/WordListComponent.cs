using TMPro;
using UnityEngine;

/// <summary>
/// One row of the word list: an English and a Greek text, each shown or hidden on its own.
/// </summary>
public class WordListComponent : MonoBehaviour
{
    public WordListManager wordListManager;
    public int id;
    public TMP_Text EnglishText;
    public TMP_Text GreekText;
    public bool isEnglishVisible = true;
    public bool isGreekVisible;

    public void ShowEnglishText()
    {
        EnglishText.gameObject.SetActive(true);
    }

    public void HideEnglishText()
    {
        EnglishText.gameObject.SetActive(false);
    }

    public void ShowGreekText()
    {
        GreekText.gameObject.SetActive(true);
    }

    public void HideGreekText()
    {
        GreekText.gameObject.SetActive(false);
    }

    /// <summary>
    /// The row's audio button was pressed: its manager plays the row's sound.
    /// </summary>
    public void PlaySound()
    {
        wordListManager.PlaySound(id);
    }

    /// <summary>
    /// The row's picture button was pressed: its manager shows the row's picture by that button.
    /// </summary>
    public void ShowPicture(Transform pictureButtonTransform)
    {
        wordListManager.ShowPicture(id, pictureButtonTransform);
    }

    /// <summary>
    /// The row's English or Greek button was pressed: that text switches between shown and hidden.
    /// </summary>
    public void ButtonClick(bool isEnglish)
    {
        if (isEnglish)
        {
            isEnglishVisible = !isEnglishVisible;
            if (isEnglishVisible)
                ShowEnglishText();
            else
                HideEnglishText();
        }
        else
        {
            isGreekVisible = !isGreekVisible;
            if (isGreekVisible)
                ShowGreekText();
            else
                HideGreekText();
        }
    }
}
