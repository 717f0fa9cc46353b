/*
 * Slides a GUI element in from _slideFrom units to the right of its place in the scene, slides it
 * back out, and reports clicks on its texture to ClickEventManager. The tweens ignore the time
 * scale, so they still move while a page is paused.
 */
using UnityEngine;

public class MoveUIBase : MonoBehaviour {

	public Vector3 _inPosi;
	public float _slideFrom = 1.2f;
	public float _slideTime = 0.5f;
	/// <summary>
	/// Set in Awake, so a CallStart that comes before Awake does nothing.
	/// </summary>
	bool _placed;

	void Awake()
	{
		// The position set in the editor is where the element comes to rest.
		_inPosi = transform.localPosition;
		_placed = true;
	}

	void Start()
	{
		CallStart();
	}

	public void CallStart()
	{
		if(!_placed)
		{
			return;
		}
		transform.localPosition = new Vector3(_inPosi.x + _slideFrom, _inPosi.y, _inPosi.z);
		iTween.MoveTo(gameObject, iTween.Hash("x", _inPosi.x, "time", _slideTime, "islocal", true, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutSine));
	}

	public void MoveOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _inPosi.x + _slideFrom, "time", _slideTime, "islocal", true, "ignoretimescale", true, "easetype", iTween.EaseType.easeInOutSine));
	}

	void Update()
	{
		GUITexture _button = GetComponent<GUITexture>();
		// A click counts when the button is released over the enabled texture, not when it is
		// pressed.
		if(Input.GetMouseButtonUp(0) && _button != null && _button.enabled && _button.GetScreenRect().Contains(Input.mousePosition))
		{
			ClickEventManager.CheckGUIClick(name, gameObject);
		}
	}
}
