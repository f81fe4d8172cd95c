/*
 * Connects Google Play billing events to the game while this object is enabled. Once billing
 * reports support, it queries inventory for six product IDs and logs what comes back. A successful
 * purchase is matched by product ID, granted through GameEngine.PurchaseCorns with a matching
 * code, then consumed. A failed purchase sends the code "FAIL", and the other handlers only log.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGoogleIABEventListener : MonoBehaviour
{
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps exactly one subscription per enabled
    /// period.
    /// </summary>
    void OnEnable()
    {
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
	
	
    /// <summary>
    /// Without this, the static events would keep calling this component after it is disabled or
    /// destroyed, and re-enabling would add a second copy of each handler.
    /// </summary>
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
	
	
    void billingSupportedEvent()
    {
        Debug.Log(GetType().ToString() + "billingSupportedEvent");
		
        // query for our products right away
        string[] skus = new string[] { "mk_300coins", "mk_2000coins", "mk_5000coins", "mk_12000coins", "mk_ulife", "mk_removead" };
        // These IDs must match the store's products, and purchaseSucceededEvent compares against
        // the same strings.
        GoogleIAB.queryInventory(skus);
    }
	
	
    void billingNotSupportedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "billingNotSupportedEvent: " + error);
    }
	
	
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(GetType().ToString() + string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // Now do something with skus
        for (int i = 0; i < skus.Count; i++)
        {
            Debug.Log(GetType().ToString() + " sku[" + i + "].productId=" + skus[i].productId);
            Debug.Log(GetType().ToString() + " sku[" + i + "].title=" + skus[i].title);
            Debug.Log(GetType().ToString() + " sku[" + i + "].price=" + skus[i].price);
        }
    }
	
	
    void queryInventoryFailedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "queryInventoryFailedEvent: " + error);
    }
	
	
    /// <summary>
    /// The purchase data and signature are logged but not checked; granting happens only in
    /// purchaseSucceededEvent.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log(GetType().ToString() + "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
	
	
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(GetType().ToString() + "purchaseSucceededEvent: " + purchase);
        // Check productId and add code to provide user with items they purchased

        if (purchase.productId.Equals("mk_300coins"))
        {
            // The item is granted first, then consumed, so Google Play allows the same product to
            // be bought again. If consumption fails, consumePurchaseFailedEvent only logs it.
            GameEngine.GetInstance().PurchaseCorns("300C");
            GoogleIAB.consumeProduct("mk_300coins");
        }

        if (purchase.productId.Equals("mk_2000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("2000C");
            GoogleIAB.consumeProduct("mk_2000coins");
        }

        if (purchase.productId.Equals("mk_5000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("5000C");
            GoogleIAB.consumeProduct("mk_5000coins");
        }

        if (purchase.productId.Equals("mk_12000coins"))
        {
            GameEngine.GetInstance().PurchaseCorns("12000C");
            GoogleIAB.consumeProduct("mk_12000coins");
        }

        if (purchase.productId.Equals("mk_ulife"))
        {
            GameEngine.GetInstance().PurchaseCorns("ULIFE");
            GoogleIAB.consumeProduct("mk_ulife");
        }

        if (purchase.productId.Equals("mk_removead"))
        {
            GameEngine.GetInstance().PurchaseCorns("REMOVEAD");
            GoogleIAB.consumeProduct("mk_removead");
        }

    }
	
	
    void purchaseFailedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "purchaseFailedEvent: " + error);
        // Failure reaches the game through the same entry point as a purchase, using the code
        // "FAIL".
        GameEngine.GetInstance().PurchaseCorns("FAIL");
    }
	
	
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(GetType().ToString() + "consumePurchaseSucceededEvent: " + purchase);
    }
	
	
    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log(GetType().ToString() + "consumePurchaseFailedEvent: " + error);
    }

}
