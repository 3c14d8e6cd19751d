/*
 * Holds fields for a clickable TMP text with link tags: the text component, the current link info
 * and id, index bounds, link counts and audio clips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ClickableText : MonoBehaviour {

    public TMP_Text myText;

    public ListenAndReadLogic listenAndReadLogic;

    /// <summary>
    /// Character lengths of the opening and closing link tags shown in the samples beside them.
    /// </summary>
    private const int LinkStartLenght = 9;  //'<link="0">'
    private const int LinkEndLenght = 7;    //'</link>'

    public int newLinkIndex;

    public bool readingInProgress;

    public TMP_LinkInfo linkInfo;
    public string linkId;

    public int StartIndex;
    public int EndIndex;

    public string tempString;
    public int insertPointEnd, insertPointStart;

    public List<AudioClip> SoundFiles = new List<AudioClip>();
    public int numberOfLinks;
    public bool beginningLinked, endLinked;

    private IEnumerator SoundCoroutine;
}
