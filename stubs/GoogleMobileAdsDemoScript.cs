// Stand-in for the rewarded-video ad service: there is no ad network here, so a requested video counts as watched
// and its reward goes to the screen that asked for it.
using UnityEngine;

public class GoogleMobileAdsDemoScript
{
	public static GoogleMobileAdsDemoScript myScript = new GoogleMobileAdsDemoScript();

	public void ShowRewardBasedVideo()
	{
		Debug.Log("rewarded video watched");
		if (MenuManager._menuMgr != null) MenuManager._menuMgr.watchSuccess();
		else if (GameManagerUW._gameMgrUW != null) GameManagerUW._gameMgrUW.VideoSuccesGiveLife();
		else if (GameManager._gameManagerScript != null) GameManager._gameManagerScript.VideoSucceseGiveHealth();
	}
}
