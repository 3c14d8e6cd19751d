/*
 * Places its own RectTransform at anchored position (0,0) when the object wakes.
 */
using UnityEngine;

public class SetAnchoredPositionToZero : MonoBehaviour
{
    private void Awake()
    {
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
