// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager). Billing cannot be
// reached here: init answers that billing is supported (BILLING_SUPPORTED=0 makes it answer not
// supported), queryInventory answers the asked products with an empty purchase history, and a
// purchase answers unpaid. Only a test's own call to AnswerPurchasesAsPaid makes it answer
// purchased. Answers arrive when the host next moves time on, as the plug-in's messages do.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
    public enum GooglePurchaseState { Purchased, Canceled, Refunded }

    public string productId;
    public GooglePurchaseState purchaseState;
}

public class GoogleSkuInfo
{
    public string productId;
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;

    internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
    internal static void BillingNotSupported(string e) { if (billingNotSupportedEvent != null) billingNotSupportedEvent(e); }
    internal static void Inventory(List<GooglePurchase> h, List<GoogleSkuInfo> p) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(h, p); }
    internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
    internal static void PurchaseFailed(string e) { if (purchaseFailedEvent != null) purchaseFailedEvent(e); }
}

public static class GoogleIAB
{
    public static bool billingSupported = Environment.GetEnvironmentVariable("BILLING_SUPPORTED") != "0";
    private static bool answersPaid;

    /// <summary>For tests only: purchases answer paid from now on (false goes back to unpaid).</summary>
    public static void AnswerPurchasesAsPaid(bool paid) { answersPaid = paid; }

    public static void init(string publicKey)
    {
        Debug.Log("[GoogleIAB] init, billing " + (billingSupported ? "supported" : "not supported"));
        if (billingSupported) Host.Post(GoogleIABManager.BillingSupported);
        else Host.Post(() => GoogleIABManager.BillingNotSupported("Billing service unavailable on device."));
    }

    public static void queryInventory(string[] skus)
    {
        Debug.Log("[GoogleIAB] queryInventory " + string.Join(", ", skus));
        List<GoogleSkuInfo> products = skus.Select(s => new GoogleSkuInfo { productId = s }).ToList();
        Host.Post(() => GoogleIABManager.Inventory(new List<GooglePurchase>(), products));
    }

    public static void purchaseProduct(string sku, string developerPayload)
    {
        Debug.Log("[GoogleIAB] purchaseProduct " + sku + (answersPaid ? ": paid" : ": unpaid"));
        if (answersPaid) Host.Post(() => GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased }));
        else Host.Post(() => GoogleIABManager.PurchaseFailed("Payment not completed"));
    }

    public static void unbindService() { Debug.Log("[GoogleIAB] unbindService"); }
}
