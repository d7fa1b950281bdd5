// G5 (sale and bundle-pack offers); short of gems, buying an item opens the gem shop. G4 runs from the start
// (Start/StartTests), and so does G6 (an energy refill bought with gems, MapTests).
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.Shop;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.CurrencyShop;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Items;
using Belsavel.UI;
using S8.Storeman;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class ShopTests : MetaWorld
    {
        private const int EnergyRefill = 7;

        /// <summary>
        /// The shop's products, as the server lists them and the app store prices them.
        /// </summary>
        private void LoadStore(params string[] productIds)
        {
            Feed(SharedConstants.Instance, (ISharedConstants)Constants);
            var list = new StoreProductListMessage { products = new StoreProductMessage[productIds.Length], productsByType = new StoreProductTypeToMapMessage() };
            var gems = new StringToStringDictionaryMessage();
            for (int i = 0; i < productIds.Length; i++)
            {
                list.products[i] = new StoreProductMessage { productId = productIds[i], productType = (int)StoreProductType.FavorPackage, amount = 100 };
                gems.data[productIds[i]] = productIds[i];
                StoreSettings.Products.Add(new IAPProduct { productId = productIds[i], price = "0.99", formattedPrice = "$0.99" });
            }
            list.productsByType.data[(int)StoreProductType.FavorPackage] = gems;
            StoreProductManager store = StoreProductManager.Instance;
            foreach (MonoBehaviour model in store.GetComponents<MonoBehaviour>())
            {
                var observer = model as IPropertyObserver<GameContextMessage>;
                if (observer != null)
                {
                    observer.OnNext(null, list);
                }
            }
            store.RequestStoreProductList(products => { }, () => { }, true);
            StoreSettings.Products.Clear();
        }

        private void GiveItem(int itemId, int favorCost)
        {
            var items = new ItemDictionaryMessage();
            items.data[itemId] = new AppItemMessage { baseItem = new ItemMessage { itemId = itemId }, favorCost = favorCost };
            Feed(AppItemList.Instance, items);
        }

        [Fact]
        public void G5_ABundlePackIsOfferedWhenTheLevelQualifiesAndTheShownPackIsQueued()
        {
            var packs = new BundlePacksInfoMessage { bundlePacks = new BundlePacksDictionaryMessage() };
            packs.bundlePacks.data[5] = new BundlePackMessage { bundleId = 5, productId = "pack5", duration = 86400, minLevel = 2, maxLevel = 10, cooldown = 3600, criteria = new BundlePackCriteriaMessage { NonPayer = true } };
            Feed(BundlePacksInfo.Instance, packs);
            Assert.False(BundlePacksManager.Instance.ShouldShowBundlePack());

            UserInfo.Instance.Level = 2;

            Assert.True(BundlePacksManager.Instance.ShouldShowBundlePack());
            Assert.Equal("pack5", BundlePacksInfo.Instance.ProductId);
            Assert.Single(Queued<ShownPackChangeEventMessage>(), shown => shown.packId == 5);

            BundlePacksManager.Instance.MarkUserBundlePackAsPurchased();
            Assert.False(BundlePacksManager.Instance.ShouldShowBundlePack());
            UserInfo.Instance.Level = 3;
            Assert.Single(Queued<ShownPackChangeEventMessage>(), shown => shown.packId == 5);
        }

        [Fact]
        public void ShortOfGemsBuyingAnItemOpensTheGemShopAndSpendsNothing()
        {
            User.userInfo.favorAmount = 5;
            FeedUser();
            GiveItem(EnergyRefill, 12);
            LoadStore("gems_100");
            bool bought = false;

            ItemManager.BuyItem(EnergyRefill, 1, () => bought = true);

            Assert.NotNull(Shown("GemStoreDialog"));
            Assert.False(bought);
            Assert.Equal(5, UserInfo.Instance.FavorAmount);
            Assert.Empty(Queued<AppBuyItemChangeEventMessage>());
        }
    }
}
