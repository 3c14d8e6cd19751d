/*
 * Shows one capital letter for a drag-and-drop slot. It subscribes to the slot's change event to
 * show the chosen answer, or nothing when the slot reports -1. When answers are checked it
 * recolours the text, and any colour whose red channel is neither 0 nor 1 switches the text to the
 * slot's correct answer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LetterDisplay : MonoBehaviour
{
    public DragAndDropSlot mySlot;
    public TMP_Text ChangingText;
    public void Awake()
    {
        mySlot.OnVariableChange += OnValueChange;
    }
    public void ColorChange(Color selectedColor)
    {
        ChangingText.color = selectedColor;
        if (selectedColor.r == 0f)
        {
            // 65 is the code point of 'A', so selectedID 0 shows "A" and selectedID 2 shows "C".
            ChangingText.text = char.ConvertFromUtf32(65 + mySlot.selectedID);
        }
        //Displays the letter that the slot has selected
        else if (selectedColor.r == 1f)
        {
            ChangingText.text = char.ConvertFromUtf32(65 + mySlot.selectedID);
        }
        else
        {
            //Displays the correct answer
            ChangingText.text = char.ConvertFromUtf32(65 + mySlot.correctID);
        }
    }
    private void OnValueChange(int selectedButton)
    {
        if (selectedButton == -1)
        {
            ChangingText.text = string.Empty;
        }
        else
        {
            ChangingText.text = char.ConvertFromUtf32(65 + selectedButton);
        }
    }

    public void ShowCorrect()
    {
        ChangingText.text = char.ConvertFromUtf32(65 + mySlot.correctID);
    }
}
