/*
 * Plays one secondary clip at a time on this object's AudioSource, chosen by the pressing
 * SAButton's ID as an index into audioClipsSA. A press during playback stops the running secondary
 * clip, or, if none is running, asks the module logic to pause the main track. Pressing the button
 * whose clip is playing only stops it. ID_playing, PlaySACoroutine and lastUsedSAButtonScript
 * track the current clip, and the stop methods reset them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class SAMaster : MonoBehaviour
{
    
    /// <summary>
    /// -1 means no secondary clip is playing.
    /// </summary>
    int ID_playing = -1;
    public List<AudioClip> audioClipsSA = new List<AudioClip>();
    public AudioClip mainTrack;

    public AudioSource audioSource;
    IEnumerator PlaySACoroutine;

    IInteractiveModuleLogic moduleLogic;

    public  SAButton lastUsedSAButtonScript;

    public GameMaster gameMaster;

    public IEnumerator PlayingAudioCoroutine;


    public ListenAndReadLogic ListenAndReadLogic;

    public void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        moduleLogic = GetComponent<IInteractiveModuleLogic>();
    }

    public void RequestToPlaySASound(SAButton buttonScript)
    {
        if (audioSource.isPlaying)
        {            
            // A stored PlaySACoroutine is taken to mean a secondary clip is playing; otherwise the
            // sound is treated as the main track.
            if(PlaySACoroutine != null)
            {
                audioSource.Stop();

                StopCoroutine(PlaySACoroutine);
                audioSource.time = 0;

                lastUsedSAButtonScript.SetButtonColorToBlue();
                lastUsedSAButtonScript = null;
            }
            else
            {
                moduleLogic.SecondarySoundWantsMainTrackToPause();
            }
            

            // Example: while button 2's clip plays, pressing button 2 stops it and returns, while
            // pressing button 3 starts clip 3.
            if (buttonScript.ID != ID_playing)
            {                                
                buttonScript.ChangeButtonColor();

                ID_playing = buttonScript.ID;
                
                PlaySACoroutine = PlaySound_coroutine(buttonScript);
                StartCoroutine(PlaySACoroutine);                              
                lastUsedSAButtonScript = buttonScript;
            }
            else
            {
                return;
            }
        }
        else
        {                       
            ID_playing = buttonScript.ID;
            lastUsedSAButtonScript = buttonScript;

            PlaySACoroutine = PlaySound_coroutine(buttonScript);
            StartCoroutine(PlaySACoroutine);

            lastUsedSAButtonScript.ChangeButtonColor();
        }
    }

    IEnumerator PlaySound_coroutine(SAButton buttonScript)
    {
        // ID_playing must be a valid index into audioClipsSA.
        audioSource.clip = audioClipsSA[ID_playing];
        audioSource.time = 0;
        audioSource.Play();


        // The lines after this wait run only when the clip ends on its own. The stop paths that
        // call StopCoroutine skip them and reset the state themselves.
        while (this.GetComponent<AudioSource>().isPlaying)
            yield return null;

        // after the track has been stopped
        ID_playing = -1;

        buttonScript.SetButtonColorToBlue();
    }

    public void MainWantsSAToStop()
    {
        // Precondition: a secondary clip is running, because lastUsedSAButtonScript is used here
        // without a null check.
        StopCoroutine(this.PlaySACoroutine);
        PlaySACoroutine = null;
        audioSource.Stop();
        lastUsedSAButtonScript.SetButtonColorToBlue();
        lastUsedSAButtonScript = null;
        ID_playing = -1;
    }

    public void stopTheCurrentSACoroutine()
    {
        // Does nothing unless a secondary clip coroutine is stored.
        if (PlaySACoroutine != null)
        {
            StopCoroutine(this.PlaySACoroutine);
            audioSource.Stop();
            PlaySACoroutine = null;

            audioSource.time = 0;

            if (lastUsedSAButtonScript != null)
            {
                lastUsedSAButtonScript.SetButtonColorToBlue();
                lastUsedSAButtonScript = null;
            }


            ID_playing = -1;
        }
    }

    public void StopTheMainTrackCoroutine()
    {
        if(PlayingAudioCoroutine != null)
        {
            StopCoroutine(PlayingAudioCoroutine);
        }
    }


}
