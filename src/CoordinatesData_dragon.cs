/*
 * Supplies the dragon variant's five static tables, shaped like those of the other coordinate
 * classes, with every z in BOX_COORDINATES left at 0.
 */
using UnityEngine;

public class CoordinatesData_dragon : MonoBehaviour 
{
	public static float[,,,] BOX_COORDINATES = new float[3, 3, 5, 3]
	{
		{
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-312.2f, -293.8f, 0f}, {-307.8f, -285.5f, 0f}, { 0f, 0f, 0f } },
			{ {-313.8f, -308.4f, 0f }, {-308.7f, -306.6f, 0f}, {-312.2f, -293.8f, 0f}, {-307.8f, -285.5f, 0f}, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-326.4f, -283.5f, 0f}, {-329.4f, -303.5f, 0f} },
			{ { 0f, 0f, 0f }, {-322.1f, -303.3f, 0f}, {-327.1f, -290.6f, 0f}, {-326.4f, -283.5f, 0f}, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			{ { 0f, 0f, 0f }, {-330f, -276.4f, 0f}, {-332f, -260f, 0f}, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ {-341.5f, -276.6f, 0f }, {-330f, -276.4f, 0f}, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-341.5f, -276.6f, 0f}, {-329.4f, -276.4f, 0f} }
		}
	};
	
	public static float[] CHARACTER_RUN_Y = new float[]
	{
		-315f, -303.8f, -285.4f
	};
	
	/// <summary>
	/// Row i repeats CHARACTER_RUN_Y[i] three times; for example, row 2 is -285.4 in all three
	/// slots.
	/// </summary>
	public static float[,] CHARACTER_Y_COORDINATES = new float[3, 3]
	{
		{-315f, -315f, -315f},
		{-303.8f, -303.8f, -303.8f},
		{-285.4f, -285.4f, -285.4f}
	};

	/// <summary>
	/// Unlike the other three coordinate classes, all three entries here are positive.
	/// </summary>
	public static float[] SUPER_CHARACTER_Y = new float[]
	{
		13.5f, 13.6f, 26f
	};
	
	/// <summary>
	/// These values run higher than elsewhere, reaching 47 against at most 41.1 in the other
	/// coordinate classes.
	/// </summary>
	public static float[,,] SUPER_COORDINATES = new float[3, 3, 2]
	{
		{{36.7f, 21.9f}, {43f, 23.4f}, {43.7f, 35.2f}},
		{{20.3f, 11f}, {28.2f, 16.4f}, {28.1f, 26.6f}},
		{{27f, 30.5f}, {32.2f, 35.2f}, {35.2f, 47f}}
	};
}
