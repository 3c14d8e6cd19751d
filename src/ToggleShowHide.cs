/*
 * Drives a two-state show/hide toggle: each press sets isShow, swaps the Image sprite to match
 * and, when asked, plays the toggle clip once.
 */
using UnityEngine;
using UnityEngine.UI;


public class ToggleShowHide : MonoBehaviour
{
    public bool isShow;
    public int ID;
    public Sprite toggleShow;
    public Sprite toggleHide;
    public Image imageComponent;
    public AudioSource audioSource;
    public AudioClip toggleSound;

    public void ShowPressed(bool playSound)
    {
        isShow = true;
        imageComponent.sprite = toggleShow;
        if(playSound){ audioSource.PlayOneShot(toggleSound); }
        
    }
    public void HidePressed(bool playSound)
    {
        isShow = false;
        imageComponent.sprite = toggleHide;
        if (playSound) { audioSource.PlayOneShot(toggleSound); }


    }
}
