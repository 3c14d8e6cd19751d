/*
 * Runs a true-or-false exercise through the IInteractiveModuleLogic calls made by the GameMaster
 * handed in via PassGameMaster. Each TrueOrFalseComponent tracks its own selection, and a row
 * counts as answered when lastSelectedButton is set. Check marks or clears wrong answers and plays
 * a sound, ShowAll reveals correct answers, and ReInstatePlayerSelections undoes that reveal and
 * reapplies the check if the shared check toggle was on. ReEvaluateTheStateOfTheUICheckButton
 * keeps that toggle in step with the rows, so gameMaster must be passed in before any of these
 * run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TrueOrFalseLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;

    public List<TrueOrFalseComponent> trueOrFalseComponents = new List<TrueOrFalseComponent>();

    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;
    public Sprite BackgroundImage;

    public int numberOfButtonsPressed;

    public SmallCheckButton smallCheckButton;

    public string introText;
    public Sprite image;
    public string mytextArea = "";
    public int gapValue;

    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    IEnumerator PlayingAudioCoroutine;


    public ShowMoreGrammarReferenceVideoLinks moduleLinks;





    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }




    /// <summary>
    /// Keeps the shared check toggle in step with the rows: off when nothing is answered, turned on
    /// if it was inactive, and otherwise silently toggled only when every answered row has its
    /// soloCheckButton selected. With three answered rows and two selected, an active toggled
    /// button is silently untoggled.
    /// </summary>
    public void ReEvaluateTheStateOfTheUICheckButton()
    {

        int numberOfCheckedComponents = 0;
        int numberOfSelectionsMade = 0;

        for (int i = 0; i < trueOrFalseComponents.Count; i++)
        {
            if (trueOrFalseComponents[i].lastSelectedButton != null)
            {
                numberOfSelectionsMade++;
                if (trueOrFalseComponents[i].soloCheckButton.isSelected == true)
                {
                    numberOfCheckedComponents++;
                }
            }
        }

        // The branches are tried in order, so an inactive button is only turned on in this call;
        // matching its toggled state waits for a later call.
        if (numberOfSelectionsMade == 0)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
        }
        else if (gameMaster.checkButton.GetComponent<MyUIToggle>().isActive == false)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }
        else if (numberOfSelectionsMade > numberOfCheckedComponents)
        {
            if(gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled == true)
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
        else
        {
            if(gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled == false)
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
        }

    }





    /// <summary> 
    /// checks the module's state, is check uitoggle button pressed?
    /// playSound asks for a sound to be played
    /// Always returns false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound) 
    { 
        if (checkToggled == true)
        { 
            int numberOfWrongComponents = 0;
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                if (trueOrFalseComponents[i].lastSelectedButton != null)
                {
                    // A row with a wrong answer gets its soloCheckButton marked selected and any
                    // ShowCorrect button reset to blue and unselected, with the solo button's
                    // ShowAndHide hidden.
                    if(trueOrFalseComponents[i].MassCheck() == false)
                    {
                        numberOfWrongComponents++;
                        trueOrFalseComponents[i].soloCheckButton.isSelected = true;

                        if (trueOrFalseComponents[i].ShowCorrect != null)
                        {
                            trueOrFalseComponents[i].ShowCorrect.SetButtonColorToBlue();
                            trueOrFalseComponents[i].ShowCorrect.isSelected = false;
                            if (trueOrFalseComponents[i].soloCheckButton.GetComponent<ShowAndHide>() != null)
                            {
                                trueOrFalseComponents[i].soloCheckButton.GetComponent<ShowAndHide>().Hide();
                            }
                        }
                    }

                }
            }

            // Correct rows are not counted, so with no wrong answers, including when nothing is
            // answered, the correct sound plays.
            if (playSound == true)
            {
                if (numberOfWrongComponents == 0)
                {
                    PlaySound(true);
                }
                else
                {
                    PlaySound(false);
                }
            }

        }
        else //(checkToggled == false)
        {
            // Leaving the check state re-enables every row's slots, but only answered rows get
            // their selected button, check marker and ShowCorrect button reset.
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                trueOrFalseComponents[i].EnableAllSlots();

                if (trueOrFalseComponents[i].lastSelectedButton != null)
                {
                    trueOrFalseComponents[i].lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToSelected();
                    trueOrFalseComponents[i].soloCheckButton.ChangeToCheckBlue();
                    trueOrFalseComponents[i].soloCheckButton.isSelected = false;
                    if (trueOrFalseComponents[i].ShowCorrect != null)
                    {
                        trueOrFalseComponents[i].ShowCorrect.gameObject.SetActive(false);
                        trueOrFalseComponents[i].ShowCorrect.SetButtonColorToBlue();
                        trueOrFalseComponents[i].ShowCorrect.isSelected = false;
                        if (trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>() != null)
                        {
                            trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>().Hide();
                        }
                    }
                }
            }
        }
        return false;
    }





    /// <summary>
    /// Nothing happens when showAllPressed is false. Otherwise each row shows only its correct
    /// answer and is locked, and its ShowCorrect button is deactivated after its ShowAndHide is
    /// shown.
    /// </summary>
    public void ShowAll(bool showAllPressed) 
    {
        if (showAllPressed == true)
        {
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                trueOrFalseComponents[i].ShowCorrectOnly();
                trueOrFalseComponents[i].DissableAllSlots();
                trueOrFalseComponents[i].soloCheckButton.DisableSmallButton();

                // The bare test relies on UnityEngine.Object's bool conversion, which is false for
                // null or destroyed objects.
                if(trueOrFalseComponents[i].ShowCorrect)
                {
                    if (trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>() != null)
                    {
                        trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>().Show();
                    }
                    trueOrFalseComponents[i].ShowCorrect.gameObject.SetActive(false);
                }
            }
        }
    }





    public void ReInstatePlayerSelections()
    {
        // The toggle state is read before the loop so the check can be reapplied once every row
        // has been reverted.
        bool wasInCheckState = false;
        if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled == true)
        {
            wasInCheckState = true;
        }


        ///I go back into the normal state, all origin selections remain as they were.
        for (int i = 0; i < trueOrFalseComponents.Count; i++)
        {
            trueOrFalseComponents[i].RevertFromMassShowAll();

            if (trueOrFalseComponents[i].ShowCorrect)
            {
                if (trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>() != null)
                {
                    trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>().Hide();
                }
            }


            // A ShowCorrect button still marked selected is shown again, unselected and blue.
            if (trueOrFalseComponents[i].ShowCorrect != null)
            {
                if (trueOrFalseComponents[i].ShowCorrect.isSelected == true)
                {
                    trueOrFalseComponents[i].ShowCorrect.gameObject.SetActive(true);
                    trueOrFalseComponents[i].ShowCorrect.isSelected = false;
                    trueOrFalseComponents[i].ShowCorrect.SetButtonColorToBlue();
                }
            }

        }

        //go back into check state
        if (wasInCheckState == true)
        {
            // Only the call's effect on each row matters here; its result is discarded before the
            // toggle is re-evaluated.
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                trueOrFalseComponents[i].MassCheck();

            }
            ReEvaluateTheStateOfTheUICheckButton();
        }
    }








    /// <summary>
    /// True as soon as any row has an answer, false when every row is empty or there are no rows.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        int numberOfSelectionsMade = 0;

        for (int i = 0; i < trueOrFalseComponents.Count; i++)
        {
            if (trueOrFalseComponents[i].lastSelectedButton != null)
            { 
                numberOfSelectionsMade++;
            }
        }

        ///All elements are empty, no reactivation shuold take place.
        if (numberOfSelectionsMade == 0)
        {
            return false;
        }

        return true;
    }







    /// <summary>
    /// Plays through gameMaster's audioSource by replacing its clip, so a clip already playing
    /// there stops; the component's own audioSource is not used.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound == true)
        {
            gameMaster.audioSource.clip = Correct;
        }
        else
        {
            gameMaster.audioSource.clip = Wrong;
        }

        

        gameMaster.audioSource.Play();
    }







    /// <summary>
    /// Tells the caller this module offers a show all.
    /// </summary>
    public bool hasShowAll()
    {
        return true;
    }


    public void TasksToStopWhenSceneUnloads()
    {
    }



    public Modules ReturnModuleType()
    {
        return Modules.Circle;
    }


    public void SecondarySoundWantsMainTrackToPause()
    {
    }


}
