using UnityEngine;
using System.Collections;

public class Level_up_script : MonoBehaviour {

	public GameObject levelUp;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name.Contains("Label_title"))
		{
			StartCoroutine(LevelUp_delete());
		}
	}

	IEnumerator LevelUp_delete()
	{
		// Waits one second so the level-up display stays visible before it is destroyed.
		yield return new WaitForSeconds(1f);
		Destroy(levelUp);
	} 
}
