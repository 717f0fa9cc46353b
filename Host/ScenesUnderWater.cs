/*
 * Builds the underwater level. GameManagerUW gets its HUD labels, joystick, pages, play area and
 * shark textures. The player shark is a Player-tagged root with a Blood effect, a body, a mouth
 * that eats and a belly that senses the ground. A huge sphere serves as the floor. Two fish
 * schools, each with start and end markers and five fish, swim inside the play area next to a
 * mine.
 */
using UnityEngine;

public static partial class Host
{
	static void UnderWater()
	{
		MainCamera(0, 3, -20);
		GameManagerUW gm = Make("GameManagerUW").AddComponent<GameManagerUW>();
		Sound("WinMusic", "WinMusic");
		Sound("Eating", "Eating");
		Transform hud = Make("HUD").transform;
		gm._scoreCount = Label("ScoreText", hud, "0");
		gm._inCashDisplay = Label("CashText", hud, "0");
		gm._healthBar = Picture("HealthBar", hud, 0.95f, 0.6f, 30, 200);
		gm._joystick = Picture("Joystick", hud, 0.05f, 0.25f, 200, 200);
		// This replaces Picture's centred inset, so the joystick grows up and to the right from
		// its point at (0.05, 0.25).
		gm._joystick.pixelInset = new Rect(0, 0, 200, 200);
		Button("Btn_Pause", hud);
		gm._bubbleMenu = Make("BubbleMenu");
		gm._ray = Make("Ray");
		// The bubble menu, the ray and the video button start at zero scale, so they take up no
		// space until something scales them up.
		gm._bubbleMenu.transform.localScale = gm._ray.transform.localScale = Vector3.zero;
		gm._pausePage = Make("PausePage", active: false);
		Button("Btn_Close", gm._pausePage.transform);
		gm._starvedPage = Make("StarvedPage", active: false);
		gm._levelEndUI = Page("LevelEndPage", false);
		Transform end = gm._levelEndUI.transform;
		gm._cashDisplay = Label("EndCashText", end);
		gm._HighestScore = Label("HighestScoreText", end);
		gm._presentScore = Label("PresentScoreText", end);
		gm.Btn_Video = Make("Btn_Video", end);
		gm.Btn_Video.transform.localScale = Vector3.zero;
		Button("Btn_Retry", end);
		Button("Btn_Home", end);
		// All five textures are named "blank", so show prints no picture name for any of them.
		gm._sharkTextures = new[] { Blank(256, 256), Blank(256, 256), Blank(256, 256), Blank(256, 256), Blank(256, 256) };

		GameObject shark = Make("Shark", null, 0, 3.5f, 0, "Player");
		Sphere<Collider>(shark, 1);
		SharkController sc = shark.AddComponent<SharkController>();
		// Blood sits 1.5 ahead of the shark and starts inactive.
		sc._blood = Make("Blood", shark.transform, 1.5f, active: false);
		sc._blood.AddComponent<Renderer>();
		gm._sharkPlayer = shark;
		gm._sharkBody = Make("SharkBody", shark.transform, tag: "PlayerBody");
		gm._sharkBody.AddComponent<Renderer>();
		GameObject mouth = Make("Mouth", shark.transform, 1.5f);
		Sphere<Collider>(mouth, 1.5f);
		// The mouth sits 1.5 ahead with a collider of radius 1.5, and passes what it eats to the
		// shark's controller; the belly, 1 below, reports ground contact to the same controller.
		mouth.AddComponent<EatFishEffect>()._sharkCall = sc;
		GameObject belly = Make("Belly", shark.transform, 0, -1);
		Sphere<Collider>(belly, 0.5f);
		belly.AddComponent<GroundDetection>()._sharkScript = sc;
		// The ground sphere's radius equals its depth, so its top touches y = 0, below the shark's
		// start at y = 3.5.
		Sphere<Collider>(Make("Ground", null, 0, -10000, 0, "Ground"), 10000);

		gm._playArea = Make("PlayArea");
		Transform area = gm._playArea.transform;
		GameObject mine = Make("Mine", area, 4, 6.5f, 0, "UnderWaterMine");
		mine.AddComponent<AudioSource>();
		mine.AddComponent<Renderer>();
		Sphere<Collider>(mine, 0.5f);
		// each school: from (x, y) to (x2, y2) and back; five fish about its centre.
		float[,] paths = { { 7, 2.5f, 25, 2.5f }, { -7, 7, -7, 2 } };
		// The fish sit at the school's centre and at the four corners ±0.6 across and ±0.4 up.
		float[] fx = { 0, 0.6f, 0.6f, -0.6f, -0.6f }, fy = { 0, 0.4f, -0.4f, 0.4f, -0.4f };
		for (int s = 0; s < 2; s++)
		{
			// School 1 swims flat from (7, 2.5) to (25, 2.5); school 2 swims up and down between
			// (-7, 7) and (-7, 2). Each school's start marker sits on the school's own position.
			GameObject school = Make("School" + (s + 1), area, paths[s, 0], paths[s, 1]);
			Sphere<Collider>(school, 0.5f);
			FishGroupMovement group = school.AddComponent<FishGroupMovement>();
			group._iniPosi = Make(school.name + "Start", area, paths[s, 0], paths[s, 1]).transform;
			group._endPosi = Make(school.name + "End", area, paths[s, 2], paths[s, 3]).transform;
			group._speed = 1;
			for (int i = 0; i < 5; i++)
			{
				GameObject fish = Make("Fish" + (s + 1) + i, school.transform, fx[i], fy[i], 0, "SmallFish");
				fish.AddComponent<SkinnedMeshRenderer>();
				Sphere<Collider>(fish, 0.5f);
			}
		}

		PopUpScript popUp = Make("PopUp").AddComponent<PopUpScript>();
		// The life popup starts inactive, and its UI buttons call the popup script's WatchVideo
		// and NoVideo.
		popUp._popUp = Make("AskLifePopUp", popUp.transform, active: false);
		Label("AskLifeText", popUp._popUp.transform, "Watch a video for more life?");
		UIButton("Btn_WatchVideo", popUp._popUp.transform, popUp.WatchVideo);
		UIButton("Btn_NoVideo", popUp._popUp.transform, popUp.NoVideo);
	}
}
