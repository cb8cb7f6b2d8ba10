/*
 * Declares a Scene subclass named Game whose Start method has an empty body.
 */
using UnityEngine;

public class Game : Scene
{
	void Start()
	{
	}


}
