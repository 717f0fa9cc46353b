// Stand-in for the Google Play in-app billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo).
// There is no store here: nothing is owned, nothing is listed, and every purchase ends unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId, price;
}

public class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
}

public class GoogleIAB
{
	// Only code among the tests sets this, to see what a paid purchase unlocks.
	public static bool paid;

	public static void init(string publicKey)
	{
		Debug.Log("billing: started");
		GoogleIABManager.billingSupportedEvent?.Invoke();
	}

	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku)
	{
		if (paid) GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid", 1);
	}

	public static void consumeProduct(string sku)
	{
		GoogleIABManager.consumePurchaseFailedEvent?.Invoke("unpaid");
	}
}
