/*
 * Fills a fixed set of inspector-assigned slots from a purchased bundle's content list, matching
 * slot index to content index. Slots past the content count are hidden, and filled slots show an
 * asynchronously loaded icon and a label. Items with a label replacement show a formatted
 * duration; the others show their quantity.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Belsavel.Core;

namespace Belsavel.BundlePacks.UI
{
    public class BundlePackPurchasedView : MonoBehaviour, IConfigurable<BundlePackPurchasedConfig>
    {
        [SerializeField]
        private BundleItem[] _items = null;
        public void Configure(BundlePackPurchasedConfig config)
        {
            for (int i=0; i < _items.Length; i++)
            {
                // Content entries beyond the slot count are never shown, since the loop runs over
                // slots only.
                if(i >= config.content.Count)
                {
                    _items[i].icon.gameObject.SetActive(false);
                    _items[i].quantityLabel.gameObject.SetActive(false);
                }
                else
                {
                    // Re-enabling matters because an earlier call with less content may have
                    // hidden this slot.
                    _items[i].icon.gameObject.SetActive(true);
                    _items[i].quantityLabel.gameObject.SetActive(true);
                    var item = Belsavel.Core.GameContextModel<Belsavel.Items.ItemDictionaryMessage, Belsavel.Items.ItemList>.Instance.LoadById(config.content[i].itemId);
                    _items[i].icon.AsyncLoadSprite(item.BaseItem.icon);

                    if (item.BaseItem.labelReplacement != null)
                    {
                        var amount = item.BaseItem.bonusAmount;
                        // Only amounts up to 3600 scale: 1800 with quantity 2 becomes 3600, while
                        // 7200 with quantity 2 stays 7200.
                        if (amount <= 3600)
                        {
                            amount *= config.content[i].quantity;
                        }
                        _items[i].quantityLabel.text = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey(item.BaseItem.labelReplacement, TimeUtils.FormatLongTimeString(amount));
                    }
                    else
                    {
                        _items[i].quantityLabel.text = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("BUNDLEPACKS:X", config.content[i].quantity);
                    }
                }
            }
        }
    }
}
