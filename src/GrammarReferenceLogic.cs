/*
 * Implements the interactive-module interface with no behaviour: Check, hasShowAll and
 * ShouldCheckReActivate return false, the other members are empty, and ReturnModuleType reports
 * Modules.GrammarReference so callers can tell this module apart.
 */
using UnityEngine;
using UnityEngine.Video;

public class GrammarReferenceLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return false;
    }

    public void PassGameMaster(GameMaster gameMaster)
    {
        
    }

    public void ReInstatePlayerSelections()
    {
        
    }

    public Modules ReturnModuleType()
    {
        return Modules.GrammarReference;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
        
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        
    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }


}
