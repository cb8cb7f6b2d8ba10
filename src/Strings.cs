using UnityEngine;

/// <summary>
/// Game tables. ITEM_LEVEL_UP has a row per item 0 to 4 and a value per level; row 4 is the gold that
/// the gold box gives. GOLD_BUFF holds the gold multipliers, and CHARACTER_COLOR the RGB rows (0 to 255)
/// of the character colours, row 0 white.
/// </summary>
public class Strings : MonoBehaviour 
{
	public static int[][] ITEM_LEVEL_UP = new int[][]
	{
		new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 },
		new int[] { 2, 4, 6, 8, 10, 12, 14, 16, 18, 20 },
		new int[] { 3, 6, 9, 12, 15, 18, 21, 24, 27, 30 },
		new int[] { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 },
		//골드 박스.
		new int[] { 10, 20, 30, 50, 80, 120, 170, 230, 300, 400 }
	};

	public static int[] GOLD_BUFF = new int[]
	{
		1, 2, 3
	};

	public static int[,] CHARACTER_COLOR = new int[5, 3]
	{
		{255, 255, 255},
		{255, 128, 128},
		{128, 192, 255},
		{128, 255, 128},
		{255, 224, 96}
	};
}
