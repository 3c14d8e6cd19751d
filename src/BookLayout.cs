using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;

#endif

public class BookLayout : ScriptableObject
{
    public List<string> fileNames = new List<string>();
    public List<string> directoryOfFile = new List<string>();
    public List<string> creatorOfFile = new List<string>();
    public List<string> childDirectories = new List<string>();
    public List<string> fatherDirectories = new List<string>();
}
