/*
 * Moves the underwater shark toward wherever the joystick is pressed and lets it sink until it
 * touches ground. It also shows blood and passes the score on when a fish is eaten, and pushes the
 * shark back and reports damage when it hits a mine.
 */
using UnityEngine;

public class SharkController : MonoBehaviour {

	public float _speed = 6f;
	public float _sinkSpeed = 0.5f;
	public float _pushBack = 3f;
	public int _fishScore = 100;
	public float _mineDamage = 20f;
	public GameObject _blood;
	bool _onGround;

	void Update () {

		if(StaticVariables._sharkDead)
		{
			return;
		}
		// steer toward the side of the joystick that is pressed.
		GUITexture _joystick = GameManagerUW._gameMgrUW._joystick;
		if(Input.GetMouseButton(0) && _joystick.GetScreenRect().Contains(Input.mousePosition))
		{
			Vector2 _centre = _joystick.GetScreenRect().center;
			// The direction is normalized, so the shark moves at _speed, 6 units a second, however
			// far from the centre the press is.
			Vector3 _dir = new Vector3(Input.mousePosition.x - _centre.x, Input.mousePosition.y - _centre.y, 0).normalized;
			transform.position += _dir * _speed * Time.deltaTime;
		}
		if(!_onGround)
		{
			transform.position -= Vector3.up * _sinkSpeed * Time.deltaTime;
		}
	}

	public void KillFishEffect(GameObject _fish)
	{
		_blood.SetActive(true);
		GameManagerUW._gameMgrUW.ScoreCount(_fishScore, _fish);
	}

	public void StopKillFish()
	{
		_blood.SetActive(false);
	}

	public void GroundCollision()
	{
		_onGround = true;
	}

	public void GroundCollisonExit()
	{
		_onGround = false;
	}

	public void PushEffect()
	{
		// Moves the shark 3 units to the left on x over half a second, on top of any other motion.
		iTween.MoveAdd(gameObject, iTween.Hash("x", -_pushBack, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));
	}

	void OnTriggerEnter(Collider _mine)
	{
		if(_mine.gameObject.tag == "UnderWaterMine")
		{
			GameManagerUW._gameMgrUW.WaterMineDamage(_mineDamage);
		}
	}
}
