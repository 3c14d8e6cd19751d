/*
 * Section button for the oral summary: a click hands this button to the summary logic, which
 * decides whether the section plays, and the button switches its image between blue and orange
 * when asked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonPlaySection : MonoBehaviour, IPointerClickHandler
{
    public int ID;
    public OralSummaryLogic oralSummaryLogic;
    bool isBlue = true;

    Color Orange = new Color(0.878f, 0.435f, 0.0313f, 1);

    public void OnPointerClick(PointerEventData eventData)
    {
        oralSummaryLogic.RequestToPlaySection(this);
    }

    public void ChangeButtonColor()
    {
        // Each call flips the stored state, so two calls in a row return the image to blue.
        isBlue = !isBlue;
        if (isBlue)
        {
            GetComponent<UnityEngine.UI.Image>().color = Color.blue;
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().color = Orange;
        }
    }

    /// <summary>
    /// Forces blue whatever the current state, keeping isBlue in step with the image.
    /// </summary>
    public void SetButtonColorToBlue()
    {
        isBlue = true;
        GetComponent<UnityEngine.UI.Image>().color = Color.blue;
    }
}
