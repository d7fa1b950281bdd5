/*
 * Drives a row of boost slots. Present subscribes to orientation and puzzle-update events, then
 * SetupBoostViews loads one slot view per item that has a boost, plus empty slots (Index -1) up to
 * the configured maximum. When every slot has loaded, a coroutine waits for the end of the frame
 * and raises OnBoostViewsInitialized. Slot views call back into BoostSelected, which toggles
 * pre-game automatic boosts, opens a purchase popup, or stages an in-game boost; purchases go
 * through BoostController and can re-select the slot on success. _currentBoostIndex and
 * _currentBoostPopup are the shared state every slot's Configure reads, and Cleanup undoes
 * Present's subscriptions and destroys the loaded children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game.UI
{
    public class BoostsViewController : IBoostsViewController, IViewEventSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Parent of every loaded slot view; Cleanup destroys all its children and its PrefabLoader
        /// component.
        /// </summary>
        public GameObject boostsHolder;
        public string   boostViewPrefabName;
        public string   boostPurchaseViewPrefabName;

        /// <summary>
        /// Item ids that Present hands to SetupBoostViews; ids with no boost are skipped, so a
        /// slot's index can differ from the id's position in this list.
        /// </summary>
        [HideInInspector] public List<int> itemIds;
        /// <summary>
        /// Set while the extra-moves highlight should be visible; the highlight's load callback
        /// checks it, so a highlight that finishes loading after the flag was cleared is destroyed
        /// rather than kept.
        /// </summary>
        bool _showingExtraMovesParticle = false;
        GameObject _extraMovesParticle;
        public  int  levelId;

        /// <summary>
        /// Item ids whose slots AlwaysSelected reports as locked on; PuzzleBoostView presses such
        /// slots itself during Configure.
        /// </summary>
        public List<int> preGameTutorialItemIds = new List<int>();

        /// <summary>
        /// Item ids of the slots that have a boost, in slot order; a slot view's Index is a
        /// position in this list.
        /// </summary>
        List<int> _boosts = new List<int>();
        /// <summary>
        /// -1 means no in-game boost is selected; otherwise it is the slot index BoostSelected last
        /// staged.
        /// </summary>
        int _currentBoostIndex = -1;
        List<IBoostView> _boostViews = new List<IBoostView>();
        /// <summary>
        /// Purchase popup that is currently open, or null; OnViewDismiss clears it.
        /// </summary>
        IBoostPurchaseView _currentBoostPopup;
        /// <summary>
        /// Each helper is non-null while its coroutine is pending; the null checks start at most
        /// one of each, and Cleanup stops any that are pending.
        /// </summary>
        CoroutineHelper _initializeCoroutineHelper = null;
        CoroutineHelper _selectBoostCoroutineHelper = null;

        /// <summary>
        /// The empty delegate lets the event be raised without a null check even when nobody
        /// subscribes.
        /// </summary>
        public static event Action<BoostsViewController> OnBoostViewsInitialized = delegate {};

        public bool IsInGame {
            get;
            set;
        }
				
		/// <summary>
		/// True only when the application is in the "Game" state, the game controller is active
		/// with a puzzle, and that puzzle reports a tutorial.
		/// </summary>
		bool IsInTutorial {
			get {
				if (!ApplicationController.Instance.IsCurrentState("Game"))
					return false;
				
				// These checks keep PuzzleGame from being read when no game is running or its
				// controller is disabled.
				if (!AppGameController.Instance.isActiveAndEnabled ||
				    AppGameController.Instance.PuzzleGame == null)
					return false;
				
				return AppGameController.Instance.PuzzleGame.InTutorial();
			}
		}

        /// <summary>
        /// Entry point for showing the row. Listeners go on before the slots are built, and Cleanup
        /// is the matching teardown.
        /// </summary>
        public static void Present(BoostsViewController controller)
        {
            controller.AddListeners();
            controller.SetupBoostViews(controller.itemIds);
        }

        /// <summary>
        /// Undoes Present: unsubscribes, closes any open popup (ShowOrHidePopup(-1) only hides),
        /// stops pending coroutines, and immediately destroys the loader and every child slot.
        /// </summary>
        public void Cleanup()
        {
            RemoveListeners();
            ShowOrHidePopup(-1);

            if (_initializeCoroutineHelper != null)
            {
                _initializeCoroutineHelper.Stop();
            }

            if (_selectBoostCoroutineHelper != null)
            {
                _selectBoostCoroutineHelper.Stop();
            }

            PrefabLoader prefabLoader = this.boostsHolder.GetComponent<PrefabLoader>();

            if (prefabLoader != null)
                UnityEngine.Object.DestroyImmediate(prefabLoader);

            // Walks the children backwards because DestroyImmediate detaches a child at once,
            // which would shift the indexes of the later ones.
            for (int i = this.boostsHolder.transform.childCount - 1; i >= 0; i--)
            {
                Transform childTransform = this.boostsHolder.transform.GetChild(i);
                UnityEngine.Object.DestroyImmediate(childTransform.gameObject);
            }
        }

        /// <summary>
        /// Runs when the purchase popup closes: unpauses an active game (ShowOrHidePopup paused
        /// it), then drops the popup's subscription and reference.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            if (ApplicationController.Instance.IsGameActive())
            {
                AppGameController.Instance.SetPaused(false);
            }

            view.GetComponent<Popup>().UnsubscribeToViewEvents(this);
            _currentBoostPopup = null;
        }

        void AddListeners()
        {
            if (DeviceOrientationEventManager.Instance != null)
            {
                DeviceOrientationEventManager.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
            }
            AppGameController.OnGameControllerPuzzleGameUpdated += OnGameUpdated;
        }

        void RemoveListeners()
        {
            if (DeviceOrientationEventManager.Instance != null)
            {
                DeviceOrientationEventManager.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
            }
            
            AppGameController.OnGameControllerPuzzleGameUpdated -= OnGameUpdated;
        }

        /// <summary>
        /// Keeps an open purchase popup laid out correctly after the device rotates.
        /// </summary>
        void OnDeviceOrientationChanged()
        {
            if (_currentBoostPopup != null)
            {
                _currentBoostPopup.UpdateForRotation();
            }
        }

        /// <summary>
        /// Views load asynchronously, so _boostViews fills in load order. Example: ids [10, 99, 12]
        /// where 99 has no boost, with a maximum of 4 slots, make _boosts [10, 12]; views get Index
        /// 0 and 1, and two empty slots with Index -1 are added.
        /// </summary>
        public void SetupBoostViews(List<int> itemIds)
        {
            int index = 0;
            foreach (int itemId in itemIds)
            {
                IBoost boost = BoostController.Instance.GetBoostForItemId(itemId);
                if (boost == null)
                {
                    continue;
                }
                
                // Each callback captures its own copy of the index; capturing the shared counter
                // would give every callback its final value.
                int boostViewIndex = index;

                _boosts.Add(itemId);

                // Each loaded view gets its slot index, configures itself from this controller,
                // and is counted toward the loading-finished check.
                PrefabLoader.
                    InstantiateOnObject(this.boostsHolder,
                        this.boostViewPrefabName,
                        delegate(GameObject loadedObject)
                        {

                        IBoostView boostView = loadedObject.GetComponent<IBoostView>();

                        boostView.Index = boostViewIndex;
                        boostView.Configure(this);
                        _boostViews.Add(boostView);
                        SendNotificationIfDoneLoading();
                    }, string.Empty );
                ++index;
            }

            // Tops the row up to the slot maximum. If the boosts already fill it or go beyond it,
            // no empty slots are added.
            while (index < GameContextModel<AppConstantsMessage, AppConstants>.Instance.BoostSlotsMaxCount)
            {
                PrefabLoader.
                    InstantiateOnObject(this.boostsHolder,
                        this.boostViewPrefabName,
                        delegate(GameObject loadedObject)
                        {
                        IBoostView boostView = loadedObject.GetComponent<IBoostView>();

                        boostView.Index = -1;
                        boostView.Configure(this);
                        _boostViews.Add(boostView);
                        SendNotificationIfDoneLoading();
                    }, string.Empty );
                ++index;
            }
        }

        /// <summary>
        /// Every load callback calls this. Only once the view count reaches the slot maximum does
        /// it start the notification coroutine, and the null check keeps a single run pending.
        /// </summary>
        void SendNotificationIfDoneLoading()
        {
            if (_boostViews.Count < GameContextModel<AppConstantsMessage, AppConstants>.Instance.BoostSlotsMaxCount)
            {
                return;
            }

            if (_initializeCoroutineHelper == null)
            {
                _initializeCoroutineHelper = Belsavel.Core.CoroutineHelper.StartCoroutine(InitializedAfterDelay(), null);
            }
        }

        IEnumerator InitializedAfterDelay()
        {
            // Letting objects for boosts get initialized and finish placement before sending notification.
            yield return new WaitForEndOfFrame();
            // Clearing the helper afterwards lets a later round of loads notify again.
            OnBoostViewsInitialized(this);
            _initializeCoroutineHelper = null;
        }

        /// <summary>
        /// Maps a slot index to its boost through _boosts; -1 or any out-of-range index gives null.
        /// </summary>
        public IBoost GetBoost(int index)
        {
            if (index > -1 && index < _boosts.Count)
            {
                return BoostController.Instance.GetBoostForItemId(_boosts[index]);
            }

            return null;
        }

        /// <summary>
        /// When exactly five moves remain during play, adds a highlight to the first extra-moves
        /// boost slot. It removes the highlight when moves go above five, reach zero, or play
        /// stops. With one to four moves left, the current state is kept.
        /// </summary>
        public void OnGameUpdated()
        {
            var ctrl = AppGameController.Instance;
            int movesLeft = ctrl.MovesLeft();
            if(movesLeft > 5 || movesLeft == 0 || !ctrl.IsPlaying())
            {
                _showingExtraMovesParticle = false;
                if(_extraMovesParticle != null)
                {                    
                    UnityEngine.Object.Destroy(_extraMovesParticle);
                }
            }
            else if(movesLeft == 5 && !_showingExtraMovesParticle)
            {
                _showingExtraMovesParticle = true;
                for(int i = 0; i < _boosts.Count; i++)
                {
                    var boost = GetBoost(i);
                    if(boost == null)
                    {
                        continue;
                    }
                    if(boost.Item.bonusType != BonusType.BonusTypeExtraMoves)
                    {
                        continue;
                    }
                    if(i >= _boostViews.Count)
                    {
                        continue;
                    }
                    // The cast reaches the slot's GameObject so the highlight loads as its child.
                    var MB = (MonoBehaviour)_boostViews[i];
                    if(MB != null)
                    {
                        PrefabLoader.InstantiateOnObject(MB.gameObject,
                            AssetRegistry.Instance.GetAssetName("BOOST_EXTRA_MOVES_HIGHLIGHT"), 
                            (GameObject loadedObject) =>
                            {
                                if(!_showingExtraMovesParticle)
                                {
                                    UnityEngine.Object.Destroy(loadedObject); 
                                    return;
                                }
                                _extraMovesParticle = loadedObject;
                            }, string.Empty);
                    }
                    // Stops after the first extra-moves boost that has a view at that position, so
                    // at most one highlight is requested per trigger.
                    break;
                }
            }
        }

        /// <summary>
        /// Clears the in-game selection, closes any popup, and reconfigures every slot so counts,
        /// icons and interactability reflect the new boost state.
        /// </summary>
        public void OnBoostsUpdatedCallback()
        {
            _currentBoostIndex = -1;
            ShowOrHidePopup(-1);

            foreach (IBoostView boostView in _boostViews)
            {
                boostView.Configure(this);
            }
        }

        public int GetCurrentlySelectedBoostIndex()
        {
            return _currentBoostIndex;
        }

        /// <summary>
        /// Opens the currency shop with fixed dialog and item prefab names, presented immediately.
        /// </summary>
        public void ShowCurrencyStore()
        {
            CurrencyShopViewController controller = new CurrencyShopViewController();
            controller.dialogPrefabName = "GemStoreDialog";
            controller.normalItemViewPrefabName = "CurrencyItemView";
            controller.saleItemViewPrefabName = "CurrencySaleItemView";

            CurrencyShopViewController.Present(controller, ViewPresentation.Immediate);
        }

        /// <summary>
        /// On success, hides the open purchase popup. For click-and-select boosts it then selects
        /// the slot 0.1 s later through SelectBoostAfterDelay; the pending helper keeps this to one
        /// scheduled selection.
        /// </summary>
        public void PurchaseBoost(int index, int quantity)
        {
            IBoost boost = GetBoost(index);

            BoostController controller = BoostController.Instance;

            var onSuccess = new Action(()=>
            {
                MonoBehaviour popup = _currentBoostPopup as MonoBehaviour;
                if(popup != null)
                {
                    popup.GetComponent<Popup>().Hide();
                }
                
                if (boost.GetUseMethod() == UseMethod.UseMethodClickAndSelectToUse)
                {
                    if (_selectBoostCoroutineHelper == null)
                    {
                        _selectBoostCoroutineHelper = Belsavel.Core.CoroutineHelper.StartCoroutine(SelectBoostAfterDelay(index, 0.1f));
                    }
                }
            });
            
            controller.PurchaseBoost(boost,
                quantity, 
                this.levelId, 
                -1,
                onSuccess);
        }

        /// <summary>
        /// On success, hides the popup. Automatic pre-game boosts are then selected for use at
        /// once, and their slot is reconfigured to show the checkmark.
        /// </summary>
        public void PurchasePreGameBoost(int index, int quantity)
        {
            IBoost boost = GetBoost(index);

            BoostController.Instance.PurchasePreGameBoost (boost, 
                                                           quantity, 
                                                           this.levelId, 
                                                           () => {
                MonoBehaviour popup = _currentBoostPopup as MonoBehaviour;
                if (popup != null) {
                    popup.GetComponent<Popup> ().Hide ();
                }

                // Non-automatic pre-game purchases only close the popup; the player selects them
                // by tapping.
                bool isAutomatic = boost.GetUseMethod () == UseMethod.UseMethodPreGameAutomatic;
                if (isAutomatic) {
                    BoostController.Instance.SelectPreGameBoostForUse (boost);

                    // Change icon by calling config of view
                    IBoostView boostView = GetBoostView (index);
                    if (boostView != null) 
                        boostView.Configure (this);
                }
            });
        }

        /// <summary>
        /// -1 returns -1 without asking BoostController. Any other index asks for the quantity of
        /// GetBoost(index), which is null when the index is out of range.
        /// </summary>
        public int GetBoostAmountForBoost(int index)
        {
            if (index == -1)
            {
                return -1;
            }

            IBoost boost = GetBoost(index);
            return BoostController.Instance.QuantityOfBoost(boost);
        }

        /// <summary>
        /// True only for an existing pre-game automatic boost that BoostController has selected for
        /// use.
        /// </summary>
        public bool IsBoostPregameSelected(int index)
        {
            IBoost boost = GetBoost (index);
            if (boost == null || boost.Item == null) {
                return false;
            }

            bool isAutomatic = boost.GetUseMethod () == UseMethod.UseMethodPreGameAutomatic;
            if (!isAutomatic) {
                return false;
            }

            return BoostController.Instance.IsBoostPregameSelected (boost);
        }

        /// <summary>
        /// True when the slot's base item id appears in preGameTutorialItemIds; missing boosts give
        /// false.
        /// </summary>
        public bool AlwaysSelected(int index)
        {
            IBoost boost = GetBoost(index); 
            if (boost == null || boost.Item == null) {
                return false;
            }
            
            return preGameTutorialItemIds.Contains(boost.Item.baseItem.itemId);
        }

        /// <summary>
        /// Waits the given seconds before selecting, then clears the helper so a later purchase can
        /// schedule again.
        /// </summary>
        IEnumerator SelectBoostAfterDelay(int index, float delay)
        {
            yield return new WaitForSeconds(delay);
            BoostSelected(index);
            _selectBoostCoroutineHelper = null;
        }

        void PlaySelectedSound()
        {
            Belsavel.Audio.AudioController.Instance.PlaySFX("sfx_select_item.wav");
        }

        /// <summary>
        /// Checks run in order. During active play, taps are ignored unless the board is idle and
        /// the goal is not yet reached. Missing boosts, and boosts the tutorial rejects, are
        /// ignored. Stocked pre-game automatic boosts toggle their selection. With no stock, or
        /// outside the game, the purchase popup toggles. Otherwise a repeat tap unstages the boost,
        /// and a new slot becomes the selection.
        /// </summary>
        public void BoostSelected(int index)
        {
            if (ApplicationController.Instance.IsGameActive())
            {
                if (!AppGameController.Instance.BoardIsIdle())
                {
                    return;
                }

                if (AppGameController.Instance.ReachedGoal())
                {
                    return;
                }
            }

            IBoost boost = GetBoost(index);

            if (boost == null || boost.Item == null)
            {
                return;
            }

			// During a tutorial, only the boost type the puzzle accepts for the current step can
			// be selected.
			if (IsInTutorial &&
			    !AppGameController.Instance.PuzzleGame.ValidBoostSelectedForTutorial(boost.Item.bonusType))
			{
				return;
			}

            bool isAutomatic = boost.GetUseMethod () == UseMethod.UseMethodPreGameAutomatic;
            // Selecting or removing changes what other slots allow, so every view is reconfigured
            // before returning.
            if (isAutomatic && GetBoostAmountForBoost (index) > 0) {
                if (IsBoostPregameSelected (index)) {
                    BoostController.Instance.RemovePreGameBoostFromUse (boost);
                } else {
                    PlaySelectedSound ();
                    BoostController.Instance.SelectPreGameBoostForUse (boost);
                }

                // Re-config views after deselecting so that other views can be re-enabled.
                for (int i = 0; i < _boostViews.Count; i++) {
                    _boostViews[i].Configure (this);
                }

                return;
            }
            // Example: a boost with quantity 0 in game, or any boost when IsInGame is false, opens
            // this slot's purchase popup, or closes it if it is already open.
            if (GetBoostAmountForBoost(index) <= 0 || !IsInGame)
            {
                PlaySelectedSound();

                ShowOrHidePopup(index);
                return;
            }

            // Outside tutorials, a second tap on the selected slot cancels the staged boost. In a
            // tutorial the tap falls through and selects the slot again.
            if (!IsInTutorial)
            {
                if (index == _currentBoostIndex)
                {
                    // Passing null clears the staged boost before the views reset.
                    BoostController.Instance.StageBoostPendingSelection(null);
                    OnBoostsUpdatedCallback();
                    return;
                }

                ShowOrHidePopup(-1);
            }

            if (IsInGame)
            {
                _currentBoostIndex = index;
                PlaySelectedSound();

                IBoost currentBoost = GetBoost(_currentBoostIndex);
                
                switch (currentBoost.GetUseMethod())
                {
                    case UseMethod.UseMethodClickAndSelectToUse:
                        // Only click-and-select boosts are staged and shown as selected across all
                        // slots; other use methods just record the index.
                        BoostController.Instance.StageBoostPendingSelection(currentBoost);
                                
                        foreach (IBoostView boostView in _boostViews)
                        {
                            boostView.Configure(this);
                        }
                        break;
                }
                // Runs for every in-game selection, whatever the use method.
                TutorialAction.OnBoostSelected();
            }
        }

        /// <summary>
        /// Hides any open popup; if that popup belongs to the requested index, the request becomes
        /// a close. Example: with slot 1's popup open, ShowOrHidePopup(1) only hides it, while
        /// ShowOrHidePopup(2) hides it and opens slot 2's. -1 only closes.
        /// </summary>
        void ShowOrHidePopup(int index)
        {
            MonoBehaviour currentPopup = _currentBoostPopup as MonoBehaviour;
            if (currentPopup != null)
            {
                if (_currentBoostPopup.Index == index)
                {
                    index = -1;
                }

                currentPopup.GetComponent<Popup>().Hide();
            }

            if (index != -1)
            {
                ViewManagerRegistry.MainViewManager.Create<Popup>(this.boostPurchaseViewPrefabName, delegate(Popup popup)
                {
                    // The game stays paused while the popup is up; OnViewDismiss unpauses it.
                    if (ApplicationController.Instance.IsGameActive())
                    {
                        AppGameController.Instance.SetPaused(true);
                    }

                    IBoostView boostView = GetBoostView(index);
                    BoostViewConfig config = new BoostViewConfig();
                    config.controller = this;
                    // The popup takes its index from the view, which matches the slot index for
                    // boost slots.
                    config.index = boostView.Index;
                    config.parentBoost = (boostView as MonoBehaviour).transform;
                    
                    IBoostPurchaseView boostPopup = popup.GetComponent<IBoostPurchaseView>();
                    _currentBoostPopup = boostPopup;
                    boostPopup.Configure(config);
                    popup.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    // Subscribing routes this popup's dismissal to OnViewDismiss.
                    popup.SubscribeToViewEvents(this);

                    popup.Show();
                    _currentBoostPopup.StartUpdateCoroutine();
                });
            }
        }

        /// <summary>
        /// Bounds-checked lookup by position in _boostViews; -1 or any out-of-range index gives
        /// null.
        /// </summary>
        IBoostView GetBoostView(int index)
        {
            if (index > -1 && index < _boostViews.Count)
            {
                return _boostViews[index];
            }

            return null;
        }

        /// <summary>
        /// Maps the three power-up highlight types to slot indexes 0, 1 and 2, and returns no
        /// filter for other types. The parent canvas's camera converts the slot position to screen
        /// space.
        /// </summary>
        public ITutorialSpotlightFilter SpotlightFilterForType(TutorialHighlightType highlightType)
        {
            Canvas canvas = this.boostsHolder.GetComponentInParent<Canvas>();
            switch (highlightType)
            {
                case TutorialHighlightType.TutorialHighlightTypePowerUp1:
                    return SpotlightFilterForBoostAtIndex(0, canvas.worldCamera);
                case TutorialHighlightType.TutorialHighlightTypePowerUp2:
                    return SpotlightFilterForBoostAtIndex(1, canvas.worldCamera);
                case TutorialHighlightType.TutorialHighlightTypePowerUp3:
                    return SpotlightFilterForBoostAtIndex(2, canvas.worldCamera);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Matches views by their Index rather than their list position, so load order doesn't
        /// matter. Empty slots, and views that aren't PuzzleBoostView, give null.
        /// </summary>
        public ITutorialSpotlightFilter SpotlightFilterForBoostAtIndex(int index, Camera camera)
        {
            PuzzleBoostView boostView = null;
            for (int i = 0; i < _boostViews.Count; ++i)
            {
                var iBoostView = _boostViews[i];
                if (iBoostView.Index == index)
                {
                    boostView = iBoostView as PuzzleBoostView;
                    break;
                }
            }

            if (boostView == null)
            {
                return null;
            }

            RectTransform rt = boostView.transform as RectTransform;

            Vector2 position = RectTransformUtility.WorldToScreenPoint(camera, rt.position);

            // The ellipse filter is centred on the slot's screen position.
            TutorialSpotlightFilterEllipse filter = new TutorialSpotlightFilterEllipse(50.0f, 50.0f, 40.0f, 40.0f, position);

            return filter;
        }
    }
}
