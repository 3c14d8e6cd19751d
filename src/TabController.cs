/*
 * Switches between pages by index. TabRequest hides the current page and restores its tab's
 * unselected look. It then shows the requested page, gives its tab the selected look, and stores
 * the new index. Pages and Tabs are paired by index.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabController : MonoBehaviour
{
    public List<GameObject> Pages = new List<GameObject>();
    public List<RawImage> Tabs = new List<RawImage>();
    public int selectedTab;

    public Texture selectedTabTexture;
    public Texture unSelectedTabTexture;

    public void TabRequest(int TabID)
    {
        Pages[selectedTab].SetActive(false);
        Tabs[selectedTab].texture = unSelectedTabTexture;
        Tabs[selectedTab].raycastTarget = true;
        Tabs[selectedTab].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.white;
        Pages[TabID].SetActive(true);
        // The scale is reset to 1 for the new tab.
        Tabs[TabID].transform.localScale = Vector3.one;
        Tabs[TabID].texture = selectedTabTexture;
        // Turning off raycasts on the selected tab stops it from being clicked again. Because the
        // old tab is reset first, requesting the current tab leaves it selected.
        Tabs[TabID].raycastTarget = false;
        Tabs[TabID].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.black;
        selectedTab = TabID;
    }
}
