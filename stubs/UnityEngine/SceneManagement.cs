// Stand-in for UnityEngine.SceneManagement (Unity is not available here): the build list is filled by the host (Engine.SetBuildScenes); scenes are built by code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneData
    {
        internal string path = "";
        internal int buildIndex = -1;
        internal bool loaded;
        internal readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene
    {
        readonly SceneData d;
        internal Scene(SceneData d) { this.d = d; }

        public string path => d?.path ?? "";
        public int buildIndex => d != null && d.loaded ? d.buildIndex : -1;
        public bool isLoaded => d != null && d.loaded;

        public GameObject[] GetRootGameObjects()
        {
            if (!isLoaded) throw new ArgumentException("The scene is not loaded.");
            return d.roots.ToArray();
        }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.buildScenes.Count;

        public static Scene GetSceneByPath(string scenePath)
        {
            foreach (var s in Engine.scenes) if (s.loaded && s.path.Length > 0 && s.path == scenePath) return new Scene(s);
            return default;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(Engine.BuildIndexOf(sceneName), mode);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.buildScenes.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation { isLoad = true, buildIndex = sceneBuildIndex, mode = mode };
            Engine.sceneOps.Add(op);
            return op;
        }

        /// <summary>
        /// A scene is matched here only by its build index, so a loaded scene that has none
        /// (buildIndex -1) cannot be unloaded by name and gives the error and null; Unity looks up
        /// the loaded scene by its name or path.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) => Unload(Engine.scenes.Find(s => s.loaded && s.buildIndex >= 0 && s.buildIndex == Engine.BuildIndexOf(sceneName)));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => Unload(Engine.scenes.Find(s => s.loaded && s.buildIndex >= 0 && s.buildIndex == sceneBuildIndex));

        static AsyncOperation Unload(SceneData s)
        {
            if (s == null) { Debug.LogError("Scene to unload is invalid"); return null; }
            var op = new AsyncOperation { unload = s };
            Engine.sceneOps.Add(op);
            return op;
        }
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex) =>
            buildIndex >= 0 && buildIndex < Engine.buildScenes.Count ? Engine.buildScenes[buildIndex].path : "";
    }
}
