/*
 * Holds the shared settings for an interaction group: an audio source, the game master, an
 * animation curve, button and icon colours for the normal, toggled and disabled states, and a list
 * of sound clips.
 */
using UnityEngine;

public class InteractionGroupInfo : MonoBehaviour
{
    [SerializeField]
    public AudioSource audioSource;
    public GameMaster gameMaster;

    public AnimationCurve curve;

    public Color normalButtonColor;
    public Color normalIconColor;
    public Color normalButtonGlowColor;

    public Color toggledButtonColor;
    public Color toggledIconColor;

    public Color disabledIconColor;
    public Color disabledButtonColor;

    [SerializeField]
    public System.Collections.Generic.List<AudioClip> Sounds = new System.Collections.Generic.List<AudioClip>();
}
