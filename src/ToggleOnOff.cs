/*
 * On/off switch: each press flips the state, swaps the texture and the colour of the parent label,
 * and sends 1 for on or 0 for off to the settings manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ToggleOnOff : MonoBehaviour, IPointerDownHandler
{

	public Texture ToggleOff;
	public Texture ToggleOn;
	public bool isToggled;

	public IWBSettings whiteboardToolBarMinimizedSetting;
    private SettingsManager settingsManager;

	public void OnPointerDown(PointerEventData eventData)
	{
		int onOrOff = 0;
		isToggled = !isToggled;
		if (isToggled == true)
		{
			GetComponent<RawImage>().texture = ToggleOn;
			transform.parent.GetComponent<TMPro.TMP_Text> ().color = Color.black;
            onOrOff = 1;
		}
		else
		{
			GetComponent<RawImage>().texture = ToggleOff;
			transform.parent.GetComponent<TMPro.TMP_Text> ().color = Color.grey;
		}

        if (settingsManager == null)
        {
            // Found once by the "GameMaster" tag and cached for later presses.
            settingsManager = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<SettingsManager>();
        }
        settingsManager.ChangeInIWBSettings(whiteboardToolBarMinimizedSetting, onOrOff);
    }

	/// <summary>
	/// Shows the given state: on (minimized) or off.
	/// </summary>
	public void SetUp(bool isOn)
	{
		// Sets the visuals only and reports nothing, so a caller can show a saved state without
		// writing it back.
		isToggled = isOn;
		GetComponent<RawImage> ().texture = isOn ? ToggleOn : ToggleOff;
		transform.parent.GetComponent<TMPro.TMP_Text> ().color = isOn ? Color.black : Color.grey;
	}
}
