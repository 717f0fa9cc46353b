using UnityEngine;

public static partial class Host
{
	static void Loading() { }
	static void LevelComplete() { }
	static void LevelFail() { }
	static void LevelBrowser() { }
}
