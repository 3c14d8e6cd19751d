/*
 * Highlights one child letter at a time: the previously pressed child goes back to white and child
 * id turns Orange.
 */
using UnityEngine;
using TMPro;

public class ColorTheLetter : MonoBehaviour {

    public Color Orange;

    /// <summary>
    /// -1 means no letter is highlighted yet. id must be a valid child index.
    /// </summary>
    public int LastPressedLetterID = -1;

    public void ColorIn(int id)
    {
        if(LastPressedLetterID != -1)   //meaning if not -1
        {
            transform.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Color.white;
        }
        

        LastPressedLetterID = id;

        transform.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Orange;

    }
}
