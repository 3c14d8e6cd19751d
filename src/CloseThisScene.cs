/*
 * On pointer press, asynchronously unloads the scene this object belongs to, identified by its
 * build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CloseThisScene : MonoBehaviour, IPointerDownHandler {

    public void OnPointerDown(PointerEventData eventData)
    {
        SceneManager.UnloadSceneAsync(gameObject.scene.buildIndex);
    }

}
