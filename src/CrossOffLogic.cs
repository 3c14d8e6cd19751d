/*
 * Forwards show-all and restore requests to every cross-off component in its list. ShowAll calls
 * each component's ShowAll, and ReInstatePlayerSelections asks each one to hide if it was not
 * selected. Check never grades and always returns false, and no check reactivation is ever
 * requested.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrossOffLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<CrossOffComponent> CrossOffComponents = new List<CrossOffComponent>();

    public GameMaster gameMaster;

    public AudioSource audioSource;
    IEnumerator PlayingAudioCoroutine;

    //given links. 
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < CrossOffComponents.Count; i++)
        {
            CrossOffComponents[i].HideIfWasNotSelected();
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// The isShowAllPressed flag is not read, so a press and a release both reveal every component.
    /// </summary>
    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < CrossOffComponents.Count; i++)
        {
            CrossOffComponents[i].ShowAll();
        }
    }
    
    public void TasksToStopWhenSceneUnloads()
    { 

    }

    public Modules ReturnModuleType()
    {
        return Modules.CrossOff;
    }

    public void SecondarySoundWantsMainTrackToPause()
    { 

    }
}
