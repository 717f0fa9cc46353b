using UnityEngine;

public static partial class Host
{
	static void LoadingScene() { }
	static void IslandSelection() { }
	static void SurfaceLevel(string scene) { }
}
