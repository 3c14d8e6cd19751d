/*
 * Implements IModules; Setup ignores its flag and does nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WordSearchConstruct : MonoBehaviour, IModules
{
    public void Setup(bool isAutoCreation)
    {
    
    }
}
