// Stand-in for the Facebook plugin's button: there is no Facebook here, so it prints what it would share.
using UnityEngine;

public class FBLoginButton
{
	public static FBLoginButton Obj = new FBLoginButton();

	public void extClick(string action)
	{
		Debug.Log("facebook " + action + ": " + gameConfigs.mee.gameName);
	}
}
