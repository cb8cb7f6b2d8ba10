// Stand-in for the Unity engine's scene management (UnityEngine.SceneManagement, UnityEngine.Events).
// There are no scene files: LoadScene records the scene, and a single load destroys the objects of the
// scenes before it, except those kept by DontDestroyOnLoad.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
        public string path { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> built = new List<string>();
        static readonly List<Scene> loaded = new List<Scene>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static int sceneCount => loaded.Count;

        public static Scene GetSceneAt(int index)
        {
            return loaded[index];
        }

        // For the host: a scene's build index is the order in which its name was first loaded.
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                Host.DestroyNow(Host.objects.FindAll(go => go.transform.parent == null && !go.keepOnLoad));
                foreach (Scene old in loaded.ToArray())
                {
                    loaded.Remove(old);
                    sceneUnloaded?.Invoke(old);
                }
            }
            if (!built.Contains(sceneName)) built.Add(sceneName);
            Scene scene = new Scene { buildIndex = built.IndexOf(sceneName), name = sceneName, path = "Assets/" + sceneName + ".unity" };
            loaded.Add(scene);
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}
