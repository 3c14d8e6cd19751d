/*
 * Inspector data for one paragraph button: audio start and end seconds, two sprites and a scroll
 * height.
 */
using UnityEngine;

public class ListenAndReadParagraphButton : MonoBehaviour
{
    public float startingSecond;
    public float endingSecond;
    public ListenAndReadLogic listenAndReadLogic;
    public Sprite Blue;
    public Sprite Orange;
    public float PositionHeightInPercentage;

}
