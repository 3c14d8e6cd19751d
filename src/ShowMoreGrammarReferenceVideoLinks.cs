/*
 * Holds one module's media assets and hands them out through getter methods: grammar reference
 * pages in two languages, extra 'show more' images, a video, and its captions as text and image.
 * SetupModuleLinks stores the GameMaster. It also copies the user's scroll speed from that
 * GameMaster's SettingsManager into the ScrollRect under ScrollAreaRect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class ShowMoreGrammarReferenceVideoLinks : MonoBehaviour
{
    public GameMaster gameMaster;
    public List<Texture> grammarReferenceEnglish = new List<Texture>();
    public List<Texture> grammarReferenceGreek = new List<Texture>();   
    public Texture[] showMore;
    public VideoClip video;
    public TextAsset captionsTXT;
    public Texture captionsImage;
    public bool disableWordList;

    public GameObject GameCanvasScrollBar;
    public GameObject DrawAreaScrolable;
    public GameObject DrawAreaStatic;
    public RectTransform ScrollAreaRect;

    public void SetupModuleLinks(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
        SettingsManager settingsManager = gameMaster.GetComponent<SettingsManager>();

        // A scroll speed of 20 leaves the ScrollRect's own sensitivity untouched, and an
        // unassigned ScrollAreaRect skips the step. The ScrollRect has to sit on the first child
        // of ScrollAreaRect.
        if (ScrollAreaRect && settingsManager.scrollSpeed != 20)
        {
            ScrollAreaRect.transform.GetChild(0).GetComponent<ScrollRect>().scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        }
    }

    public Texture ReturnCaptions_Image()
    {
        return captionsImage;
    }

    public TextAsset ReturnCaptions_TXT()
    {
        return captionsTXT;
    }

    /// <summary>
    /// Any false argument returns the Greek list. The lists themselves are returned, so a caller
    /// that edits one changes this component's data.
    /// </summary>
    public List<Texture> ReturnGrammarReference_Image(bool isEnglish = true)
    {
        if (isEnglish == true)
        {
            return grammarReferenceEnglish;
        }
        else
        {
            return grammarReferenceGreek;
        }
    }

    public Texture[] ReturnShowMore_Image()
    {
        return showMore;
    }

    public VideoClip ReturnVideo()
    {

        return video;
    }
}
