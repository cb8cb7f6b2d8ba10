/*
 * Runs one-time setup when the first instance wakes: it installs the Android API binding, then
 * wires UnityDependency to SceneManager load and unload events, scene count and lookup, and
 * JsonUtility serialization.
 */
using UnityEngine.SceneManagement;

namespace TapjoyUnity.Internal
{
    public sealed class TapjoyUnityInit : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Static, so the guard covers every instance in every scene, and later Awake calls do
        /// nothing.
        /// </summary>
        private static bool initialized;
        
        private void Awake()
        {
            if (initialized == false)
            {
                initialized = true;
                
                ApiBindingAndroid.Install();
                
                // The lambdas unpack each Scene into build index, name and path, and pass the load
                // mode as an int.
                SceneManager.sceneLoaded += (scene, mode) => UnityDependency.OnSceneLoaded(scene, scene.buildIndex, scene.name, scene.path, (int)mode);
                SceneManager.sceneUnloaded += scene => UnityDependency.OnSceneUnloaded(scene, scene.buildIndex, scene.name, scene.path);
                UnityDependency.sceneCount = () => SceneManager.sceneCount;
                UnityDependency.GetSceneAt = index => SceneManager.GetSceneAt(index);
                UnityDependency.ToJson = UnityEngine.JsonUtility.ToJson;
            }
        }
    }
}
