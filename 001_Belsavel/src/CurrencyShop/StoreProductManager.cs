/*
 * Keeps the shop's list of purchasable products by joining the server's product list, held in a
 * nested game context model, with product data fetched from the platform store through IAPAdapter.
 * InitGameContextModel must run first: it creates that model, and its context updates call
 * ReloadStoreProducts, which sends a store request that lands in RequestProductDataComplete.
 * Callers use RequestStoreProductList, which either answers at once from the cached array or
 * queues its callbacks on two events that the completion handler fires and then resets. After the
 * first successful load, cached transactions for the loaded product ids are restored once, waiting
 * for login if needed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Belsavel.Shop;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;

namespace Belsavel.CurrencyShop
{
    public class StoreProductManager : Singleton<StoreProductManager>, IGameContextModel
    {
        /// <summary>
        /// Stays null until the first reload; an empty array means the server list had no products,
        /// and HasProducts treats both cases as having none.
        /// </summary>
        [UnityEngine.SerializeField]
        IStoreProduct[] _storeProducts;

        /// <summary>
        /// True from the moment a store request is sent until its completion handler runs; while
        /// set, RequestStoreProductList only queues callbacks and starts no second request.
        /// </summary>
        [UnityEngine.SerializeField]
        bool _pendingRequest = false;

        /// <summary>
        /// Makes RestoreCachedTransactions run at most once for the life of this manager, even if
        /// the list is reloaded or login fires again.
        /// </summary>
        bool _hasProcessedCachedTransactions;

        ProductListModel _productList;

        public bool HasProductsOnSale { get { return _productList.HasProductsOnSale; } }

        public void InitGameContextModel(GameContextController gcController)
        {
            // The model is added as a component on this object, and the settings below must be in
            // place before its own InitGameContextModel call.
            _productList = gameObject.AddComponent<ProductListModel>();
            _productList.propertyName = "StoreProductList";
            _productList.optional = true;
            _productList.ListUpdated = ReloadStoreProducts;
            _productList.cacheType = CacheDataType.System;
            _productList.InitGameContextModel(gcController);
        }

        /// <summary>
        /// Runs whenever the model reports a change and from RequestStoreProductList. It can return
        /// without sending a request, when the product list is empty or shared constants are
        /// unavailable; then queued callbacks are not fired here and stay on the events until a
        /// later request completes.
        /// </summary>
        void ReloadStoreProducts()
        {
            // if no products, set store product to be empty
            StoreProductMessage[] storeProductMessages = _productList.Products;
            if (storeProductMessages.IsEmpty())
            {
                _storeProducts = new IStoreProduct[0];
                return;
            }
            else if (!Belsavel.Core.AppConstants.SharedConstants.IsAvailable())
                return;

            _pendingRequest = true;

            // build product ids
            string[] productIds = storeProductMessages.Select(product => product.productId).ToArray();

            // make iap request
            IAPAdapter.RequestProductData(productIds, RequestProductDataComplete);
        }

        // after we hear back from API, we trigger this callback
        void RequestProductDataComplete(List<IAPProduct> iapProducts)
        {
            // A null or empty reply fires only the error callbacks, and _storeProducts keeps its
            // previous value.
            if (iapProducts == null || iapProducts.IsEmpty())
            {
                ProductListRequestError();
            }
            else
            {
                // Success callbacks fire before cached transactions are handled and before the
                // events are reset.
                _storeProducts = MergeStoreProductsWithIAPProducts(_productList.Products, iapProducts);

                ProductListRequestSuccess(_storeProducts);

                // If the user is not logged in yet, the handler waits for the login event and
                // detaches itself after its first run.
                if (LoginController.Instance.isLoggedIn) {
                    ProcessCachedTransactions();
                }
                else {
                    LoginController.OnLoginSuccess += this.HandleOnLoginSuccess;
                }
            }

            // Because the events are reset after firing, each queued callback is invoked for one
            // completed request only.
            _pendingRequest = false;

            // every time we execute the request, we reset the callbacks from the previous callbacks
            ProductListRequestSuccess = (a) => { };
            ProductListRequestError = () => { };
        }

        void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
        {
            LoginController.OnLoginSuccess -= this.HandleOnLoginSuccess;
            ProcessCachedTransactions();
        }

        void ProcessCachedTransactions()
        {
            if (_hasProcessedCachedTransactions)
                return;

            var productsIds = new HashSet<string>();
            // The id set comes from the merged array, so only products confirmed by the store are
            // restored.
            for (int i = 0; i < _storeProducts.Length; i++)
            {
                productsIds.Add(_storeProducts[i].ProductId);
            }

            CachedTransactionManager.Instance.RestoreCachedTransactions(productsIds);
            _hasProcessedCachedTransactions = true;
        }

        /// <summary>
        /// Keeps only store products whose id appears in the server list; for example, server ids A
        /// and B with store replies B and C yield one product, B. ToDictionary throws
        /// ArgumentException if the server list repeats an id, and the result comes from a HashSet,
        /// so its order need not follow either input.
        /// </summary>
        IStoreProduct[] MergeStoreProductsWithIAPProducts(StoreProductMessage[] storeProducts, List<IAPProduct> iapProducts)
        {
            Dictionary<string,StoreProductMessage> dict = storeProducts.ToDictionary(p => p.productId);

            var result = new HashSet<IStoreProduct>();

            foreach (var iapProduct in iapProducts)
            {
                // storeProducts is a list of ids the server hardcodes, so if something added to ppreload that isn't here, haveProduct will be false.
                bool haveProduct = dict.ContainsKey(iapProduct.productId);
                if (haveProduct)
                {
                    var storeProduct = StoreProductFactory.MakeStoreProduct(dict[iapProduct.productId], iapProduct);
                    result.Add(storeProduct);
                }
            }

            return result.ToArray();
        }


        event Action<IStoreProduct[]> ProductListRequestSuccess = (a) => {};
        event Action ProductListRequestError = () => { };
        /// <summary>
        /// Three cases: with a request in flight the callbacks are queued; with no products yet or
        /// forceReload they are queued and a reload starts; otherwise successCallback runs
        /// synchronously with the cached array and errorCallback is unused.
        /// </summary>
        public void RequestStoreProductList(Action<IStoreProduct[]> successCallback,
                                            Action errorCallback,
                                            bool forceReload = false)
        {
            if (_pendingRequest)
            {
                ProductListRequestSuccess += successCallback;
                ProductListRequestError += errorCallback;
            }
            else if (!HasProducts() || forceReload)
            {
                ProductListRequestSuccess += successCallback;
                ProductListRequestError += errorCallback;
                ReloadStoreProducts();
            }
            else
            {
                successCallback(_storeProducts);
            }
        }

        public bool ProductIdIncludedForTypeAndProductId(StoreProductType type, string productId)
        {
            return _productList.ProductIdIncludedForTypeAndProductId(type, productId);
        }

        public string BaseProductIdForTypeAndProductId(StoreProductType type, string productId)
        {
            return _productList.BaseProductIdForTypeAndProductId(type, productId);
        }

        /// <summary>
        /// Linear scan with exact, case-sensitive comparison; returns null for an empty id, before
        /// the first load, or when nothing matches.
        /// </summary>
        public IStoreProduct ProductForProductId(string productId)
        {
            if (String.IsNullOrEmpty(productId))
                return null;

            if (_storeProducts == null)
                return null;

            for (int i = 0; i < _storeProducts.Length; i++)
            {
                if (_storeProducts[i].ProductId.Equals(productId))
                {
                    return _storeProducts[i];
                }
            }

            return null;
        }

        public bool HasProducts()
        {
            return _storeProducts != null && _storeProducts.Length > 0;
        }

        class ProductListModel : Belsavel.Core.GameContextModel<StoreProductListMessage, ProductListModel>
        {
            public System.Action ListUpdated = delegate
            { };

            public StoreProductMessage[] Products
            {
                get
                {
                    // Never returns null, so callers can iterate the result without checks.
                    if (Data == null || Data.products == null)
                        return new StoreProductMessage[0];

                    return Data.products;
                }
            }

            public bool HasProductsOnSale {get; private set; }

            void Awake()
            {
                GameContextController.OnGameContextUpdated += this.HandleOnGameContextUpdated;
            }

            protected override void OnDestroy()
            {
                GameContextController.OnGameContextUpdated -= this.HandleOnGameContextUpdated;
                base.OnDestroy();
            }

            private void HandleOnGameContextUpdated(Dictionary<string, System.Object> updatedKeys)
            {
                // Updates that do not touch this model's property name are ignored; otherwise the
                // sale flag is recomputed, true when at least one product is discounted, before
                // the manager is notified.
                if (!updatedKeys.ContainsKey(propertyName))
                    return;

                HasProductsOnSale = false;
                foreach (StoreProductMessage product in Products)
                {
                    if (product.IsDiscounted)
                    {
                        HasProductsOnSale = true;
                        break;
                    }
                }
                ListUpdated();
            }


            public bool ProductIdIncludedForTypeAndProductId(StoreProductType type, string productId)
            {
                if (Data == null)
                    return false;

                // productsByType is keyed by the enum's integer value, and each entry maps a
                // product id to its base product id.
                var productsMessage = Data.productsByType.data.GetValueOrDefault((int)type);
                if (productsMessage == null)
                    return false;

                return productsMessage.data.ContainsKey(productId);
            }


            public string BaseProductIdForTypeAndProductId(StoreProductType type, string productId)
            {
                // Without data the id is passed back unchanged, but an unknown type yields null
                // instead of the input id.
                if (Data == null)
                    return productId;

                var productsMessage = Data.productsByType.data.GetValueOrDefault((int)type);
                if (productsMessage == null)
                    return null;

                return productsMessage.data.GetValueOrDefault(productId);
            }
        }
    }
}
