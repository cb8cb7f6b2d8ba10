using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the layers that joined it, and is registered with SceneManager while enabled.
/// </summary>
public class Scene : MonoBehaviour
{
	public List<Layer> layers = new List<Layer>();

	void OnEnable() {
		SceneManager.Instance.addScene(this);
	}

	void OnDisable() {
		SceneManager.Instance.removeScene(this);
	}

	public void addLayer(Layer layer){
		if(!layers.Contains(layer))layers.Add(layer);
	}

	public void removeLayer(Layer layer){
		layers.Remove(layer);
	}
}
