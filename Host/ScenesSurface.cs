/*
 * Builds the loading screen, the island-selection scene and every surface level. Island selection
 * places five collider-marked islands on a circle around the camera and wires lock, arrows and the
 * buy-all popup into CamLevelSelection. A surface level wires GameManager, pause, touch pad,
 * health popup and the shark's Controller to inactive pages and grid buttons, then adds people, a
 * moving boat and a blockade. Grid buttons take slots in the order they are made, so adding one
 * moves every later button's place.
 */
using System;
using UnityEngine;

public static partial class Host
{
	static void LoadingScene()
	{
		Make("Loading").AddComponent<LoadingScript>()._loadingScreen = Picture("LoadingScreen", null, 0, 0, 1280, 800);
		GuiTextureAnimation a = Picture("LoadingAnim", null, 0.5f, 0.2f).gameObject.AddComponent<GuiTextureAnimation>();
		a._target = a.gameObject;
		// There are three frames at Picture's default 80 × 50 size, named LoadingAnim1 to 3.
		a._loading = Frames("LoadingAnim", 3, 80, 50);
		a.loopAnim = true;
	}

	// The islands stand 20 away from the camera at the turns ChangeLevelView makes.
	static void IslandSelection()
	{
		CamLevelSelection c = MainCamera().gameObject.AddComponent<CamLevelSelection>();
		float[] yaw = { 0, 73, 145, 217.5f, 289.5f };
		for (int i = 0; i < 5; i++)
			Sphere<Collider>(Make("Level_" + (i + 1), null, 20 * (float)Math.Sin(yaw[i] * Math.PI / 180), 0, 20 * (float)Math.Cos(yaw[i] * Math.PI / 180)), 3);
		c._lock = Picture("Lock", null, 0.5f, 0.5f);
		// The next and previous arrows live on a page that starts inactive; the level popup itself
		// starts active.
		c._levelSelectUI = Page("LevelSelectUI", false);
		c.btn_nextLvl = Button("Btn_NextIsland", c._levelSelectUI.transform);
		c.btn_prevLvl = Button("Btn_PrevIsland", c._levelSelectUI.transform);
		c.mg_levelPop = Make("mg_levelPop");
		Button("Btn_noLevels", c.mg_levelPop.transform);
		c.mscript_Levels = Button("Btn_BuyAll", c.mg_levelPop.transform).gameObject.AddComponent<HideWhenUnlocked>();
	}

