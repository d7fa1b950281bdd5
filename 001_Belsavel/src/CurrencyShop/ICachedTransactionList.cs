/*
 * Holds cached transactions keyed by a transaction id string. A caller can look one up, add one,
 * remove one, read them all back, or write them out as a separate step.
 */
using System.Collections.Generic;


namespace Belsavel.CurrencyShop {
    public interface ICachedTransactionList {
        ICachedTransaction GetCachedTransaction(string transactionId);

        void AddCachedTransaction(ICachedTransaction cachedTransaction);

        void RemoveCachedTransaction(string transactionId);

        IEnumerable<ICachedTransaction> ReadCachedTransactions();

        void WriteCachedTransactions();
    }
}
