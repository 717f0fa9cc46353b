/*
 * Prints a marker in place of each ad unless the NoAdsDone pref is "true", and shows the rate or
 * share prompt only while that step is not done. The unlock and coin-pack methods write their
 * results straight to PlayerPrefs.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

	public static AdsManager myScript;

	void Awake()
	{
		// Each Awake points myScript at the newest instance; DontDestroyOnLoad keeps the object
		// across scene loads.
		myScript = this;
		DontDestroyOnLoad(gameObject);
	}

	bool AdsRemoved()
	{
		return PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true";
	}

	public void MenuAd(int level)
	{
		if(!AdsRemoved()) print(" add in Menu");
	}

	public void IngameAd(int shark)
	{
		if(!AdsRemoved()) print(" add in Game");
	}

	public void LevelFailAd(int shark)
	{
		if(!AdsRemoved()) print(" add in Level Fail");
	}

	// the Google sign-in button and login.
	public static void HideGPlusBtn()
	{
		print("G+ button hidden");
	}

	public static void ShowGPlusBtn()
	{
		print("G+ button shown");
	}

	public void GP_Authentication()
	{
		print("G+ sign in");
	}

	public void CheckRate(int shark, int level)
	{
		// Both conditions must hold: the game is not rated yet, and StaticVariables.sv_noRate is
		// off.
		if(PlayerPrefs.GetString(SharkGameEnum._ratedGame) != "true" && !StaticVariables.sv_noRate)
		{
			GameManager._gameManagerScript.RatePopUp();
		}
	}

	public void CheckShare(int shark, int level)
	{
		if(PlayerPrefs.GetString(MyGamePrefs.Is_Shared) != "true")
		{
			NativePopUp.myScript.Show_Share();
		}
	}

	public void UnlockAll_Sharks()
	{
		// Sets every key in _sharkBought to 1.
		for(int s = 0; s < SharkGameEnum._sharkBought.Length; s++)
		{
			PlayerPrefs.SetInt(SharkGameEnum._sharkBought[s], 1);
		}
	}

	public void UnlockAll_SharksnLevels()
	{
		UnlockAll_Sharks();
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 5);
	}

	public void InAppPacks_Succes(int cash)
	{
		// Adds to the saved total; a missing key reads as 0, so the first pack gives exactly its
		// cash.
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + cash);
	}
}
