/*
 * Wraps the Google in-app billing plugin behind static calls and events for the rest of the game.
 * Init starts the plugin. When billing is reported as supported, the support flag is set and the
 * product inventory is queried. The returned purchase history and product list are cached before
 * initializedEvent fires. Purchase and RestorePurchases check the cached history and report owned
 * items through purchaseSucceededEvent without contacting the store. Other purchases go to the
 * plugin, whose callbacks are relayed by the handlers subscribed in OnEnable.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class IAP : MonoBehaviour
{
	private static bool billingSupported 				= false;
	/// <summary>
	/// Stays null until an inventory query succeeds; while it is null, Purchase skips the ownership
	/// check and RestorePurchases reports nothing.
	/// </summary>
	private static List<GooglePurchase> purchaseHistory	= null;
	private static List<GoogleSkuInfo> liveProductList	= null;
	
	public static  event Action initializedEvent;
	public static  event Action<string> purchaseSucceededEvent;
	public static  event Action purchaseFailedEvent;
	public static  event Action purchaseCancelledEvent;
	public static  event Action restoreSucceededEvent;
	public static  event Action<string> restoreFailedEvent;
	
	#region Monobehaviour Methods
	
	/// <summary>
	/// Keeping the object across scene loads keeps the plugin subscriptions made in OnEnable alive,
	/// since OnDisable removes them.
	/// </summary>
	void Awake () { DontDestroyOnLoad (gameObject); }
		
	void OnApplicationQuit()
	{
		Stop();
	}
	 
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent   		+= OnBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent 		+= OnBillingNotSupportedEvent;
	
		GoogleIABManager.purchaseSucceededEvent	  		+= OnPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent      		+= OnPurchaseFailedEvent;
		
		GoogleIABManager.queryInventorySucceededEvent	+= OnProductListReceived;
		GoogleIABManager.queryInventoryFailedEvent		+= OnProductListFailed;
	}
	
	
	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent      	-= OnBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent   	-= OnBillingNotSupportedEvent;
	
		GoogleIABManager.purchaseSucceededEvent     	-= OnPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent       		-= OnPurchaseFailedEvent;
			
		GoogleIABManager.queryInventorySucceededEvent	-= OnProductListReceived;
		GoogleIABManager.queryInventoryFailedEvent		-= OnProductListFailed;
	}
	
	#endregion

	#region Public Methods
	public static void Init()
	{
		GoogleIAB.init(Constants.IABPK());
	}
	
	public static bool CanMakePurchases()
	{
		return billingSupported;
	}
	
	/// <summary>
	/// A product already recorded as Purchased in the cached history raises success at once and
	/// returns, so the store is not asked to sell it again.
	/// </summary>
	public static void Purchase(string product_id, string payload = "")
	{
		if(!CanMakePurchases()) return;
		
		if(purchaseHistory != null)
		{
			foreach(GooglePurchase p in purchaseHistory)
			{
				if(p.productId == product_id && p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					OnPurchaseSucceededEvent(p);
					return;
				}
			}
		}
		
		GoogleIAB.purchaseProduct(product_id, payload);
	}
	
	/// <summary>
	/// Raises purchaseSucceededEvent once for each Purchased entry; restoreSucceededEvent is not
	/// raised here.
	/// </summary>
	public static void RestorePurchases()
	{
		if(!CanMakePurchases()) return;
		
		if(purchaseHistory != null)
		{
			foreach(GooglePurchase p in purchaseHistory)
			{
				if(p.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					OnPurchaseSucceededEvent(p);
				}
			}
		}
	}
	
	public static void Stop()
	{
		if(billingSupported)
		{
        	GoogleIAB.unbindService();
		}
		
        // Cleared even if it was already false, so Purchase and RestorePurchases return early
        // until billing is reported as supported again.
        billingSupported = false;
	}
	#endregion
	
	#region Event handling
	
	static void OnBillingSupportedEvent()
	{
		billingSupported = true;
		// The inventory is queried only while no product list is cached, and initializedEvent then
		// waits for OnProductListReceived; a later support report with a cached list fires it
		// directly.
		if(liveProductList == null || liveProductList.Count <= 0)
		{
			GoogleIAB.queryInventory( Constants.IAP_PRODUCT_IDS );
			return;
		}
		
		if (initializedEvent != null)
			initializedEvent();
	}
	
	
	/// <summary>
	/// Listeners still receive initializedEvent here, so they must call CanMakePurchases to learn
	/// whether billing works.
	/// </summary>
	static void OnBillingNotSupportedEvent( string error )
	{
		if (initializedEvent != null)
			initializedEvent();
	}
		
	static void OnProductListReceived(List<GooglePurchase> history, List<GoogleSkuInfo> productList)
	{
		purchaseHistory = history;
		liveProductList = productList;
		
		if (initializedEvent != null)
        	initializedEvent();
		
		
	}
	
	/// <summary>
	/// A failed inventory query raises no initializedEvent, and the history stays as it was.
	/// </summary>
	static void OnProductListFailed( string error )
	{
	}
	
	static void OnPurchaseSucceededEvent(string productId, string developerPayload)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}
	
	static void OnPurchaseSucceededEvent(GooglePurchase transaction)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(transaction.productId);
	}
	
	static void OnPurchaseCancelledEvent(string productId, string developerPayload)
	{
		if (purchaseCancelledEvent != null)
			purchaseCancelledEvent();
	}
	
	static void OnPurchaseCancelledEvent(string error)
	{
		if (purchaseCancelledEvent != null)
			purchaseCancelledEvent();
	}
	
	static void OnPurchaseFailedEvent(string productId, string developerPayload)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent();
	}
	
	static void OnPurchaseFailedEvent(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent();
	}
	
	static void OnTransactionsRestoredEvent()
	{
		if (restoreSucceededEvent != null)
			restoreSucceededEvent();
	}
	
	static void OnTransactionRestoreFailedEvent(string error)
	{
		if (restoreFailedEvent != null)
			restoreFailedEvent(error);
	}
	
	static void OnPurchaseSignatureVerifiedEvent(Hashtable payload)
	{
	}
	
	#endregion
}
