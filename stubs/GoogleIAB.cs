// Stand-in for the Prime31 Google Play billing plug-in (GoogleIAB, GoogleIABManager and their types).
// There is no store here: every purchase answers unpaid. Only a test's own call to GoogleIAB.paid switches it to paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public string price;
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
    public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
    public static bool paid;
    private static readonly List<string> _owned = new List<string>();

    /// <summary>
    /// Only logs in this stub and raises neither billingSupportedEvent nor
    /// billingNotSupportedEvent, unlike the plug-in, which reports through one of them once setup
    /// finishes.
    /// </summary>
    public static void init(string publicKey)
    {
        Debug.Log("billing stand-in: no store, purchases answer unpaid");
    }

    public static void purchaseProduct(string sku)
    {
        if (!paid)
        {
            GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid: " + sku, 1);
            return;
        }
        _owned.Add(sku);
        GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
    }

    public static void consumeProduct(string sku)
    {
        if (_owned.Remove(sku))
            GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
        else
            GoogleIABManager.consumePurchaseFailedEvent?.Invoke("not owned: " + sku);
    }

    public static void queryInventory(string[] skus)
    {
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(_owned.Select(s => new GooglePurchase { productId = s }).ToList(),
            skus.Select(s => new GoogleSkuInfo { productId = s, price = "-" }).ToList());
    }
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj is System.Collections.ICollection items ? items.Count + " items" : obj);
        }
    }
}
