using UnityEngine;

public class constructor_script : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	public void OnTriggerEnter2D(Collider2D other)
	{	
		if(other.gameObject.name.Contains("box_prefab"))
		{
			// Each box entering this trigger spawns exactly one more box.
			MonoSingleton<Game_script>.Instance.CharacterBox_Make();
		}
	}
}
