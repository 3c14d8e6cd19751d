/*
 * Looks up the scene's GameMaster on every call and asks it to show pop-up panel 1.
 */
using UnityEngine;

public class MainMenuAsksGameMasterToOpenWordSearch : MonoBehaviour
{
    public void OpenWordSearch()
    {
        GameMaster gameMaster = GameObject.FindObjectOfType<GameMaster>();
        gameMaster.ShowAndHidePopUpPanels(1);
    }    
}
