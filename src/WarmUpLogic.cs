using UnityEngine;

[RequireComponent(typeof(SAMaster))]
public class WarmUpLogic : MonoBehaviour, IInteractiveModuleLogic
{
    GameMaster gameMaster;

    public AudioSource audioSource;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;





    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }


    /// <summary>
    /// Returning false keeps the shared show-all button off the toggle bar.
    /// </summary>
    public bool hasShowAll()
    {
        //Because we don't want a show all button on the toggle bar - warmup has its own
        return false;
    }

    /// <summary>
    /// A warm up has nothing to grade: Check finds nothing correct and never comes back, and the
    /// shared show all has nothing to show or restore.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
    }

    public void ReInstatePlayerSelections()
    {
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void TasksToStopWhenSceneUnloads()
    {
        //No tasks on this module - only when the scene actually unloads.
    }


    public Modules ReturnModuleType()
    {
        return Modules.WarmUp;
    }


    public void SecondarySoundWantsMainTrackToPause()
    {
        // Stops this module's own track so a secondary sound can play alone.
        audioSource.Stop();
    }


}
