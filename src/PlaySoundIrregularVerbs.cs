/*
 * Plays a verb recording on pointer press. The clip is loaded from Resources by the parent
 * object's name and this object's position among its siblings.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlaySoundIrregularVerbs : MonoBehaviour, IPointerDownHandler
{
    public AudioClip audioClip;
    public bool isSelected = false;
    public AudioSource audioSource;


    public void PlayTheSound()
    {                             
        // Falls back to the first AudioSource found in the scene when none is assigned.
        if (audioSource == null)
        {
            audioSource = FindObjectOfType<AudioSource>();
        }

        // Example: sibling index 3 under a parent named Go loads "Irregular Verbs/Go/Audio 02".
        // Indices other than 0, 3 and 6 leave the number empty.
        string verbname = gameObject.transform.parent.name;
        string audioNumber = string.Empty;

        switch (transform.GetSiblingIndex())
        {
            case 0: audioNumber = "Audio 01";
                break;

            case 3: audioNumber = "Audio 02";
                break;

            case 6: audioNumber = "Audio 03";
                break;
        }

        audioClip = Resources.Load<AudioClip>("Irregular Verbs/" + verbname + "/" + audioNumber);

        // Both branches end with the new clip playing from the start; a clip already playing is
        // cut off.
        if (!audioSource.isPlaying)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
            audioSource.clip = audioClip;
            audioSource.Play();
        }
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        PlayTheSound();
    }
}
