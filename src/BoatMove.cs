/*
 * Animates a boat: this object bobs up and down, may rock side to side, and unless it is
 * water-only, sails _boatFloat to point A, turns to face _lookAt, then may sail on to point B.
 * iTween completion callbacks chain the legs (PointA, TurnBoat, Reverse, PointB), so each starts
 * only after the one before it finishes.
 */
using UnityEngine;

public class BoatMove : MonoBehaviour {

	public GameObject 		_boatFloat;
	public Transform		_pointA, _pointB;
	public Transform		_lookAt;
	public int 				_speed;
	public bool 			_goToPntB;
	
	public bool 			_waterEffectOnly;
	public bool 			_sideWave;
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Start(){
		// The integer overload of Random.Range excludes its upper bound, so the delay is 0, 1 or 2
		// whole seconds.
		Invoke("MoveVerticle", Random.Range(0,3));
		
		if(_sideWave){
			Invoke("SideWave", Random.Range(0,3));
		}
		
		if(!_waterEffectOnly){
			PointA();
		}
	}
	
	void MoveVerticle(){
		iTween.MoveAdd(gameObject, iTween.Hash("y",0.3, "Time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutSine,
						"looptype", iTween.LoopType.pingPong, "islocal", true));
	}
	
	void PointA(){
		iTween.LookTo(gameObject, iTween.Hash("looktarget", _pointA.position, "time", 4, "delay", 0,
											"easetype", iTween.EaseType.easeInOutSine, "islocal", true));
										
		iTween.MoveTo(_boatFloat, iTween.Hash("x", _pointA.position.x, "z", _pointA.position.z, "speed", _speed, 
												"delay", 0, "easetype", iTween.EaseType.easeInOutSine, 
												"Oncomplete", "TurnBoat", "OnCompleteTarget", this.gameObject));
	}
	
	void TurnBoat(){
		iTween.LookTo(gameObject, iTween.Hash("looktarget", _lookAt.position, "time", 4, "delay", 0,
									"easetype", iTween.EaseType.easeInOutSine, "islocal", true,
									"Oncomplete", "Reverse", "OnCompleteTarget", this.gameObject));
	}
	
	void PointB(){
		// The return leg runs 3 slower than the outbound one; for example, _speed 10 gives 7.
		iTween.MoveTo(_boatFloat, iTween.Hash("x", _pointB.position.x, "z", _pointB.position.z, "speed", _speed - 3, 
												"delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	void Reverse(){
		if(_goToPntB){
			PointB();
		}
	}
	
	void SideWave(){
		iTween.RotateAdd(this.gameObject, iTween.Hash("z",6, "Time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutSine,
						"looptype", iTween.LoopType.pingPong, "islocal", true));
	}
}
