/*
 * Keeps a scene's layer list in step with enabled layers: static layers register with
 * SceneManager's lastScene(), and others with their parent Scene.
 */
using UnityEngine;

public class Layer : MonoBehaviour
{
	public bool isStatic;
	
    void OnEnable() {
        if(isStatic)SceneManager.Instance.lastScene().addLayer(this);
        else{
            GetComponentInParent<Scene>().addLayer(this);
        }
    }
    void OnDisable() {
        if(isStatic)SceneManager.Instance.lastScene().removeLayer(this);
        else{
            GetComponentInParent<Scene>().removeLayer(this);
        }
    }

	public virtual void onEndLayer(){
	}
}
