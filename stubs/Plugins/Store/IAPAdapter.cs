/*
 * Stand-in for the app-store billing plugin the shop calls (IAPAdapter, IAPProduct): no store is
 * reached. The store offers the products listed in S8.Storeman.StoreSettings.Products and takes no
 * payment, so a purchase ends cancelled; only the tests may set the store to paid.
 */
using System;
using System.Collections.Generic;
using S8.Storeman;

/// <summary>
/// A product as the app store describes it.
/// </summary>
public class IAPProduct
{
    public string productId;
    public string title;
    public string description;
    public string price;
    public string formattedPrice;
    public string currencyCode;
}

public static class IAPAdapter
{
    /// <summary>
    /// Answers, at once, the offered products among productIds.
    /// </summary>
    public static void RequestProductData(string[] productIds, Action<List<IAPProduct>> completion)
    {
        completion(StoreSettings.Products.FindAll(product => Array.IndexOf(productIds, product.productId) >= 0));
    }

    /// <summary>
    /// Buys one product: an unknown product is an error; otherwise the purchase is cancelled, as
    /// nobody pays, unless the store is set to paid, when success gets a new transaction id.
    /// </summary>
    public static void Purchase(string productId, Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
    {
        if (!StoreSettings.Products.Exists(product => product.productId == productId))
            errorCallback("Unknown product " + productId);
        else if (!StoreSettings.Paid)
            cancelCallback();
        else
            successCallback(Guid.NewGuid().ToString("N"));
    }
}
