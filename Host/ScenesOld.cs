/*
 * Builds the loading, level-complete, level-failed and level-browser screens. Each one puts its
 * controlling script on a plain main camera and hands it pictures at screen fractions with fixed
 * pixel sizes, plus labels. The shared Picture helper centres every picture on its point.
 */
using UnityEngine;

public static partial class Host
{
	static void Loading()
	{
		Loading l = MainCamera().gameObject.AddComponent<Loading>();
		l.BG = Picture("BG", null, 0, 0, 1280, 800);
		l.Loader = Picture("Loader", null, 0.4f, 0.1f, 260, 28);
		// The four frames are named Loader1 to Loader4, so the loading test can tell which frame
		// is on screen.
		l.LoaderImg = Frames("Loader", 4, 260, 28);
		l.LoaderColor = Color.white;
		l.TaskText = Label("TaskText", null);
		l.taskTitle = Label("taskTitle", null);
		// The animation targets its own GUITexture and loops over LoaderAnimation1 to 4; the frame
		// test expects the indexes 0, 1, 2, 3 and then 0 again.
		GuiTextureAnimation a = Picture("LoaderAnimation", null, 0.5f, 0.3f, 64, 64).gameObject.AddComponent<GuiTextureAnimation>();
		a._target = a.gameObject;
		a._loading = Frames("LoaderAnimation", 4, 64, 64);
		a.loopAnim = true;
	}

	// The buttons start off the screen; the script's tweens bring them to their places.
	static void LevelComplete()
	{
		LevelComplete c = MainCamera().gameObject.AddComponent<LevelComplete>();
		// A y below 0 or above 1 puts a picture beyond the bottom or top edge: the board and
		// buttons sit below the screen, the title and corner buttons above it.
		c.Board = Picture("Board", null, 0.2f, -0.6f, 844, 433);
		c.Title = Picture("Title", null, 0.25f, 1.2f, 676, 97);
		c.Home = Picture("Home", null, 0.205f, -0.2f, 84, 83);
		c.Replay = Picture("Replay", null, 0.35f, -0.2f, 84, 83);
		c.NextButton = Picture("NextButton", null, 0.48f, -0.2f, 126, 125);
		c.Share = Picture("Share", null, 0.65f, -0.2f, 84, 83);
		c.MGames = Picture("MGames", null, 0.79f, -0.2f, 84, 83);
		c.LBoard = Picture("LBoard", null, 0.05f, 1.2f, 84, 83);
		c.Achieve = Picture("Achieve", null, 0.89f, 1.2f, 84, 83);
		c.ScoreText = Label("ScoreText", null);
		c.BonusScore = Label("BonusScore", null);
		c.TotalScore = Label("TotalScore", null);
	}

	static void LevelFail()
	{
		LevelFail f = MainCamera().gameObject.AddComponent<LevelFail>();
		// The failed screen uses the same layout, with Retry in place of Next and fewer side
		// buttons.
		f.Board = Picture("Board", null, 0.2f, -0.6f, 844, 433);
		f.Title = Picture("Title", null, 0.32f, 1.2f, 491, 95);
		f.Home = Picture("Home", null, 0.25f, -0.2f, 84, 83);
		f.RetryButton = Picture("RetryButton", null, 0.48f, -0.2f, 126, 125);
		f.Mgames = Picture("Mgames", null, 0.75f, -0.2f, 84, 83);
	}

	static void LevelBrowser()
	{
		LevelSelection s = MainCamera(0, 10, -20).gameObject.AddComponent<LevelSelection>();
		// The 15 level anchors sit 20 apart along x (0, 20, … 280) at the camera's height and
		// depth. The browser test expects the camera past x = 19 after one Next, which is near L2.
		for (int i = 0; i < 15; i++) s.L[i] = Make("L" + (i + 1), null, i * 20, 10, -20).transform;
		s.CamPos = Make("CamPos", null, 0, 10, -20).transform;
		// HiddenSelector is the large picture that the browser test taps to choose the current
		// level.
		s.HiddenSelector = Picture("HiddenSelector", null, 0.19f, 0.2f, 800, 512);
		s.LevelLock = Picture("LevelLock", null, 0.45f, 0.35f, 112, 136);
		s.PrevButton = Picture("PrevButton", null, 0.05f, 0.45f, 57, 50);
		s.NextButton = Picture("NextButton", null, 0.9f, 0.45f, 57, 50);
		s.Continue = Picture("Continue", null, 0.35f, 0.05f, 381, 82);
		s.Title = Picture("Title", null, 0.31f, 0.87f, 491, 95);
		s.Back = Picture("Back", null, 0.03f, 0.85f, 83, 84);
	}
}
