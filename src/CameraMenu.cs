/*
 * Flies the camera along the iTween path MenuCamIn for 10 seconds. After 1.5 seconds it also
 * starts a 10-second turn toward _endCameraRotation's Euler angles, so the two tweens overlap.
 */
using UnityEngine;

public class CameraMenu : MonoBehaviour {
	
	public Transform 	_endCameraRotation;
	
	void Start () {
		
		iTween.MoveTo(this.gameObject, iTween.Hash("name","CameraIntro", "path", iTweenPath.GetPath("MenuCamIn"), "time", 10, "easetype", iTween.EaseType.easeOutSine));
		Invoke("CameraRotate", 1.5f);
	}
	
	void CameraRotate(){
		iTween.RotateTo(this.gameObject, iTween.Hash("x", _endCameraRotation.eulerAngles.x,"y", _endCameraRotation.eulerAngles.y, "z", _endCameraRotation.eulerAngles.z,  "time", 10, "easetype", iTween.EaseType.easeOutSine));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
