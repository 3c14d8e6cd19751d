using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Module logic for tick-the-true-sentence: one sentence is ticked at a time, and Check marks it
/// right or wrong against correctAnswerID.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class TickTheTrueSentenceLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    public List<TickTheTrueSentencesComponent> sentences = new List<TickTheTrueSentencesComponent>();
    public int correctAnswerID;
    public AudioClip Correct;
    public AudioClip Wrong;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    /// <summary>
    /// The pressed button has already flipped itself; any other ticked sentence is unticked, and the
    /// check button is available while a sentence is ticked.
    /// </summary>
    public void ButtonPressed(int ID)
    {
        for (int i = 0; i < sentences.Count; i++)
        {
            if (sentences[i].fourStateButton.ID != ID && sentences[i].fourStateButton.isSelected)
                sentences[i].fourStateButton.ChangeButtonState();
        }

        if (ShouldCheckReActivate())
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        else
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
    }

    /// <summary>
    /// True when the ticked sentence is the true one.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    {
        bool isCorrect = false;
        for (int i = 0; i < sentences.Count; i++)
        {
            FourStateTickButtonScr button = sentences[i].fourStateButton;
            if (!button.isSelected)
                continue;

            if (!isCheckPressed)
                button.SetToDefault(false);
            else if (button.ID == correctAnswerID)
            {
                button.SetToCorrect(true);
                isCorrect = true;
            }
            else
                button.SetToWrong(true);
        }

        if (isCheckPressed && playSound)
            PlaySound(isCorrect);

        return isCheckPressed && isCorrect;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        if (!isShowAllPressed)
            return;

        for (int i = 0; i < sentences.Count; i++)
        {
            if (sentences[i].fourStateButton.ID == correctAnswerID)
                sentences[i].fourStateButton.SetToCorrect(true);
            else
                sentences[i].fourStateButton.SetToDefault(true);
        }
    }

    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < sentences.Count; i++)
            sentences[i].fourStateButton.SetToDefault(!sentences[i].fourStateButton.isSelected);
    }

    public bool ShouldCheckReActivate()
    {
        for (int i = 0; i < sentences.Count; i++)
        {
            if (sentences[i].fourStateButton.isSelected)
                return true;
        }
        return false;
    }

    public void PlaySound(bool playCorrectSound)
    {
        gameMaster.audioSource.clip = playCorrectSound ? Correct : Wrong;
        gameMaster.audioSource.Play();
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void TasksToStopWhenSceneUnloads()
    {
    }

    /// <summary>
    /// Reports the Circle type, as the other tick and choice modules do.
    /// </summary>
    public Modules ReturnModuleType()
    {
        return Modules.Circle;
    }

    public void SecondarySoundWantsMainTrackToPause()
    {
    }
}
