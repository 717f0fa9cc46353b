/*
 * Eases the camera toward the current target Transform, and the GoTo methods only swap that
 * target. Each frame the Lerp covers about Time.deltaTime of the remaining gap, so the camera
 * slows as it nears the target.
 */
using UnityEngine;
public class CameraEffect : MonoBehaviour {
	
	public Transform _initialPosi, _storePosi, _themePosi;
	public Transform _targetPosi;
	
	public static CameraEffect _camPathControl;
	
	void Start(){
		Time.timeScale = 1.0f;
		
		_targetPosi = _initialPosi;
		
		_camPathControl = this;
	}
	
	void Update(){	
		transform.position = Vector3.Lerp(transform.position, _targetPosi.position, Time.deltaTime * 1.0f);
	}
	
	public void GoToStore(){
		
			_targetPosi = _storePosi;
		
	}
	
	public void GoToTheme(){
	
			_targetPosi = _themePosi;
		
	}
	
	public void GoToMenuFromTheme(){
	
			_targetPosi = _initialPosi;
		
	}
		
	public void GoToMenuFromStore(){
	
			_targetPosi = _initialPosi;
		
	}
}
