// G5 (sale and bundle-pack offers); short of gems, buying an item opens the gem shop with the server's products at the
// store's prices. G4 runs from the start (Start/StartTests), and so does G6 (an energy refill bought with gems, MapTests).
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.Shop;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Items;
using Belsavel.UI;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class ShopTests : MetaWorld
    {
        private const int EnergyRefill = 7;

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
        public void G5_C6_ThePackShownAtAStartIsKeptWithItsEndTimeAtTheNext()
        {
            // The server's pack, shown at this start; the player starts again a moment later.
            Assert.True(BundlePacksManager.Instance.ShouldShowBundlePack());
            long end = BundlePacksInfo.Instance.Data.userBundlePack.endTime;
            long now = TimeUtils.Now;
            Assert.True(GameRun.RunUntil(() => TimeUtils.Now > now));

            StartAgain();

            Assert.Equal(end, BundlePacksInfo.Instance.Data.userBundlePack.endTime);
            Assert.Empty(Queued<ShownPackChangeEventMessage>());
        }

        [Fact]
        public void ShortOfGemsBuyingAnItemOpensTheGemShopAndSpendsNothing()
        {
            User.userInfo.favorAmount = 5;
            FeedUser();
            GiveItem(EnergyRefill, 12);
            bool bought = false;

            ItemManager.BuyItem(EnergyRefill, 1, () => bought = true);

            // The shop lists the server's products, each in its row.
            GameObject shop = Shown("GemStoreDialog");
            Assert.True(GameRun.RunUntil(() => shop.GetComponentsInChildren<CurrencyItemView>().Length == ((StoreProductListMessage)Run.Server.Data.System["StoreProductList"]).products.Length), "the shop's rows are missing");
            Assert.All(shop.GetComponentsInChildren<CurrencyItemView>(), row => Assert.NotEmpty(row.transform.Find("_currencyAmount").GetComponent<FontController>().text));
            Assert.All(shop.GetComponentsInChildren<CurrencyItemView>(), row => Assert.StartsWith("$", row.transform.Find("_currentPrice").GetComponent<FontController>().text));
            Assert.False(bought);
            Assert.Equal(5, UserInfo.Instance.FavorAmount);
            Assert.Empty(Queued<AppBuyItemChangeEventMessage>());
        }
    }
}
