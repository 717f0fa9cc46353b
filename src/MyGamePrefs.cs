/*
 * Names the PlayerPrefs keys; TotalCash and Is_Rated reuse the SharkGameEnum keys, so both names
 * lead to the same saved value.
 */
using UnityEngine;

public class MyGamePrefs {

	public static string TotalCash = SharkGameEnum._inGameCash;
	public static string Is_Rated = SharkGameEnum._ratedGame;
	public static string Is_Shared = "IsShared";
	public static string Is_RewardShared = "IsRewardShared";
	public static string SelectedLevel = "SelectedLevel";
}
