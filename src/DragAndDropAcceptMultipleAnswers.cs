/*
 * A data holder with no behaviour of its own: a show-all inclusion flag and an extra answer index
 * that defaults to -1.
 */
using UnityEngine;

public class DragAndDropAcceptMultipleAnswers : MonoBehaviour
{

    public bool includeMeInShowAll = false;
    public int additionalCorrectAnswer = -1;
}
