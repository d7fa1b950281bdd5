/*
 * Fills a bundle pack dialog from a BundlePackConfig and forwards purchases to its controller.
 * Configure chooses between a countdown, a replacement label or neither. It shows a percent-off
 * tag when there is a discount, and picks a sale price layout or a plain price depending on
 * whether a base product exists. It then fills one icon slot per content entry.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.CurrencyShop;
using Belsavel.Items;
using Belsavel.Core;
using UnityEngine.UI;

namespace Belsavel.BundlePacks.UI {
	/// <summary>
	/// One icon-and-quantity slot in the pack's content row, assigned in the inspector.
	/// </summary>
	[System.Serializable]
	public class BundleItem {
		public Image icon;
		public FontController quantityLabel;
	}
	
	public class BundlePackView : MonoBehaviour, IConfigurable<BundlePackConfig>
	{
		private BundlePackViewController _controller;
		
		[SerializeField] private FontController _newPriceLabel;
		[SerializeField] private FontController _priceLabelNoSale;
		
		[SerializeField] private CountdownLabel _timerLabel;
		[SerializeField] private FontController _timerLabelReplacement;
		
		[SerializeField] private GameObject _saleTag;
		[SerializeField] private GameObject _originalPriceTag;
		
		[SerializeField] private FontController _titleLabel;
		
		[SerializeField] private BundleItem[] _items;
		
		private BundlePackConfig _config;
		
		public void Configure(BundlePackConfig config) {
			_config = config;
			_controller = config.controller;
			
			// The countdown appears only when time remains and the config asks for it. Otherwise a
			// non-empty replacement text takes its place, and with neither, both labels are
			// hidden. The null checks let a prefab omit either label.
			if (config.timeLeft > 0 && config.showTimer) {
				if(_timerLabel != null) {
					_timerLabel.gameObject.SetActive(true);
					_timerLabel.TimeFormatter = FormatTime;
					_timerLabel.SetupCountdown(config.timeLeft);
				}
				if(_timerLabelReplacement != null) {
					_timerLabelReplacement.gameObject.SetActive(false);
				}
			}
			else if(!string.IsNullOrEmpty(config.labelInsteadOfTimer)) {
				if(_timerLabelReplacement != null) {
					_timerLabelReplacement.gameObject.SetActive(true);
					_timerLabelReplacement.text = config.labelInsteadOfTimer;
				}
				if(_timerLabel != null) {
					_timerLabel.gameObject.SetActive(false);
				}
			}
			else {
				if(_timerLabelReplacement != null) {
					_timerLabelReplacement.gameObject.SetActive(false);
				}
				if(_timerLabel != null) {
					_timerLabel.gameObject.SetActive(false);
				}
			}
			
			if(config.discount > 0) {
				_saleTag.SetActive(true);
				// The text goes on the first FontController under the tag, found including
				// inactive children, so the tag's hierarchy must contain one.
				FontController saleLabel = _saleTag.GetComponentsInChildren<FontController>(true)[0];
				saleLabel.text = AppStrings.Instance.StringForKey("BUNDLEPACKS:PERCENT_OFF", config.discount);
			}
			else {
				_saleTag.SetActive(false);
			}
			
			// A base product selects the sale layout: the original price goes on its tag and the
			// new price in _newPriceLabel. Without a base product, only _priceLabelNoSale shows
			// the price.
			if(config.baseProduct != null) {
				if(_originalPriceTag != null) {
					_originalPriceTag.SetActive(true);
					FontController originalLabel = _originalPriceTag.GetComponentsInChildren<FontController>(true)[0];
					originalLabel.text = config.baseProduct.PriceString;
				}
				
				_newPriceLabel.text = config.product.PriceString;
				_newPriceLabel.gameObject.SetActive(true);
				_priceLabelNoSale.gameObject.SetActive(false);
			}
			else {
				if(_originalPriceTag != null) {
					_originalPriceTag.SetActive(false);
				}
				
				_priceLabelNoSale.text = config.product.PriceString;
				_priceLabelNoSale.gameObject.SetActive(true);
				_newPriceLabel.gameObject.SetActive(false);
			}
			
			// Slots beyond the content count are hidden, and content entries beyond the slot count
			// are not shown. With 4 slots and 2 entries, slots 2 and 3 are hidden.
			for(int i=0; i<_items.Length; i++) {
				if(i >= config.content.Count) {
					_items[i].icon.gameObject.SetActive(false);
					_items[i].quantityLabel.gameObject.SetActive(false);
					continue;
				}
				
				_items[i].icon.gameObject.SetActive(true);
				_items[i].quantityLabel.gameObject.SetActive(true);
				
				IItemMessage item = ItemList.Instance.LoadById(config.content[i].itemId);
				_items[i].icon.AsyncLoadSprite(item.BaseItem.icon);
				
				// Items with a labelReplacement show a duration, bonusAmount times quantity
				// formatted as a long time string, inserted into that key. Other items show the
				// bare quantity through the BUNDLEPACKS:X key.
				_items[i].quantityLabel.text = item.BaseItem.labelReplacement != null ? AppStrings.Instance.StringForKey(item.BaseItem.labelReplacement, TimeUtils.FormatLongTimeString(item.BaseItem.bonusAmount*config.content[i].quantity)) : AppStrings.Instance.StringForKey("BUNDLEPACKS:X", config.content[i].quantity);
			}
			
			// Sets the new price text in both layouts, including the one where this label is
			// hidden.
			_newPriceLabel.text = config.product.PriceString;
			_titleLabel.text = config.title;
		}
		
		/// <summary>
		/// Serves as the countdown's formatter, putting the remaining seconds in
		/// hours-minutes-seconds form into the ENDS_IN string.
		/// </summary>
		private string FormatTime(int seconds) {
			return AppStrings.Instance.StringForKey("BUNDLEPACKS:ENDS_IN", TimeUtils.FormatInHMS(seconds));
		}
		
		/// <summary>
		/// Requires Configure to have run first, since Configure supplies both the controller and
		/// the config.
		/// </summary>
		public void Purchase() {
			_controller.Purchase(_config);
		}
	}
}
