using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Changes the size of a button in the main menu
/// </summary>
public class MainMenuButton : MonoBehaviour
{
    /// <summary>
    /// Hover scale; 1.14 gives 14% larger than normal.
    /// </summary>
    public float multiplier = 1.14f;
    //Enlarge the button
    public void EnlargeButton()
    {
        transform.localScale = Vector3.one * multiplier;
    }

    //make the button normal
    public void NormalSizeButton()
    {
        transform.localScale = Vector3.one;
    }
}
