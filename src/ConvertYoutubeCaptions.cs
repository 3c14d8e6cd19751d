/*
 * Turns a caption text file into one line per caption. Blank lines are dropped, the remaining
 * lines are joined in pairs with '#', and the pairs are written to Assets/Videos/Captions under
 * the asset's name with a .txt extension.
 */
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;

public class ConvertYoutubeCaptions : MonoBehaviour
{
    public TextAsset TxTFileToConvert;
    private List<string> CleanEntries = new List<string>();

    public void ConvertUtubeCaptions()
    {

        // Splitting on CR and LF apart, whatever the platform's NewLine, gives empty strings between
        // CR and LF; those are dropped below.
        string[] lines = TxTFileToConvert.text.Split(new[] { '\r', '\n' });
        CleanEntries.Clear();
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != string.Empty)
            {
                CleanEntries.Add(lines[i]);
            }
        }
        List<string> twosInOne = new List<string>();
        // Pairs entries 0 and 1, 2 and 3, and so on; with an odd count the last entry has no
        // partner and is left out. For example, "0:01", "Hello", "0:03" gives only "0:01#Hello".
        for (int i = 0; i < CleanEntries.Count-1; i+= 2)
        {
            twosInOne.Add( CleanEntries[i] + "#" + CleanEntries[i+1]);
        }
        
        // StreamWriter(path) creates the file or overwrites it, replacing earlier output of the
        // same name.
        StreamWriter writer = new StreamWriter("Assets/Videos/Captions/" + TxTFileToConvert.name +".txt");

        if (!File.Exists("Assets/Videos/Captions/" + TxTFileToConvert.name +".txt"))
        {
            File.Create("Assets/Videos/Captions/" + TxTFileToConvert.name +".txt");
        }
        
        for (int i = 0; i < twosInOne.Count; i++)
        {
            writer.WriteLine(twosInOne[i]);
        }
        writer.Close();
    }
    
}
