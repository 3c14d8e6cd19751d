/*
 * Asks the GameMaster to load linkedScenePath on the first Goto call only; clickedBefore makes
 * later clicks do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class BasicButtonScr : MonoBehaviour
{
    [SerializeField]
    public string linkedScenePath;

    private bool clickedBefore;
    

    public void Goto()
    {
        if (clickedBefore==false)
        {
            FindObjectOfType<GameMaster>().LoadSceneByPath(linkedScenePath);

            clickedBefore = true;

        }
        
    }

}
