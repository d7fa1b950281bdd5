/*
 * Configures and runs the extra-moves upsell dialog shown after a loss. Configure, which the
 * controller calls with itself, fills the cost, favor and remaining-goal texts. It also merges the
 * level's end-game bundle items by id, shows the one-item, two-item or plain layout, and starts
 * the countdown clock. Update then redraws a 15 second countdown every frame, loading a new sprite
 * only when the second or frame changes. The buttons hand control back to
 * LevelCompletionViewController through coroutines, and the active layout decides whether the
 * bundle is bought with the moves.
 */
using UnityEngine;
using System.Collections;
using Belsavel.UI;
using UnityEngine.UI;
using System;
using Belsavel.Items;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Game.UI
{
	/// <summary>
	/// Manages the level lose upsell view
	/// </summary>
	public class LevelLoseUpsellView : MonoBehaviour, IConfigurable<LevelCompletionViewController>
	{
		// Constants
		private static int COUNTDOWN_FRAMES_PER_SECOND = 8;
		/// <summary>
		/// The countdown lasts 15 seconds and plays 8 sprite frames in each second.
		/// </summary>
		private static int COUNTDOWN_NUMBER_OF_SECONDS = 15;
		
		// Serialized fields
		[SerializeField]
		FontController _boostCostText = null;
		[SerializeField]
		FontController _fbBoostAmountText = null;
		[SerializeField]
		FontController _fbBoostCostText = null;
		[SerializeField]
		FontController _fbGemBonusText = null;
		[SerializeField]
		GameObject _facebookView = null;
		[SerializeField]
		GameObject _nonFacebookView = null;
		[SerializeField]
		FontController _subheaderText = null;
		[SerializeField]
		Image _countdownTimer = null;
		[SerializeField]
		FontController _countdownText = null;
		[SerializeField]
		FontController _favorAmount = null;
		
		[SerializeField]
		GameObject _bundleOneItemView = null;
		[SerializeField]
		Image[] _bundleOneItemItemImage = null;
		[SerializeField]
		FontController[] _bundleOneItemItemQuantityText = null;
		
		[SerializeField]
		GameObject _bundleTwoItemsView = null;
		[SerializeField]
		Image[] _bundleTwoItemItemImages = null;
		[SerializeField]
		FontController[] _bundleTwoItemsItemQuantityText = null;
		
		[SerializeField]
		GameObject _nonBundleView = null;
		
		[SerializeField]
		GameObject _specialOfferBadge = null;
		
		// Private fields
		private LevelCompletionViewController _controller;
		/// <summary>
		/// Countdown state: the start time set in Configure, plus the last second and frame drawn,
		/// so text and sprites are reloaded only when they change.
		/// </summary>
		private float countdownStartTime;
		private int currentCountdownTime;
		private int currentCountdownFrame;
		
		public void Configure(LevelCompletionViewController inputController)
		{
			_controller = inputController;
			// Only the non-Facebook layout is used here.
			_facebookView.SetActive(false);
			_nonFacebookView.SetActive(true);
			
			_boostCostText.text = this._controller.GetExtraMovesCost().ToString();
			
			int babiesLeft = Singleton<AppGameController>.Instance.PuzzleGame.WinCondition.WinConditionRemaining();
			string SINGULAR_BABIES_LEFT_KEY = GameContextModel<AppStringsMessage,AppStrings>.Instance.StringForKey("LEVEL_LOSE:BABIES_LEFT:SINGULAR");
			string PLURAL_BABIES_LEFT_KEY = GameContextModel<AppStringsMessage,AppStrings>.Instance.StringForKey("LEVEL_LOSE:BABIES_LEFT:PLURAL");
			// The singular string is used only when exactly one goal remains; whichever is chosen
			// is later used as a format string with the count.
			string babiesLeftStringKey = babiesLeft == 1 ? SINGULAR_BABIES_LEFT_KEY : PLURAL_BABIES_LEFT_KEY;
			
			// Bundle items are merged by id and the distinct ids copied out in dictionary key
			// order; a null bundle list leaves this array null.
			Dictionary<int,int> itemIds = this.ConsolidateEndGameBundleItemIds(_controller.GetEndGameBundleItemIds());
			int[] endGameBundleItemIds = null;
			if (itemIds != null)
			{
				endGameBundleItemIds = new int[itemIds.Count];
				itemIds.Keys.CopyTo(endGameBundleItemIds, 0);
			}
			
			// All layouts are hidden first, so exactly one of bundle-one, bundle-two or non-bundle
			// ends up active.
			_nonBundleView.SetActive(false);
			_bundleOneItemView.SetActive(false);
			_bundleTwoItemsView.SetActive(false);
			_specialOfferBadge.SetActive(false);
			
			if (endGameBundleItemIds != null && endGameBundleItemIds.Length > 0)
			{
				Image[] itemItemImages = null;
				FontController[] itemItemQuantityTexts = null;
				
				_specialOfferBadge.SetActive(true);
				
				// One distinct item uses the one-item layout; two or more use the two-item layout.
				if (endGameBundleItemIds.Length == 1)
				{
					_bundleOneItemView.SetActive(true);
					itemItemImages = _bundleOneItemItemImage;
					itemItemQuantityTexts = _bundleOneItemItemQuantityText;
				}
				else if (endGameBundleItemIds.Length > 1)
				{
					_bundleTwoItemsView.SetActive(true);
					itemItemImages = _bundleTwoItemItemImages;
					itemItemQuantityTexts = _bundleTwoItemsItemQuantityText;
				}
				
				if (itemItemImages != null && itemItemQuantityTexts != null)
				{				
					// Both loops stop at the shorter of the id list and the slot arrays, so items
					// beyond the available slots are not drawn. A slot whose item fails to load
					// keeps its previous image.
					for (int i = 0; i < endGameBundleItemIds.Length && i < itemItemImages.Length; i++)
					{
						AppItemMessage BundleItem = GameContextModel<ItemDictionaryMessage,AppItemList>.Instance.LoadById(endGameBundleItemIds[i]);
						if (BundleItem != null)
						{
							itemItemImages[i].AsyncLoadSprite(BundleItem.BaseItem.icon);
						}
					}
					
					for (int i = 0; i < endGameBundleItemIds.Length && i < itemItemQuantityTexts.Length; i++)
					{
						int itemQuantity = itemIds[endGameBundleItemIds[i]];
						// A consolidated quantity of 3 shows x3; zero or less leaves the label
						// blank.
						if( itemQuantity > 0 )
						{
							itemItemQuantityTexts[i].text = String.Format("x{0}", itemQuantity);
						}
						else
						{
							itemItemQuantityTexts[i].text = string.Empty;
						}
					}
				}
			}
			else
			{
				_nonBundleView.SetActive(true);
			}
			
			_subheaderText.text = String.Format(babiesLeftStringKey, babiesLeft);
			// Starts the countdown from now; Update measures elapsed time against this.
			countdownStartTime = Time.time;
			UpdateFavorAmount();
		}

		public void BoostButtonPressed()
		{
			// The controller is called from a coroutine rather than directly. An active bundle
			// layout means the bundle is bought along with the moves.
			StartCoroutine(AddMovesWithDelay(0));
		}
		
		IEnumerator AddMovesWithDelay(float time)
		{
			yield return new WaitForSeconds(time);
			_controller.AddMoves(!_nonBundleView.activeSelf);
		}

		public void GiveUpButtonPressed()
		{
			StartCoroutine(LoseLevelWithDelay(0));
		}

		/// <summary>
		/// Consolidations the end game bundle item identifiers.
		/// Loads AppItemMessages for each of the bundle item ids 
		/// and returns a dictionary mapping item quantity by item id
		/// </summary>
		/// <returns>The bundle item identifiers consolidated by item id</returns>
		/// <param name="endGameBundleItemIds">End game bundle item identifiers.</param>
		Dictionary<int,int> ConsolidateEndGameBundleItemIds(int[] endGameBundleItemIds)
		{
			// Null input gives null, which Configure treats as no bundle. Ids whose item does not
			// load are dropped, and repeated ids sum their quantities: ids [5, 5, 7] where item 5
			// has quantity 2 give {5: 4, 7: the quantity of 7}.
			if (endGameBundleItemIds == null)
			{
				return null;
			}
			
			var itemIds = new Dictionary<int,int>();
			for (var i = 0; i < endGameBundleItemIds.Length; i++)
			{
				AppItemMessage item = GameContextModel<ItemDictionaryMessage,AppItemList>.Instance.LoadById(endGameBundleItemIds[i]);
				if (item != null)
				{
					if (itemIds.ContainsKey(endGameBundleItemIds[i]))
					{
						itemIds[endGameBundleItemIds[i]] += item.BaseItem.quantity;
					}
					else
					{
						itemIds[endGameBundleItemIds[i]] = item.BaseItem.quantity;
					}
				}
			}
			return itemIds;
		}
		
		IEnumerator LoseLevelWithDelay(float time)
		{
			yield return new WaitForSeconds(time);
			_controller.LoseLevel();
		}

		public void UpsellFacebookConnectButtonPressed()
		{
			StartCoroutine(FacebookConnectWithDelay(0));
		}
		
		IEnumerator FacebookConnectWithDelay(float time)
		{
			yield return new WaitForSeconds(time);
			_controller.FacebookConnectAndAddMoves();
		}
		
		// Countdown
		void Update()
		{
			// Update time left
			float now = Time.time;
			// Seconds left, rounded up and floored at 0: 0.3 s after the start gives ceil(14.7) =
			// 15, and 15 s or more gives 0.
			int currentTime = (int)Math.Max(Math.Ceiling(COUNTDOWN_NUMBER_OF_SECONDS - (now - countdownStartTime)), 0);
			// At zero the final sprite and label are set once, after which nothing more is loaded.
			if (currentTime == 0) {
				if (currentCountdownFrame != 0) {
					_countdownTimer.AsyncLoadSprite("anim_countdown_0.png");
					currentCountdownFrame = 0;
				}
				if (currentCountdownTime != 0) {
					_countdownText.text = string.Format("{0}", currentTime);
					currentCountdownTime = 0;
				}
				return;
			}

			// On a new second the label changes and the sprite jumps to frame 8.
			if (currentTime != currentCountdownTime) {
				currentCountdownTime = currentTime;
				_countdownText.text = string.Format("{0}", currentTime);
				string fileName = string.Format("anim_countdown_{0}.png", COUNTDOWN_FRAMES_PER_SECOND);
				_countdownTimer.AsyncLoadSprite(fileName);
				currentCountdownFrame = COUNTDOWN_FRAMES_PER_SECOND;
			} else {
				// elapsedTimeOfSecond is used to determine the frame to show (0 == first frame, 1 = second frame, ..., 7 == last frame).
				// The elapsed time within the current second is multiplied by 8 since there are 8 frames per second.
				float secondsPassed = COUNTDOWN_NUMBER_OF_SECONDS - currentTime;
				// For example, 1.3 s after the start currentTime is 14 and secondsPassed is 1, so
				// this is 0.3, frameNumber is floor(2.4) = 2, and file number 3 is loaded.
				float elapsedTimeOfSecond = (now - (countdownStartTime + secondsPassed));
				int frameNumber = (int)Math.Floor(elapsedTimeOfSecond * COUNTDOWN_FRAMES_PER_SECOND);
				if (frameNumber != currentCountdownFrame) {
					string fileName = string.Format("anim_countdown_{0}.png", frameNumber+1);
					_countdownTimer.AsyncLoadSprite(fileName);
					currentCountdownFrame = frameNumber;
				}
			}
		}

		// Update the favor display in response to a purchase event
		public void UpdateFavorAmount() {
			// Refreshed from UserInfo at the end of Configure and after a successful currency
			// purchase.
			_favorAmount.text = GameContextModel<IUserInfoMessage,UserInfo>.Instance.FavorAmount.ToString();
		}
		
		public void ShowCurrencyStore() {
			// Opens the gem store immediately; only a successful purchase refreshes the favor
			// label.
			CurrencyShopViewController.Present(new CurrencyShopViewController() {
				dialogPrefabName = "GemStoreDialog",
				normalItemViewPrefabName = "CurrencyItemView",
				saleItemViewPrefabName = "CurrencySaleItemView",
				PostPurchaseSuccessAction = () => UpdateFavorAmount()
			}, ViewPresentation.Immediate);
		}
	}
}
