/*
 * Static helpers whose only shared state is the descendant field: drawing distinct random
 * integers, counting or locating a character in a string, finding a named object anywhere under a
 * parent, and copying a directory tree.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyGameUtilities : MonoBehaviour
{
    public static GameObject descendant;

    /// <summary>
    /// Draws listSize distinct values from 0 to Range-1 by removing each pick from a pool, so none
    /// repeats; with Range 5 and listSize 3 the result is three different numbers out of 0..4.
    /// listSize must not exceed Range, or the pool runs empty and list[0] throws.
    /// </summary>
    public static List<int> GenerateRandomList(int Range, int listSize)
    {
        List<int> list = new List<int>();
        List<int> randomList = new List<int>();

        for (int i = 0; i < Range; i++)
        {
            list.Add(i);
        }

        for (int i = listSize; i > 0; i--)
        {
            int indexTobeRemoved = Random.Range(0, list.Count);
            randomList.Add(list[indexTobeRemoved]);

            //Then remove it from the list
            list.RemoveAt(indexTobeRemoved);
        }

        return randomList;


    }


    public static int CountCharsInPath(string text, char characterInSearch)
    {
        int counter = 0;
        foreach (char c in text)
        {
            if (c == characterInSearch)
            {
                counter++;
            }
        }

        return counter;
    }


    /// <summary>
    /// Returns the index of the TimesX-th occurrence; for "a/b/c" with '/' and 2 it returns 3. With
    /// fewer occurrences it returns the last index, and 0 for an empty string.
    /// </summary>
    public static int GetIndexOfAtTimesX(string Text, char CharacterInSearch, int TimesX)
    {
        int indexOfLastPathWordStart = 0;
        for (int i = 0; i < Text.Length; i++)
        {
            indexOfLastPathWordStart = i;
            if (Text[i] == CharacterInSearch)
            {
                TimesX--;
            }
            if (TimesX == 0)
            {
                break;
            }
        }

        return indexOfLastPathWordStart;
    }


    /// <summary>
    /// A match is stored in the static descendant field, which the recursive calls into deeper
    /// children also write, and that field is what gets returned.
    /// </summary>
    public static GameObject ReturnDecendantOfParent(GameObject parent, string descendantName)
    {
        foreach (Transform child in parent.transform)
        {
            if (child.name == descendantName)
            {
                descendant = child.gameObject;
                break;
            }
            else
            {
                ReturnDecendantOfParent(child.gameObject, descendantName);
            }

        }


        return descendant;
    }





    public static void Copy(string sourceDirectory, string targetDirectory)
    {
        var diSource = new System.IO.DirectoryInfo(sourceDirectory);
        var diTarget = new System.IO.DirectoryInfo(targetDirectory);

        CopyAll(diSource, diTarget);
    }

    public static void CopyAll(System.IO.DirectoryInfo source, System.IO.DirectoryInfo target)
    {
        System.IO.Directory.CreateDirectory(target.FullName);

        // Copy each file into the new directory.
        foreach (System.IO.FileInfo fi in source.GetFiles())
        {
            fi.CopyTo(System.IO.Path.Combine(target.FullName, fi.Name), true);
        }

        // Copy each subdirectory using recursion.
        foreach (System.IO.DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            System.IO.DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
            CopyAll(diSourceSubDir, nextTargetSubDir);
        }
    }





}//enf of class
