// Stand-in for the Google Play in-app billing plug-in: no store and no network. It answers on the
// next frame as an account that has paid for nothing would: billing supported, no purchases and no
// SKU details, every purchase failed, every consume of what isn't owned failed. Only a test's own
// call fills paidForTest, ownedForTest and pricesForTest; the player never does.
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
    public string productId, price;
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
}

public static class GoogleIAB
{
    public static readonly HashSet<string> paidForTest = new HashSet<string>(), ownedForTest = new HashSet<string>();
    public static readonly Dictionary<string, string> pricesForTest = new Dictionary<string, string>();

    static void Answer(string call, Action answer)
    {
        Engine.Print("billing: " + call);
        Engine.nextFrame.Add(answer);
    }

    public static void init(string publicKey) => Answer("init", () => GoogleIABManager.billingSupportedEvent?.Invoke());

    public static void queryInventory(string[] skus) => Answer("queryInventory", () =>
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(
            skus.Where(ownedForTest.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
            skus.Where(pricesForTest.ContainsKey).Select(s => new GoogleSkuInfo { productId = s, price = pricesForTest[s] }).ToList()));

    public static void purchaseProduct(string sku) => Answer("purchaseProduct " + sku, () =>
    {
        if (!paidForTest.Contains(sku))
        {
            GoogleIABManager.purchaseFailedEvent?.Invoke("not paid: " + sku, 1);
            return;
        }
        ownedForTest.Add(sku);
        GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
    });

    public static void consumeProduct(string sku) => Answer("consumeProduct " + sku, () =>
    {
        if (ownedForTest.Remove(sku)) GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
        else GoogleIABManager.consumePurchaseFailedEvent?.Invoke("not owned: " + sku);
    });
}
