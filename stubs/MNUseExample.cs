// Stand-in for the native Android dialogs: a dialog prints its title and text and waits for the player's answer
// (the host's answer:yes / answer:no); yes runs the game's handler for it, no closes it.
using System;
using UnityEngine;

public class MNUseExample
{
	public static MNUseExample myScript = new MNUseExample();
	Action onYes;

	void Show(string title, string message, Action yes)
	{
		Debug.Log("dialog: " + title + ": " + message);
		onYes = yes;
	}

	public void ShowRatePopUp1(string title, string message) { Show(title, message, NativePopUp.myScript.Yes_Show_Rate1); }
	public void ShowShare(string title, string message) { Show(title, message, NativePopUp.myScript.Share_Click); }
	public void ShowFBRewardShare(string title, string message) { Show(title, message, NativePopUp.myScript.FBRewardShare_Click); }
	public void ShowUnLockLevelsPopUp(string title, string message) { Show(title, message, () => BtnAct_AdsRelated.myScript.Puchase_Check(2)); }
	public void ShowUnLockTrainsPopUp(string title, string message) { Show(title, message, () => BtnAct_AdsRelated.myScript.Puchase_Check(1)); }

	public void Answer(bool yes)
	{
		Action answer = onYes;
		onYes = null;
		if (yes && answer != null) answer();
	}
}
