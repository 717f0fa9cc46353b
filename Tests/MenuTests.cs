/*
 * Drives the menu scene through the host's steps and checks prefs, page visibility, camera
 * placement and static state. Play.Run takes an optional setup action, a scene and steps, and
 * returns the printed text that the assertions search. Play.More continues the same session with
 * more steps. Cash and open counts are set in setup so each case starts from known numbers.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// activeInHierarchy is used, so an object counts as shown only when it and every parent are
	/// active.
	/// </summary>
	static bool Shown(string name) { return Play.Find(name).activeInHierarchy; }
	static int Cash { get { return PlayerPrefs.GetInt(SharkGameEnum._inGameCash); } }

	[Fact]
	public void MenuOpensCountingTheOpenAndShowingTheCash()
	{
		// On a first open with 1200 cash, the open counter becomes 1 and the cash label shows
		// 1200. No rate popup appears yet, and NotEnoughMoney has no tween running.
		string screen = Play.Run(() => PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 1200), "SharkMenuFinal", "wait:3", "show");
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Assert.Contains("text CashText: 1200", screen);
		Assert.True(Shown("Btn_Play"));
		Assert.False(Shown("RateMenuPopUp"));
		Assert.Empty(Play.Find("NotEnoughMoney").GetComponents<iTween>());
	}

	[Fact]
	public void EverySecondOpenAsksToRateUntilNoOrRated()
	{
		// A count of 1 before loading makes this the second open, which asks for a rating. Yes
		// opens the store page for the package and stores "true". A count of 3 asks again, and No
		// sets sv_noRate.
		Play.Run(() => PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 1), "SharkMenuFinal", "wait:3");
		Assert.True(Shown("RateMenuPopUp"));
		string said = Play.More("tap:Btn_RateYesMenu");
		Assert.False(Shown("RateMenuPopUp"));
		Assert.Contains("open market://details?id=" + ImageLoader.mee.gamePackageName, said);
		Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));

		Play.Run(() => PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 3), "SharkMenuFinal", "wait:3", "tap:Btn_RateNoMenu");
		Assert.False(Shown("RateMenuPopUp"));
		Assert.True(StaticVariables.sv_noRate);
	}

	[Fact]
	public void ButtonsSwitchPagesAndTheCameraGlides()
	{
		Play.Run("SharkMenuFinal", "wait:1", "tap:Btn_Store", "wait:1");
		Assert.True(Shown("StorePage"));
		Assert.False(Shown("MenuPage"));
		Assert.Equal("StorePosi", CameraEffect._camPathControl._targetPosi.name);
		Play.More("tap:Btn_HomeMenu", "wait:1", "tap:Btn_Settings", "wait:1");
		Assert.True(Shown("SettingsPage"));
		Play.More("tap:Btn_HomeMenu", "wait:1", "tap:Btn_Play", "wait:1");
		Assert.True(Shown("ThemePage"));
		Assert.False(Shown("StorePage"));
		Play.More("tap:Btn_BackMenuTheme", "wait:12");
		Assert.True(Shown("MenuPage"));
		Assert.True((Camera.main.transform.position - Play.Find("InitialPosi").transform.position).magnitude < 1);
		// The rotations are compared as strings, so rounding in the formatting hides small float
		// differences.
		Assert.Equal(new Vector3(10, 5, 0).ToString(), Camera.main.transform.eulerAngles.ToString());
	}

	[Fact]
	public void ThemeThenSharkSelectionRefusesALockedShark()
	{
		Play.Run("SharkMenuFinal", "wait:1", "tap:Btn_Play", "wait:1", "tap:Btn_Surface", "wait:1");
		Assert.True(Shown("SharkSelectionPage"));
		// Next moves to shark 2, which is locked, so selecting it shows the lock and the scene
		// stays on the menu. Going back to shark 1 and selecting passes through LoadingScene to
		// LevelSelection, with shark 1 recorded.
		Play.More("tap:Btn_NextShark", "wait:1.5", "tap:Btn_SelectShark", "wait:1");
		Assert.Equal(2, MenuManager._sharkNumber);
		Assert.True(Play.Find("Lock").GetComponent<GUITexture>().enabled);
		Assert.Equal("SharkMenuFinal", Application.loadedLevelName);
		string said = Play.More("tap:Btn_PrevShark", "wait:1.5", "tap:Btn_SelectShark", "wait:1");
		Assert.Contains("scene LoadingScene", said);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(1, StaticVariables._sharkSelected);
		Play.Run("SharkMenuFinal", "wait:1", "tap:Btn_Play", "wait:1", "tap:Btn_UnderWater", "wait:1", "tap:Btn_SelectShark", "wait:1");
		Assert.Equal("UnderWaterScene", Application.loadedLevelName);
	}

	[Fact]
	public void BuyingASharkTakesItsPriceOrSaysNotEnoughMoney()
	{
		Play.Run(() => PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 6000), "SharkMenuFinal", "wait:1", "tap:Btn_Play", "wait:1", "tap:Btn_Surface", "wait:1", "tap:Btn_NextShark", "wait:1.5", "tap:Btn_buy2", "wait:0.3");
		Assert.Equal(1000, Cash);
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.Equal("", Play.Find("Shark2Price").GetComponent<GUIText>().text);
		Assert.False(Play.Find("Btn_buy2").GetComponent<GUITexture>().enabled);
		// Shark 3 costs 10000, more than the 1000 left, so the cash and the bought flag stay the
		// same and the warning fades in.
		Play.More("tap:Btn_NextShark", "wait:1.5", "tap:Btn_buy3", "wait:0.4");
		Assert.Equal(1000, Cash);
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]));
		Assert.True(Play.Find("NotEnoughMoney").GetComponent<GUITexture>().color.a > 0.5f);
	}

	[Fact]
	public void SharkOfferShowsEveryThirdVisitAndHidesOnceAllAreBought()
	{
		// The shark selection is reached three times through Surface, and only on the third visit
		// does the offer appear, after 2.5 seconds.
		Play.Run("SharkMenuFinal", "wait:1", "tap:Btn_Play", "wait:1", "tap:Btn_Surface", "wait:1", "tap:Btn_BackTheme", "wait:1",
			"tap:Btn_Surface", "wait:1", "tap:Btn_BackTheme", "wait:1", "tap:Btn_Surface", "wait:2.5");
		Assert.True(Shown("SharkOfferPopUp"));
		Play.More("tap:Btn_noShark");
		Assert.False(Shown("SharkOfferPopUp"));

		Play.Run(() => { foreach (string key in SharkGameEnum._sharkBought) PlayerPrefs.SetInt(key, 1); PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 5); },
			"SharkMenuFinal", "wait:1", "tap:Btn_Store", "wait:1");
		Assert.False(Play.Find("Btn_BuyAll").activeSelf);
		Play.More("tap:Btn_HomeMenu", "wait:1", "tap:Btn_Play", "wait:1", "tap:Btn_Surface", "wait:1");
		Assert.False(Play.Find("Btn_BuyShark").activeSelf);
	}

	[Fact]
	public void FiveVideosUnlockShark2()
	{
		Play.Run("SharkMenuFinal", "wait:1", "tap:Btn_Play", "wait:1", "tap:Btn_Surface", "wait:1", "tap:Btn_Video");
		Assert.StartsWith("Watch 4 Videos", Play.Find("Text_5Video").GetComponent<UnityEngine.UI.Text>().text);
		// After the first tap, four video taps in total still leave shark 2 unbought; the fifth
		// tap unlocks it and hides its buy button.
		Play.More("tap:Btn_Video", "tap:Btn_Video", "tap:Btn_Video");
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Play.More("tap:Btn_Video");
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.False(Play.Find("Btn_buy2").GetComponent<GUITexture>().enabled);
	}
}
