// Stand-in for Prime31's Google in-app billing plug-in (namespace Prime31). It answers unpaid:
// a purchase fails and the inventory holds no purchases. Only a test's own call may put a product
// into paidInTests; no start, setting or example does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() { return productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() { return productId; }
	}

	public static class GoogleIAB
	{
		public static readonly HashSet<string> paidInTests = new HashSet<string>();

		public static void init(string publicKey)
		{
			// This stub only logs: it raises neither billingSupportedEvent nor
			// billingNotSupportedEvent, whereas the plugin reports one of them after init.
			Debug.Log("GoogleIAB.init");
		}

		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB.queryInventory " + string.Join(", ", skus));
			// This stub raises the success event at once, inside the call, whereas the plugin
			// answers later from the store.
			GoogleIABManager.QueryInventorySucceeded(
				skus.Where(paidInTests.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(),
				skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
		}

		public static void purchaseProduct(string sku)
		{
			Debug.Log("GoogleIAB.purchaseProduct " + sku);
			if (paidInTests.Contains(sku)) GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
			else GoogleIABManager.PurchaseFailed("not paid: " + sku);
		}
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
		}

		internal static void PurchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void PurchaseFailed(string error)
		{
			if (purchaseFailedEvent != null) purchaseFailedEvent(error);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			Debug.Log(items == null ? obj : string.Join(", ", items.Cast<object>()));
		}
	}
}
