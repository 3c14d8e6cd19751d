/*
 * Holds a BookPreferences reference and book name; Awake is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour
{ 
    public BookPreferences myBookPreferences;
    public string bookName;

    private void Awake()
    {
       
    }
}
