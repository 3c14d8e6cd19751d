/*
 * On Start, reads the assigned text asset into AllTheText and into textLine, one entry per line.
 * It then writes the whole text as UTF-16 little-endian bytes to Abba.bin in the working
 * directory, replacing any existing file.
 */
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;

public class ConvertTxtToBinary : MonoBehaviour
{
    public TextAsset txtFile;
    public string AllTheText;
    public List<string> textLine = new List<string>();
    // Start is called before the first frame update
    void Start()
    {
        Convert();
    }

    public void Convert()
    {
        ReadTXT();
        SaveBinary();
    }

    void SaveBinary()
    {
        BinaryWriter writer = new BinaryWriter(File.Open("Abba.bin",FileMode.Create));
        // Encoding.Unicode gives raw UTF-16LE bytes with no byte-order mark.
        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(AllTheText);
        writer.Write(bytes);
        writer.Close();
    }
    
    
    void ReadTXT()
    {
        textLine.Clear();
        AllTheText = txtFile.text;
        // "\r\n" is listed before the single characters, so Windows line ends don't produce extra
        // empty lines; genuinely blank lines still give empty entries.
        string[] linesArray = txtFile.text.Split(new[] {"\r\n" , "\r" , "\n"} , System.StringSplitOptions.None);
        for (uint i =0;i<linesArray.Length;i++)
        {
            textLine.Add(linesArray[i]);
        }
    }
}
