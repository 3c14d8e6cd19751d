/*
 * Runs a multiple-choice exercise built from MultipleChoiceComponent entries and keeps the
 * GameMaster's check toggle in step with them. numberOfActiveEntries counts entries with an answer
 * chosen, and numberOfCheckedEntries counts those whose solo check is selected.
 * ChangeInSelectedButtons and ChangeInSoloCheck update these counts as the learner acts. Check
 * grades or clears entries and plays a sound, ShowAll locks each entry to its correct answers, and
 * ReInstatePlayerSelections rebuilds both counts and each entry's state afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Unity adds an AudioSource alongside this component if none is present.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class MultipleChoiceLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;

    public Sprite BackgroundImage;

    public int numberOfActiveEntries;
    public int numberOfCheckedEntries;

    public string introText;
    public Sprite image;
    public int gapValue;

    public List<string> SentencesList = new List<string>();
    public List<MultipleChoiceComponent> MultipleChoiceComponents= new List<MultipleChoiceComponent>();

    public AudioSource audioSource;
    public IEnumerator PlayingAudioCoroutine;
    public AudioClip Correct;
    public AudioClip Wrong;

    public bool allowMultipleAnswers;
    public HideShowAndMoveComponents hideShowAndMoveComponents;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;

    }


    /// <summary>
    /// Checking grades only entries with an option selected, marks their solo check selected, and
    /// plays the correct sound only if none was wrong. Unchecking re-enables every entry's slots
    /// and unchecks the selected ones. Both paths end in ChangeInSoloCheck, which recounts. Always
    /// returns false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        int numberOfWrongAnswers = 0;

        if (checkToggled)
        {
            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
                if (MultipleChoiceComponents[i].oneOptionSelected)
                {
                    if (!MultipleChoiceComponents[i].SoloCheck(false))
                    {
                        numberOfWrongAnswers++;
                    }

                    MultipleChoiceComponents[i].soloCheckButton.isSelected = true;
                }

            }

            if (playSound)
            { 
                if (numberOfWrongAnswers == 0)
                {
                    PlaySound(true);

                }
                else
                {
                    PlaySound(false);

                }
            }


        }
        else
        {



            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
          
                MultipleChoiceComponents[i].EnableAllSlots();

                if (MultipleChoiceComponents[i].oneOptionSelected)
                {
                    MultipleChoiceComponents[i].UnCheck();
                    MultipleChoiceComponents[i].soloCheckButton.isSelected = false;
                }
            }
        }

        ChangeInSoloCheck();
           
        

        return false;



  

    }


    public void ShowAll(bool showAllPressed)
    {

        // A collapsed panel is expanded first, whether or not Show All was pressed.
        if (hideShowAndMoveComponents != null)
        {
            if (!hideShowAndMoveComponents.isVisible)
            {
                hideShowAndMoveComponents.CompressExpand();
            }

        }


        if (showAllPressed)
        {
            
            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
                MultipleChoiceComponents[i].ShowCorrectOnly();
                MultipleChoiceComponents[i].DissableAllSlots();
                MultipleChoiceComponents[i].soloCheckButton.DisableSmallButton();
                MultipleChoiceComponents[i].ShowCorrectButton.SetActive(false);
            }
        }


    }


    /// <summary>
    /// Both counts are reset and rebuilt from each entry's state rather than adjusted.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        numberOfActiveEntries = 0;
        numberOfCheckedEntries = 0;
        
        for (int i = 0; i < MultipleChoiceComponents.Count; i++)
        {
            MultipleChoiceComponents[i].DisplayBlueAndClearClickedSlots();



            if (MultipleChoiceComponents[i].oneOptionSelected == false)
            {
                MultipleChoiceComponents[i].EnableAllSlots();
            }
            else
            {
                numberOfActiveEntries += 1;

                if (MultipleChoiceComponents[i].soloCheckButton.isSelected)
                {
                    numberOfCheckedEntries += 1;
                    // The show-correct toggle state is read before SoloCheck runs and re-applied
                    // afterwards, which turns its button orange again.
                    bool showCorrect = MultipleChoiceComponents[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected;
                    MultipleChoiceComponents[i].SoloCheck(false);

                    if (showCorrect)
                    {
                        MultipleChoiceComponents[i].ShowCorrectOnly();
                        MultipleChoiceComponents[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = true;
                        MultipleChoiceComponents[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
                    }



                }
                else
                {
                    // An answered but unchecked entry gets its chosen buttons back and a usable
                    // solo check button.
                    MultipleChoiceComponents[i].ActivateTheSelectedButtons();
                    MultipleChoiceComponents[i].soloCheckButton.EnableSmallButton();
                }
            }

        }

        // With no active entries, the main check button is left as it is.
        if (numberOfActiveEntries != 0)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
            if (numberOfCheckedEntries == numberOfActiveEntries)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();

            }
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// Assigns the clip to the GameMaster's shared AudioSource and calls Play, which cuts off
    /// whatever that source was playing.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
        if(playCorrectSound)
        {
            gameMaster.audioSource.clip = Correct;
        }
        else
        {
            gameMaster.audioSource.clip = Wrong;
        }

        gameMaster.audioSource.Play();
    }


    public bool hasShowAll()
    {
        return true;
    }

    public void TasksToStopWhenSceneUnloads()
    {

    }

    /// <summary>
    /// Reports Modules.Circle as this module's type.
    /// </summary>
    public Modules ReturnModuleType()
    {
        return Modules.Circle;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {

    }

    /// <summary>
    /// Each call adds one active entry, which now outnumbers the checked ones, so the toggled look
    /// is cleared. The first call turns the button on.
    /// </summary>
    public void ChangeInSelectedButtons()
    {
        numberOfActiveEntries += 1;

        if(gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
        
        if(numberOfActiveEntries == 1)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }


    }

    /// <summary>
    /// Recounts checked entries from scratch. Example: with 4 active, 4 checked looks toggled and 3
    /// checked looks untoggled. With 2 checked, neither branch runs and the toggle keeps its look.
    /// </summary>
    public void ChangeInSoloCheck()
    {
        numberOfCheckedEntries = 0;

        for (int i = 0; i < MultipleChoiceComponents.Count; i++)
        {
            if (MultipleChoiceComponents[i].soloCheckButton.isSelected)
            {
                numberOfCheckedEntries += 1;
            }
        }

        if (numberOfCheckedEntries == numberOfActiveEntries)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
        }
        else if (numberOfCheckedEntries + 1 == numberOfActiveEntries)
        {
            //swaps check icon from left to right
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }

    }


    /// <summary>
    /// Stops the stored audio coroutine if one has been set.
    /// </summary>
    public void StopSoundCoroutines()
    {
        if (PlayingAudioCoroutine != null)
        {
            StopCoroutine(PlayingAudioCoroutine);
        }
    }





}
