using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The eye above the irregular verbs: pressing it shows or hides every row through the rows' own
/// eyes, and it reads as on only while every row is shown.
/// </summary>
public class IrregularVerbsMainToggle : MonoBehaviour, IPointerDownHandler
{
    public List<EyeController> eyes = new List<EyeController>();
    public bool isSelected = true;

    public void OnPointerDown(PointerEventData eventData)
    {
        isSelected = !isSelected;
        for (int i = 0; i < eyes.Count; i++)
            eyes[i].ForceOnOrOff(isSelected);
    }

    /// <summary>
    /// One row's eye was pressed on its own.
    /// </summary>
    public void SingleEyeRequest(Transform eye, bool isSelected)
    {
        this.isSelected = eyes.TrueForAll(e => e.isSelected);
    }
}
