// Stand-in of the Unity engine (headless): scenes without scene files. LoadScene takes effect at the end
// of the current frame, as in Unity: the roots not kept with DontDestroyOnLoad are destroyed, the
// scene becomes active and sceneLoaded is raised.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded { get { return name != null; } }
        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "", buildIndex = 0 };
        private static Scene? pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { pending = new Scene { name = sceneName, buildIndex = -1 }; }

        public static void LoadScene(int sceneBuildIndex) { pending = new Scene { name = "Scene" + sceneBuildIndex, buildIndex = sceneBuildIndex }; }

        internal static void ProcessPendingLoad()
        {
            if (pending == null) return;
            Scene scene = pending.Value;
            pending = null;
            foreach (GameObject go in Engine.RootObjects)
            {
                if (!go.dontDestroyOnLoad) Engine.DestroyNow(go);
            }
            active = scene;
            try
            {
                sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Reset()
        {
            active = new Scene { name = "", buildIndex = 0 };
            pending = null;
        }
    }
}
