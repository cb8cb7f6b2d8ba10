/*
 * Two static float tables: three Y values, and a 3 by 3 grid of pairs indexed [row, column, 0 or
 * 1].
 */
using UnityEngine;

public class CoordinatesData_food : MonoBehaviour 
{
	public static float[] SUPER_CHARACTER_Y = new float[]
	{
		6f, 12f, 2f
	};
	
	public static float[,,] SUPER_COORDINATES = new float[3, 3, 2]
	{
		{{12.5f, 6f}, {20.4f, 9.5f}, {19.8f, 21.7f}},
		{{10.8f, 14.2f}, {18.9f, 18.3f}, {18.2f, 30.4f}},
		{{11.6f, 4.9f}, {19.7f, 8.2f}, {19.1f, 20.3f}}
	};
}
