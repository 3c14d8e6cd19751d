using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Module logic for tick-the-true-sentences questions: each question ticks its own sentences and
/// checks itself, and the counts of ticked and checked questions drive the shared check button.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class TickMultipleSentenceLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    public List<TickMultipleSentencesComponent> tickMultipleSentencesComponents = new List<TickMultipleSentencesComponent>();
    public AudioClip Correct;
    public AudioClip Wrong;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    /// <summary>
    /// A question got its first tick: the check button is available and not pressed.
    /// </summary>
    public void SetActiveAndUntoggleTheCheckButton()
    {
        MyUIToggle checkButton = gameMaster.checkButton.GetComponent<MyUIToggle>();
        if (!checkButton.isActive)
            checkButton.TurnOnButton();
        if (checkButton.isToggled)
            checkButton.SillentyUntoggle();
    }

    /// <summary>
    /// A question lost its last tick: the check button goes off once no question has a tick.
    /// </summary>
    public void ShouldWeDisabletheCheckButton()
    {
        for (int i = 0; i < tickMultipleSentencesComponents.Count; i++)
        {
            if (tickMultipleSentencesComponents[i].atleastOnSlotIsActive)
                return;
        }
        gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
    }

    /// <summary>
    /// The check button shows pressed once every ticked question has been checked.
    /// </summary>
    public void CompareCheckedAgainstActive()
    {
        for (int i = 0; i < tickMultipleSentencesComponents.Count; i++)
        {
            if (tickMultipleSentencesComponents[i].atleastOnSlotIsActive && !tickMultipleSentencesComponents[i].isChecked)
                return;
        }
        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
    }

    /// <summary>
    /// Checking marks every ticked question (its show-correct button off); unchecking clears the
    /// marks. True when every ticked question is right.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    {
        int numberOfWrongAnswers = 0;
        for (int i = 0; i < tickMultipleSentencesComponents.Count; i++)
        {
            TickMultipleSentencesComponent component = tickMultipleSentencesComponents[i];
            if (isCheckPressed && component.atleastOnSlotIsActive)
            {
                component.soloCheckButton.isSelected = true;
                component.ShowCorrectButton.isSelected = false;
                if (!component.SoloCheck(false))
                    numberOfWrongAnswers++;
            }
            else if (!isCheckPressed && component.isChecked)
            {
                component.soloCheckButton.isSelected = false;
                component.SoloCheck(false);
            }
        }

        if (isCheckPressed && playSound)
            PlaySound(numberOfWrongAnswers == 0);

        return isCheckPressed && numberOfWrongAnswers == 0;
    }

    /// <summary>
    /// Shows only the true sentences and locks every question, its show-correct button hidden and
    /// off, until the selections are reinstated.
    /// </summary>
    public void ShowAll(bool isShowAllPressed)
    {
        if (!isShowAllPressed)
            return;

        for (int i = 0; i < tickMultipleSentencesComponents.Count; i++)
        {
            TickMultipleSentencesComponent component = tickMultipleSentencesComponents[i];
            for (int j = 0; j < component.ListOfButtonScr.Count; j++)
            {
                component.ListOfButtonScr[j].GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
                if (component.IndexesOfCorrectAnswers.IndexOf(j) != -1)
                    component.ListOfButtonScr[j].SetToCorrect(true);
                else
                    component.ListOfButtonScr[j].SetToDefault(true);
            }
            component.soloCheckButton.DisableSmallButton();
            component.ShowCorrectButton.gameObject.SetActive(false);
            component.ShowCorrectButton.isSelected = false;
        }
    }

    /// <summary>
    /// Brings back the learner's ticks, and the marks of the questions that were checked.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < tickMultipleSentencesComponents.Count; i++)
        {
            TickMultipleSentencesComponent component = tickMultipleSentencesComponents[i];
            for (int j = 0; j < component.ListOfButtonScr.Count; j++)
            {
                component.ListOfButtonScr[j].GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
                component.ListOfButtonScr[j].SetToDefault(!component.isButtonSelected[j]);
            }

            if (component.atleastOnSlotIsActive)
                component.soloCheckButton.EnableSmallButton();
            if (component.isChecked)
            {
                component.soloCheckButton.isSelected = true;
                component.SoloCheck(false);
            }
        }
    }

    public bool ShouldCheckReActivate()
    {
        for (int i = 0; i < tickMultipleSentencesComponents.Count; i++)
        {
            if (tickMultipleSentencesComponents[i].atleastOnSlotIsActive)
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
