/*
 * LoadNextScene is a static method whose body is empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StaticPageManager : MonoBehaviour
{

    public static void LoadNextScene()
    {
    }

}
