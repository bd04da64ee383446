using UnityEngine;

public static partial class Scenes
{
	static void BuildGameplay()
	{
	}

	public static void PrintPlay()
	{
	}
}
