/*
 * Keeps at most one WhiteBoardButton selected: registering a new one calls ButtonDeselected on the
 * previous one.
 */
using UnityEngine;

public class WhiteBoardPanelManager : MonoBehaviour
{
    public WhiteBoardButton lastClicledButton;

    public void NewWhiteBoardPanelButtonClicked(WhiteBoardButton button)
    {

        if (lastClicledButton != null)
        {
            lastClicledButton.ButtonDeselected();
        }
        lastClicledButton = button;
    }

    /// <summary>
    /// A button named "Mouse_button" stays selected when keepmouse is true; any other button is
    /// deselected and cleared.
    /// </summary>
    public void DeselectLastUsedButton(bool keepmouse)
    {
        if (lastClicledButton != null)
        {

            if (lastClicledButton.name == "Mouse_button")
            {
                if (!keepmouse)
                {
                    if (lastClicledButton != null)
                        lastClicledButton.ButtonDeselected();

                    lastClicledButton = null;
                }
            }
            else
            {
                lastClicledButton.ButtonDeselected();

                lastClicledButton = null;
            }
        }
    }
}
