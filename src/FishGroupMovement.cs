/*
 * Swims a school of fish back and forth between _iniPosi and _endPosi. On each leg the children
 * turn to face the destination, and the next leg starts from iTween's completion callback. When
 * the player touches the group, the loop stops and each fish darts by a random offset. Once every
 * fish's renderer is hidden, the fish are shown again if the player body is at least 15 units
 * away, and the loop restarts.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class FishGroupMovement : MonoBehaviour {
	
	public Transform 			_iniPosi, _endPosi, _presentPosi;
	Transform[] 				_children;
	
	public float 				_speed;
	
	public bool 				_sharkAttack, _zDepth;
	
	Vector2 					_rdmPosi;
	
	public SkinnedMeshRenderer[] 	_visibleFish;
	public Vector3[] 				_iniPosiVector;
	
	public GameObject				_playShark;
	
	List<GameObject>				_fishes = new List<GameObject>();
	
	
	void Awake(){
		
	}
	
	void Start () {
		
		_playShark = GameObject.FindGameObjectWithTag("PlayerBody");
		
		// Sized by child count before SmallFishCount fills it, so index i matches the i-th entry
		// in _fishes.
		_visibleFish = new SkinnedMeshRenderer[transform.childCount];
		
		SmallFishCount();
		IniPosi();
	}
	
	void Update(){
		CheckFishes();
	}
	
	void IniPosi(){
		
		foreach (Transform child in transform) {
			
			iTween.LookTo(child.gameObject, iTween.Hash("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
		}
		
		// Without _zDepth only x and y are tweened and the group keeps its depth.
		if(!_zDepth){
			iTween.MoveTo(this.gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "speed", _speed, "delay", 0, 					
							"easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", this.gameObject));
		}
		else{
			iTween.MoveTo(this.gameObject, iTween.Hash("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "z", _endPosi.position.z, "speed", _speed, 		
							"delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", this.gameObject));
		}
		
		
	}
	
	void EndPosi(){
		
		foreach (Transform child in transform) {
			
			iTween.LookTo(child.gameObject, iTween.Hash("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
		}
		
		
		if(!_zDepth){
			iTween.MoveTo(this.gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "speed", _speed, 
						"delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", this.gameObject));
		}
		else
		{
			iTween.MoveTo(this.gameObject, iTween.Hash("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "z", _iniPosi.position.z, 
					"speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", 
																			"OnCompleteTarget", this.gameObject));
		}
	}
	
	void RandomDirection(){
		
		_sharkAttack = true;
		
		foreach (Transform child in transform) {
			
			// Each fish gets its own offset, with both components between -5 and 5.
			_rdmPosi = new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f));
			
			print("Random: " + _rdmPosi);
			
			Vector3 randomDestination = new Vector3( child.gameObject.transform.position.x + _rdmPosi.x	, 										
													child.gameObject.transform.position.y + _rdmPosi.y, 
													child.gameObject.transform.position.z);
								   
			iTween.LookTo(child.gameObject, iTween.Hash("looktarget", randomDestination , "time", 0.5, "easetype", iTween.EaseType.easeInOutSine));
			// Here the offset's x moves the fish along its local z axis, while the look target
			// above uses it as world x.
			iTween.MoveAdd(child.gameObject, iTween.Hash("z", _rdmPosi.x, "y", _rdmPosi.y, "speed", _speed, 
							"delay", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		}
		
		// From now on the legs use speed 4 instead of the Inspector value.
		_speed = 4f;
		_sharkAttack = false;
		
	}
	
	void SmallFishCount(){
	
		foreach (Transform child in transform) {
			_fishes.Add(child.gameObject);
		}
		
		_iniPosiVector = new Vector3[_fishes.Count];
		
		for(int i = 0; i < _fishes.Count; i ++){
			
			_iniPosiVector[i] = _fishes[i].transform.localPosition;
			// This renderer's enabled flag is what CheckFishes counts and BackInGame restores.
			_visibleFish[i] = _fishes[i].gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
		}
	}
	
	void CheckFishes(){
	
		int check = 0;
		
		for(int i =0; i < _fishes.Count; i ++){
			if(!_visibleFish[i].enabled){
				check += 1;
			}
		}
		
		// For example, 6 fish with 6 disabled renderers gives check 6 and calls BackInGame. An
		// empty group also matches, because 0 equals 0.
		if(check == _fishes.Count){
			BackInGame();
		}
			
	}
	
	void GatherBack(){
		
		int i = 0;
			
		foreach (Transform child in transform) {
			child.transform.localPosition = Vector3.Lerp(child.transform.localPosition, _iniPosiVector[i], Time.deltaTime * 2.0f);
				i += 1;
		}
		Invoke("IniPosi", 2.0f);
	}
	
	void BackInGame(){
		
		float distance = (_playShark.transform.position - gameObject.transform.position).magnitude;
		// Fish are re-enabled only at 15 or more units from the group's pivot. IniPosi restarts
		// the loop in either case.
		if(distance >= 15){
			for(int i = 0; i < _fishes.Count; i ++){
				_visibleFish[i].enabled = true;
			}
		}
		IniPosi();
	}
	
	void OnTriggerEnter(Collider sharkAttack){
		
		if(sharkAttack.gameObject.tag == "Player" && !_sharkAttack){	
			// Stopping the running leg also drops its OnComplete chain until IniPosi is called
			// again.
			iTween.Stop(this.gameObject);
			RandomDirection();		
		}
	}
}
