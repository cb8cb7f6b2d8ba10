// Stand-in for the Tapjoy plug-in's runtime (TapjoyUnity): there is no Tapjoy SDK or Android device
// here. Install counts its calls, and UnityDependency keeps the scene events and functions that the
// plug-in's start-up hands it.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace TapjoyUnity
{
    public abstract class TapjoyRuntimeCallbacks
    {
        public abstract string GetFyberUserId();
    }
}

namespace TapjoyUnity.Internal
{
    public static class ApiBindingAndroid
    {
        public static int installCount { get; private set; }

        public static void Install()
        {
            installCount++;
        }
    }

    public static class UnityDependency
    {
        public static readonly List<string> sceneEvents = new List<string>();
        public static Func<int> sceneCount;
        public static Func<int, Scene> GetSceneAt;
        public static Func<object, string> ToJson;

        public static void OnSceneLoaded(Scene scene, int index, string name, string path, int mode)
        {
            sceneEvents.Add("loaded " + index + " " + name + " " + path + " " + mode);
        }

        public static void OnSceneUnloaded(Scene scene, int index, string name, string path)
        {
            sceneEvents.Add("unloaded " + index + " " + name + " " + path);
        }
    }
}
