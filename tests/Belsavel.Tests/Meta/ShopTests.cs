// G5 (sale and bundle-pack offers: the server's bundle-pack notice, its pack paid for); G4 (gems paid for in the HUD's
// shop: the tests set the store paid); short of gems, buying an item opens the gem shop with the server's products at the
// store's prices. G4's unpaid buy runs from the start (Start/StartTests), and so does the pack shown at a win and kept at
// the next starts (G5, C6); G6 (an energy refill bought with gems) runs in MapTests.
using System.Collections.Generic;
using System.Linq;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.Shop;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.DisplayNotice;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Items;
using Belsavel.UI;
using Belsavel.Tests.Start;
using S8.Storeman;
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

        [Fact]
        public void G4_AGemPackPaidForInTheShopIsCreditedAndItsSuccessDialogClosesOnOk()
        {
            int gems = UserInfo.Instance.FavorAmount;
            Tap(ViewManagerRegistry.NamedViewManager("HUDCanvas").GetChildInstance("HUDRootView"), "_currencyButton");
            GameObject shop = Shown("GemStoreDialog");
            CurrencyItemView pack = null;
            Assert.True(GameRun.RunUntil(() => (pack = shop.GetComponentsInChildren<CurrencyItemView>().FirstOrDefault(row => row.transform.Find("_currencyAmount").GetComponent<FontController>().text == "100")) != null), "the 100 gems row is missing");

            GameObject done = Paid(() => Tap(pack.gameObject, "BuyButton"), "GemsPurchasedDialog");
            Tap(done, "OkButton");

            Gone("GemsPurchasedDialog");
            Assert.Equal(gems + 100, UserInfo.Instance.FavorAmount);
        }

        [Fact]
        public void G5_TheServersBundlePackNoticeOffersThePackWhosePaidPurchaseShowsItsContents()
        {
            Run.Player(1).SetModel("DisplayNotices", new DisplayNoticesMessage { displayNotices = new List<object> { new BundlePackNoticeMessage() } });
            StartAgain();

            GameObject offer = Shown("BundlePackDialog");
            Assert.Equal("$1.99", offer.transform.Find("_newPriceLabel").GetComponent<FontController>().text);
            GameObject contents = Paid(() => Tap(offer, "PurchaseButton"), "BundlePackPurchasedDialog");
            Gone("BundlePackDialog");
            Tap(contents, "OkButton");

            Gone("BundlePackPurchasedDialog");
            Assert.False(BundlePacksManager.Instance.ShouldShowBundlePack());
        }

        // A purchase made while the store takes payment, up to the dialog it shows.
        private static GameObject Paid(System.Action purchase, string dialog)
        {
            StoreSettings.Paid = true;
            try
            {
                purchase();
                return Shown(dialog);
            }
            finally
            {
                StoreSettings.Paid = false;
            }
        }
    }
}
