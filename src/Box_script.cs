using UnityEngine;

/// <summary>
/// Sits on a thrown box. When the box lands, it is handed back to its launcher, which destroys it
/// and throws the next.
/// </summary>
public class Box_script : MonoBehaviour {

	public GameObject ob_Launcher;
	public GameObject ob_Box;

	public void OnTriggerEnter2D(Collider2D other)
	{
		ob_Launcher.SendMessage ("BoxThrowEnd", ob_Box);
	}
}
