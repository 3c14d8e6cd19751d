/*
 * Toggles the target's visibility on press and reports the new state to IrregularVerbsMainToggle.
 * ForceOnOrOff sets the state without reporting it.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class EyeController : MonoBehaviour, IPointerDownHandler
{
    
    public GameObject target;
    public IrregularVerbsMainToggle irregularVerbsMainToggle;
    public bool isSelected = true;

    public float multiplier = 1.04f;
    
    public void EyeClicked()
    {
        isSelected = !isSelected;
        target.SetActive(isSelected);
        irregularVerbsMainToggle.SingleEyeRequest(this.gameObject.transform, isSelected);

    }
    public void ForceOnOrOff(bool isOn)
    {
        isSelected = isOn;
        target.SetActive(isSelected);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        EyeClicked();
    }
}
