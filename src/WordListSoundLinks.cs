using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

[CreateAssetMenu()]
public class WordListSoundLinks : ScriptableObject
{
    public List<AudioClip> LessonWordListSounds = new List<AudioClip>();
}
