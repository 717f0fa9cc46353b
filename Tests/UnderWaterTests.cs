/*
 * Plays the underwater scene to check hunger, eating fish, the mine, the video-for-life pop-up,
 * the level end and pause. Health is read from the height of the HUD bar in pixels, and the fish
 * from whether their renderers are on. Play.More keeps going in the same run, so each check sees
 * what the earlier steps left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UnderWaterTests
{
	const string Scene = "UnderWaterScene";
	static float Health() { return Play.Find("HealthBar").GetComponent<GUITexture>().pixelInset.height; }
	static Vector3 Shark() { return Play.Find("Shark").transform.position; }
	/// <summary>
	/// One flag for each fish in School1: true while its mesh is drawn.
	/// </summary>
	static bool[] Fish() { return Play.Find("School1").GetComponentsInChildren<SkinnedMeshRenderer>().Select(r => r.enabled).ToArray(); }

	[Fact]
	public void HungerDrainsEatingScoresHealsAndTheSchoolComesBackOnceTheSharkIsAway()
	{
		Play.Run(Scene, "wait:5");
		float grounded = Shark().y;
		string log = Play.More("wait:25");
		Assert.Contains("hit ground", log);
		// SharkController sinks the shark by _sinkSpeed each frame until GroundCollision, so once
		// it has hit ground its height stays fixed.
		Assert.Equal(grounded, Shark().y);
		float hungry = Health();
		Assert.InRange(hungry, 49.9f, 50.1f);

		// Held at 40,0 from the joystick's centre, the shark swims straight right, at _speed
		// whatever the distance.
		log = Play.More("hold:Joystick:1.5:40,0");
		// Five fish, at _fishScore 100 each, make 500.
		Assert.Equal(500, StaticVariables._levelScore);
		Assert.InRange(Health() - (hungry + 5 * 30 - 46 / 6f), -0.01f, 0.01f);
		Assert.All(Fish(), Assert.False);
		Assert.True(Play.Find("Blood").activeSelf);
		Assert.Contains("Random:", log);
		Assert.Equal("250", Play.Find("CashText").GetComponent<GUIText>().text);
		Assert.Equal("500", Play.Find("ScoreText").GetComponent<GUIText>().text);

		// The school stays hidden while the shark is near it, and is drawn again once the shark
		// has swum on.
		Play.More("hold:Joystick:2:40,0");
		Assert.All(Fish(), Assert.False);
		Play.More("hold:Joystick:1:40,0");
		Assert.All(Fish(), Assert.True);
		Play.More("wait:300");
		Assert.Equal(22, GameManagerUW._gameMgrUW._hungerSpeed);
	}

	[Fact]
	public void TheMineHurtsShakesTheCameraAndPushesTheSharkBack()
	{
		string log = Play.Run(Scene, "hold:Joystick:0.7:40,40");
		Assert.Contains("sound Mine", log);
		Assert.InRange(Health(), 200 - 20 - 23 / 6f - 0.01f, 200 - 20 - 21 / 6f);
		// The hit adds two iTween components to the camera.
		Assert.Equal(2, Camera.main.gameObject.GetComponents<iTween>().Length);
		Play.More("wait:1");
		Assert.InRange(Shark().x, -0.3f, 0.3f);
		// After the push back, the camera is back at exactly (0, 3, -20), compared as printed
		// text.
		Assert.Equal(new Vector3(0, 3, -20).ToString(), Camera.main.transform.position.ToString());
	}

	[Fact]
	public void StarvingAsksForAVideoThatGivesLifeAndARefusalEndsTheLevelWithTheTiersCash()
	{
		Play.Run(Scene, "hold:Joystick:1.5:40,0", "wait:40");
		Assert.True(Play.Find("AskLifePopUp").activeSelf);
		Play.More("tap:Btn_WatchVideo");
		Assert.False(Play.Find("AskLifePopUp").activeSelf);
		Assert.InRange(Health(), 99, 100);

		Play.More("wait:21");
		Assert.True(Play.Find("AskLifePopUp").activeSelf);
		string log = Play.More("tap:Btn_NoVideo", "wait:2.5");
		Assert.Contains("Level Failed", log);
		Assert.False(Play.Find("AskLifePopUp").activeSelf);
		Assert.True(Play.Find("LevelEndPage").activeSelf);
		Assert.False(Play.Find("PlayArea").activeSelf);
		Assert.Equal("250", Play.Find("EndCashText").GetComponent<GUIText>().text);
		Assert.Equal(250, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
		Vector3 dead = Shark();
		Play.More("hold:Joystick:1:40,40");
		// With the shark dead, SharkController.Update returns at once, so the joystick no longer
		// moves it.
		Assert.Equal(dead, Shark());

		Play.Run(Scene, "wait:1");
		// Setting the score in the middle of the run moves the end cash from 250 to 2500.
		StaticVariables._levelScore = 6000;
		Play.More("wait:41", "tap:Btn_NoVideo", "wait:2.5");
		Assert.Equal("2500", Play.Find("CashText").GetComponent<GUIText>().text);
		Assert.Equal("2500", Play.Find("EndCashText").GetComponent<GUIText>().text);
		Assert.Equal(2500, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
	}

	[Fact]
	public void PauseStopsTheGameAndCloseResumesIt()
	{
		Play.Run(Scene, "wait:0.6", "tap:Btn_Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Find("PausePage").activeSelf);
		Assert.False(Play.Find("PlayArea").activeSelf);
		float health = Health();
		Vector3 shark = Shark();
		Play.More("wait:1");
		// Both health and position stay frozen for the second while paused, since every step
		// scales with Time.deltaTime.
		Assert.Equal(health, Health());
		Assert.Equal(shark, Shark());

		Play.More("tap:Btn_Close", "wait:1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Find("PausePage").activeSelf);
		Assert.True(Play.Find("PlayArea").activeSelf);
		Assert.True(Health() < health);
	}
}
