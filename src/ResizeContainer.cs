/*
 * Copies Target's sizeDelta height onto this object's RectTransform while keeping its own width.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResizeContainer : MonoBehaviour 
{
    [Header("Drag Here the object you wish to match in lenght")]
    public RectTransform Target;

    public void ResizeTarget()
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, Target.sizeDelta.y);
    }
}
