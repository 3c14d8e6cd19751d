/*
 * A module that reports Modules.MainMenu from ReturnModuleType and otherwise does nothing. Check,
 * hasShowAll and ShouldCheckReActivate return false, and the other methods are empty. The public
 * LastCanvasOpenend field starts at -1, and this class never changes it.
 */
using UnityEngine;

public class MainMenuLogic : MonoBehaviour, IInteractiveModuleLogic
{

    public int LastCanvasOpenend = -1;

    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return false;
    }

    public void ReInstatePlayerSelections()
    {
        
    }

    public Modules ReturnModuleType()
    {
        return Modules.MainMenu;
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

    public void SecondarySoundWantsMainTrackToPause()
    {
        
    }

    public void PassGameMaster(GameMaster gameMaster)
    {
        
    }
}
