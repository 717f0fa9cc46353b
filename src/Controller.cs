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

	void Awake()
	{
		myScript = this;
		Health = 100;
		sb_taskSeen = false;
		PlayerPrefs.SetInt("LevelScore", 0);
	}

	void Start()
	{
		sb_taskSeen = true;
	}

	void Update()
	{
		// the level camera follows the shark from the chosen angle.
		Camera.main.transform.localPosition = transform.position + _camOffsets[StaticVariables._selectedCamAngle - 1];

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
			Is_OnlyOnce = true;
			PopUpScript.myScript.PopUpTime_In();
		}
	}

	void OnTriggerEnter(Collider _people)
	{
		if(_people.gameObject.tag == "People" && !GameManager.LevelCompleted && !TimeManager.LevelFailed)
		{
			_people.gameObject.SetActive(false);
			GameManager.TargetsFinished++;
			PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + _killScore);
			GameManager._gameManagerScript._peopleScream.Play();
		}
	}
}
