/*
 * Turns a store purchase into a Google Play transaction request, records it in an on-disk list
 * before sending it, and deletes the record only when the request succeeds.
 * CachedTransactionManager is a lazily made singleton that owns one CachedTransactionList. Each
 * CachedTransaction holds that list and its own message, so a success reported through
 * TransactionObserver removes the entry and rewrites the whole file. The list is read from the
 * file on first use, so transactions left from an earlier run come back through
 * RestoreCachedTransactions. Errors leave the entry in place, and the caller's callbacks are only
 * given for new purchases, not restored ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Shop;
using UnityEngine;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// Purchases the app store took and the server has not yet credited. Each is kept on disk until
    /// the server answers for it, so a purchase cut off by a lost connection or a closed app is
    /// sent again at the next start.
    /// </summary>
    public class CachedTransactionManager
    {
        private static CachedTransactionManager _instance;

        /// <summary>
        /// Kept under the app's persistent data folder, which lasts between runs of the app.
        /// </summary>
        private readonly CachedTransactionList _transactions = new CachedTransactionList(Path.Combine(Application.persistentDataPath, "CachedTransactions"));

        public static CachedTransactionManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CachedTransactionManager();
                }
                return _instance;
            }
        }

        public void ProcessPurchase(string productId, string transactionId, Action successCallback, Action<string> errorCallback)
        {
            // The store's transaction id goes in id and the product id in data.
            var request = new GooglePlayTransactionMessage { RequestMessage = new RequestMessage("googlePlayTransaction"), id = transactionId, data = productId };
            // The request is wrapped as a self-describing message so it can be stored and later
            // turned back into the request it was.
            var transaction = new CachedTransaction(_transactions, new CachedTransactionMessage { productId = productId, transactionId = transactionId, apiRequestMessage = new SelfDescribingProtobufMessage(request) });
            // Keyed by transaction id, so a repeat of the same id replaces the earlier entry.
            _transactions.AddCachedTransaction(transaction);
            // Saved before the request is sent, so a purchase whose answer never arrives is still
            // on disk at the next start.
            _transactions.WriteCachedTransactions();
            transaction.Process(new TransactionObserver(transaction, successCallback, errorCallback));
        }

        /// <summary>
        /// Sends again the cached purchases of products the shop still sells.
        /// </summary>
        public void RestoreCachedTransactions(HashSet<string> productIds)
        {
            // Works on a copy, because each success removes its entry from the dictionary being
            // read, which would break a live enumeration.
            foreach (ICachedTransaction transaction in new List<ICachedTransaction>(_transactions.ReadCachedTransactions()))
            {
                // Cached purchases of products missing from the set are neither sent nor removed;
                // they stay on disk.
                if (productIds.Contains(transaction.ProductId))
                {
                    // Restored purchases have no callbacks: a success only clears the entry and an
                    // error is silent.
                    transaction.Process(new TransactionObserver(transaction, null, null));
                }
            }
        }

        private class TransactionObserver : IAPIRequestObserver
        {
            private readonly ICachedTransaction _transaction;
            private readonly Action _successCallback;
            private readonly Action<string> _errorCallback;

            public TransactionObserver(ICachedTransaction transaction, Action successCallback, Action<string> errorCallback)
            {
                _transaction = transaction;
                _successCallback = successCallback;
                _errorCallback = errorCallback;
            }

            public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
            {
                // The entry is removed and the file rewritten before the caller hears of the
                // success.
                _transaction.HandleTransactionProcessed();
                if (_successCallback != null)
                {
                    _successCallback();
                }
            }

            // The purchase stays cached, to be sent again.
            public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
            {
                if (_errorCallback != null)
                {
                    // Uses the server's error message when the response carries a call result, and
                    // a fixed text when there is no usable response.
                    _errorCallback(response != null && response.callResult != null ? response.ErrorMessage.message : "Purchase not processed");
                }
            }
        }
    }

    public class CachedTransaction : ICachedTransaction
    {
        private readonly ICachedTransactionList _list;
        private readonly CachedTransactionMessage _message;

        public CachedTransaction(ICachedTransactionList list, CachedTransactionMessage message)
        {
            _list = list;
            _message = message;
        }

        public CachedTransactionMessage Message { get { return _message; } }
        public string ProductId { get { return _message.productId; } }
        public string TransactionId { get { return _message.transactionId; } }
        public SelfDescribingProtobufMessage ApiRequestMessage { get { return _message.apiRequestMessage; } }

        public void Process(IAPIRequestObserver observer)
        {
            // The stored message is unwrapped and cast back to the request it was built from.
            StormAPI.Instance.PerformRequest((IAPIRequest)ApiRequestMessage.GetContainedMessage(), observer);
        }

        public void HandleTransactionProcessed()
        {
            // Removal is followed by a full rewrite of the file from the entries that remain.
            _list.RemoveCachedTransaction(TransactionId);
            _list.WriteCachedTransactions();
        }
    }

    /// <summary>
    /// The cached transactions, in a file.
    /// </summary>
    public class CachedTransactionList : ICachedTransactionList
    {
        private readonly ProtobufCache<CachedTransactionListMessage> _cache;
        private Dictionary<string, CachedTransaction> _transactions;

        public CachedTransactionList(string path)
        {
            _cache = new ProtobufCache<CachedTransactionListMessage>(path);
        }

        public ICachedTransaction GetCachedTransaction(string transactionId)
        {
            CachedTransaction transaction;
            // An unknown id leaves transaction null, and null is returned.
            Transactions.TryGetValue(transactionId, out transaction);
            return transaction;
        }

        public void AddCachedTransaction(ICachedTransaction cachedTransaction)
        {
            // Because of the cast, only a CachedTransaction can be stored here.
            Transactions[cachedTransaction.TransactionId] = (CachedTransaction)cachedTransaction;
        }

        public void RemoveCachedTransaction(string transactionId)
        {
            Transactions.Remove(transactionId);
        }

        public IEnumerable<ICachedTransaction> ReadCachedTransactions()
        {
            foreach (CachedTransaction transaction in Transactions.Values)
            {
                yield return transaction;
            }
        }

        public void WriteCachedTransactions()
        {
            // The file is replaced by the current contents, so an empty dictionary writes an empty
            // list.
            var message = new CachedTransactionListMessage();
            foreach (CachedTransaction transaction in Transactions.Values)
            {
                message.transactions.Add(transaction.Message);
            }
            _cache.WriteToCache(message);
        }

        private Dictionary<string, CachedTransaction> Transactions
        {
            get
            {
                // Read from the file on first access only; after that, changes live in memory
                // until WriteCachedTransactions saves them.
                if (_transactions == null)
                {
                    _transactions = new Dictionary<string, CachedTransaction>();
                    CachedTransactionListMessage cached = _cache.ReadFromCache();
                    // A null read starts an empty list.
                    if (cached != null)
                    {
                        foreach (CachedTransactionMessage message in cached.transactions)
                        {
                            // Each loaded entry is bound to this list so its success can remove
                            // it; for a transaction id found twice in the file, the last entry
                            // wins.
                            _transactions[message.transactionId] = new CachedTransaction(this, message);
                        }
                    }
                }
                return _transactions;
            }
        }
    }
}
