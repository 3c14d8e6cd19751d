/*
 * Module logic for a page that only displays content. With nothing to check, Check and
 * ShouldCheckReActivate return false. ShowAll reveals every ShowAndHide group and makes its button
 * orange and unclickable. ReInstatePlayerSelections hides the groups again and makes their buttons
 * clickable and blue. When a secondary sound asks, the main audio source is stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaticDisplayLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<ShowAndHide> ShowHideComponents = new List<ShowAndHide>();
    private GameMaster gameMaster;
    public AudioSource audioSource;
    private IEnumerator SingleSoundCoroutine;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    public IEnumerator PlayingAudioCoroutine;
    private SAMaster SA_Master;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void Awake()
    {
        // SA_Master is read from the same object on wake.
        SA_Master = GetComponent<SAMaster>();
    }

    /// <summary>
    /// Nothing to grade on a display page, so nothing is ever correct.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    /// <summary>
    /// Returns true when there is at least one show/hide group, and false for an empty list.
    /// </summary>
    public bool hasShowAll()
    {
        if (ShowHideComponents.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < ShowHideComponents.Count; i++)
        {
            ShowHideComponents[i].Hide();
            // Each ShowAndHide object also has to carry an Image and an OrangeBlueToggleButton.
            ShowHideComponents[i].gameObject.GetComponent<Image>().raycastTarget = true;
            ShowHideComponents[i].gameObject.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue(); 
        }
    }

    public Modules ReturnModuleType()
    {
        return Modules.StaticDisplay;
    }

    /// <summary>
    /// Check never comes back on a display page.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// isShowAllPressed is ignored, so every call shows everything.
    /// </summary>
    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < ShowHideComponents.Count; i++)
        {
            ShowHideComponents[i].Show();
            // Turning raycasts off means a shown group's button cannot be clicked to hide it again
            // until ReInstatePlayerSelections runs.
            ShowHideComponents[i].gameObject.GetComponent<Image>().raycastTarget = false;
            ShowHideComponents[i].gameObject.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
        }
    }

    public void SecondarySoundWantsMainTrackToPause() 
    {
        // Stop rewinds the track instead of pausing it.
        audioSource.Stop();
    }

    public void TasksToStopWhenSceneUnloads()
    {
    }
}
