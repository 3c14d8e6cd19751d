/*
 * A module that reports Modules.LessonIndex from ReturnModuleType and otherwise does nothing.
 * Check, hasShowAll and ShouldCheckReActivate return false, and the other methods are empty,
 * including the extra PauseMedia and PlayMedia.
 */
using UnityEngine;

public class LessonIndexLogic : MonoBehaviour, IInteractiveModuleLogic
{

    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return false;
    }

    public void PauseMedia()
    {
        
    }

    public void PlayMedia()
    {
        
    }

    public void ReInstatePlayerSelections()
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


    public Modules ReturnModuleType()
    {
        return Modules.LessonIndex;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
        
    }

    public void PassGameMaster(GameMaster gameMaster)
    {
        
    }
}
