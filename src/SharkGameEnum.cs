/*
 * Names the PlayerPrefs keys for unlocked islands, the four shark purchases, cash, the open count
 * and rating.
 */
using UnityEngine;

public class SharkGameEnum {

	public static string _islandUnlocked = "IslandUnlocked";
	public static string[] _sharkBought = new string[]{"Shark2Bought","Shark3Bought","Shark4Bought","Shark5Bought"};
	public static string _inGameCash = "InGameCash";
	public static string _noOfOpen = "NoOfOpen";
	public static string _ratedGame = "RatedGame";
}
