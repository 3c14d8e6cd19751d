/*
 * Shows a lesson's word list: rows pairing an English and a Greek sentence, each with a sound and
 * a text picture. AttemptToLoadWordListTextAsset picks a text asset from the page's unit and
 * lesson, splits it into three parallel lists and fills the first 20 pooled rows;
 * InstantiateCanvas then fills the rest a frame later, hides unused rows and resets visibility.
 * PlaySound and ShowPicture share lastPhotoUsed and LastPlayedSound, so opening a picture and
 * playing a sound close or stop each other, while LeanTween drives the blinds' height through
 * UpdateHeight.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WordListManager : MonoBehaviour
{
    public GameMaster gameMaster;

    public GameObject content_Container;

    public List<WordListComponent> WordListEntries = new List<WordListComponent>();


    /// <summary>
    /// 1-based id of the row whose picture is open, or -1 when the blinds are closed.
    /// </summary>
    public int lastPhotoUsed = -1;


    public List<string> EnglishSentencesList = new List<string>();
    public List<string> GreekSentencesList = new List<string>();
    public List<string> ImagesList = new List<string>();



    /// <summary>
    /// 1-based id of the last row whose sound was started, or -1 once ShowPicture has stopped it.
    /// </summary>
    public int LastPlayedSound = -1;
    public int IndexOfLastPressedImage = -1;



    /// <summary>
    /// Anchored positions for a sentence that wraps to three lines and for any other line count;
    /// the three-line ones sit 41 units higher for English and Greek alike.
    /// </summary>
    Vector2 englishThreeLinePosition = new Vector2(373, -7);
    Vector2 englishNormalLinePosition = new Vector2(373, -48);

    Vector2 greekThreeLinePosition = new Vector2(971, -4);
    Vector2 greekNormalLinePosition = new Vector2(971, -45);



    /// <summary>
    /// Indexed as 6 * unit + lesson, so each unit takes six slots; a null slot means the lesson has
    /// no list.
    /// </summary>
    public List<TextAsset> WordListTextAssets2;

    IEnumerator FinishPopulatingEntriesCoroutine;

    public List<string> UnitNames = new List<string>();
    public List<string> LessonNames = new List<string>();



    public Image PhotoImage;
    public RectTransform Blinds;
    public GameObject blinds2;



    public TMP_Text TextAsImage;


    public string AudioClipPath;


    public AudioSource audioSource;



    /// <summary>
    /// Non-empty lines of the loaded asset, in file order, before splitting on '$'.
    /// </summary>
    public List<string> CleanEntries = new List<string>();



    public string LessonName;
    public string UnitName;

    const float BlindsMovementDuration = 0.35f;

    public LeanTweenType easeType;

    /// <summary>
    /// Size given to blinds2 on reset: the same width UpdateHeight gives Blinds, with a height of
    /// 50.
    /// </summary>
    Vector2 BlindsClosedPosition = new Vector2(536.73f, 50);

    public string alltext;


    public GameObject PhotoGlow;

    public TextAsset LoadedTextAsset;
    public ToggleShowHide englishToggle;
    public ToggleShowHide greekToggle;



    /// <summary>
    /// Set true only at the end of FinishPopulatingEntries_Coroutine; every load attempt clears it,
    /// so InstantiateCanvas runs the rest of the population again.
    /// </summary>
    public bool AreAllEntriesPopulated;



    /// <summary>
    /// Loads the lesson's list only when it differs from the loaded one; a negative index or empty
    /// slot clears the loaded asset; an empty slot also empties the lists, so no rows show.
    /// </summary>
    public void AttemptToLoadWordListTextAsset(PageManager pageManager)
    {
        AreAllEntriesPopulated = false;


        if (pageManager.UnitIndex >= 0)
        {
            if (pageManager.LessonIndex >= 0)
            {
                // Unit 2, lesson 3 gives slot 15; the list must hold a slot for every reachable
                // index or this throws.
                int arrayIndex = (6 * pageManager.UnitIndex) + pageManager.LessonIndex;

                // With an asset already loaded, an identical slot leaves the lists and rows
                // untouched, so a repeat call for the same lesson does no rebuild.
                if (LoadedTextAsset != null)
                {
                    if (LoadedTextAsset != WordListTextAssets2[arrayIndex])
                    {
                        if (WordListTextAssets2[arrayIndex] != null)
                        {
                            LoadedTextAsset = WordListTextAssets2[arrayIndex];
                            LoadTextAssetIntoList();


                            GenerateListComponents();
                            
                            UnitName = UnitNames[pageManager.UnitIndex];
                            LessonName = LessonNames[pageManager.LessonIndex];

                            // Sound clips are loaded from Resources under this folder, one per
                            // row, named by the row's 1-based id.
                            AudioClipPath = "WordListSounds/" + UnitName + "/" + LessonName + "/";
                        }
                        else
                        {
                            // Emptying the lists means the coroutine later hides every row and
                            // ResetWordList touches none.
                            LoadedTextAsset = null;
                            EnglishSentencesList.Clear();
                            GreekSentencesList.Clear();
                            ImagesList.Clear();
                            AreAllEntriesPopulated = false;
                        }
                    }
                }
                else
                {
                    if (WordListTextAssets2[arrayIndex] != null)
                    {
                        LoadedTextAsset = WordListTextAssets2[arrayIndex];
                        LoadTextAssetIntoList();

                        GenerateListComponents();


                        AreAllEntriesPopulated = false;

                        UnitName = UnitNames[pageManager.UnitIndex];
                        LessonName = LessonNames[pageManager.LessonIndex];

                        AudioClipPath = "WordListSounds/" + UnitName + "/" + LessonName + "/";

                    }
                }
            }
            else
            {
                LoadedTextAsset = null;
                AreAllEntriesPopulated = false;
            }
        }
        else
        {
            LoadedTextAsset = null;
            AreAllEntriesPopulated = false;
        }

    }



    public void LoadTextAssetIntoList()
    {
        CleanEntries.Clear();
        EnglishSentencesList.Clear();
        GreekSentencesList.Clear();
        ImagesList.Clear();

        // Splitting on CR and LF apart, whatever the platform's NewLine, leaves empty pieces between
        // CR and LF; they are dropped below.
        string[] Entries = LoadedTextAsset.text.Split(new[] { '\r', '\n' });

        //Remove all empty entries caused by the line breaks
        for (int i = 0; i < Entries.Length; i++)
        {
            // Blank lines in the asset are dropped here as well, so they never become rows.
            if (Entries[i] != string.Empty)
            {
                CleanEntries.Add(Entries[i]);
            }
        }



        //Split each entry into its English, Greek and image parts
        for (int i = 0; i < CleanEntries.Count; i++)
        {
            // Each line must hold English, Greek and picture text separated by '$', as in "a$b$c";
            // with fewer than two '$' the indexing throws, and parts after the third are ignored.
            string[] SplitString = CleanEntries[i].Split('$');

            EnglishSentencesList.Add(SplitString[0]);
            GreekSentencesList.Add(SplitString[1]);
            ImagesList.Add(SplitString[2]);
        }


    }


    /// <summary>
    /// Fills at most the first 20 rows at once; rows 21 onward are left to
    /// FinishPopulatingEntries_Coroutine.
    /// </summary>
    void GenerateListComponents()
    {
        if(EnglishSentencesList.Count < 20)
        {
            GenerateListComponentsFromTo(0, EnglishSentencesList.Count);
        }
        else
        {
            GenerateListComponentsFromTo(0, 20);
        }
    }




    /// <summary>
    /// WordListEntries must already hold at least end rows, as rows are reused rather than created.
    /// </summary>
    void GenerateListComponentsFromTo(int start, int end)
    {
        for (int i = start; i < end; i++)
        {
            WordListEntries[i].wordListManager = this;
            WordListEntries[i].id = i + 1;
            WordListEntries[i].EnglishText.text = EnglishSentencesList[i];
            WordListEntries[i].GreekText.text = GreekSentencesList[i];
            if (WordListEntries[i].gameObject.activeInHierarchy == false)
            {
                WordListEntries[i].gameObject.SetActive(true);
            }

            // ForceMeshUpdate lays out the new text now, so textInfo.lineCount below reflects it
            // rather than the previous sentence.
            WordListEntries[i].EnglishText.ForceMeshUpdate();
            WordListEntries[i].GreekText.ForceMeshUpdate();

            // Only exactly three lines moves a sentence up; one, two or four lines all use the
            // normal position.
            if (WordListEntries[i].EnglishText.textInfo.lineCount == 3)
            {
                WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition != englishNormalLinePosition)
                {
                    WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishNormalLinePosition;
                }
            }

            if (WordListEntries[i].GreekText.textInfo.lineCount == 3)
            {
                WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition != greekNormalLinePosition)
                {
                    WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekNormalLinePosition;
                }
            }
        }
    }




    /// <summary>
    /// Waits one frame, then fills rows from index 20 onward the same way as
    /// GenerateListComponentsFromTo and turns off pooled rows past the list's end, up to index 89.
    /// </summary>
    IEnumerator FinishPopulatingEntries_Coroutine()
    {
        yield return 1;

        for (int i = 20; i < EnglishSentencesList.Count; i++)
        {
            WordListEntries[i].wordListManager = this;
            WordListEntries[i].id = i + 1;
            WordListEntries[i].EnglishText.text = EnglishSentencesList[i];
            WordListEntries[i].GreekText.text = GreekSentencesList[i];
            if (WordListEntries[i].gameObject.activeInHierarchy == false)
            {
                WordListEntries[i].gameObject.SetActive(true);
            }

            WordListEntries[i].EnglishText.ForceMeshUpdate();
            WordListEntries[i].GreekText.ForceMeshUpdate();

            if (WordListEntries[i].EnglishText.textInfo.lineCount == 3)
            {
                WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition != englishNormalLinePosition)
                {
                    WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishNormalLinePosition;
                }
            }

            if (WordListEntries[i].GreekText.textInfo.lineCount == 3)
            {
                WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition != greekNormalLinePosition)
                {
                    WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekNormalLinePosition;
                }
            }
        }





        // Assumes the pool holds 90 rows; rows left active from a longer earlier list are turned
        // off here.
        for (int i = EnglishSentencesList.Count; i < 90; i++)
        {
            if (WordListEntries[i].gameObject.activeInHierarchy == true)
            {
                WordListEntries[i].gameObject.SetActive(false);
            }
        }




        AreAllEntriesPopulated = true;
    }













    //Called directly from Unity - OnCheckedChanged
    public void ShowAndHideAll(ToggleShowHide toggleShowHide)
    {
        // ID 0 drives the English column, any other ID the Greek one; each row's English toggle
        // button is child 2 and its Greek one child 4.
        if (toggleShowHide.ID == 0)
        {
            if (toggleShowHide.isShow == true)
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].ShowEnglishText();
                    WordListEntries[i].isEnglishVisible = true;

                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToVisible();
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = true;
                }
            }
            else
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].HideEnglishText();
                    WordListEntries[i].isEnglishVisible = false;

                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToHidden();
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = false;
                }
            }
        }
        else
        {
            if (toggleShowHide.isShow == true)
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].ShowGreekText();
                    WordListEntries[i].isGreekVisible = true;

                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().SetToVisible();
                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().isPressed = true;
                }
            }
            else
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].HideGreekText();
                    WordListEntries[i].isGreekVisible = false;

                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().SetToHidden();
                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().isPressed = false;
                }
            }
        }
    }


    /// <summary>
    /// Playing a row's sound closes any picture open for a different row; a picture for the same
    /// row stays open.
    /// </summary>
    public void PlaySound(int id)
    {
        if (id != lastPhotoUsed && lastPhotoUsed != -1)
        {
            LeanTween.value(blinds2, 700, 50.2f, BlindsMovementDuration).setOnUpdate(UpdateHeight).setEase(easeType);
            PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            //hide picture
            lastPhotoUsed = -1;
        }


        // Stopping first means only one row's clip sounds at a time, since PlayOneShot alone would
        // layer them.
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        // For id 4 the clip is AudioClipPath + "4", loaded from Resources on each press.
        audioSource.PlayOneShot(Resources.Load<AudioClip>(AudioClipPath + id.ToString()));


        LastPlayedSound = id;

    }


    /// <summary>
    /// Pressing the picture of the row already shown closes the blinds and clears the glow; any
    /// other row moves the glow onto its button, sets the picture text and animates the blinds open
    /// if they were closed. A sound from a different row is stopped first.
    /// </summary>
    public void ShowPicture(int id, Transform pictureButtonTransform)
    {
        if (audioSource.isPlaying)
        {
            if (id != LastPlayedSound)
            {
                audioSource.Stop();
                LastPlayedSound = -1;
            }
        }

        if (lastPhotoUsed == id)
        {
            LeanTween.value(blinds2, 700, 50.2f, 0.4f).setOnUpdate(UpdateHeight).setEase(easeType);
            Blinds.sizeDelta = new Vector2(536.73f, 50.2f);
            lastPhotoUsed = -1;

            PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);



            return;
        }

        //Change Glow position
        PhotoGlow.transform.position = pictureButtonTransform.position;
        // As a child of the button, the glow follows it when the button moves.
        PhotoGlow.transform.SetParent(pictureButtonTransform);
        PhotoGlow.transform.localScale = Vector3.one * 0.8f;
        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 1);


        TextAsImage.text = string.Empty;

        // ImagesList is 0-based while ids start at 1, so id 3 shows ImagesList[2]; each "@" in the
        // picture text becomes a line break.
        TextAsImage.text = ImagesList[id - 1].Replace("@", System.Environment.NewLine);

        StartCoroutine(UpdateTextOneFrameAfter());

        // Blinds only animate open from closed; switching from one row's picture to another keeps
        // them open and only replaces the text.
        if (lastPhotoUsed == -1)
        {
            LeanTween.value(blinds2, 60, 700, BlindsMovementDuration).setOnUpdate(UpdateHeight).setEase(easeType);
        }

        lastPhotoUsed = id;
    }



    /// <summary>
    /// Appends a space one frame after, so TextAsImage receives a further text change on the next
    /// frame.
    /// </summary>
    IEnumerator UpdateTextOneFrameAfter()
    {
        yield return 1;

        TextAsImage.text += " ";
    }



    /// <summary>
    /// Receives each value of the blinds tweens, between the closed 50.2 or 60 and the open 700,
    /// and applies it as the height at a fixed width.
    /// </summary>
    void UpdateHeight(float height)
    {
        Blinds.sizeDelta = new Vector2(536.73f, height);
    }



    //called directly from Unity
    public void InstantiateCanvas()
    {
        // Population of rows past 20 runs only when the last load attempt cleared
        // AreAllEntriesPopulated; the reset and glow clearing happen on every call.
        if (AreAllEntriesPopulated == false)
        {
            FinishPopulatingEntriesCoroutine = FinishPopulatingEntries_Coroutine();
            StartCoroutine(FinishPopulatingEntriesCoroutine);
        }

        ResetWordList();

        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
    }



    public void HideImage()
    {
        LeanTween.value(blinds2, 700, 50.2f, BlindsMovementDuration).setOnUpdate(UpdateHeight).setEase(easeType);
        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        lastPhotoUsed = -1;
    }



    /// <summary>
    /// Returns the list to its opening state: scrolled to top, picture closed, blinds2 snapped to
    /// its closed size, English shown and Greek hidden on both column toggles and on each loaded
    /// row. Rows past the loaded count are left as they are.
    /// </summary>
    public void ResetWordList()
    {
        content_Container.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        lastPhotoUsed = -1;
        blinds2.GetComponent<RectTransform>().sizeDelta = BlindsClosedPosition;

        englishToggle.isShow = true;
        englishToggle.imageComponent.sprite = englishToggle.toggleShow;

        greekToggle.isShow = false;
        greekToggle.imageComponent.sprite = greekToggle.toggleHide;


        for (int i = 0; i < EnglishSentencesList.Count; i++)
        {
            WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToVisible();
            WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = true;
            WordListEntries[i].ShowEnglishText();
            WordListEntries[i].isEnglishVisible = true;
            WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().SetToHidden();
            WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().isPressed = false;
            WordListEntries[i].HideGreekText();
            WordListEntries[i].isGreekVisible = false;
        }
    }


}
