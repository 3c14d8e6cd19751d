using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Module logic for writing tasks; there is nothing to grade, so check and its reactivation are
/// always off.
/// </summary>
public class WriteLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;

    public List<OralSummaryComponent> writeComponents = new List<OralSummaryComponent>();

    public AudioSource audioSource;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;



    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }





    /// <summary> 
    /// checks the module's state, is check uitoggle button pressed?
    /// playSound asks for a sound to be played
    /// This module has nothing to check, so it always returns false.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    { 
        return false; 
    }









    public bool hasShowAll()
    {
        return true;
    }







    /// <summary>
    /// Each component decides itself whether to hide, based on whether it was selected.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < writeComponents.Count; i++)
        {
            writeComponents[i].HideIfWasNotSelected();
        }
    }







    public bool ShouldCheckReActivate()
    {
        return false;
    }







    /// <summary>
    /// Shows every component whatever isShowAllPressed holds.
    /// </summary>
    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < writeComponents.Count; i++)
        {
            writeComponents[i].Show();
        }
    }








    public void TasksToStopWhenSceneUnloads()
    {
        
    }


    public Modules ReturnModuleType()
    {
        return Modules.Write;
    }



    public void SecondarySoundWantsMainTrackToPause()
    {
    }
}
