/*
 * A module that, apart from Awake, does nothing: Check, hasShowAll and ShouldCheckReActivate
 * return false, the other handlers are empty, and ReturnModuleType reports Modules.Contents. At
 * Awake it finds the GameMaster-tagged object and disables its go-up button, unless
 * isGoUpAvailable is set.
 */
using UnityEngine;

public class ContentLogic : MonoBehaviour, IInteractiveModuleLogic
{

    /// <summary>
    /// Read only once, in Awake, so changing it later leaves the go-up button as Awake set it.
    /// </summary>
    public bool isGoUpAvailable;

    public void Awake()
    {
        if (!isGoUpAvailable)
        {
            GameMaster gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();

            gameMaster.DisableButton(gameMaster.goUpButton);
        }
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
        return Modules.Contents;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
       
    }

    public void PassGameMaster(GameMaster gameMaster)
    {
        
    }
}
