using UnityEngine;

public class Launcher_script : MonoBehaviour {

	// 라인의 오브젝트를 지움.
	public void ObjectDelete(GameObject _object){
		Destroy (_object);
	}
}
