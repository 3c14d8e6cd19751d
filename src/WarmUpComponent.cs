/*
 * Holds a TMP_Text reference named entry; the component has no behaviour of its own.
 */
using TMPro;
using UnityEngine;

public class WarmUpComponent : MonoBehaviour
{
    public TMP_Text entry;
}
