/*
 * Sets up Google Play billing and subscribes its handlers to the billing events. Five seconds
 * after start, it queries the inventory for the SKUs in allSkus. A successful query stores the SKU
 * list, consumes each owned purchase, and saves each price in PlayerPrefs under its product id. A
 * successful purchase sets the no-ads flag or calls the matching unlock on AdsManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

		
	/// <summary>
	/// Set from the most recent successful inventory query; it stays null until one succeeds.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
	
	void Start() {	//									*** Gretting the key to the app ***
		
		// test prices
		string[] prices = new string[]{"1","2","3"};
	
		// save the array
		PlayerPrefsX.SetStringArray(pricesArrayKey, prices);
		
		string publicKey = "your public key from the Android developer portal here";
		
		publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init(publicKey);
		
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// The inventory query is delayed five seconds after init rather than run at once.
		Invoke("initQueryInventory",5f);
	}
	
	/// <summary>
	/// PlayerPrefsX key under which Start saves the prices array.
	/// </summary>
	public static string pricesArrayKey = "pricesArrayKey";
	
	/// <summary>
	/// The order matters: purchaseSucceededEvent treats index 0 as no ads, 1 as all sharks, and 2
	/// as all sharks and levels.
	/// </summary>
	public static string[] allSkus = new string[]{"com.integer.sharkattactsimulator3d.noads","com.integer.sharkattactsimulator3d.unlockallsharks","com.integer.sharkattactsimulator3d.unlockallsharksandlevels"};
	
	public static List<string> prices = new List<string>();
	
	void initQueryInventory() {
	
		GoogleIAB.queryInventory(allSkus); // check which items are puchased and get prices
		
	}
	
	void billingSupportedEvent() {
		
		Debug.Log("Renlatia billingSupportedEvent");
	}	
	void billingNotSupportedEvent( string error ) {
		
		Debug.Log("Renlatia billingNotSupportedEvent: " + error );
	}	// Item Purchased Successfully!
	
	void purchaseSucceededEvent( GooglePurchase purchase ) {
		
		Debug.Log("Renlatia purchased Item=" + purchase.productId);
		
		// This no-ads check is a separate if, so the if/else chain below still runs for the same
		// product.
		if (purchase.productId == allSkus[0])
		{	//		*** Object Purchase And Allow permission ***
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");	// Allowing no ads to open
			
			
		}
		if (purchase.productId == allSkus[1]) {
			
			AdsManager.myScript.UnlockAll_Sharks();
			
		}
		else if (purchase.productId == allSkus[2]) {
			
			AdsManager.myScript.UnlockAll_SharksnLevels();
			
		}
	}	
	void purchaseFailedEvent( string error, int response ) {
		
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response );
		
		// query the inventory of owned items
		GoogleIAB.queryInventory( allSkus );
	}
	void queryInventoryFailedEvent( string error ) {

	}	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		
		storeProducts = skus;
		
		foreach( GooglePurchase purchase in purchases ) {
			
			Debug.Log("Renlatia found owned Item Warning..###" + purchase.productId);

			// Each owned purchase is consumed, which raises consumePurchaseSucceededEvent or
			// consumePurchaseFailedEvent.
			GoogleIAB.consumeProduct( purchase.productId );
			
		}

		foreach( GoogleSkuInfo sku in skus ) {
			
			// The store's price string is stored with the product id as its key, so
			// PlayerPrefs.GetString(allSkus[0]) returns the no-ads price.
			PlayerPrefs.SetString(sku.productId,sku.price);

			Debug.Log("-- Found items prices " +PlayerPrefs.GetString(sku.productId) + " " + sku.productId);
			
		}

	}
	
	void consumePurchaseSucceededEvent(GooglePurchase purchase) {
	
		if (purchase.productId == allSkus[3]) {
		
			AdsManager.myScript.InAppPacks_Succes(50);
			
		
		}
		else if (purchase.productId == allSkus[4]) {
			
				
			AdsManager.myScript.InAppPacks_Succes(250);
			
		
		}
		else if (purchase.productId == allSkus[5]) {
			
				
		
			AdsManager.myScript.InAppPacks_Succes(500);
		
		}
		else if (purchase.productId == allSkus[6]) {
			
				
		
			AdsManager.myScript.InAppPacks_Succes(1000);
		
		}
		else if (purchase.productId == allSkus[7]) {
			
				
		
			AdsManager.myScript.InAppPacks_Succes(2500);
		
		}
		
	}
	
	void consumePurchaseFailedEvent( string error ) {	// InApp Purchase Failed
		
		Debug.Log("consumePurchaseFailedEvent: " + error );
	}
}
