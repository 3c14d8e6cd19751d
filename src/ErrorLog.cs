using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;

#endif

public class ErrorLog : ScriptableObject
{
    public List<string> ErrorMessage = new List<string>();
    public List<string> ScriptName = new List<string>();
    public List<int> LineNumber = new List<int>();
}
