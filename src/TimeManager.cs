/*
 * Keeps the static level-failed flag, which Awake clears on each level load, and shows the surface
 * level's fail page.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

	public static TimeManager instance;
	public static bool LevelFailed;

	void Awake()
	{
		instance = this;
		LevelFailed = false;
	}

	public void CallLevelFail()
	{
		Controller.myScript._levelFail.SetActive(true);
	}
}
