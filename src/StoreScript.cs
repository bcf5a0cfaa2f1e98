/*
 * Wraps Google Play in-app billing through the Prime31 plugin. OnEnable initialises billing and
 * subscribes to the plugin's events, and OnDisable removes them. Start registers the three known
 * product ids and queries the inventory, and products already owned are written straight to
 * PlayerPrefs ("set6", "showAds") with AdMob stopped. New purchase or consume successes go out
 * through SuccessfullPurchase_Event to the screen that added this component.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class StoreScript : MonoBehaviour
{
	/// <summary>
	/// The set of product ids recognised in the inventory restore, filled in Start.
	/// </summary>
	System.Collections.Hashtable table= new System.Collections.Hashtable();
	bool showUnlockAllButton = false;
	bool enableGUI = true;
	/// <summary>
	/// Raised with the product id after a purchase or consume succeeds. Subscribers add their
	/// handler right after AddComponent and remove it in their own OnDisable.
	/// </summary>
	public event Action<string> SuccessfullPurchase_Event;
   
	void OnEnable()
	{ 
		// Runs on every enable, before Start queries the inventory.
		GoogleIAB.init( AdNetworkID_Android.INAPP_ID );
		
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void Start()
	{
		// Hashtable.Add throws on a duplicate key, so the three product ids must differ.
		table.Add(AdNetworkID_Android.IAP_UNLOCK_CAR_SET, -1);
		table.Add(AdNetworkID_Android.IAP_REMOVE_ADS, -1);
		table.Add(AdNetworkID_Android.IAP_TEST_PURCHASED, -1);
		// fire off a query for info about our SKUs
		var skus = new string[]{AdNetworkID_Android.IAP_UNLOCK_CAR_SET, AdNetworkID_Android.IAP_REMOVE_ADS, AdNetworkID_Android.IAP_TEST_PURCHASED};
		// The answer arrives later in queryInventorySucceededEvent or queryInventoryFailedEvent.
		GoogleIAB.queryInventory( skus );
	}

	
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	private void billingSupportedEvent()
	{
		Debug.Log( " *** billingSupportedEvent" );		
	}
	
	

	private void billingNotSupportedEvent( string error )
	{
		Debug.Log( " *** billingNotSupportedEvent  "+error );
	}
	
		
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format("  ***  queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		// Restores owned products on each query: the unlock and test products unlock set 6 and
		// turn ads off, while remove-ads only turns ads off. Ids not in the table are skipped. No
		// event is raised here, so screens that read these keys only at start see the change on
		// their next load.
		for (int i=0; i < purchases.Count; i++) {
			if(table.Contains(purchases[i].productId)){
				if(purchases[i].productId == AdNetworkID_Android.IAP_UNLOCK_CAR_SET){
					PlayerPrefs.SetInt("set6",1);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("showAds",1);
					PlayerPrefs.Save();
					AdMob.StopAdMob();
				}else if(purchases[i].productId == AdNetworkID_Android.IAP_REMOVE_ADS){
					PlayerPrefs.SetInt("showAds",1);
					PlayerPrefs.Save();
					AdMob.StopAdMob();
				}else if(purchases[i].productId == AdNetworkID_Android.IAP_TEST_PURCHASED){
					PlayerPrefs.SetInt("set6",1);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("showAds",1);
					PlayerPrefs.Save();
					AdMob.StopAdMob();
				}
			}
		}
	}

	
	private void queryInventoryFailedEvent( string error )
	{
		Debug.Log( " *** queryInventoryFailedEvent  "+error );
	}
	
	
	private void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( " *** purchaseCompleteAwaitingVerificationEvent. purchaseData  "+purchaseData+", signature  "+signature );
		}
	
	private void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***---- purchaseSucceededEvent  "+purchase );
		// The test product is forwarded directly. Other ids are forwarded only if they are the
		// unlock or remove-ads product, and nothing is raised when there are no subscribers.
		if(purchase.productId == AdNetworkID_Android.IAP_TEST_PURCHASED){
			if(SuccessfullPurchase_Event != null){
				SuccessfullPurchase_Event(purchase.productId);
			}
		}else{
			if(SuccessfullPurchase_Event != null){
				if(purchase.productId == AdNetworkID_Android.IAP_UNLOCK_CAR_SET || purchase.productId == AdNetworkID_Android.IAP_REMOVE_ADS){
					SuccessfullPurchase_Event(purchase.productId); // Fire Successfull Purchased Event
				}
			}
		}
	}
	
	private void purchaseFailedEvent( string error )
	{
		
		Debug.Log( " *** purchaseFailedEvent  "+error );
	}
	
	
	private void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( " ***----- consumePurchaseSucceededEvent  "+purchase );
		// Forwards any consumed product id without filtering it.
		if(SuccessfullPurchase_Event != null){
			SuccessfullPurchase_Event(purchase.productId);
		}
	}
	
	
	private void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( " *** consumePurchaseFailedEvent  "+error );
	}
	
	/// <summary>
	/// Only starts the billing flow, and the outcome comes back later through the plugin events
	/// above.
	/// </summary>
	public void PurchaseProduct(string sku){
		GoogleIAB.purchaseProduct( sku );
	}
	
	private void UnlockAll(){
	}
	 
	public bool isInternetConnected()
	{
		// Covers both connected states, so this is true unless the device is not reachable at all.
		return Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork;
	}
}
