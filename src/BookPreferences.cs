using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;

#endif

public class BookPreferences : ScriptableObject
{
    public string BookName;

    public int PinsPerPage;

    public List<string> UnityUsers;

    public List<string> ScenePath;


    public float heightToWidthAnalogy = .728f;
    public int largeButtonHeight = 721;
    public int smallButtonHeight = 148;

    public float largeTrimFromTop = 2;
    public float smallTrimFromTop = 0.1f;

    public float largeGapBetweenPages = 1;
    public float smallGapBetweenPages = 0.1f;
}
