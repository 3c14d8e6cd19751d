/*
 * Asset that gathers prefab, sprite, audio clip and colour references for other code to read from
 * one place. Only Black has a value in code; the other colours come from the asset's saved data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu()]
public class PrefabLinks : ScriptableObject
{
    public GameObject ImageButton_container;
    public GameObject Page_image;
    public GameObject ThreeButton_container;
    public GameObject PinButton;
    public GameObject OralButton;
    public GameObject PopUpCanvas;
    public GameObject SAButton;
    public GameObject ShowImageButton;
    public GameObject DragAndDropButton;
    public GameObject Separator;

    public GameObject CD_Icon;

    public GameObject SpeakerButton;
    public GameObject SingleArrow;
    public GameObject DoubleArrow;

    public GameObject Bullet;

    public GameObject Dot;

    public GameObject VerticalScrollBar1;

    public Sprite IndexLogo;
    public Sprite TaskLogo;

    /// <summary>
    /// Each list may hold any number of clips, including none, so code reading them must handle an
    /// empty list.
    /// </summary>
    public List<AudioClip> CorrectSounds;
    public List<AudioClip> WrongSounds;

    public Color Black = Color.black;//#000000
    public Color ValrirexBlueSymbol;
    public Color ValrirexBlueAnswer;
    public Color ValrirexRed;
    public Color ValrirexGreen;
    public Color ValrirexGreenCircle;

    public Color ValrirexOrangeSymbol;
    public Color ValrirexBrown;
    public Color ValrirexMagenta;

    public Color ValrirexTurquaz;

    public Color ValrirexGrey;
    public Color KaraokeBlue;
    public Color ValrirexCyan;

    public Color blue1;
    public Color red1;
    public Color orange1;

}
