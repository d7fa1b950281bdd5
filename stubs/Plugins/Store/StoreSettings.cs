/*
 * Settings of the app-store stand-in (the game maker's Storeman billing library): what the store
 * describes (title, price) and whether it takes payment. Products is the store's listing; Paid is
 * internal, seen only by the tests (Belsavel.Tests), and stays false elsewhere.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Belsavel.Tests")]

namespace S8.Storeman
{
    public static class StoreSettings
    {
        // The store's listing of the game's products (the server's StoreProductList), with their prices by the price tier.
        public static List<IAPProduct> Products = new List<IAPProduct>
        {
            new IAPProduct { productId = "gems_100", title = "100 Gems", price = "0.99", formattedPrice = "$0.99", currencyCode = "USD" },
            new IAPProduct { productId = "gems_550", title = "550 Gems", price = "4.99", formattedPrice = "$4.99", currencyCode = "USD" },
            new IAPProduct { productId = "bundle_starter", title = "Starter Pack", price = "1.99", formattedPrice = "$1.99", currencyCode = "USD" }
        };

        internal static bool Paid;
    }
}
