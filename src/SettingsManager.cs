using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public GameObject SettingsPanel;
    public RectTransform BlockPanel;
    public GameMaster gameMaster;

    public MultipleButtonController tapTapUIController;
    public ToggleOnOff WhiteboardToolbarToggleOnOff;
    public SliderController scrollSpeedController;

	public bool isTapTap = true;
    public int scrollSpeed = 20;

    /// <summary>
    /// Reads the saved preferences and brings the settings controls and the whiteboard toolbar in
    /// line with them before the first frame.
    /// </summary>
    public void Awake()
    {
		//0 = TapTap. Kay si 0 akha ang PlayerPref na TapTap, or bag-o pa sya na game / naulian sang settings.
		if (PlayerPrefs.GetInt ("TapTap", 0) == 0)
		{
			isTapTap = true;
		}
		//1 = DragAndDrop. Nag-eksister na gid ang PlayerPref nga TapTap.
		else
		{
			isTapTap = false;
			// Only the drag value needs a SetUp call; the tap-tap button is taken to be selected
			// already by default.
			tapTapUIController.SetUp(1);
		}

        //0 = Keep the Toolbar Displayed, 1 = Keep it automatically minimized
		if (PlayerPrefs.GetInt("WhiteboardToolBarMinimized", 1) == 0)
        {
            Debug.Log("WhiteBoardButton^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
            gameMaster.ToggleWhiteboardPanel();
            WhiteboardToolbarToggleOnOff.SetUp(false);
        }

        //Basahon na ang player prefs kon ang value basi sa preset 20 or bag-o pa na created ang game.
        scrollSpeed = PlayerPrefs.GetInt("ScrollSpeed", 20);
        // The slider is only set up when the speed differs from 20, so its scene value is assumed
        // to be 20 already.
        if (scrollSpeed != 20)
        {
            scrollSpeedController.SetUp(scrollSpeed);
        }
    }

    public void TurnOnSettings()
    {
        // The canvas is enabled before the tweens so the slide-in and the block-panel fade are
        // visible.
        SettingsPanel.transform.parent.GetComponent<Canvas>().enabled = true;
        LeanTween.alpha(BlockPanel, 0.9f, 0.6f);
        LeanTween.moveX(SettingsPanel.GetComponent<RectTransform>(), -70, 0.6f);
    }

    public void TurnOffSettings()
    {
        StartCoroutine(TurningOffSettings_coroutine());
    }


    /// <summary>
    /// The 0.6 s wait matches the tween length, so the canvas is disabled only after the slide-out
    /// and fade finish.
    /// </summary>
    IEnumerator TurningOffSettings_coroutine()
    {
        LeanTween.moveX(SettingsPanel.GetComponent<RectTransform>(), 1790, 0.6f);
        LeanTween.alpha(BlockPanel, 0, 0.6f);
        yield return new WaitForSeconds(0.6f);
        SettingsPanel.transform.parent.GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// A value of 0 means tap-tap and any other value means drag. Each case saves to PlayerPrefs
    /// and then pushes the change into the open module, if there is one.
    /// </summary>
    public void ChangeInIWBSettings(IWBSettings IWBSetting, float value)
    {
        switch(IWBSetting)
        {
            //DragAndDrop isTapTap
            case IWBSettings.DragAndDropisTapTap :
				if (value == 0)
				{
					isTapTap = true;
				}
				else
				{
					isTapTap = false;
				}	
				PlayerPrefs.SetInt ("TapTap", (int)value);

				//Real-time fix kon naa ang GameMaster.cs modulelinks as a child with a child with one of these three scripts.
				//Usggerun ang mga settings od pagka click, kon gin disable ang opposite method para maka play.
				if (gameMaster.moduleLinks)
				{
					// Components are checked in this order; a module with none of the three is left
					// as it is.
					if (gameMaster.moduleLinks.GetComponent <DragAndDropLogic> ())
					{
						gameMaster.moduleLinks.GetComponent <DragAndDropLogic> ().isTapTap = isTapTap;
					}
					else if (gameMaster.moduleLinks.GetComponent<DragAndDropLogicForTable> ())
					{
						gameMaster.moduleLinks.GetComponent <DragAndDropLogicForTable> ().isTapTap = isTapTap;
					}
					else if (gameMaster.moduleLinks.GetComponent<DragAndDropLogicAlternative1> ())
					{
						gameMaster.moduleLinks.GetComponent <DragAndDropLogicAlternative1> ().isTapTap = isTapTap;
					}
				}
                break;

            //To minimize the Whiteboard Toolbar, ara man gid sa instruction nga ang default status sang minimized ang toolbar..
			case IWBSettings.WhiteboardMenuMinimized:
				PlayerPrefs.SetInt ("WhiteboardToolBarMinimized", (int)value);
				// Minimizing only toggles when the panel is visible, because ToggleWhiteboardPanel
				// flips the current state.
				if (value == 1 && gameMaster.isWhiteboardPanelVisible)
                {
                    gameMaster.ToggleWhiteboardPanel();
                }
                break;

            //Paghelp na para di na mag kita ang mga code kong pagka change sang sensibilidad sang scroll..
            case IWBSettings.ScrollSpeed:
                scrollSpeed = (int)value;
				PlayerPrefs.SetInt ("ScrollSpeed", (int)value);
				if (gameMaster.moduleLinks)
				{
					// The ScrollRect is expected at child 0 of child 0 of moduleLinks, so a
					// different hierarchy there throws.
					gameMaster.moduleLinks.transform.GetChild (0).GetChild (0).gameObject.GetComponent<ScrollRect> ().scrollSensitivity = scrollSpeed;
				}
                break;
        }
        
    }

    /// <summary>
    /// Resets all three preferences, the UI controls, and the first module's tap-tap flag and audio
    /// pitch to their defaults.
    /// </summary>
    public void RestoreDefaultValues()
    {
        PlayerPrefs.SetInt("TapTap", 0);
        isTapTap = true;
        tapTapUIController.SetUp(0);

        PlayerPrefs.SetInt("WhiteboardToolBarMinimized", 1);
        if (gameMaster.isWhiteboardPanelVisible)
        {
            gameMaster.ToggleWhiteboardPanel();
        }
        WhiteboardToolbarToggleOnOff.SetUp(true);

        PlayerPrefs.SetInt("ScrollSpeed", 20);
        scrollSpeed = 20;
        scrollSpeedController.SetUp(20);

        //In simple terms, na ang gipangaliyag nga tap tap mga open sa ibang modules, naka ano na langya..
        if (gameMaster.moduleLogic.Count > 0)
        {
            //Dapat sanang modules2 lang na pagdeal sang tap tap setting..
            if (gameMaster.moduleLogic[0].ReturnModuleType() == Modules.DragAndDrop)

            {
                if (gameMaster.pageManager.ListOfModulesInTask[0].GetComponent<DragAndDropLogic>())
                {
                    gameMaster.pageManager.ListOfModulesInTask[0].GetComponent<DragAndDropLogic>().isTapTap = true;
                }
                else
                {
                    gameMaster.pageManager.ListOfModulesInTask[0].GetComponent<DragAndDropLogicAlternative1>().isTapTap = true;
                }
            }

            // For a DragAndDropTable module this assumes the first task module carries
            // DragAndDropLogicForTable.
            if (gameMaster.moduleLogic[0].ReturnModuleType() == Modules.DragAndDropTable)
            {
                gameMaster.pageManager.ListOfModulesInTask[0].GetComponent<DragAndDropLogicForTable>().isTapTap = true;
            }

            //Grand miss-able yai pero kung pagadal sang mga eksena, OralSummaryLogic gid sa iya ang may iya ini..
            if(gameMaster.moduleLinks)
            {
                if(gameMaster.moduleLinks.GetComponent<AudioSource>())
                {
                    gameMaster.moduleLinks.GetComponent<AudioSource>().pitch = 1;
                }
            }
        }
        
    }
}
