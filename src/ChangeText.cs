/*
 * Toggles a TMP text between theNewText and its prior text, which is captured again each time it
 * switches to the new text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ChangeText : MonoBehaviour {

    public TMP_Text targetTMP;
    public string theNewText;
    private string originalText;

    public bool isSelected;

    public void ChangeTheText()
    {
        isSelected = !isSelected;

        if (isSelected)
        {
            originalText = targetTMP.text;
            targetTMP.text = theNewText;

        }
        else
        {
            targetTMP.text = originalText;
        }

    }
}
