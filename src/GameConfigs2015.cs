/*
 * Holds the coin rewards for sharing and for rating (500 each) and the texts used with them.
 */
using UnityEngine;

public class GameConfigs2015 {

	public static string Rate_text = string.Empty;
	public static string Share_text = string.Empty;
	public static int Coins_Share = 500;
	public static int Coins_rate = 500;
}
