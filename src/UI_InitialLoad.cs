/*
 * Loading starts from Awake. The coroutine holds scene activation until loading reaches 0.9, then
 * allows it so loading can finish. LoadingPageComplete blocks a second LoadSceneByPath call while
 * the first is still running.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene at SceneToLoadIndex additively at startup, hands its PageManager to GameMaster
/// and removes this component when done.
/// </summary>
public class UI_InitialLoad : MonoBehaviour
{
    public int SceneToLoadIndex = 2;

    public bool LoadingPageComplete = true;

    public void Awake()
    {
        // The path is recorded for BookNavigation before the load begins.
        BookNavigation.LoadedModulePath = SceneUtility.GetScenePathByBuildIndex(SceneToLoadIndex);
        LoadSceneByPath(SceneUtility.GetScenePathByBuildIndex(SceneToLoadIndex));
    }

    public void LoadSceneByPath(string scenePath)
    {
        if (LoadingPageComplete)
        {
            LoadingPageComplete = false;
            StartCoroutine(SceneLoading_coroutine(scenePath));
        }
    }

    IEnumerator SceneLoading_coroutine(string scenePath)
    {
        AsyncOperation newSceneLoading = SceneManager.LoadSceneAsync(scenePath, LoadSceneMode.Additive);
        // With activation off, progress stops at 0.9 and isDone stays false, so the 0.9 check
        // below is what lets the loop end.
        newSceneLoading.allowSceneActivation = false;

        while (!newSceneLoading.isDone)
        {
            if (newSceneLoading.progress >= 0.9f)
            {
                newSceneLoading.allowSceneActivation = true;
            }
            yield return null;
        }
        // Only root objects of the loaded scene are searched. If several are named "PageManager",
        // the last one wins; if none is, GameMaster is left unchanged.
        foreach (var item in SceneManager.GetSceneByPath(scenePath).GetRootGameObjects())
        {
            if (item.name == "PageManager")
            {
                FindObjectOfType<GameMaster>().pageManager = item.GetComponent<PageManager>();
            }
        }

        // Removes only this component, not its GameObject.
        Destroy(this);
    }
}
