using UnityEngine;

public class right_buillding_script : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name.Contains("character_event"))
		{
			// Renamed first, so later "character_event" checks no longer match and the character
			// is not handed off twice.
			other.gameObject.name = "delete_event_character";
			
			//런처에게 내가 속한 라인의 오브젝트를 지우라고 전달.
			GameObject root = other.gameObject.transform.parent.gameObject;
			// The parent must carry a Launcher_script.
			root.GetComponent<Launcher_script>().ObjectDelete(other.gameObject);
		}
	}
}
