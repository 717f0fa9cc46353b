/*
 * Handles the buttons that buy products, share to Facebook and open the promo and more-games store
 * pages.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour {

	public static BtnAct_AdsRelated myScript;
	public string promoURL = "market://details?id=com.example.sharkpromo";
	public string moreGamesURL = "market://search?q=pub:Example+Games";

	void Awake()
	{
		myScript = this;
	}

	public void Puchase_Check(int i)
	{
		// i indexes InAppPurchaseManager.allSkus, so it must be inside that array.
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[i]);
	}

	public void Call_FbShare()
	{
		// Offers the reward share until IsRewardShared is "true"; after that a tap only shares.
		if(PlayerPrefs.GetString(MyGamePrefs.Is_RewardShared) != "true")
		{
			NativePopUp.myScript.Show_FBRewardShare();
		}
		else
		{
			FBLoginButton.Obj.extClick("shareOnly");
		}
	}

	public void Call_Promo()
	{
		Application.OpenURL(promoURL);
	}

	public void Call_MoreGames()
	{
		Application.OpenURL(moreGamesURL);
	}
}
