using UnityEngine;

/// <summary>
/// Keys of the saved data, and the reads and writes of it. ITEM_LEVEL is a prefix: ITEM_LEVEL + n
/// names item n's level.
/// </summary>
public class Prefs : MonoBehaviour 
{
	public static string ITEM_LEVEL = "ITEM_LEVEL_";
	public static string GOLD_BUFF = "GOLD_BUFF";
	public static string SPECIES_TYPE = "SPECIES_TYPE";
	public static string CHARACTER_COLOR = "CHARACTER_COLOR";
	public static string GOLD = "GOLD";

	// 저장된 값, 없으면 0.
	public static int getPrefsInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	// The balance can pass an int's range, so it is saved as text.
	public static long getGold()
	{
		return long.Parse(PlayerPrefs.GetString(GOLD, "0"));
	}

	//골드 저장.
	public static void Gold_Save(long plus)
	{
		PlayerPrefs.SetString(GOLD, (getGold() + plus).ToString());
	}
}
