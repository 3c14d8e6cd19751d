/*
 * Keeps references to the navigation panel's buttons and can turn one off through its
 * IInteractiveButton component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NavigationCanvas:MonoBehaviour
{
    public GameObject Home;
    public GameObject GoUp;
    public GameObject Back;
    public GameObject Next;
    public GameObject BookType;
    public GameObject WordSearch;
    public GameObject Reset;
    public GameObject Check;
    public GameObject ShowAll;
    public GameObject ShowMore;
    public GameObject WordList;

    public GameObject GramarReference;
    public GameObject ShowVideo;
    public GameObject Timer;
    public GameObject Captions;
    public GameObject Play;
    public GameObject Pause;
    public GameObject Stop;
  

    public void DisableButton(GameObject Button)
    {
        // The passed object must carry a component implementing IInteractiveButton; otherwise
        // GetComponent returns null and this call throws.
        Button.transform.GetComponent<IInteractiveButton>().TurnOffButton();
    }

}
