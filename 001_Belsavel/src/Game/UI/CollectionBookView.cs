/*
 * Shows the collection book as horizontally scrolling pages, one page of 12 baby slots per world,
 * plus a bottom panel that describes a selected baby or quest. Configure builds the world order:
 * it drops limited-time worlds with no acquired baby, then sorts with CompareWorldIds. It then
 * fills _allBabies with 12 slots per world, points the CollectionView at this object and, a frame
 * later, scrolls to the requested world. Setting the page syncs the scroll and the arrow buttons.
 * Setting the world plays reveal animations for new babies on the current page, reports them
 * through the controller and refreshes the collect-all challenge. While reveals are pending, the
 * arrow buttons are disabled and cell selection and quest taps are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Quests;
using Belsavel.Puzzle;
using Belsavel.UI;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Game.Quests;

namespace Belsavel.Game.UI
{
    /// <summary>
    /// Input for Configure: the owning controller and the world to open on; if that world is not in
    /// the sorted list, the first world is shown.
    /// </summary>
    public class CollectionBookViewConfig
    {
        public CollectionBookController controller;
        public int worldId;
    }

    public class CollectionBookView : MonoBehaviour, IConfigurable<CollectionBookViewConfig>, ICollectionElementDataProvider<MetaBabyMessage>,
        ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        private const int ROWS_COUNT = 4;
        private const int COLUMNS_COUNT = 3;
        /// <summary>
        /// Each world takes exactly PAGE_SIZE slots in _allBabies, so page p covers indices p*12 to
        /// p*12+11; babies past the twelfth in a world get no slot.
        /// </summary>
        private const int PAGE_SIZE = 12;
        /// <summary>
        /// The two arrays are inverse permutations of 0..11. Reading slot i as column i/4 and row
        /// i%4, slot i holds the world's baby number row*3+column: slot 1 (column 0, row 1) holds
        /// baby 3, and slot 4 (column 1, row 0) holds baby 1. _columnsToRows maps the other way,
        /// from baby number to slot, so baby 3 maps to slot 1.
        /// </summary>
        private int[] _columnsToRows = new int[]{0, 4, 8, 1, 5, 9, 2, 6, 10, 3, 7, 11};
        private int[] _rowsToColumns = new int[]{0, 3, 6, 9, 1, 4, 7, 10, 2, 5, 8, 11};

        [SerializeField] private ScrollRectStep _scrollRect;
        [SerializeField] private CollectionView _collectionView;

		[SerializeField] private GameObject _selectedItemView;
        [SerializeField] private FontController _selectedItemText;
        [SerializeField] private FontController _selectedWorldName;
        [SerializeField] private Image _selectedItemImage;
		[SerializeField] private Image _selectedItemLockedImage;
		[SerializeField] private Image _selectedItemLock;
		[SerializeField] private Image _goButton;
		[SerializeField] private FontController _goButtonText;

		[SerializeField] private GameObject _collectAllChallengeView;
		[SerializeField] private FontController _collectAllChallengeRewardText;

        [SerializeField] private Button _previousButton;
        [SerializeField] private Button _nextButton;

        /// <summary>
        /// One entry per slot, with world pages in _sortedWorldIds order; padding slots hold null.
        /// </summary>
        private List<MetaBabyMessage> _allBabies = new List<MetaBabyMessage>();
        private int _numberOfPages;
        /// <summary>
        /// Counts reveals that were started or are still pending; while it is above zero, cell
        /// selection and quest taps are ignored and AnimationUpdateCheck keeps the buttons
        /// disabled.
        /// </summary>
        private int _numberOfReveals;
        /// <summary>
        /// Spacing in seconds between reveals on a page: the first new baby waits 0.64, the second
        /// 1.28, and so on.
        /// </summary>
        private const float REVEAL_DELAY = 0.64f;
        private float _currentRevealDelay = REVEAL_DELAY; // initial delay until the first reveal starts so that the collection view looks nice
        private Dictionary<int, float> _newBabiesRevealDelays = new Dictionary<int, float>(); // babyId -> revealDelay
        /// <summary>
        /// Maps page index to world id; built in Configure, and RefreshBabies shortens it for
        /// worlds that have no baby list.
        /// </summary>
        private List<int> _sortedWorldIds;

        /// <summary>
        /// The quest the Go button acts on; 0 means no quest, and OnQuestTapped ignores it.
        /// </summary>
        private int _selectedItemQuestId;
        public CollectionBookController _controller;

        /// <summary>
        /// Filled lazily by QuestToUnlockBabyId from the active quests.
        /// </summary>
        private Dictionary<int, Quest> _babyIdToQuest = new Dictionary<int, Quest>();

        private int _worldId;
        public int WorldId
        {
            get
            {
                return _worldId;
            }

            set
            {
                // Only a real change reruns the page work; _worldId starts at 0, so the first
                // assignment from ScrollToWorld runs it for any nonzero id.
                if (_worldId != value)
                {
                    _worldId = value;
                    _selectedWorldName.text = Worlds.Instance.NameForWorldId(_worldId);
                    // reset reveal delay
                    _currentRevealDelay = REVEAL_DELAY;
                    _numberOfReveals = 0;
                    // UpdateBabiesShown reads PageIndex, so every caller sets the page before the
                    // world; the babies it finds are reported through the controller right after.
                    UpdateBabiesShown();

                    _controller.HandleNewBabiesShown();

                    RefreshQuest();
                }
            }
        }

        private int _pageIndex;
        public int PageIndex
        {
            get
            {
                return _pageIndex;
            }

            set
            {
                // Out-of-range or unchanged values are ignored, so PageIndex++ on the last page
                // does nothing, and with zero pages no value is accepted.
                if (_pageIndex != value && value >= 0 && value < _numberOfPages)
                {
                    _pageIndex = value;

                    // Set page buttons active / inactive
                    _previousButton.gameObject.SetActive(_pageIndex > 0);
                    _nextButton.gameObject.SetActive(_pageIndex < _numberOfPages - 1);

                    // Update scroll - in case the page is not updated through scroll (say at module startup)
                    int expectedPageIndex = (int)System.Math.Round(_scrollRect.horizontalNormalizedPosition * (_numberOfPages - 1));
                    // The scroll position maps linearly onto pages: with 5 pages, position 0.5
                    // gives Round(0.5*4) = 2. The scroll only moves when it does not already show
                    // the page, so a page change that came from scrolling leaves the scroll where
                    // it is.
                    if (expectedPageIndex != _pageIndex && _numberOfPages > 1)
                    {
                        _scrollRect.horizontalNormalizedPosition = (float)_pageIndex / (float)(_numberOfPages - 1);
                    }
                }
            }
        }

        private IEnumerator ScrollToWorld(int worldId)
        {
        	// wait before the _numberOfPages has actually been computed to populate _sortedWorldIds
        	yield return null;

            // Gives -1 when the requested world was filtered out or is unknown.
            int pageIndex = _sortedWorldIds.IndexOf(worldId);
            if (pageIndex != -1)
            {
                PageIndex = pageIndex;
                // The position is set here as well because the PageIndex setter skips everything
                // when the page is unchanged, for example when opening on page 0; with one page
                // the position is 0.
                _scrollRect.horizontalNormalizedPosition = _numberOfPages > 1 ? (float)PageIndex / (float)(_numberOfPages - 1) : 0f;
                WorldId = worldId;
            }
            // the requested world was not found, show the first one instead
            else
            {
                // The fallback world is assigned without changing the current page.
                WorldId = _sortedWorldIds[0];
            }
        }

        private void Awake()
        {
            // Don't allow interaction while the collection view is populated initially
            _nextButton.interactable = false;
            _previousButton.interactable = false;
        }

        public void Configure(CollectionBookViewConfig config)
        {
            // Allow interacting with buttons
            _nextButton.interactable = true;
            _previousButton.interactable = true;

            // Clear out an bottom item info from new UI game
            _selectedItemView.SetActive(false);
            // Fills the bottom panel with the first visible quest, if the player's level allows
            // quests.
            SetupDefaultQuest();

            _controller = config.controller;
            _sortedWorldIds = Worlds.Instance.SortedWorldIds();

            // Remove lte worlds not acquired
            for (int index = _sortedWorldIds.Count - 1; index >= 0; index--)
            {
                // Walking backwards keeps the remaining indices valid after RemoveAt; the
                // special-region world is kept even when none of its babies is acquired.
                var worldId = _sortedWorldIds[index];
                if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(worldId) && worldId != AppLimitedTimeEventUtil.SpecialRegionNumber())
                {
                    // Check to see if they acquired a baby in this lte world. If not, remove the world.
                    bool hasAcquiredBaby = false;
                    var babiesForWorld = Babies.Instance.BabiesForWorld(worldId);
                    for (int i = 0; i < babiesForWorld.Count; i++)
                    {
                        if (BabyManager.Instance.IsBabyAcquired(babiesForWorld[i].id))
                        {
                            hasAcquiredBaby = true;
                            break;
                        }
                    }

                    // Remove world from sorted list
                    if (!hasAcquiredBaby)
                    {
                        _sortedWorldIds.RemoveAt(index);
                    }
                }
            }

            // Sorting happens after filtering, and RefreshBabies lays out pages in this order.
            _sortedWorldIds.Sort(CompareWorldIds);

            // RefreshBabies may drop worlds that have no baby list, so the page count is taken
            // afterwards.
            RefreshBabies();
            _numberOfPages = _sortedWorldIds.Count;

            SetupCollection();
            StartCoroutine(ScrollToWorld(config.worldId));
        }

        /// <summary>
        /// Coming-soon worlds go after all others. A limited-time world compared with a normal
        /// world b goes before b when b is beyond the furthest world in play, and after it
        /// otherwise, so event worlds sit between reached and unreached worlds. Among event worlds
        /// the special region goes last, and everything else is ordered by ascending id. With world
        /// 3 as the furthest in play, an event world sorts after world 2 and before world 5.
        /// </summary>
        public int CompareWorldIds(int a, int b)
        {
            // The furthest level played in normal worlds, capped at the highest level id any world
            // has, decides which world counts as reached; it is recomputed on every comparison.
            int maxHighestLevelInPlay = Math.Min(PuzzleLevelDataDictionary.Instance.FurthestLevelInNormalWorld(
                PuzzleLevelProgressDictionary.Instance), Worlds.Instance.HighestLevelIdInWorlds());
            int maxWorldIdInPlay = Worlds.Instance.WorldIdForLevelId(maxHighestLevelInPlay);

            // FUTURE WORLD
            if (Worlds.IsComingSoonWorld(a) && !Worlds.IsComingSoonWorld(b))
            {
                return 1;
            }

            if (!Worlds.IsComingSoonWorld(a) && Worlds.IsComingSoonWorld(b))
            {
                return -1;
            }

            // LIMITED TIME EVENT WORLDS
            // if a IS a limited time world but b IS NOT
            if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(a) && !AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(b))
            {
                // keep going in the same direction so that the collection view isnt confusing
                if (maxWorldIdInPlay < b)
                {
                    return -1;
                }

                return 1;
            }

            // if b IS a limited time world but a IS NOT
            if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(b) && !AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(a))
            {
                // keep going in the same direction
                if (maxWorldIdInPlay < a)
                {
                    return 1;
                }

                return -1;
            }

            // both a and b are limitedtimevent worlds
            if (AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(a) && AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(b))
            {
                if (a == AppLimitedTimeEventUtil.SpecialRegionNumber())
                {
                    return 1;
                }

                if (b == AppLimitedTimeEventUtil.SpecialRegionNumber())
                {
                    return -1;
                }
            }

            if (a < b)
            {
                return -1;
            }

            return 1;
        }

#region ICollectionViewDataProvider

        /// <summary>
        /// The collection view gets one element per slot, padding included, so every page keeps a
        /// fixed stride of 12.
        /// </summary>
        public int GetElementsCount()
        {
            return _allBabies.Count;
        }

        public string GetElementName(int index)
        {
            return "CollectionAnimalCell";
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        public Belsavel.UI.Size GetElementSize(int index)
        {
            // Every slot is a fixed 150 by 150, and both flexible sizes are 0, so slots never
            // grow.
            return new Belsavel.UI.Size(150f, 150f);
        }

        public Belsavel.UI.Size GetElementMinSize(int index)
        {
            return new Belsavel.UI.Size(150f, 150f);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        /// <summary>
        /// Returns null for padding slots and for indices past the end.
        /// </summary>
        public MetaBabyMessage GetElementData(int index)
        {
            if (index < _allBabies.Count)
            {
                return _allBabies[index];
            }

            return null;
        }

        public void OnSetupElement(Belsavel.UI.ICollectionViewElement element)
        {
            CollectionAnimalCell animalCell = element as CollectionAnimalCell;
            if (animalCell == null)
            {
                return;
            }

            // The cell is cleaned before it is reused; padding slots stay cleaned and
            // unconfigured.
            animalCell.Cleanup();
            int index = animalCell.Index;

            MetaBabyMessage babyMessage = GetElementData(index);
            if (babyMessage == null)
            {
                return;
            }

            int babyId = babyMessage.id;

            // update the cell visually, in case it is visible this frame
            bool isOnActivePage = index >= PageIndex * PAGE_SIZE && index < (PageIndex + 1) * PAGE_SIZE;
            // A slot is on the active page when its index falls in that page's 12-slot range; with
            // PageIndex 1 that is indices 12 to 23.
            float revealDelay = 0f;
            // A baby with no stored delay, or one already revealed (stored as 0), is set up with
            // delay 0 and shows without a bush if it is acquired.
            _newBabiesRevealDelays.TryGetValue(babyId, out revealDelay);
            SetUpCell(babyMessage, animalCell, index, revealDelay);

            // Off-page cells keep their stored delay, so their reveal plays when they are set up
            // again while on the current page.
            if (isOnActivePage && revealDelay > 0f)
            {
                RevealCell(animalCell, babyId, revealDelay);
                StartCoroutine(AnimationUpdateCheck());
            }
        }

        public void OnCleanupElement(Belsavel.UI.ICollectionViewElement element)
        {
            CollectionAnimalCell animalCell = element as CollectionAnimalCell;
            if (animalCell != null)
            {
                animalCell.Cleanup();
            }
        }
#endregion

#region Babies
        private void RefreshBabies()
        {
            _allBabies.Clear();

            // Worlds are walked from last to first, and each page is inserted at indices 0 to 11,
            // which pushes the pages inserted earlier back. The finished list has the first sorted
            // world at 0..11, the second at 12..23, and so on. Walking backwards also keeps
            // indices valid when a world with no baby list is removed.
            for (int pageIndex = _sortedWorldIds.Count - 1; pageIndex >= 0; pageIndex--)
            {
                int worldId = _sortedWorldIds[pageIndex];
                List<MetaBabyMessage> babiesForWorld = Babies.Instance.BabiesForWorld(worldId);

                if (babiesForWorld != null)
                {
                    for(int i=0; i < PAGE_SIZE; i++)
                    {
                        // Slot i takes baby _rowsToColumns[i]; for a world with 7 babies, the
                        // slots whose mapped number is below 7 are filled and the other 5 get
                        // null.
                        if(_rowsToColumns[i] < babiesForWorld.Count)
                        {
                            _allBabies.Insert(i, babiesForWorld[_rowsToColumns[i]]);
                        }
                        else
                        {
                            _allBabies.Insert(i, null);
                        }
                    }
                }
                else
                {
                    _sortedWorldIds.RemoveAt(pageIndex);
                }
            }
        }

        public void UpdateBabiesShown()
        {
            // Delays build up from 0 across the page, so the first new baby reveals after 0.64
            // seconds and the third after 1.92.
            _currentRevealDelay = 0;
            int covereredPageIndex = PageIndex * PAGE_SIZE;
            for (int i = 0; i < PAGE_SIZE; i++)
            {
                // Visiting i in order and mapping it through _columnsToRows walks the babies by
                // number, so delays follow baby order rather than slot order.
                int currentIndex = covereredPageIndex +  _columnsToRows[i];
                if (currentIndex >= _allBabies.Count || _allBabies[currentIndex] == null)
                {
                    continue;
                }

                int babyId = _allBabies[currentIndex].id;
                var userBaby = BabyManager.Instance.UserBabyForBabyId(babyId);

                // A baby counts as new if BabyManager reports it as new or it is in the cached
                // acquired set.
                bool isNewBaby = BabyManager.Instance.IsBabyNew(userBaby) || BabyManager.Instance.cachedAcquiredBabies.Contains(babyId);
                if (isNewBaby)
                {
                    _controller.newBabiesShown.Add(babyId);

                    _currentRevealDelay += REVEAL_DELAY;

                    // The element is looked up by slot index among the container's children. If
                    // that child has a CollectionAnimalCell, the reveal starts now; otherwise the
                    // delay is stored for OnSetupElement to start once the cell is set up.
                    var cell = _collectionView.elementsContainer.GetChild(currentIndex);
                    if (cell != null)
                    {
                        CollectionAnimalCell animalCell = cell.GetComponent<CollectionAnimalCell>();
                        if (animalCell != null)
                        {
                            RevealCell(animalCell, babyId, _currentRevealDelay);
                        }
                        else
                        {
                            _newBabiesRevealDelays[babyId] = _currentRevealDelay;
                        }
                    }
                }
            }

            // Runs even when no baby was new; with _numberOfReveals at 0, it re-enables the
            // buttons at once.
            StartCoroutine(AnimationUpdateCheck());
        }

        public void SetupCollection()
        {
            // The provider and the callback subscriber are assigned before ReloadData so that the
            // reload calls back into this object.
            _collectionView.DataProvider = this;
            _collectionView.ElementCallbackSubscriber = this;
            _collectionView.ReloadData();

            // One scroll step per page; every scroll change goes through OnScrollValueChanged.
            _scrollRect.numberOfHorizontalSteps = _numberOfPages;
            _scrollRect.onValueChanged.AddListener((_) =>
            {
                OnScrollValueChanged();
            });
        }

        public void RefreshQuest()
        {
            // The challenge panel shows the reward of the current world's collect-all quest, and
            // it is hidden when there is none.
            IQuest collectQuest = AppQuestUtils.CollectAllBabiesQuestForWorld(WorldId);
            Quest quest = collectQuest as Quest;
            if(quest != null)
            {
                _collectAllChallengeView.SetActive(true);
                _collectAllChallengeRewardText.text = quest.FavorPoints.ToString();
            }
            else
            {
                _collectAllChallengeView.SetActive(false);
            }
        }

        public void SetUpCell(MetaBabyMessage babyMessage, CollectionAnimalCell animalCell, int index, float revealDelay)
        {
            var imageName = string.Format("{0}.png", babyMessage.texturePrefix);
            var hasAcquired = BabyManager.Instance.IsBabyAcquired(babyMessage.id);
            // A bush covers babies not yet acquired and new ones still waiting for their reveal.
            bool shouldShowBush = !hasAcquired || revealDelay > 0f;
            bool unlockedByQuest = QuestToUnlockBabyId(babyMessage.id) != null;

            var config = new CollectionAnimalCellConfig();
            config.shouldShowBush = shouldShowBush;
            config.unlockedByQuest = unlockedByQuest;
            config.bookView = this;
            config.collectionIndex = index;
            config.imageName = imageName;
            animalCell.Configure(config);
        }

        private void RevealCell(CollectionAnimalCell animalCell, int babyId, float revealDelay)
        {
            // The reveal coroutine runs on the cell itself. Writing 0 marks the baby as revealed,
            // so later setups don't replay it and it no longer counts as an active animation.
            animalCell.StartCoroutine(animalCell.Reveal(revealDelay));
            _numberOfReveals++;
            _newBabiesRevealDelays[babyId] = 0;
        }

        private void SetButtonsEnabled(bool enabled)
        {
            _nextButton.interactable = enabled;
            _previousButton.interactable = enabled;
            // Also toggles the dialog header through the controller.
            _controller.SetHeaderActiveState(enabled);
        }

        private IEnumerator AnimationUpdateCheck()
        {
            // Efficiency concerns
            SetButtonsEnabled(false);

            // Polls every half second. After the first poll, _numberOfReveals counts only stored
            // delays still above 0, that is, new babies whose cells have not started their reveal;
            // the buttons come back once none remain, and after any reveal they stay off for at
            // least 0.5 seconds.
            while(_numberOfReveals > 0)
            {
                _numberOfReveals = GetNumberOfActiveAnimations();
                yield return new WaitForSeconds(0.5f);
            }

            // Return to normal interaction
            SetButtonsEnabled(true);
        }

        private int GetNumberOfActiveAnimations()
        {
            int total = 0;

            var i = _newBabiesRevealDelays.GetEnumerator();

            while(i.MoveNext())
            {
                if(i.Current.Value > 0)
                {
                    total++;
                }
            }

            return total;
        }
#endregion

#region Quests - default bottom area stuff
        // Used to show default bottom area stuff
        private void SetupDefaultQuest()
        {
            // Below the quest level, the panel stays as Configure left it, which is hidden.
            if (GameContextModel<Belsavel.Core.GameContext.IUserInfoMessage, UserInfo>.Instance.Level < AppConstants.Instance.MinLevelForQuests)
            {
                return;
            }

            List<IQuest> questList = VisibleQuestList.Instance.QuestList;
            if (questList.Count > 0)
            {
				_selectedItemView.SetActive(true);
                // Only the first visible quest is shown.
                Quest quest = questList[0] as Quest;
                var questMessage = quest.GetData();

                var displayedDescription = questMessage.title;

                _selectedItemText.text = displayedDescription;
				_selectedItemLockedImage.gameObject.SetActive(false);
				_selectedItemLock.gameObject.SetActive(false);
				_goButton.gameObject.SetActive(true);

                // Reset so that Go does nothing unless a cross-promo quest, or an unlocking quest
                // found in SetupBottomAreaForBabies, sets an id.
                _selectedItemQuestId = 0;

                string crossPromoIconURL = null;

                if (quest.IsCrossPromoQuest)
                {
                    crossPromoIconURL = LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(questMessage.icon);
                    _selectedItemImage.AsyncLoadSpriteFromURL(crossPromoIconURL);
                    _goButtonText.text = AppStrings.Instance.StringForKey("COLLECTION:BUTTON:INSTALL");
                    _selectedItemQuestId = quest.Id;
                }
                else
                {
                    // For other quests the panel describes the baby the quest rewards; if no baby
                    // matches, the title set above stays.
                    var itemMessage = Babies.Instance.BabyForBabyId(quest.ItemId);
                    SetupBottomAreaForBabies(itemMessage);
                }
            }
            else
            {
                _selectedItemView.SetActive(false);
            }
        }
#endregion

#region SelectCell
        public void SelectCell(int index)
        {
            // Taps are ignored during reveals and for out-of-range indices; padding slots pass
            // this check, but SetupBottomAreaForBabies stops on their null entry.
            if (index < 0 || index >= _allBabies.Count || _numberOfReveals > 0)
            {
                return;
            }
            SetupBottomAreaForBabies(_allBabies[index]);
        }

        private void SetupBottomAreaForBabies(MetaBabyMessage selectedBabyMessage)
        {
            if (selectedBabyMessage == null)
            {
                return;
            }

            _selectedItemView.SetActive(true);
            UserBabyMessage selectedUserBaby = OwnedBabies.Instance.UserBabyForBabyId(selectedBabyMessage.id);
            var isAcquired = (selectedUserBaby != null);

            _selectedItemImage.AsyncLoadSprite(string.Format("{0}.png", selectedBabyMessage.texturePrefix));
            // The slide-in animation replays on every selection.
            _selectedItemView.GetComponentInChildren<Animator>().SetTrigger("SlideInNew");

            _selectedItemQuestId = 0;
			_selectedItemLock.gameObject.SetActive(false);
            // An acquired baby shows its acquired text with no Go button. A locked baby with an
            // unlocking quest shows the quest title and progress, a lock icon and a Go button
            // bound to that quest. A locked baby without one hides Go and shows its unlocked text
            // or a localized fallback.
            if (isAcquired)
            {
            	_selectedItemLockedImage.gameObject.SetActive(false);
            	_goButton.gameObject.SetActive(false);
                if (selectedBabyMessage.properties != null)
                {
                    _selectedItemText.text = selectedBabyMessage.properties.acquiredText;
                }
            }
            else
            {
            	_selectedItemLockedImage.gameObject.SetActive(true);
            	_goButton.gameObject.SetActive(true);
            	_goButtonText.text = AppStrings.Instance.StringForKey("COLLECTION:BUTTON:GO");

                Quest quest = QuestToUnlockBabyId(selectedBabyMessage.id);
                if (quest != null)
                {
                	string progressString = AppQuestUtils.ProgressStringForCollectionBookQuest(quest.Id);
                	var displayedDescription = string.IsNullOrEmpty(progressString) ? quest.Title : string.Format("{0} ({1})", quest.Title, progressString);
                    _selectedItemText.text = displayedDescription;
                    _selectedItemQuestId = quest.Id;
					_selectedItemLock.gameObject.SetActive(true);
                }
                else // There are not any quests to unlock this baby, just display defaults.
                {
                	_goButton.gameObject.SetActive(false);
                    if (selectedBabyMessage.properties != null)
                    {
                        _selectedItemText.text = selectedBabyMessage.properties.unlockedText;
                    }
                    else
                    {
                        _selectedItemText.text = AppStrings.Instance.StringForKey("COLLECTION:WORLD_LOCKED_BABY_LOCKED_DESCRIPTION");
                    }
                }
            }
        }
#endregion

#region Arrows & Paging & TapQuest

        private void OnScrollValueChanged()
        {
            // Converts position to page; with 4 pages, 0.7 becomes Round(2.1) = 2, and the world
            // follows the page that was accepted.
            int expectedPageIndex = (int)System.Math.Round(_scrollRect.horizontalNormalizedPosition * (_numberOfPages - 1));

            PageIndex = expectedPageIndex;

            WorldId = _sortedWorldIds[PageIndex];
        }

        public void OnRightArrowTapped()
        {
            // On the last page the increment is ignored, and the unchanged page's world is
            // assigned again, which does nothing when it is already current.
            PageIndex++;

            WorldId = _sortedWorldIds[PageIndex];
        }

        public void OnLeftArrowTapped()
        {
            PageIndex--;

            WorldId = _sortedWorldIds[PageIndex];
        }

        // Called from view to handle tapping on the bottom quest
        public void OnQuestTapped()
        {
            // Without a quest id, or while reveals are pending, taps do nothing.
            if (_selectedItemQuestId == 0 || _numberOfReveals > 0)
            {
                return;
            }

            IQuest quest = QuestManager.Instance.LoadQuestById(_selectedItemQuestId);

            // Cross-promo quests run their action instead of navigating.
            if (quest.IsCrossPromoQuest)
            {
                AppQuestUtils.TriggerCrossPromoAction(quest);
                return;
            }

            // Navigation prefers the quest's level and falls back to its world; when neither is
            // positive, nothing happens.
            int levelId = AppQuestUtils.LevelForQuest(_selectedItemQuestId, true);

            if (levelId > 0)
            {
                _controller.GoToLevel(levelId);
            }
            else
            {
                int worldId = AppQuestUtils.WorldForQuest(_selectedItemQuestId);

                if (worldId > 0)
                {
                    _controller.GoToWorld(worldId);
                }
            }
        }
#endregion

#region QuestSelection
        Quest QuestToUnlockBabyId(int babyId)
        {
            // Built on the first call from the active quests that have an item id; if none have
            // one, the map stays empty and is rebuilt on the next call. Unknown ids return null.
            if(_babyIdToQuest.IsEmpty())
            {
                var activeQuests = QuestManager.Instance.GetActiveQuests();
                using (var activeQuestsEnumerator = activeQuests.GetEnumerator())
                {
                    while (activeQuestsEnumerator.MoveNext())
                    {
                        var entry = activeQuestsEnumerator.Current;
                        var quest = entry.Value as Quest;
                        if (quest.ItemId > 0)
                        {
                            _babyIdToQuest.Add(quest.ItemId, quest);
                        }
                    }
                }
            }
            return _babyIdToQuest.GetValueOrDefault(babyId);
        }
#endregion
    }
}
