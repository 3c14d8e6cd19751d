/*
 * Shows and hides one answer object. Individual presses toggle it. Show forces it visible and
 * turns orange the WriteButton that MyGameUtilities.ReturnDecendantOfParent returns for
 * "Write_button1". While ShowAllActivated is set, ButtonPressed does nothing. HideIfWasNotSelected
 * clears that flag and hides the answer again, unless that WriteButton reports isSelected.
 */
using UnityEngine;

public class OralSummaryComponent : MonoBehaviour
{
    public GameObject answer1;
    public bool ShowAllActivated = false;

    public void ButtonPressed(int ID)
    {
        // If the "Show" button was pressed, ignore any answer requests.
        if (!ShowAllActivated)
            answer1.SetActive(!answer1.activeInHierarchy);
    }

    public void Show()
    {
        ShowAllActivated = true;
        answer1.SetActive(true);
        MyGameUtilities.ReturnDecendantOfParent(this.gameObject, "Write_button1").GetComponent<WriteButton>().SetButtonColorToOrange();
    }

    public void HideIfWasNotSelected()
    {
        ShowAllActivated = false;
        if(!MyGameUtilities.ReturnDecendantOfParent(this.gameObject, "Write_button1").GetComponent<WriteButton>().isSelected)
        {
            MyGameUtilities.ReturnDecendantOfParent(this.gameObject, "Write_button1").GetComponent<WriteButton>().SetButtonColorToBlue();
            answer1.SetActive(false);
        }
    }
}
