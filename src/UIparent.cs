/*
 * Shows a page and slides its MoveUIBase children in, or slides them out and switches the page off
 * after _slideTime.
 */
using UnityEngine;

public class UIparent : MonoBehaviour {

	public float _slideTime = 0.5f;
	/// <summary>
	/// -1 means no hide is pending; a value of 0 or more is the time left before the page switches
	/// off.
	/// </summary>
	float _hideIn = -1;

	public void MoveInGUI()
	{
		_hideIn = -1;
		gameObject.SetActive(true);
		foreach(MoveUIBase _element in GetComponentsInChildren<MoveUIBase>())
		{
			_element.CallStart();
		}
	}

	public void MoveOutGUI()
	{
		// Does nothing on a page that is already hidden or already sliding out, so the timer is
		// not started twice.
		if(!gameObject.activeSelf || _hideIn >= 0)
		{
			return;
		}
		foreach(MoveUIBase _element in GetComponentsInChildren<MoveUIBase>())
		{
			_element.MoveOut();
		}
		_hideIn = _slideTime;
	}

	// the page hides once its elements are out; paused or not.
	void Update()
	{
		if(_hideIn >= 0)
		{
			// Unscaled time lets the page close even while timeScale is 0.
			_hideIn -= Time.unscaledDeltaTime;
			if(_hideIn < 0)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
