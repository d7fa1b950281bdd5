/*
 * Settings of the app-store stand-in (the game maker's Storeman billing library): what the store
 * describes (title, price) and whether it takes payment. Products is set by a test; Paid is
 * internal, seen only by the tests (Belsavel.Tests), and stays false elsewhere.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Belsavel.Tests")]

namespace S8.Storeman
{
    public static class StoreSettings
    {
        public static List<IAPProduct> Products = new List<IAPProduct>();

        internal static bool Paid;
    }
}
