// Stand-in for the Prime31 Google Play billing plug-in (a billing service, not rebuilt): init
// reports billing supported, queryInventory answers with the asked SKUs and the unconsumed
// purchases, consumeProduct consumes one. It answers unpaid: only a test's own call to
// GoogleIABManager.purchaseSucceeded or purchaseFailed raises a purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "<GooglePurchase> productId: " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;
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

	internal static List<GooglePurchase> owned = new List<GooglePurchase>();

	internal static void billingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }

	internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}

	internal static void consumePurchase(GooglePurchase purchase, string sku)
	{
		if (purchase == null) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("not owned: " + sku); }
		else if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
	}

	/// <summary>What the store sends when a payment went through; only a test calls it.</summary>
	public static void purchaseSucceeded(string productId)
	{
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = productId;
		owned.Add(purchase);
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	/// <summary>What the store sends when a payment failed; only a test calls it.</summary>
	public static void purchaseFailed(string error)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB.init");
		GoogleIABManager.billingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			GoogleSkuInfo info = new GoogleSkuInfo();
			info.productId = sku;
			info.title = sku;
			info.price = string.Empty;
			infos.Add(info);
		}
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(GoogleIABManager.owned), infos);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = GoogleIABManager.owned.Find(p => p.productId == sku);
		GoogleIABManager.owned.Remove(purchase);
		GoogleIABManager.consumePurchase(purchase, sku);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			System.Collections.IEnumerable list = obj as System.Collections.IEnumerable;
			if (list == null) { Debug.Log(obj); return; }
			foreach (object item in list) Debug.Log(item);
		}
	}
}
