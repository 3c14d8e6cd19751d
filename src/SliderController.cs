using UnityEngine;
using UnityEngine.UI;

//This is the main script for the scroll speed slider..

public class SliderController : MonoBehaviour {

    private SettingsManager settingsManager;
    public IWBSettings ScrollSpeedSetting = IWBSettings.ScrollSpeed;
    public string DisplayFormat = "00";

    //Pagka change sang sliders, ma update gid..
    public void ValueChanged(Slider slider)
    {
        //Updates the values for the Text..
        transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = transform.GetChild(0).GetComponent<Slider>().value.ToString(DisplayFormat);

        if (settingsManager == null)
        {
            settingsManager = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<SettingsManager>();
        }
        settingsManager.ChangeInIWBSettings(ScrollSpeedSetting, transform.GetChild(0).GetComponent<Slider>().value);
    }

    /// <summary>
    /// A value set here still fires the slider's change event if the slider is wired to
    /// ValueChanged, which saves it again.
    /// </summary>
    public void SetUp(float scrollValue)
    {
        transform.GetChild(0).GetComponent<Slider>().value = scrollValue;
        // This uses the default ToString, not DisplayFormat, so for example 5 shows as "5" here
        // and "05" after a drag.
        transform.GetChild(1).GetChild(0).GetComponent<TMPro.TMP_Text>().text = transform.GetChild(0).GetComponent<Slider>().value.ToString();
    }
}
