/*
 * Plays the island map, the loading screen and the surface levels, then checks the camera, the GUI
 * objects, the saved prefs and the printed scene loads. Play.Then with Host.Start opens a scene
 * again without a reset, so visit counts and prefs carry over from the last visit.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SurfaceTests
{
	[Fact]
	public void IslandsLoadWhenUnlockedAndEveryThirdVisitOffersTheUnlock()
	{
		// Level_2 is on the next island, which is still locked, so the tap must leave
		// LevelSelection loaded.
		Play.Run("LevelSelection", "wait:1", "tap:Btn_NextIsland", "wait:1.5", "tap:Level_2");
		// After turning to the next island, the camera's yaw is 73 degrees, checked to one decimal
		// place.
		Assert.Equal(73, Camera.main.transform.eulerAngles.y, 1);
		Assert.True(Play.Find("Lock").GetComponent<GUITexture>().enabled);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// An unlocked level goes through LoadingScene before Level1 is the loaded scene.
		Assert.Contains("scene LoadingScene", Play.More("tap:Btn_PrevIsland", "wait:1.5", "tap:Level_1", "wait:1"));
		Assert.Equal("Level1", Application.loadedLevelName);
		// The second visit does not show the unlock offer; the third visit does, as counted from
		// the first Play.Run.
		Play.Then(() => Host.Start("LevelSelection"), "wait:3");
		Assert.False(Play.Find("mg_levelPop").activeSelf);
		Play.Then(() => Host.Start("LevelSelection"), "wait:3");
		Assert.True(Play.Find("mg_levelPop").activeSelf);
		// While the offer is open, tapping a level loads nothing; Btn_noLevels closes it, and the
		// next tap loads Level1.
		Play.More("tap:Level_1", "wait:0.5");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Play.More("tap:Btn_noLevels");
		Assert.False(Play.Find("mg_levelPop").activeSelf);
		Play.More("tap:Level_1", "wait:1");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScreenAnimatesInALoopThenLoadsTheChosenScene()
	{
		Play.Run("LoadingScene", "wait:0.2");
		GuiTextureAnimation a = Play.Find("LoadingAnim").GetComponent<GuiTextureAnimation>();
		// 0.2 s in, the animation shows frame 1; 0.2 s later it is back on frame 0, so the frames
		// loop.
		Assert.Same(a._loading[1], a.GetComponent<GUITexture>().texture);
		Assert.Equal(1280, Play.Find("LoadingScreen").GetComponent<GUITexture>().pixelInset.width);
		Play.More("wait:0.2");
		Assert.Same(a._loading[0], a.GetComponent<GUITexture>().texture);
		Play.More("wait:0.3");
		// 0.7 s in all, the loading scene moves on to SharkMenuFinal, which is also the first
		// value of StaticVariables._loadScene.
		Assert.Equal("SharkMenuFinal", Application.loadedLevelName);
	}

	[Fact]
	public void TakingTheTargetCompletesTheLevel()
	{
		Play.Run("Level1", "wait:0.1");
		int n = GameManager._gameManagerScript.LevelTarget;
		// Controller.Awake set LevelScore to 0, so the counter starts at 0 out of LevelTarget.
		Assert.Equal("0/" + n, Play.Find("CounterText").GetComponent<GUIText>().text);
		Play.More("hold:btn_Right:2", "wait:1.5");
		Assert.Equal(n + "/" + n, Play.Find("CounterText").GetComponent<GUIText>().text);
		// The person numbered n-1 is taken but Person n stays, so eating stops once the target is
		// met.
		Assert.False(Play.Find("Person" + (n - 1)).activeSelf);
		Assert.True(Play.Find("Person" + n).activeSelf);
		Assert.True(Play.Find("LevelWinPage").activeSelf);
		// Controller adds _killScore, 100, for each person, so n people make n × 100.
		Assert.Equal(n * 100, PlayerPrefs.GetInt("LevelScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("IslandUnlocked"));
		Assert.Equal(500, PlayerPrefs.GetInt("InGameCash"));
		Play.More("tap:Btn_SharkSelection", "wait:2");
		Assert.True(Play.Find("SharkSelectionPage").activeSelf);
		Assert.False(Play.Find("MenuPage").activeSelf);
		Play.Run("IntroScene", "hold:btn_Right:2", "wait:2.5");
		Assert.True(Play.Find("mg_winTxt").activeSelf);

		// The prefs callback runs after the reset, so these two statics keep the values set here
		// when Level1 starts.
		Play.Run(() => { StaticVariables._presentKillTask = 12; StaticVariables._limitInc = 13; }, "Level1", "wait:0.1");
		Assert.Equal(4, GameManager._prevTask);
		Assert.InRange(GameManager._gameManagerScript.LevelTarget, 3, 12);
	}

	[Fact]
	public void NextReplaysALevelTwiceBeforeTheNextLoads()
	{
		string o = Play.Run("Level1");
		for (int i = 0; i < 3; i++) o += Play.More("hold:btn_Right:2", "wait:1.5", "tap:Btn_NextLevel");
		// Three completions, each followed by Next, print "scene Level1" three times; the third
		// Next loads Level2.
		Assert.Equal(3, Regex.Matches(o, "scene Level1").Count);
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestartsIt()
	{
		Play.Run("Level1", "wait:1", "tap:Btn_PauseSurface", "wait:1");
		float health = Controller.Health;
		// With timeScale 0, Time.deltaTime is 0, so Controller's hunger drain stops and Health
		// stays the same.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Play.Find("HealthBarObjs").activeSelf);
		Play.More("wait:1");
		Assert.Equal(health, Controller.Health);
		Play.More("tap:Btn_Resume", "wait:1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Find("PausePage").activeSelf);
		Assert.True(Controller.Health < health);
	}

	[Fact]
	public void EscapeAsksToQuitAndYesFailsTheLevel()
	{
		Play.Run("Level1", "wait:0.5", "key:Escape", "wait:1");
		Assert.True(Play.Find("QuitLevelPop").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Btn_NoQuit closes the pop-up, brings back the controls and sets the time scale back to
		// 1.
		Play.More("tap:Btn_NoQuit");
		Assert.False(Play.Find("QuitLevelPop").activeSelf);
		Assert.True(Play.Find("Controlls").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Play.More("key:Escape", "wait:1", "tap:Btn_YesQuit");
		Assert.True(TimeManager.LevelFailed);
		Assert.True(Play.Find("LevelFailPage").activeSelf);
	}

	[Fact]
	public void OutOfHealthAVideoGivesHealthAndRefusalFails()
	{
		Play.Run("Level1", "wait:10");
		GUITexture bar = Play.Find("HealthBar").GetComponent<GUITexture>();
		// Hunger takes 2 a second, so 10 s leave Health at 80, and the bar is 80% of its full
		// height: 160 of 200.
		Assert.Equal(160, bar.pixelInset.height, 0);
		Play.More("wait:41");
		Assert.True(Play.Find("HealthPopUp").activeSelf);
		// After 51 s, Health has passed 0; the bar is clamped to 0 and PopUpTime_In opens the
		// pop-up.
		Assert.Equal(0, bar.pixelInset.height);
		Play.More("tap:Btn_WatchVideo");
		Assert.InRange(Controller.Health, 24, 25);
		// The video brings Health to between 24 and 25, which is 48 to 50 pixels of the 200.
		Assert.InRange(bar.pixelInset.height, 48, 50);
		Assert.False(Play.Find("HealthPopUp").activeSelf);
		// 13 more seconds drain 26, which is more than the 25 given, so the pop-up comes back;
		// refusing it fails the level.
		Play.More("wait:13", "tap:Btn_NoVideo");
		Assert.True(Play.Find("LevelFailPage").activeSelf);
		Assert.False(Play.Find("Controlls").activeSelf);
	}

	[Fact]
	public void PadMovesTheSharkAndCameraChangeCyclesTheView()
	{
		Play.Run("Level1", "wait:0.5", "hold:btn_Left:1");
		Transform shark = Play.Find("Shark").transform;
		Assert.True(shark.position.x < -4);
		Play.More("hold:btn_Jump:0.1");
		Assert.True(shark.position.y > 0);
		Play.More("wait:1");
		float[] z = { -12, -16, -10 };
		for (int angle = 1; angle <= 3; angle++)
		{
			Assert.Equal(angle, StaticVariables._selectedCamAngle);
			// Controller.Update places the camera at the shark's position plus _camOffsets[angle -
			// 1], so each angle gives its own depth.
			Assert.Equal(z[angle - 1], Camera.main.transform.position.z, 2);
			Vector3 onScreen = Camera.main.WorldToScreenPoint(shark.position);
			Assert.InRange(onScreen.x, 0, Screen.width);
			Assert.InRange(onScreen.y, 0, Screen.height);
			Play.More("tap:CameraChange", "wait:0.1");
		}
		// Three taps from angle 1 wrap the view back to angle 1.
		Assert.Equal(1, StaticVariables._selectedCamAngle);
	}

	[Fact]
	public void BoatsSailBlockadesBobAndTheCameraShifts()
	{
		Play.Run("Level1", "wait:1.5");
		Assert.True(Play.Find("BoatFloat").transform.position.x > -9);
		Assert.True(Play.Find("Blockade").transform.position.y > 0.1f);
		float y = Camera.main.transform.position.y;
		Play.More("hold:btn_Up:1");
		// Holding up for a second raises the camera by more than 8 units.
		Assert.True(Camera.main.transform.position.y > y + 8);
	}
}
