/*
 * Only holds one four-state tick button reference, with no behaviour.
 */
using UnityEngine;

public class TickTheTrueSentencesComponent : MonoBehaviour
{
    public FourStateTickButtonScr fourStateButton;
}
