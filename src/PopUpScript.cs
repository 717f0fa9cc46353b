/*
 * Shows and hides the out-of-life pop-up and sends its two answers on. NoVideo goes to the surface
 * GameManager when one exists, and to GameManagerUW otherwise.
 */
using UnityEngine;

public class PopUpScript : MonoBehaviour {

	public static PopUpScript myScript;
	public GameObject _popUp;

	void Awake()
	{
		myScript = this;
	}

	public void PopUpTime_In()
	{
		_popUp.SetActive(true);
	}

	public void PopUp_Out()
	{
		_popUp.SetActive(false);
	}

	// the pop-up's buttons: a video for more life, or no.
	public void WatchVideo()
	{
		GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
	}

	public void NoVideo()
	{
		if(GameManager._gameManagerScript != null)
		{
			GameManager._gameManagerScript.Call_LFRjectedVideo();
		}
		else
		{
			GameManagerUW._gameMgrUW.Call_LFRejectedVideo();
		}
	}
}
