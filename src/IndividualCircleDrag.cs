using UnityEngine;
using TMPro;

/// <summary>
/// Carries only the answer text length for a drag and drop circle, with no behaviour of its own.
/// </summary>
public class IndividualCircleDrag:MonoBehaviour
{
    public int AnswerTextLength; //this is the text string length of the text from the drag and drop text boxes
}
