/*
 * Consumes gold objects that enter this trigger. Plain gold pickups are only destroyed. Fever gold
 * is destroyed and banked at twice the base amount, which is scaled by the stored item level and
 * gold buff.
 */
using UnityEngine;

public class Gold_delete_script : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name.Contains("gold_plus_prefab"))
		{
			Destroy(other.gameObject);
		}
		else if(other.gameObject.name.Contains("fever_gold"))
		{
			Gold_Plus(other.gameObject, 2);
		}
	}

	public void Gold_Plus(GameObject other, int _plus)
	{
		Destroy(other.gameObject);
		
		//골드 값 증가시킴.
		int ITEM_LEVEL = Prefs.getPrefsInt(string.Concat(Prefs.ITEM_LEVEL, 4));
		int goldBuff = Prefs.getPrefsInt(Prefs.GOLD_BUFF);
		// The cast comes first, so the whole product is computed in long arithmetic; for example,
		// 100 × 3 × 2 gives 600.
		long plus_gold = (long)Strings.ITEM_LEVEL_UP[4][ITEM_LEVEL] * Strings.GOLD_BUFF[goldBuff] * _plus;
		Prefs.Gold_Save(plus_gold);
		
		MonoSingleton<Game_script>.Instance.Gold_text();
		MonoSingleton<Main_script>.Instance.SoundPlay(1, "coin");
	}
}
