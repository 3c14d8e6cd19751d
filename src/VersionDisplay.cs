/*
 * Once at Awake, writes the OS description and application version into the TMP_Text on this
 * object.
 */
using TMPro;
using UnityEngine;

public class VersionDisplay : MonoBehaviour
{
    void Awake()
    {
        GetComponent<TMP_Text>().text = "OS: " + SystemInfo.operatingSystem + "| Version " + Application.version;
    }
}
