using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the enabled scenes in the order they registered; the last one is the newest.
/// </summary>
public class SceneManager : MonoSingleton<SceneManager>
{
	public List<Scene> scenes = new List<Scene>();

	public void addScene(Scene scene){
		scenes.Add(scene);
	}

	public void removeScene(Scene scene){
		scenes.Remove(scene);
	}

	public Scene lastScene(){
		return scenes[scenes.Count - 1];
	}
}