	// Level1 to Level5 and IntroScene: the shark swims along +x where the people stand.
	static void SurfaceLevel(string scene)
	{
		GameObject rig = Make("CameraRig");
		// The camera rides inside the rig, so CameraShift moves the rig and the camera follows.
		MainCamera().transform.parent = rig.transform;
		CameraShift shift = rig.AddComponent<CameraShift>();
		shift.btn_Up = Picture("btn_Up", null, 0.94f, 0.8f);
		shift.btn_Down = Picture("btn_Down", null, 0.94f, 0.65f);
		GameManager g = Make("GameManager").AddComponent<GameManager>();
		// Screen point (0, 0) is the bottom-left corner, so these win-page pictures are centred
		// there.
		Transform win = (g._LevelWinPage = Page("LevelWinPage", false)).transform;
		g.CongratsBoard = Picture("CongratsBoard", win, 0, 0);
		g.NextButton = Picture("NextButton", win, 0, 0);
		g.Share = Picture("Share", win, 0, 0);
		g.Btn_Video = Picture("Btn_Video", win, 0.8f, 0.5f).gameObject;
		g.ScoreText = Label("ScoreText", win);
		g.TotalScore = Label("TotalScore", win);
		g.BonusScore = Label("BonusScore", win);
		foreach (string b in new[] { "Btn_NextLevel", "Btn_RetryLevel", "Btn_Home", "Btn_SharkSelection" }) Button(b, win);
		g.WishBoard = Make("WishBoard");
		g.mg_winTxt = Picture("mg_winTxt", null, 0.5f, 0.7f).gameObject;
		g.mg_winTxt.SetActive(false);
		g.mg_quitLevelPop = Make("QuitLevelPop");
		Button("Btn_YesQuit", g.mg_quitLevelPop.transform);
		Button("Btn_NoQuit", g.mg_quitLevelPop.transform);
		// The rate popup is tagged RatePop, and each sound is tagged with its own name.
		GameObject rate = Make("RatePop", tag: "RatePop");
		foreach (string b in new[] { "Btn_RateYes", "Btn_RateNo", "Btn_RateLater" }) Button(b, rate.transform);
		Sound("PeopleScream", "PeopleScream");
		Sound("LevelFailMusic", "LevelFailMusic");
		Sound("WinMusic", "WinMusic");
		Label("CounterText", null);
		Label("ScoreHUD", null);
		PauseGame pause = Make("PauseGame").AddComponent<PauseGame>();
		pause._hud = Make("HealthBarObjs");
		// The health bar is a 30 × 200 picture under the HUD; the shark's Controller receives it
		// further down.
		GUITexture bar = Picture("HealthBar", pause._hud.transform, 0.04f, 0.7f, 30, 200);
		Button("Btn_PauseSurface", pause._hud.transform);
		Button("CameraChange", pause._hud.transform);
		pause._pausePage = Page("PausePage", false);
		Button("Btn_Resume", pause._pausePage.transform);
		TouchControls pad = Make("Controlls").AddComponent<TouchControls>();
		pad.btn_Left = Picture("btn_Left", pad.transform, 0.08f, 0.4f);
		pad.btn_Right = Picture("btn_Right", pad.transform, 0.2f, 0.4f);
		pad.btn_Jump = Picture("btn_Jump", pad.transform, 0.8f, 0.4f);
		Make("TimeManager").AddComponent<TimeManager>();
		PopUpScript pop = Make("PopUpScript").AddComponent<PopUpScript>();
		// The health popup starts inactive, and its two UI buttons call the popup script's own
		// WatchVideo and NoVideo.
		pop._popUp = Make("HealthPopUp", active: false);
		Label("HealthPopUpText", pop._popUp.transform, "Watch a video for more life?");
		UIButton("Btn_WatchVideo", pop._popUp.transform, pop.WatchVideo);
		UIButton("Btn_NoVideo", pop._popUp.transform, pop.NoVideo);
		GameObject shark = Make("Shark");
		shark.AddComponent<Renderer>();
		// The shark's CharacterController is given a radius of 1, and CharacterMovement gets speed
		// 5. The three camera offsets are the views its Controller is given.
		Sphere<CharacterController>(shark, 1);
		shark.AddComponent<CharacterMovement>().speed = 5;
		Controller c = shark.AddComponent<Controller>();
		c._camOffsets = new[] { new Vector3(0, 4, -12), new Vector3(0, 7, -16), new Vector3(-6, 3, -10) };
		c._healthBar = bar;
		c._levelFail = Page("LevelFailPage", false).gameObject;
		foreach (string b in new[] { "Btn_Retry", "Btn_Home", "Btn_SharkSelection" }) Button(b, c._levelFail.transform);
		// The 15 people stand on the x axis at 3, 5, … 31, tagged People, each with a 0.5 sphere
		// collider.
		for (int i = 0; i < 15; i++) Sphere<Collider>(Make("Person" + i, null, 3 + 2 * i, tag: "People"), 0.5f);
		BoatMove boat = Make("Boat", Make("BoatFloat", null, -10, 0, 20).transform).AddComponent<BoatMove>();
		boat._boatFloat = boat.transform.parent.gameObject;
		boat.gameObject.AddComponent<Renderer>();
		// PointB is the boat's starting point, and _goToPntB is set, so the boat starts at B while
		// already bound for it.
		boat._pointA = Make("PointA", null, 20, 0, 20).transform;
		boat._pointB = Make("PointB", null, -10, 0, 20).transform;
		boat._lookAt = Make("LookAt", null, -20, 0, 20).transform;
		boat._speed = 5;
		boat._goToPntB = boat._sideWave = true;
		Make("Blockade", null, 10, 0, 6).AddComponent<BlockadeScript>().gameObject.AddComponent<Renderer>();
	}
}
