/*
 * Keeps one shared instance that counts power-ups per bonus type by adding a local tally of free
 * items to the owned amount held in the user info model. Purchases go through ItemManager.BuyItem.
 * Its success callback either uses an instant boost at once or adds the bought amount to the
 * inventory, along with any items of an end-game bundle. Pre-level picks are kept in a list with
 * one entry per bonus type, and clearing them with removal spends one of each. During play,
 * StageBoostPendingSelection arms a boost and shows the board effect; WaitingForTouchSelection
 * must then be polled until a tap on a valid slot uses the boost.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game.Boosts;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.Puzzle;

namespace Belsavel.Game {
    public class BoostController {
		
		/// <summary>
		/// True while a boost is armed. WaitingForTouchSelection reads it first, and the effect
		/// helper reads it to decide between showing and removing the effect.
		/// </summary>
		private bool _waitingForSlotSelection;
        private IBoost _pendingBoost;
        
		/// <summary>
		/// Starts with an empty handler, so it can be raised without a null check even when nobody
		/// subscribed.
		/// </summary>
		public event Action OnBoostsUpdatedEvent = () => {};
        
		private GameObject _boostActivationEffect, _boardBackground;
        private AppBoardController _boardController;
		
		// cache
        private Dictionary<int, IBoost> _cachedBoosts = new Dictionary<int, IBoost>();
		/// <summary>
		/// Free counts per bonus type, kept apart from the owned counts in the user info model.
		/// RemoveSingleBoost deletes an entry once it reaches zero.
		/// </summary>
		private Dictionary<BonusType, int> _freeItems = new Dictionary<BonusType, int>();
		/// <summary>
		/// Holds at most one boost per bonus type; SelectPreGameBoostForUse enforces this.
		/// </summary>
		private List<IBoost> _selectedPreGameBoosts = new List<IBoost>();
		
		private static BoostController _instance;
		
		#region Membr Var Accessors
		
		GameObject BoardBackground {
		    get {
		        // Searches by tag only while the cached value is null. Unity's null check also
		        // treats a destroyed object as null, so a rebuilt board background is found again.
		        if (_boardBackground == null) {
				    _boardBackground = GameObject.FindGameObjectWithTag("BoardBackground");
		        }
		        return _boardBackground;
            }
		}
        AppBoardController BoardController {
		    get {
		        if (_boardController == null) {
		            // If no object carries the tag, the property returns null and searches again
		            // on the next access.
		            GameObject boardContr = GameObject.FindGameObjectWithTag("BoardController");
                    if (boardContr != null) {
		                 _boardController = boardContr.GetComponent<AppBoardController>();
                    }
		        }
                return _boardController;
            }
        }
		
		/// <summary>
		/// Created on first access and shared by every caller. It is a plain object, not a
		/// component.
		/// </summary>
		public static BoostController Instance {
            get {
                if (_instance == null) {
                    _instance = new BoostController();
                }
                return _instance;
            }
        }
		
		#endregion membr var accessors
		
		// return the quantity we have of a specific boost
        public int QuantityOfBoost(IBoost boost) {
            // A null boost counts as none.
            if (boost == null) {
                return 0;
            }
            // The total is free plus owned, e.g. 2 free and 3 owned gives 5.
            int freeItemAmount = _freeItems.GetValueOrDefault(boost.Item.bonusType);
            return freeItemAmount + GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.QuantityForItem((int)boost.Item.bonusType);
        }

        // purchase the boost under any use case. pre game or item selected. the return data is the same regardless
        public void PurchaseBoost(IBoost boost, int quantity, int levelId, int endGameBundleId = -1, 
                                  Action postPurchaseSuccessAction = null, Action postPurchaseErrorAction = null, Action postPurchaseCancelAction = null) {
            // quantity counts packs, so the amount credited is packs times the item's base
            // quantity, e.g. 2 packs of 3 gives 6. The error and cancel callbacks only forward to
            // the caller's actions.
            ItemManager.BuyItem(boost.Item, quantity, levelId, endGameBundleId, () => { 
                this.AddOrApplyBoosts(boost, quantity * boost.Item.BaseItem.quantity);
                // With the default bundle id of -1, or any lookup that returns null, no extra
                // items are added; otherwise each bundle item is added as owned at its base
                // quantity.
                int[] bundleItemIds = GameContextModel<EndGameBundles.EndGameBundleDictionaryMessage, EndGameBundles.EndGameBundleDictionary>.Instance.ItemIdsInBundle(endGameBundleId);
                if (bundleItemIds != null) {
                    for (int i = 0; i < bundleItemIds.Length; ++i) {
                        IBoost bundleBoost = GetBoostForItemId(bundleItemIds[i]);
                        this.AddBoost(bundleBoost, bundleBoost.Item.BaseItem.quantity, false);
                    }
                }
                if (postPurchaseSuccessAction != null) postPurchaseSuccessAction();
            }, () => {
                if (postPurchaseErrorAction != null) postPurchaseErrorAction();
            }, () => {
                if (postPurchaseCancelAction != null) postPurchaseCancelAction();
            });
        }

        // purchase a pre game boost
        public void PurchasePreGameBoost(IBoost boost, int quantity, int levelId, 
                             Action postPurchaseSuccessAction = null, Action postPurchaseErrorAction = null, Action postPurchaseCancelAction = null) {
            
            // Unlike PurchaseBoost, the bought amount always goes into the inventory as owned. It
            // is never applied instantly and no favor spending is recorded.
            Action successAction = () => { AddBoost(boost, quantity * boost.Item.BaseItem.quantity, false); 
                if (postPurchaseSuccessAction != null) postPurchaseSuccessAction(); };

            ItemManager.BuyItem(boost.Item, quantity, levelId, -1, successAction, () => {
                if (postPurchaseErrorAction != null) postPurchaseErrorAction();
            }, () => {
                if (postPurchaseCancelAction != null) postPurchaseCancelAction();
            });
        }
		
        public List<IBoost> GetSelectedPreGameBoosts() {
            // Returns the live list, not a copy, so a caller's changes alter the selection.
            return this._selectedPreGameBoosts;
        }
		
		// retrieves the boost for the itemId passed in by using the global config
		public IBoost GetBoostForItemId(int itemId) {
            // An id missing from the item dictionary yields null.
            AppItemMessage item = GameContextModel<ItemDictionaryMessage, AppItemList>.Instance.LoadById(itemId);
            if (item == null) {
                return null;
            }
            return GetBoostForItem(item);
		}
        
        // load a boost if we already have it. if not create an instance
        public IBoost GetBoostForItem(AppItemMessage item) {
            IBoost boost = null;

            if (_cachedBoosts.ContainsKey(item.BaseItem.itemId) == true) {
                return _cachedBoosts.GetValueOrDefault(item.BaseItem.itemId);
            }

            if (boost == null) {
                // Maps the bonus type to a boost class. Unsupported types return null before
                // caching, so they are checked again on every later call.
                switch (item.bonusType) {
                case BonusType.BonusTypeExtraMoves:               
                    boost = new BoostExtraMoves();                            
                    break;
                case BonusType.BonusTypeCrossBlaster:
                    boost = new BoostCrossBlaster();
                    break;
                case BonusType.BonusTypeTypeDestroyer:
                    boost = new BoostTypeDestroyer();
                    break;
                case BonusType.BonusTypeTileRemover:
                    boost = new BoostTileRemover();
                    break;
                case BonusType.BonusTypePreGameBomb:
                    boost = new BoostPreGameBomb();
                    break;
                case BonusType.BonusTypePreGameCrossBlast:
                    boost = new BoostPreGameCrossBlast();
                    break;
                case BonusType.BonusTypePreGameRainbow:
                    boost = new BoostPreGameRainbow();
                    break;
                default:
                    return null;                
                }    
                // The item is attached here because every other method reads the bonus type, id
                // and quantity through boost.Item.
                boost.Item = item;
            }

            this._cachedBoosts[item.BaseItem.itemId] = boost;
            return boost;
        }

        public void AddBoost(IBoost boost, int quantity, bool free) {
            // A quantity of zero or less changes nothing, but the event still fires.
            if (quantity > 0) {
                if (free) {
                    // Adds to the free tally, e.g. 1 existing plus 2 gives 3.
                    int freeItems = _freeItems.GetValueOrDefault(boost.Item.bonusType);
                    _freeItems.Update(boost.Item.bonusType, freeItems + quantity);
                }
                else {
                    GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.AddItem((int)boost.Item.bonusType, quantity);
                }
            }
            this.OnBoostsUpdatedEvent();
        }

        public void SelectPreGameBoostForUse(IBoost boost) {
            // Matches by bonus type, not by instance, so a second boost object of a selected type
            // is ignored.
            foreach(IBoost selectedBoost in _selectedPreGameBoosts){
                if (selectedBoost.Item.bonusType == boost.Item.bonusType) {
                    return;
                }
            }
            _selectedPreGameBoosts.Add(boost);
        }

        public bool IsBoostPregameSelected(IBoost boost) {
            foreach(IBoost selectedBoost in _selectedPreGameBoosts){
                if (selectedBoost.Item.bonusType == boost.Item.bonusType) {
                    return true;
                }
            }
            return false;
        }

        public void RemovePreGameBoostFromUse(IBoost boost) {
            // Removing inside the foreach works only because the method returns at once, so the
            // enumerator never advances after the list changes.
            foreach(IBoost selectedBoost in _selectedPreGameBoosts){
                if (selectedBoost.Item.bonusType == boost.Item.bonusType) {
                    _selectedPreGameBoosts.Remove(selectedBoost);
                    return;
                }
            }
        }

        public void ClearAllPreGameSelectedBoosts(bool removeFromInventory) {
            // When removal is requested, each selected boost is spent once, logged as used, and
            // reported to ItemManager if it was paid for.
            if(removeFromInventory == true){
                for(int i = 0; i < _selectedPreGameBoosts.Count; i++){
                    IBoost boost = _selectedPreGameBoosts[i];

                    // boosts can be free, in which case we should not do server calls
                    bool freeItem = HasFreeItem(boost.Item.bonusType);
                    // Free status was read before this removal because removing the last free copy
                    // would make the boost look paid.
                    RemoveSingleBoost(boost);
                    BoardController.levelState.allItemsUsed.Add(boost.Item.BaseItem.itemId);
                    if(!freeItem){
                        BoardController.levelState.allPaidItemsUsed.Add(boost.Item.BaseItem.itemId);
                        ItemManager.UseItem(boost.Item, 1, Singleton<AppGameController>.Instance.PuzzleGame.levelData.levelData.levelId);
                    }
                }
            }
            // The selection is emptied whether or not anything was spent.
            _selectedPreGameBoosts.Clear();
        }

        public void RemoveSingleBoost(IBoost boost) {
            // Free copies are spent first; the owned count in the user info model drops only when
            // no free copy remains. E.g. with 1 free, the entry is removed and the next removal
            // takes an owned copy.
            if (HasFreeItem(boost.Item.bonusType) == true) {
                // Math.Max keeps the computed count from going below zero.
                int itemCount = Math.Max(0, _freeItems.GetValueOrDefault(boost.Item.bonusType) - 1); 
                if (itemCount > 0) {
                    _freeItems.Update(boost.Item.bonusType, itemCount);
                }
                else {
                    _freeItems.Remove(boost.Item.bonusType);
                }
            }
            else {
                GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.RemoveSingleItem((int)boost.Item.bonusType);
            }
            this.OnBoostsUpdatedEvent();
        }
        public bool HasFreeItem(BonusType bonusType) {
            return _freeItems.GetValueOrDefault(bonusType) > 0;
        }

        // by passing in the board, we can perform all checks in the game controller.. this allows us to pass in the current slot
        private bool AttemptToUseBoost(IBoost boost, TileSlot slot = null, AppBoardController boardController = null) {

            // boosts can be free, in which case we should not do server calls
            bool freeItem = HasFreeItem(boost.Item.bonusType);
            // The boost itself decides whether the use succeeds. On failure nothing is logged and
            // no event fires.
            if (boost.AttemptToUse(slot, boardController) == true) {
                BoardController.levelState.allItemsUsed.Add(boost.Item.BaseItem.itemId);
                // Every use is logged by item id; only paid uses also go to the paid list and to
                // ItemManager with the current level id.
                if(!freeItem){
                    BoardController.levelState.allPaidItemsUsed.Add(boost.Item.BaseItem.itemId);
                    ItemManager.UseItem(boost.Item, 1, Singleton<AppGameController>.Instance.PuzzleGame.levelData.levelData.levelId);
                }
                this.OnBoostsUpdatedEvent();             
                return true;
            }
            return false;
        }
		
        public void ClearFreeBoosts() {
            // Clears only the free tally; owned counts are untouched.
            _freeItems.Clear();
		}

        public void ClearAllBoosts() {
            // Cached boost objects are dropped, so later lookups build new ones. The pre-game
            // selection and any pending boost are left as they are.
            _cachedBoosts.Clear();
            ClearFreeBoosts();
            this.OnBoostsUpdatedEvent();
        }
		
		// this will be used to mark that we need a slot selection for the boost
        public void StageBoostPendingSelection(IBoost boost) {
            // Staging the boost that is already pending cancels it, so the same call toggles
            // selection on and off. Passing null also cancels.
            if (boost == _pendingBoost) {
                boost = null;
            }
			_pendingBoost = boost;
	        // The board effect follows this flag, so it must be set before the helper runs.
	        _waitingForSlotSelection = (boost != null);
            AddOrRemoveBoostActivatedBoardEffect();
		}

        // check if we are waiting for a slot selection for the current pending boost
        public bool WaitingForTouchSelection(AppPuzzleBoard board) {
            // Returns false when nothing is armed.
            if (_waitingForSlotSelection == false) return _waitingForSlotSelection;
            // Returns true until a touch is released, so the caller keeps treating input as a
            // boost selection.
            if (TouchInput.IsTouchUp == false) return true;

            Vector2 touchPosition = TouchInput.TouchPosition;
            TileSlot slot = board.SlotAtTouchPosition(touchPosition);
            // A tap outside the board, or on a slot the tutorial rejects, leaves the boost armed
            // and still returns true.
            if (slot != null && Singleton<AppGameController>.Instance.ValidBoostSlotSelectedForTutorial(slot)) {

                // A failed use returns false but leaves the boost armed and the effect shown, so a
                // later tap can try again.
                if (AttemptToUseBoost(_pendingBoost, slot, this.BoardController) == false) {
                    return false;
                }
	            TutorialAction.OnBoostUsedOnSlot(_pendingBoost);
				// After a successful use the pending state is cleared, then the helper removes the
				// effect because the flag is now false.
				_waitingForSlotSelection = false;
				_pendingBoost = null;
                AddOrRemoveBoostActivatedBoardEffect();
			}
	        return true;
		}

        // some boosts like the add moves one, cannot be stored for use. they have to be applied instantly
        private void AddOrApplyBoosts(IBoost boost, int quantity) {
            // Instant boosts are used immediately with no slot or board; all others are added as
            // owned.
            if (boost.GetUseMethod() == UseMethod.UseMethodInstant) {
                AttemptToUseBoost(boost);
            }
            else {
                Instance.AddBoost(boost, quantity, false);
            }
            // Favor tracking runs in both branches.
            this.AddToBoostPurchaseTracking(boost, quantity);
        }

        private void AddToBoostPurchaseTracking(IBoost boost, int quantity) {
            // quantity arrives already multiplied by the base quantity. With base 3 and one pack,
            // quantity is 3, so the cost is added once. With base 1, cost 10 and quantity 4, the
            // spending is 40. Any other combination only logs.
            if (boost.Item.favorCost > 0) {
                if (boost.Item.baseItem.quantity == quantity) {
                    BoardController.levelState.favorSpent += boost.Item.favorCost;
                } 
                else if (boost.Item.baseItem.quantity == 1) { // promo packs can have a bulk purchase list
                    BoardController.levelState.favorSpent += (boost.Item.favorCost * quantity);
                } 
                else {
                    Debug.Log("Error: Item quantity doesn't match purchased quantity");
                }
            }
        }

		// this is called everytime we do a slot selection for a boost. it will add the effect if it's null. if it's not null
        // it will destroy it once no boost is waiting.
        private void AddOrRemoveBoostActivatedBoardEffect() {
            // The asset name is resolved on every call because both loading and the pooled destroy
            // need it.
            string effect = AssetRegistry.Instance.GetAssetName("BOOST_ACTIVATED");
            
            // Adds the effect only when none exists and a boost is waiting; when no boost is waiting an
            // existing effect is removed. The field is set only inside the load callback.
            if (_boostActivationEffect == null && _waitingForSlotSelection) {
                PuzzleBoard puzzleBoard = BoardController.BoardAsType<PuzzleBoard>();
                PrefabLoader.InstantiateOnObject(BoardBackground, effect, (GameObject loadedObject) => {
                    // Places the effect 0.3 below the top visible row, e.g. topVisibleRow 2 gives
                    // y = -2.3.
                    loadedObject.transform.localPosition = new Vector3(0, -0.3f - puzzleBoard.topVisibleRow, 0);
                    _boostActivationEffect = loadedObject;
                });
            }
            else if (_boostActivationEffect != null && !_waitingForSlotSelection) {
                // Hands the object back to PrefabLoader together with the pool limits from the app
                // constants.
                PrefabLoader.DestroyObject(_boostActivationEffect, effect, 
                                           GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                _boostActivationEffect = null;
            }
        }
	}	
}
