/*
 * Holds fixed coordinate tables as static float arrays, which can be read through the class name
 * without a component instance. BOX_COORDINATES is three blocks, each of three rows of five x, y,
 * z triples. CHARACTER_RUN_Y and SUPER_CHARACTER_Y have three entries each, and the first index of
 * every other table also runs 0 to 2. SUPER_COORDINATES stores three x, y pairs for each of those
 * three indices.
 */
using UnityEngine;

/// <summary>
/// In BOX_COORDINATES a non-zero z appears only in the first row of each block, and the third row
/// of the first two blocks is all zeros.
/// </summary>
public class CoordinatesData : MonoBehaviour 
{
	//돼지.
	public static float[,,,] BOX_COORDINATES = new float[3, 3, 5, 3]
	{
		{
			//초급.
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-374.4f, -300.7f, -27.7f }, {-382.5f, -291.8f, -26.37f }, { 0f, 0f, 0f } },
			{ {-340.4f, -316.3f, 0f }, {-333.9f, -319.4f, 0f }, {-330.45f, -304f, 0f }, {-324.9f, -295.5f, 0f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			//중급.
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-374.1f, -274.1f, -32f }, {-378f, -272f, -32f } },
			{ { 0f, 0f, 0f }, {-332f, -305f, 0f }, {-327f, -292f, 0f }, {-322f, -285f, 0f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			//고급.
			{ { 0f, 0f, 0f }, {-375f, -316f, -20.33f }, {-375f, -308f, -22.71f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ {-335f, -328f, 0f }, {-328f, -328f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-309.42f, -341.3f, 0f }, {-309.6f, -341.8f, 0f } },
		}
	};
	
	//돼지.
	public static float[] CHARACTER_RUN_Y = new float[]
	{
		-330.7f, -320.1f, -336f
	};
	
	//돼지.
	public static float[,] CHARACTER_Y_COORDINATES = new float[3, 3]
	{
		{-333f, -326.6f, -326.6f},
		{-327f, -318.8f, -319f},
		{-337.1f, -330.7f, -330.7f}
	};

	//돼지.
	public static float[] SUPER_CHARACTER_Y = new float[]
	{
		3f, 11f, -1f
	};
	
	//돼지.
	public static float[,,] SUPER_COORDINATES = new float[3, 3, 2]
	{
		{{13.4f, 6.5f}, {22.7f, 9.3f}, {24.5f, 22.9f}},
		{{16.2f, 34.6f}, {23.1f, 30.3f}, {24.5f, 41.1f}},
		{{13.7f, 5.8f}, {21.6f, 6.5f}, {21.6f, 18.7f}}
	};
}
