/*
 * Resets the assigned scrollbar to value 0 when this object wakes, before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetScrollBarToZeroAtStart : MonoBehaviour
{
    public Scrollbar scrollbar;

    private void Awake()
    {
        scrollbar.value = 0;
    }
}
