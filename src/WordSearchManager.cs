using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The word search pop-up: pressing a unit and lesson in its list shows that lesson's English
/// words. The word lists are the ones of the word list, six per unit, one
/// "English$Greek$ImageText" entry a line.
/// </summary>
public class WordSearchManager : MonoBehaviour
{
    public List<TextAsset> WordListTextAssets = new List<TextAsset>();
    public TMP_Text WordsText;
    public List<string> Words = new List<string>();
    public int unit = -1;
    public int lesson = -1;

    public void LoadTheUnitLessonList(int unit, int lesson)
    {
        this.unit = unit;
        this.lesson = lesson;
        Words.Clear();

        TextAsset wordList = WordListTextAssets[(6 * unit) + lesson];
        foreach (string entry in (wordList != null ? wordList.text : string.Empty).Split(new[] { '\r', '\n' }))
        {
            if (entry != string.Empty)
                Words.Add(entry.Split('$')[0]);
        }

        WordsText.text = string.Join(System.Environment.NewLine, Words);
    }
}
