// The 15-level browser, the pulsing loader, level complete, level failed and the frame animation, through the host's scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class OldScreensTests
{
	static string Scene { get { return Application.loadedLevelName; } }

	/// <summary>
	/// Each single wait step rounds 0.0333 / (1/30) to one engine frame, so the list holds one
	/// reading per frame.
	/// </summary>
	static List<T> Frames<T>(int count, Func<T> read)
	{
		List<T> seen = new List<T>();
		for (int i = 0; i < count; i++) { Play.More("wait:0.0333"); seen.Add(read()); }
		return seen;
	}

	[Fact]
	public void BrowserMovesBetweenLevelsRefusesALockedOneAndGoesThroughLoading()
	{
		// Next brings the camera near level 2, which is locked, so the selector keeps the browser
		// open. Back at level 1 the lock goes off, and the selector stores Level 1 and goes
		// through Loading to Level1 after 1.1 s.
		Play.Run("LevelBrowser", "wait:0.1", "tap:NextButton", "wait:1");
		GUITexture levelLock = Play.Find("LevelLock").GetComponent<GUITexture>();
		Transform camera = Play.Find("Main Camera").transform;
		Assert.True(levelLock.enabled);
		Assert.True(camera.position.x > 19);
		Play.More("tap:HiddenSelector");
		Assert.Equal("LevelBrowser", Scene);
		Play.More("tap:PrevButton", "wait:1");
		Assert.False(levelLock.enabled);
		Assert.True(camera.position.x < 1);
		Play.More("tap:HiddenSelector");
		Assert.Equal("Loading", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Play.More("wait:1.1");
		Assert.Equal("Level1", Scene);
		Play.Then(() => Host.Start("LevelBrowser"), "wait:0.1", "tap:Back");
		Assert.Equal("SharkSelection", Scene);
	}

	[Fact]
	public void LoadingPulsesItsLoaderAndLoadsTheLevelItWasGiven()
	{
		Play.Run("Loading");
		// LevelToGo is set after the scene is built but before any frame runs, so the loader has
		// it when the frames start.
		Loading.LevelToGo = "Level4";
		Loading loading = Play.Find("Main Camera").GetComponent<Loading>();
		GUITexture loader = Play.Find("Loader").GetComponent<GUITexture>();
		var seen = Frames(27, () => (alpha: loader.color.a, texture: loader.texture));
		List<float> alphas = seen.Select(f => f.alpha).ToList();
		Assert.Equal(0.5f, alphas[0], 2);
		Assert.True(alphas.Min() < 0.22f && alphas.Last() > alphas.Min() + 0.05f);
		// Skip(1) drops Loader1, so only Loader2 to Loader4 are expected to appear, in the order
		// they are first seen.
		Assert.Equal(loading.LoaderImg.Skip(1), seen.Select(f => f.texture).Distinct());
		Play.More("wait:0.2");
		Assert.Equal("Level4", Scene);
	}

	[Fact]
	public void LevelCompleteTalliesTheScoresAndNextReplayAndHomeLeadOn()
	{
		Play.Run("LevelComplete");
		// The prefs are set before the 0.6 s wait, so the tally reads them. The expected total is
		// 50 + 100 + the bonus, and the bonus must be 80 or 100.
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("LevelScore", 100);
		PlayerPrefs.SetInt("TotalScore", 50);
		Play.More("wait:0.6");
		int bonus = int.Parse(Play.Find("BonusScore").GetComponent<GUIText>().text.Split(':')[1]);
		Assert.Contains(bonus, new[] { 80, 100 });
		Assert.Equal(150 + bonus, PlayerPrefs.GetInt("TotalScore"));
		Play.More("tap:NextButton");
		Assert.Equal("Loading", Scene);
		// Next raises Level from 2 to 3; Replay then reloads Level3, because the pref still holds
		// 3.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Play.More("wait:1.1");
		Assert.Equal("Level3", Scene);
		Play.Then(() => Host.Start("LevelComplete"), "wait:0.6", "tap:Replay");
		Assert.Equal("Level3", Scene);
		Play.Then(() => Host.Start("LevelComplete"), "wait:0.6", "tap:Home");
		Assert.Equal("SharkMenu", Scene);
	}

	[Fact]
	public void LevelFailRetriesTheLevelAndGoesHome()
	{
		Play.Run("LevelFail");
		PlayerPrefs.SetInt("Level", 4);
		Play.More("wait:0.6", "tap:RetryButton");
		Assert.Equal("Level4", Scene);
		Play.Then(() => Host.Start("LevelFail"), "wait:0.6", "tap:Home");
		Assert.Equal("SharkMenu", Scene);
	}

	[Fact]
	public void FrameAnimationStepsThroughItsFramesAndLoops()
	{
		Play.Run("Loading");
		GuiTextureAnimation animation = Play.Find("LoaderAnimation").GetComponent<GuiTextureAnimation>();
		List<int> frames = Frames(21, () => Array.IndexOf(animation._loading, animation._target.GetComponent<GUITexture>().texture));
		// Runs of the same index are collapsed into one, so the first five changes must be 0, 1,
		// 2, 3, 0: the frames are stepped in order and then loop.
		Assert.Equal(new[] { 0, 1, 2, 3, 0 }, frames.Where((f, i) => i == 0 || frames[i - 1] != f).Take(5));
	}
}
