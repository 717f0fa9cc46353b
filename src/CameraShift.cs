/*
 * While the mouse button is held over the Up or Down texture, moves this object vertically at
 * _speed units per second, scaled by Time.deltaTime.
 */
using UnityEngine;

public class CameraShift : MonoBehaviour {

	public GUITexture 	btn_Up, btn_Down;
	public int 			_speed = 10;
			
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButton (0)){
			
			if(btn_Up.GetScreenRect().Contains(Input.mousePosition)){
				gameObject.transform.position += Vector3.up * Time.deltaTime * _speed;
			}
			
			if(btn_Down.GetScreenRect().Contains(Input.mousePosition)){
				gameObject.transform.position -= Vector3.up * Time.deltaTime * _speed;
			}
		}
	}
}
