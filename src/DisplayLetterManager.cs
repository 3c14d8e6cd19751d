/*
 * Every frame, keeps each display text in step with the slot text at the same index. A color
 * difference goes to LetterDisplay.ColorChange, a cleared slot clears the display, and a filled
 * slot with an empty display calls ShowCorrect. The display list must have at least as many
 * entries as slotText.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DisplayLetterManager : MonoBehaviour
{
    public List<TMP_Text> slotText = new List<TMP_Text>();
    public List<TMP_Text> display = new List<TMP_Text>();

    void Update()
    {
        for (int i = 0; i < slotText.Count; i++)
        {
            if (slotText[i].color != display[i].color)
            {
                display[i].GetComponent<LetterDisplay>().ColorChange(slotText[i].color);
            }

            if (slotText[i].text == string.Empty && display[i].text != string.Empty)
            {
                display[i].text = string.Empty;
            }

            if (slotText[i].text != string.Empty && display[i].text == string.Empty)
            {
                display[i].GetComponent<LetterDisplay>().ShowCorrect();
            }
        }
    }
}
