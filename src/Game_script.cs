/*
 * Copies boxPrefab under ob_BoxParent, setting the parent first so that the unit scale and zero
 * position that follow are local to it, and shows the gold from Prefs on lb_gold.
 */
using UnityEngine;

public class Game_script : MonoSingleton<Game_script> {

	public GameObject boxPrefab;
	public GameObject ob_BoxParent;
	public UILabel lb_gold;

	// 캐릭터 박스 생성.
	public void CharacterBox_Make(){
		GameObject box = Instantiate (boxPrefab);
		box.transform.parent = ob_BoxParent.transform;
		box.transform.localScale = Vector3.one;
		box.transform.localPosition = Vector3.zero;
	}

	// 골드 표시.
	public void Gold_text(){
		lb_gold.text = Prefs.getGold ().ToString ();
	}
}
