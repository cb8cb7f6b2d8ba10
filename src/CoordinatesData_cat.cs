/*
 * Holds the same five static tables as the other coordinate classes, with identical dimensions, so
 * code that indexes one of them can index this one the same way; only the values differ.
 */
using UnityEngine;

public class CoordinatesData_cat : MonoBehaviour 
{
	/// <summary>
	/// Non-zero triples sit at the same positions as in the other classes, and many of them repeat.
	/// For example, the second block's second row reuses the two triples of its first row.
	/// </summary>
	public static float[,,,] BOX_COORDINATES = new float[3, 3, 5, 3]
	{
		{
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-332.2f, -308.5f, -3f }, {-331.2f, -320.9f, 0f}, { 0f, 0f, 0f } },
			{ {-336.8f, -323.4f, 0f }, {-331.2f, -320.9f, 0f}, {-332.2f, -308.5f, -3f }, {-331.2f, -320.9f, 0f}, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-375.4f, -315.4f, -28.8f }, {-374.9f, -305f, -29.7f } },
			{ { 0f, 0f, 0f }, {-375.4f, -315.4f, -28.8f }, {-374.9f, -305f, -29.7f }, {-375.4f, -315.4f, -28.8f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			{ { 0f, 0f, 0f }, {-333.1f, -317.9f, 0f}, {-332.6f, -305f, -3f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ {-340f, -320.5f, 0f }, {-333.1f, -317.9f, 0f}, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-333.1f, -317.9f, 0f}, {-332.6f, -305f, -3f } },
		}
	};
	
	public static float[] CHARACTER_RUN_Y = new float[]
	{
		-326f, -331f, -326.7f
	};
	
	/// <summary>
	/// Each row repeats one value: -326, -326 and -326.7. By contrast, CHARACTER_RUN_Y holds -331
	/// in its middle slot.
	/// </summary>
	public static float[,] CHARACTER_Y_COORDINATES = new float[3, 3]
	{
		{-326f, -326f, -326f},
		{-326f, -326f, -326f},
		{-326.7f, -326.7f, -326.7f}
	};

	public static float[] SUPER_CHARACTER_Y = new float[]
	{
		3.3f, 10.3f, -1f
	};
	
	public static float[,,] SUPER_COORDINATES = new float[3, 3, 2]
	{
		{{9.3f, 6.1f}, {16.9f, 9f}, {15.7f, 20.6f}},
		{{5.6f, 6.6f}, {14.1f, 7.6f}, {12.4f, 21.5f}},
		{{8.9f, 4.3f}, {17.4f, 9f}, {16.6f, 21.5f}}
	};
}
