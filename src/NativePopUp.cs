/*
 * Holds the texts for native pop-ups and shows them through MNUseExample. It reaches other code
 * through the static myScript set in Start. Configured texts from GameConfigs2015 fall back to
 * default wording built from the game name when empty. The click handlers add coins to the
 * TotalCash value in PlayerPrefs, trigger a share or store page, and set a PlayerPrefs flag
 * recording the action.
 */
using UnityEngine;

public class NativePopUp : MonoBehaviour {
	
	public static NativePopUp  myScript;
	
	
	public string UnlockLevelsTitle;
	public string UnlockLevelsContent;
	
	public string UnlockGunsTitle;
	public string UnlockGunsContent;
	
	[HideInInspector]
	public string     Text_RateCaption1;
	[HideInInspector]
	public string     Text_Rate1;
	
	[HideInInspector]
	public string     Text_Rate2;
	
	[HideInInspector]
	public string     Text_Rate3;
	
	
	
	// Use this for initialization
	void Start () {
		
		// myScript is assigned in Start, so it stays null until this component has started.
		myScript=this;
		
		
		
		// Adding to string.Empty turns a null config text into "", which lets the empty check in
		// Show_Rate1 catch both cases.
		Text_RateCaption1=string.Empty+GameConfigs2015.Rate_text;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public void UnLockAllLevels()
	{
		
		MNUseExample.myScript.ShowUnLockLevelsPopUp(UnlockLevelsTitle,UnlockLevelsContent);
		
	}
	
	public void UnLockAllGuns()
	{
		
		MNUseExample.myScript.ShowUnLockTrainsPopUp(UnlockGunsTitle,UnlockGunsContent);
		
	}
	
	public void Show_Rate1()
	{
		
		Text_RateCaption1=string.Empty+GameConfigs2015.Rate_text;
	
	
		if(Text_RateCaption1==string.Empty)
		{
			
		
			Text_RateCaption1="Love "+gameConfigs.mee.gameName+" ?\nPlease Rate Us!, It will help us a lot!";
			
		}
		
	
		
		Debug.Log("SHOW ___ RATE ___ :"+Text_RateCaption1);
	
		// The game name is the pop-up title and the caption is its body.
		MNUseExample.myScript.ShowRatePopUp1(string.Empty+gameConfigs.mee.gameName,Text_RateCaption1);
		
	}
	
	public void Show_Share()
	{
		
		string  Temp_Text=string.Empty+GameConfigs2015.Share_text;
		
		if(Temp_Text==string.Empty)
		{
			
			Temp_Text="Love "+gameConfigs.mee.gameName+" ?\nPlease Share with your friends..!";
			
		}
		
		Debug.Log("SHOW ___ SHARE ___ :"+Temp_Text);
		
		
		MNUseExample.myScript.ShowShare(string.Empty+gameConfigs.mee.gameName,Temp_Text);
		
	}
	
	public void Show_FBRewardShare()
	{
		
		// Temp_Text starts empty, so the default wording with the 5000-coin amount is used.
		string  Temp_Text=string.Empty;
		
		
		if(Temp_Text==string.Empty)
		{
			
			Temp_Text="Share "+gameConfigs.mee.gameName+ " and get 5000 Coins for Free."; 	
			
		}
		
		
		MNUseExample.myScript.ShowFBRewardShare(string.Empty+gameConfigs.mee.gameName,Temp_Text);
		
	}
	
	
	public void Share_Click()
	{
		
		// Coins are added by reading, adding and writing back, e.g. TotalCash 100 plus Coins_Share
		// 50 stores 150. The credit always happens, but the toast only appears when the amount is
		// above 0.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, PlayerPrefs.GetInt(MyGamePrefs.TotalCash)+GameConfigs2015.Coins_Share);
		FBLoginButton.Obj.extClick("shareOnly");
		PlayerPrefs.SetString(MyGamePrefs.Is_Shared,"true");//flag to check if the game is already shared
		
		
		if(GameConfigs2015.Coins_Share>0)
			
			gameConfigs.mee.jarToast("Successfully "+GameConfigs2015.Coins_Share+" Coins are Added!");
		
	}
	
	
	
	public void FBRewardShare_Click()
	{
		
		// This reward is a fixed 5000 coins, added the same way and followed by the same share
		// call.
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, PlayerPrefs.GetInt(MyGamePrefs.TotalCash)+5000);
		FBLoginButton.Obj.extClick("shareOnly");
		PlayerPrefs.SetString(MyGamePrefs.Is_RewardShared,"true");//flag to check if the game is already shared
		
		
		
		gameConfigs.mee.jarToast("Successfully 5000 Coins are Added!");
		
		
	}
	
	public void Yes_Show_Rate1()
	{
		
		
		
		
		// Opens the app's store page through the market scheme using the package name from
		// ImageLoader, then credits Coins_rate and sets the rated flag.
		Application.OpenURL("market://details?id="+ImageLoader.mee.gamePackageName);
		
		
		
		PlayerPrefs.SetInt(MyGamePrefs.TotalCash, PlayerPrefs.GetInt(MyGamePrefs.TotalCash)+GameConfigs2015.Coins_rate);
		PlayerPrefs.SetString(MyGamePrefs.Is_Rated,"true");//flag to check if the game is already rated
		
		
		if(GameConfigs2015.Coins_rate>0)
			gameConfigs.mee.jarToast("Successfully "+GameConfigs2015.Coins_rate+" Coins are Added!");
	
	}
	
	public void Show_Rate2()
	{
	
	}
	
	
	public void Show_Rate3()
	{
		
	}
	
	
}
