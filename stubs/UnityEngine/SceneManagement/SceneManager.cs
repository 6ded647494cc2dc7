// Stand-in of the Unity engine (headless): scenes without scene files. LoadScene takes effect at the end
// of the current frame, as in Unity: the roots not kept with DontDestroyOnLoad are destroyed and
// sceneLoaded is raised.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static string pending;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void ProcessPendingLoad()
        {
            if (pending == null) return;
            Scene scene = new Scene { name = pending };
            pending = null;
            foreach (GameObject go in Engine.RootObjects)
            {
                if (!go.dontDestroyOnLoad) Engine.DestroyNow(go);
            }
            try
            {
                sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Reset() { pending = null; }
    }
}
