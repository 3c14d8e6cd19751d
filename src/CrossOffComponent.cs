/*
 * Shows or hides a cross-off line and its correct text together, following the state of an
 * OrangeBlueToggleButton. Both are tinted Granite when shown and made clear when hidden.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CrossOffComponent : MonoBehaviour
{
    public bool selected;
    public Image CrossOffLine;
    public TMP_Text CorrectText;
    public Color Granite;
    public OrangeBlueToggleButton writeButton;
    
    public void WriteButtonPressed()
    {
        if (writeButton.isSelected)
        {
            CrossOffLine.color = Granite;
            CorrectText.color = Granite;
        }
        else
        {
            CrossOffLine.color = Color.clear;
            CorrectText.color = Color.clear;
        }
            
    }

    public void ShowAll()
    {
        CrossOffLine.color = Granite;
        CorrectText.color = Granite;
        // ShowAll and HideIfWasNotSelected work as a pair: the first reveals everything, and the
        // second hides again only the items whose button is not selected, turning that button
        // blue.
        writeButton.SetButtonColorToOrange();
    }

    public void HideIfWasNotSelected()
    {
        if (!writeButton.isSelected)
        {
            CrossOffLine.color = Color.clear;
            CorrectText.color = Color.clear;
            writeButton.SetButtonColorToBlue();
        }
    }
}
