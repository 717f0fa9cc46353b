/*
 * Plays the menu and level scenes to check rating, sharing, the Facebook reward, the promo and
 * more-games links, and in-app purchases. Each test calls Play.Run for a fresh start, then
 * Play.More to carry on from where it stopped, and joins the printed output from both before
 * asserting on it. Cash reads the coin total straight from PlayerPrefs, so a value a button has
 * just saved shows up at once.
 */
using UnityEngine;
using Xunit;

public class ServicesTests
{
	static int Cash { get { return PlayerPrefs.GetInt(SharkGameEnum._inGameCash); } }
	/// <summary>
	/// Waits a second on each side of tapping Btn_Settings, so the settings buttons are up before a
	/// test taps them.
	/// </summary>
	static readonly string[] settings = { "wait:1", "tap:Btn_Settings", "wait:1" };

	[Fact]
	public void RateDialogYesOpensTheStoreAddsCoinsAndStopsTheMenuPrompt()
	{
		string said = Play.Run("SharkMenuFinal", settings);
		said += Play.More("tap:Btn_Rate", "answer:yes", "wait:1", "show");
		Assert.Contains("dialog: " + gameConfigs.mee.gameName, said);
		Assert.Contains("open market://details?id=" + ImageLoader.mee.gamePackageName, said);
		// Play.Run starts with empty prefs, so one rating reward makes the total exactly
		// Coins_rate, which is 500.
		Assert.Equal(GameConfigs2015.Coins_rate, Cash);
		Assert.Contains("text CashText: " + GameConfigs2015.Coins_rate, said);
		// A second fresh start with prefs that already say rated and one open: three seconds in,
		// the menu's rate pop-up must still be hidden.
		Play.Run(() => { PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 1); PlayerPrefs.SetString(MyGamePrefs.Is_Rated, "true"); }, "SharkMenuFinal", "wait:3");
		Assert.False(Play.Find("RateMenuPopUp").activeSelf);
	}

	[Fact]
	public void ACompletedLevelAsksToRateAndShareUntilDone()
	{
		// Holding right for two seconds runs the shark through the level's targets;
		// AdsManager.CheckRate then raises RatePop, because nothing is rated yet.
		string said = Play.Run("Level1", "wait:0.5", "hold:btn_Right:2", "wait:2");
		Assert.True(Play.Find("RatePop").activeSelf);
		said += Play.More("tap:Btn_RateYes", "answer:yes");
		Assert.False(Play.Find("RatePop").activeSelf);
		Assert.Contains("open market://details?id=" + ImageLoader.mee.gamePackageName, said);
		Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));
		Assert.Equal("true", PlayerPrefs.GetString(MyGamePrefs.Is_Shared));
		// A second completion finds the rated and shared flags already set, so CheckRate and
		// CheckShare show nothing, and no dialog is printed.
		said = Play.More("tap:Btn_NextLevel", "wait:0.5", "hold:btn_Right:2", "wait:2");
		Assert.False(Play.Find("RatePop").activeSelf);
		Assert.DoesNotContain("dialog:", said);
	}

	[Fact]
	public void SharingAddsItsCoinsAndTheFacebookRewardOnlyOnce()
	{
		Play.Run("SharkMenuFinal", settings);
		string said = Play.More("tap:Btn_Share", "answer:yes");
		Assert.Equal(GameConfigs2015.Coins_Share, Cash);
		Assert.Equal("true", PlayerPrefs.GetString(MyGamePrefs.Is_Shared));
		Assert.Contains("facebook shareOnly", said);
		// The first Facebook tap finds no reward-shared flag, so it opens the reward dialog, and
		// saying yes adds 5000.
		Play.More("tap:Btn_fb", "answer:yes");
		Assert.Equal(GameConfigs2015.Coins_Share + 5000, Cash);
		// By now the reward flag is set, so Call_FbShare goes straight to a plain share: no dialog
		// and no coins.
		said = Play.More("tap:Btn_fb", "answer:yes", "tap:Btn_Promo", "tap:Btn_MoreGames");
		Assert.Equal(GameConfigs2015.Coins_Share + 5000, Cash);
		Assert.DoesNotContain("dialog:", said);
		Assert.Contains("open " + BtnAct_AdsRelated.myScript.promoURL, said);
		Assert.Contains("open " + BtnAct_AdsRelated.myScript.moreGamesURL, said);
		// Saying no still prints a dialog, but the total stays at Coins_Share + 5000.
		said = Play.More("tap:Btn_Share", "answer:no");
		Assert.Contains("dialog:", said);
		Assert.Equal(GameConfigs2015.Coins_Share + 5000, Cash);
	}

	[Fact]
	public void PurchasesEndUnpaidAndUnlockNothing()
	{
		// GoogleIAB.paid is false here, so each purchase fires purchaseFailedEvent with "unpaid"
		// and no unlock pref is written.
		string said = Play.Run("SharkMenuFinal", "wait:6", "tap:Btn_Store", "wait:1", "tap:Btn_Ads", "tap:Btn_BuyAll", "tap:Btn_UnlockSharks", "answer:yes", "tap:Btn_UnlockLevels", "answer:yes");
		Assert.Contains("billing: started", said);
		Assert.Contains(" add in Menu", said);
		Assert.Contains("purchaseFailedEvent: unpaid", said);
		Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
	}

	[Fact]
	public void PaidPurchasesRemoveAdsAndUnlockSharksAndLevels()
	{
		Play.Run("SharkMenuFinal", "wait:1", "tap:Btn_Store", "wait:1");
		// Set between steps, after the reset that Play.Run does, so every later purchaseProduct
		// fires purchaseSucceededEvent.
		GoogleIAB.paid = true;
		Play.More("tap:Btn_UnlockSharks", "answer:yes");
		// Index 3 is the last of the four shark keys, and UnlockAll_Sharks sets each of them to 1.
		Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]));
		// The shark pack alone leaves the islands untouched; only the combined pack writes 5.
		Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
		Play.More("tap:Btn_UnlockLevels", "answer:yes", "tap:Btn_Ads", "tap:Btn_HomeMenu");
		Assert.Equal(5, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		// A new start with NoAdsDone already "true": MenuAd prints nothing, so no " add in" marker
		// appears.
		Assert.DoesNotContain("add in", Play.Run(() => PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true"), "SharkMenuFinal", "wait:1"));
	}
}
