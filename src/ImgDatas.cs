/*
 * Static tables of sprite-name prefixes, read by index, each ending in an underscore, so
 * CHARACTER_FRAME[2][1][3] is "cat2_4_" and appending frame 5 gives "cat2_4_5".
 */
using UnityEngine;

/// <summary>
/// Sprite-name prefixes; the scripts append a frame number to them. CHARACTER_FRAME is indexed by
/// species (0 pig, 1 dog, 2 cat, 3 dragon, 4 food), character (0 to 2) and frame column (0 to 3).
/// </summary>
public class ImgDatas : MonoBehaviour 
{
	/// <summary>
	/// Each name carries the character and column counted from 1, so entry [s][c][f] holds c + 1
	/// and f + 1; for example, [0][2][0] is "pig3_1_".
	/// </summary>
	public static string[][][] CHARACTER_FRAME = new string[][][]
	{
		//pig.
		new string[][]
		{
			new string[] { "pig1_1_", "pig1_2_", "pig1_3_", "pig1_4_" },
			new string[] { "pig2_1_", "pig2_2_", "pig2_3_", "pig2_4_" },
			new string[] { "pig3_1_", "pig3_2_", "pig3_3_", "pig3_4_" }
		},
		//dog.
		new string[][]
		{
			new string[] { "dog1_1_", "dog1_2_", "dog1_3_", "dog1_4_" },
			new string[] { "dog2_1_", "dog2_2_", "dog2_3_", "dog2_4_" },
			new string[] { "dog3_1_", "dog3_2_", "dog3_3_", "dog3_4_" }
		},
		//cat.
		new string[][]
		{
			new string[] { "cat1_1_", "cat1_2_", "cat1_3_", "cat1_4_" },
			new string[] { "cat2_1_", "cat2_2_", "cat2_3_", "cat2_4_" },
			new string[] { "cat3_1_", "cat3_2_", "cat3_3_", "cat3_4_" }
		},
		//dragon.
		new string[][]
		{
			new string[] { "dragon1_1_", "dragon1_2_", "dragon1_3_", "dragon1_4_" },
			new string[] { "dragon2_1_", "dragon2_2_", "dragon2_3_", "dragon2_4_" },
			new string[] { "dragon3_1_", "dragon3_2_", "dragon3_3_", "dragon3_4_" }
		},
		//food.
		new string[][]
		{
			new string[] { "food1_1_", "food1_2_", "food1_3_", "food1_4_" },
			new string[] { "food2_1_", "food2_2_", "food2_3_", "food2_4_" },
			new string[] { "food3_1_", "food3_2_", "food3_3_", "food3_4_" }
		}
	};

	/// <summary>
	/// The rows differ in length (three prefixes, then one, then one), so a column index that fits
	/// row 0 can run past the end of rows 1 and 2.
	/// </summary>
	public static string[][] CHARACTER_DANCE = new string[][]
	{
		new string[] { "dance_middle1_", "dance_middle2_", "dance_middle3_" },
		new string[] { "dance_long_" },
		new string[] { "dance_girl_" }
	};

	/// <summary>
	/// These per-species lists differ in length (six for cat, three for dog, four for dragon, five
	/// for food), so an index has to be bounded by the chosen list's Length.
	/// </summary>
	public static string[] CHARACTER_DANCE_CAT = new string[]
	{
		"cat_dance1_", "cat_dance2_", "cat_dance3_", "cat_dance4_", "cat_dance5_", "cat_dance6_"
	};

	public static string[] CHARACTER_DANCE_DOG = new string[]
	{
		"dog_dance1_", "dog_dance2_", "dog_dance3_"
	};

	public static string[] CHARACTER_DANCE_DRAGON = new string[]
	{
		"dragon_dance1_", "dragon_dance2_", "dragon_dance3_", "dragon_dance4_"
	};

	public static string[] CHARACTER_DANCE_FOOD = new string[]
	{
		"food_dance1_", "food_dance2_", "food_dance3_", "food_dance4_", "food_dance5_"
	};

	/// <summary>
	/// These are single prefixes rather than tables, and a frame number is appended to them
	/// directly, as in "lighting_" + 2.
	/// </summary>
	public static string LIGHTING_IMG = "lighting_";
	public static string BUILDING_LIGHTING_IMG = "building_lighting_";
}
