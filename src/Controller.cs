/*
 * Runs a surface level's shark: it drains hunger, opens the health pop-up once Health runs out,
 * scores the people it touches, and keeps the camera and health bar in step. Health and
 * sb_taskSeen are static, so Awake sets them again on each level load.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	public static Controller myScript;
	public static float Health;
	public static bool sb_taskSeen;
	public GameObject _levelFail;
	public bool Is_OnlyOnce;
	public float _hungerSpeed = 2f;
	public int _killScore = 100;
	public Vector3[] _camOffsets;
	public GUITexture _healthBar;
	float _healthBarValue;

	void Awake()
	{
		myScript = this;
		Health = 100;
		sb_taskSeen = false;
		// LevelScore is started at 0 on each level load, so scores from one level never carry into
		// the next.
		PlayerPrefs.SetInt("LevelScore", 0);
	}

	void Start()
	{
		sb_taskSeen = true;
		// The bar's height in the editor is its full size at 100 health.
		_healthBarValue = _healthBar.pixelInset.height;
	}

	void Update()
	{
		// the level camera follows the shark from the chosen angle.
		Camera.main.transform.localPosition = transform.position + _camOffsets[StaticVariables._selectedCamAngle - 1];
		// the HUD's bar shows the shark's health out of 100.
		_healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBarValue * (Health > 0 ? Health : 0) / 100);

		// The camera and bar lines come before this return, so they keep updating after the level
		// ends.
		if(GameManager.LevelCompleted || TimeManager.LevelFailed)
		{
			return;
		}
		if(Health > 0)
		{
			Health -= _hungerSpeed * Time.deltaTime;
		}
		else if(!Is_OnlyOnce)
		{
			// Is_OnlyOnce stops the pop-up from opening again on every frame that Health stays at
			// 0 or below.
			Is_OnlyOnce = true;
			PopUpScript.myScript.PopUpTime_In();
		}
	}

	void OnTriggerEnter(Collider _people)
	{
		// Only objects tagged "People" count, and only while the level is still being played.
		if(_people.gameObject.tag == "People" && !GameManager.LevelCompleted && !TimeManager.LevelFailed)
		{
			_people.gameObject.SetActive(false);
			GameManager.TargetsFinished++;
			PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + _killScore);
			GameManager._gameManagerScript._peopleScream.Play();
		}
	}
}
