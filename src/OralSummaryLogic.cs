using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Module logic for oral summaries: each ButtonPlaySection plays its section of the recording
/// (sections[ID]) and turns orange while the others go back to blue. Show All reveals every
/// answer as the write pages do.
/// </summary>
public class OralSummaryLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    public AudioSource audioSource;
    public List<AudioClip> sections = new List<AudioClip>();
    public List<ButtonPlaySection> playSectionButtons = new List<ButtonPlaySection>();
    public List<OralSummaryComponent> oralSummaryComponents = new List<OralSummaryComponent>();

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void RequestToPlaySection(ButtonPlaySection buttonPlaySection)
    {
        for (int i = 0; i < playSectionButtons.Count; i++)
            playSectionButtons[i].SetButtonColorToBlue();

        buttonPlaySection.ChangeButtonColor();
        audioSource.clip = sections[buttonPlaySection.ID];
        audioSource.Play();
    }

    /// <summary>
    /// Nothing to grade, so nothing is ever correct.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < oralSummaryComponents.Count; i++)
            oralSummaryComponents[i].Show();
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < oralSummaryComponents.Count; i++)
            oralSummaryComponents[i].HideIfWasNotSelected();
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void TasksToStopWhenSceneUnloads()
    {
        audioSource.Stop();
    }

    public Modules ReturnModuleType()
    {
        return Modules.Write;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
        audioSource.Stop();
    }
}
