/*
 * Stand-in for the app-store billing plugin the shop calls (IAPAdapter, IAPProduct): no store is
 * reached. The store offers the products the game asks for (as S8.Storeman.StoreSettings.Products
 * describes them, else by their id alone) and takes no payment, so a purchase ends cancelled; only
 * the tests may set the store to paid.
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
    // The products the store has answered for.
    static readonly HashSet<string> offered = new HashSet<string>();

    /// <summary>
    /// Answers, at once, a product for each of productIds.
    /// </summary>
    public static void RequestProductData(string[] productIds, Action<List<IAPProduct>> completion)
    {
        List<IAPProduct> products = new List<IAPProduct>();
        foreach (string productId in productIds)
        {
            offered.Add(productId);
            products.Add(StoreSettings.Products.Find(product => product.productId == productId) ?? new IAPProduct { productId = productId });
        }
        completion(products);
    }

    /// <summary>
    /// Buys one product: a product the store never answered for is an error; otherwise the purchase
    /// is cancelled, as nobody pays, unless the store is set to paid, when success gets a new
    /// transaction id.
    /// </summary>
    public static void Purchase(string productId, Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
    {
        if (!offered.Contains(productId) && !StoreSettings.Products.Exists(product => product.productId == productId))
            errorCallback("Unknown product " + productId);
        else if (!StoreSettings.Paid)
            cancelCallback();
        else
            successCallback(Guid.NewGuid().ToString("N"));
    }
}
