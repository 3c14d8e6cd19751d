/// <summary>
/// Script converts the raw word list file into something that valrirex can easilly read and modify.
/// Takes a word list file and returns a completely sorted file
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using System.IO;
using System;
using System.Linq;


#if UNITY_EDITOR
using UnityEditor;

#endif

public class EditorWordListFormater : MonoBehaviour
{
    //holds the file in which the word list text is in.
    public TextAsset RawText;
    //holds text all as one string
    private string AllText;
    //holds every single line of the file
    public List<string> AllLines = new List<string>();


    public char What;

    public TextAsset sortedWordListNew;
    public string newFileName = "sortedWordlist.txt";

   

    //using this to reformat all of the lines into correct format
    public void FormatRawText()
    {
        AllLines.Clear();

        AllText = RawText.text;

        //split the all text into easily digestable sections
        string[] lines = Regex.Split(AllText, "\n|\r|\r\n");

        //fill AllLines array
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != string.Empty)
            {
                AllLines.Add(lines[i]);
            }
        }


        //start looping through every line.
        for (int i = 0; i < AllLines.Count; i++)
        {
            //we will skip every line that starts with '#'
            if (AllLines[i][0] != '#')
            {
                AllLines[i] = AllLines[i].Substring(3, AllLines[i].Length - 3);

                //we begin by removing all '<>' '<>' tags from the text and saving the outcome in a temp string
                string tempStr = AllLines[i];
                while (tempStr.IndexOf('<') != -1)
                {
                    int lastLength = tempStr.Length;
                    int firstTag = tempStr.IndexOf('<');
                    int lastTag = tempStr.IndexOf('>');
                    tempStr = tempStr.Substring(0, firstTag) + tempStr.Substring(lastTag + 1, lastLength - (lastTag + 1));
                }
                string withOutTags = tempStr;


                //Next we must remove all text prior and including the first '='
                int indexOfEquals = tempStr.IndexOf("=");
                tempStr = tempStr.Substring(indexOfEquals + 1);


                char lastLetter = ' ';

                for (int j = 0; j < AllLines[i].Length; j++)
                {

                    if (System.Convert.ToInt16(tempStr[0]) > 900 && tempStr[0] != '’' && tempStr[0] != '‘' && tempStr[0] != '’')
                    {
                        if (lastLetter == '‘')
                        {
                            tempStr = '‘' + tempStr;
                        }

                        if (lastLetter == '(')
                        {
                            tempStr = '(' + tempStr;
                        }

                        break;
                    }
                    else
                    {
                        lastLetter = tempStr[0];
                        tempStr = tempStr.Substring(1, tempStr.Length - 1);
                    }
                }



                //now that we have succesfully removed compund text, we must now remove any random text that we dont need 

                int indexOfAt = tempStr.IndexOf("@");
                string newString;
                if (indexOfAt != -1)
                {
                    newString = tempStr.Substring(0, indexOfAt);
                }
                else
                {
                    newString = tempStr;
                }

                AllLines[i] = ReplaceFirst(AllLines[i], newString, string.Empty);


                //Must add the removed strings in the correct position
                int indexOfLastDollar = AllLines[i].LastIndexOf('$');
                AllLines[i] = AllLines[i].Insert(indexOfLastDollar, newString);


                //clear any remaining chars that are not needed
                while (AllLines[i][AllLines[i].Length - 1] == '@' || AllLines[i][AllLines[i].Length - 1] == '=' || AllLines[i][AllLines[i].Length - 1] == ' ')
                {
                    AllLines[i] = AllLines[i].Substring(0, AllLines[i].Length - 1);
                }

                //Now that we have finished with altering the Orginal English word we can add the tags to it.
                //To correctly add tags we must remove '$', and '@'
                int loc = withOutTags.IndexOf('$');
                withOutTags = withOutTags.Substring(0, loc) + " ";

                //after this we know for certain what is the last line of our greek word.
                //we can easily add tags after
                int lastDollar = AllLines[i].LastIndexOf('$') + 1;
                AllLines[i] = AllLines[i].Insert(lastDollar, "<b>" + withOutTags + "</b>");

            }

        }

        FileInfo file = new FileInfo("Assets/TextFiles/Raw Wordlist/" + newFileName);
        try
        {
            // this statement will check if this file exists
            if (file.Exists)
            {
                // this statement will delete the existing file  
                file.Delete();
            }
            //here we create the file
            using (StreamWriter writer = file.CreateText())
            {
                for (int i = 0; i < AllLines.Count; i++)
                {
                    writer.WriteLine(AllLines[i]);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }


    public void WhatLetter()
    {
    }



    public string ReplaceFirst(string text, string search, string replace)
    {
        int pos = text.IndexOf(search);
        if (pos < 0)
        {
            return text;
        }
        return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
    }



    public void MakeTheEnglishWordBold()
    {
        AllLines.Clear();

        AllText = sortedWordListNew.text;

        //split the all text into easily digestable sections
        string[] lines = Regex.Split(AllText, "\n|\r|\r\n");

        //fill AllLines array
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != string.Empty)
            {
                AllLines.Add(lines[i]);
            }
        }

        for (int i = 0; i < AllLines.Count; i++)
        {
            if (AllLines[i][0] != '#')
            {
                int lastDollar = AllLines[i].LastIndexOf("$");

                int lastLetterOfTheEnglishWord = -1;
                for (int a = 0; a < 200; a++)
                {
                    if (AllLines[i][lastDollar + a] == '<')
                    {
                        //we got our answer
                        lastLetterOfTheEnglishWord = lastDollar + a;
                        break;
                    }
                }

                AllLines[i] = AllLines[i].Insert(lastLetterOfTheEnglishWord, "</b>");
                AllLines[i] = AllLines[i].Insert(lastDollar + 1, "<b>");
            }
        }

        string fileName2 = "sortedWordlist2.txt";

        FileInfo file = new FileInfo("Assets/TextFiles/Raw Wordlist/" + fileName2);
        try
        {
            // this statement will check if this file exists
            if (file.Exists)
            {
                // this statement will delete the existing file  
                file.Delete();
            }
            //here we create the file
            using (StreamWriter writer = file.CreateText())
            {
                for (int i = 0; i < AllLines.Count; i++)
                {
                    writer.WriteLine(AllLines[i]);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
}
