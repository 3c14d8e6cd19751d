/*
 * Implements the module-logic interface with no behaviour. It stores the game master it is given,
 * reports no show-all support, never asks for check reactivation, always returns false from Check,
 * and identifies itself as no module selected.
 */
using UnityEngine;

public class BlankLogic : MonoBehaviour, IInteractiveModuleLogic
{
    private GameMaster gameMaster;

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
        return false;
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
        return Modules.NoneSelected;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {

    }
}
