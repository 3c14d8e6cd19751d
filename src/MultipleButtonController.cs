/*
 * Radio-style button group: the selected image is tinted green and the others white, and only a
 * real change is reported to the settings manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultipleButtonController : MonoBehaviour
{
	public Image[] buttons;
	public int selectedButton;
	private Color selectedColor = new Color(0.56f, 1f, 0.33f, 1f);
	private SettingsManager settingsManager;
	public IWBSettings thisSettings = IWBSettings.DragAndDropisTapTap;


	public void ButtonPressed(int buttonID)
	{
		// Pressing the button that is already selected does nothing, so settings are written only
		// when the choice changes.
		if (buttonID != selectedButton)
		{
			buttons[selectedButton].color = Color.white;
			buttons[buttonID].color = selectedColor;
			selectedButton = buttonID;

			if (settingsManager == null) {
				// Looked up once by the "GameMaster" tag, then cached.
				settingsManager = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<SettingsManager> ();
			}
			settingsManager.ChangeInIWBSettings (thisSettings, buttonID);

		}
	}

	/// <summary>
	/// Updates only the colours and reports nothing to the settings.
	/// </summary>
	public void SetUp(int buttonID) {
		buttons[selectedButton].color = Color.white;
		buttons[buttonID].color = selectedColor;
		selectedButton = buttonID;
	}

}
