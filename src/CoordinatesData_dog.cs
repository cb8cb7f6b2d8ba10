/*
 * Gives the dog variant the same five static tables as the other coordinate classes, with the same
 * dimensions and the same non-zero positions in BOX_COORDINATES, but with its own values.
 */
using UnityEngine;

public class CoordinatesData_dog : MonoBehaviour 
{
	/// <summary>
	/// Entries repeat across rows: the triple (-336.3, -320.7, 0) appears in the first block at row
	/// 0 index 3 and at row 1 indices 0 and 3. The only non-zero z value is -4.
	/// </summary>
	public static float[,,,] BOX_COORDINATES = new float[3, 3, 5, 3]
	{
		{
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-326.9f, -309.6f, -4f }, {-336.3f, -320.7f, 0f}, { 0f, 0f, 0f } },
			{ {-336.3f, -320.7f, 0f }, {-325.5f, -319.1f, 0f}, {-326.9f, -309.6f, -4f }, {-336.3f, -320.7f, 0f}, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-337.1f, -304.5f, 0f}, {-330.2f, -303.8f, 0f} },
			{ { 0f, 0f, 0f }, {-330.2f, -303.8f, 0f}, {-331f, -296.7f, -4f }, {-337.1f, -304.5f, 0f}, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
		},
		{
			{ { 0f, 0f, 0f }, {-337.7f, -322.4f, 0f}, {-339.1f, -313.4f, -4f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ {-342.2f, -324.6f, 0f }, {-337.7f, -322.4f, 0f}, { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f } },
			{ { 0f, 0f, 0f }, { 0f, 0f, 0f }, { 0f, 0f, 0f }, {-342.2f, -324.6f, 0f}, {-339.1f, -313.4f, -4f } }
		}
	};
	
	public static float[] CHARACTER_RUN_Y = new float[]
	{
		-325f, -316f, -333f
	};
	
	/// <summary>
	/// Each row holds a single value that is close to, but not equal to, the matching
	/// CHARACTER_RUN_Y entry, for example -323 against -325.
	/// </summary>
	public static float[,] CHARACTER_Y_COORDINATES = new float[3, 3]
	{
		{-323f, -323f, -323f},
		{-317f, -317f, -317f},
		{-330f, -330f, -330f}
	};

	public static float[] SUPER_CHARACTER_Y = new float[]
	{
		5f, 13f, -1.3f
	};
	
	public static float[,,] SUPER_COORDINATES = new float[3, 3, 2]
	{
		{{8.6f, 4.5f}, {14.8f, 9.8f}, {12.7f, 21.9f}},
		{{9.3f, 22.5f}, {16.6f, 28.4f}, {17.6f, 37.7f}},
		{{12.7f, 2f}, {20.5f, 6.4f}, {18.6f, 18.1f}}
	};
}
