/*
 * Ties a block of circle components to the shared check button on the game master. SlotInteraction
 * recounts the components that have clicked slots and how many of those have their own small check
 * button selected, then turns the main check button on or off, or toggles it silently, to match.
 * SoloCheckButtonInteraction keeps those counts in step as single small buttons change. Check
 * grades or clears each component with clicked slots and plays the correct or wrong clip. ShowAll
 * reveals only the correct answers and locks the slots, and ReInstatePlayerSelections undoes that
 * and restores the check button when a slot is still clicked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CircleLogic : MonoBehaviour, IInteractiveModuleLogic
{
    //if this block is to be affected by the "are you sure you want to exit" panel's closing of all related boxes. 
    public bool thereCanBeOnlyOne;

    public List<string> SentencesList = new List<string>();

    public GameMaster gameMaster;

    /// <summary>
    /// The components built for this block; DeleteOldEntries destroys their game objects and
    /// empties the list, and every other method iterates it.
    /// </summary>
    public List<CircleComponent> circleComponents = new List<CircleComponent>();
    public GameObject content_Container;
    public List<GameObject> entryContainers;

    //set of variables for pressing the check button. 
    public int NumberOfSlotsActive;
    /// <summary>
    /// Set by SlotInteraction: Active is the number of components with at least one clicked slot,
    /// and Checked is how many of those have their small check button selected.
    /// </summary>
    public int NumberOfSlotsChecked;

    IEnumerator PlayingAudioCoroutine;

    //given an image 
    public Sprite image;

    public GameObject imageHolder;

    //This is how many pixels each slot adds in length to the setup. 
    public int gapValue;

    //given links. 
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public AudioSource audioSource;

    public AudioClip Correct;
    public AudioClip Wrong;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void DeleteOldEntries()
    {
        // DestroyImmediate removes each object at once rather than at the end of the frame, and
        // the list is cleared afterwards so no destroyed references remain in it.
        for (int i = 0; i < circleComponents.Count; i++)
        {
            DestroyImmediate(circleComponents[i].gameObject);
        }

        circleComponents.Clear();
    }

    public void SlotInteraction()
    {
        // Counts restart from zero on each call, so the result depends only on the current
        // component state. With three components, two with clicked slots and one of those
        // selected, Active is 2 and Checked is 1, so the check button is turned on but silently
        // untoggled.
        NumberOfSlotsActive = 0;
        NumberOfSlotsChecked = 0;
        for (int i = 0; i < circleComponents.Count; i++)
        {
            if (circleComponents[i].numberOfClickedSlots > 0)
            {
                NumberOfSlotsActive++;
                if(circleComponents[i].soloCheckButton.isSelected == true)
                {
                    NumberOfSlotsChecked++;
                }
            }
        }

        if (NumberOfSlotsActive > 0)
        {
            //this activates the check button for the block. 

            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
            // The main button shows as toggled only when every active component has been checked
            // individually.
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
        else
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
        }
    }

    public void SoloCheckButtonInteraction(bool isSelected)
    {
        // Adjusts the running count by one instead of recounting; reaching the active count
        // toggles the main button, and any deselection untoggles it.
        if(isSelected == true)
        {
            ++NumberOfSlotsChecked;
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        else
        {
            --NumberOfSlotsChecked;
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }

    public bool Check(bool checkToggled, bool playSound)
    {
        // Only components with clicked slots are graded, each failing Check adds one to errors,
        // and each graded component gets its small button marked selected.
        int errors = 0;
        if (checkToggled)
        {
            for (int i = 0; i < circleComponents.Count; i++)
            {
                if (circleComponents[i].numberOfClickedSlots > 0)
                {
                    if (circleComponents[i].Check() == false)
                    {
                        errors++;
                    }
                    circleComponents[i].soloCheckButton.isSelected = true;
                }
            }
            if (playSound)
            {
                if (errors == 0) { PlaySound(true); } else { PlaySound(false); }
            }
            // After grading, all active components count as checked, so later small-button changes
            // start from the full count.
            NumberOfSlotsChecked = NumberOfSlotsActive;
        }
        else
        {
            // Unchecking clears the selection and the grading of each component with clicked
            // slots, and resets the checked count to zero.
            for (int i = 0; i < circleComponents.Count; i++)
            {
                if (circleComponents[i].numberOfClickedSlots > 0)
                {
                    circleComponents[i].soloCheckButton.isSelected = false;
                    circleComponents[i].UnCheck();
                }
            }
            NumberOfSlotsChecked = 0;
            ShouldCheckReActivate();
        }

        // Both branches return false.
        return false;
    }

    public void ShowAll(bool showAllPressed)
    {
        // Only a press (true) acts; a release leaves the components as they are, and
        // ReInstatePlayerSelections is what restores them.
        if (showAllPressed == true)
        {
            for (int i = 0; i < circleComponents.Count; i++)
            {
                circleComponents[i].MassShowCorrectOnly();
                circleComponents[i].DissableAllSlots();
                circleComponents[i].soloCheckButton.DisableSmallButton();
            }
        }
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < circleComponents.Count; i++)
        {
            circleComponents[i].ShowAllUnchecked();
            circleComponents[i].EnableAllSlots();
        }

        // This second pass stops at the first component with clicked slots, because one is enough
        // to switch the game master back to the check button.
        for (int i = 0; i < circleComponents.Count; i++)
        {
            if (circleComponents[i].numberOfClickedSlots > 0)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
                return;
            }
        }
    }

    /// <summary>
    /// True when any component has at least one clicked slot; an empty list gives false.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        for (int i = 0; i < circleComponents.Count; i++)
        {
            if (circleComponents[i].numberOfClickedSlots > 0)
            {
                return true;
            }
        }
        return false;
    }

    public void PlaySound(bool playCorrectSound)
    {
        // PlayOneShot plays the clip on this audio source without replacing its assigned clip, so
        // the two sounds can overlap.
        if (playCorrectSound)
        {
            audioSource.PlayOneShot(Correct);
        }
        else
        {
            audioSource.PlayOneShot(Wrong);
        }
    }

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
