/*
 * Edits the tile queue of the entrance node that is currently selected in EditorBoardController.
 * On enable it finds or creates that node's queue in the edited level, resets the inputs and
 * blocks board editing until the panel is disabled. The user picks a tile template from swatches
 * built in Start. OnTileAddDown then either adds a tile built from that template or repeats the
 * tail of the queue, and UpdateSelected also calls it while a touch is held. The class is its own
 * CollectionView data provider and element callback subscriber, so each change to the queue is
 * followed by ReloadData to redraw the list of queued tiles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.InputHandling;
using Belsavel.Game;

namespace Belsavel.GameEditor
{
    /// <summary>
    /// Handles interaction for adding Tiles to an Entrance Tile queue.
    /// </summary>
    public class LevelEditorQueueUIController : MonoBehaviour, ICollectionElementDataProvider<AppTileMessage>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        public Text headerText;
        [SerializeField]
        private GridLayoutGroup _tileQueueLayout;
        [SerializeField]
        private CollectionView _tileQueueCollectionView;
        [SerializeField]
        private GameObject _tileQueueTypeContent;
        [SerializeField]
        private Text _valueLabel;
        [SerializeField]
        private InputField _valueInputField;
        [SerializeField]
        private InputField _repeatInputField;
        [SerializeField]
        private Button _addButton;
        [SerializeField]
        private Image _tileTypeImage;

        /// <summary>
        /// Built from the chosen swatch's message and holds any edited breakable count. Null means
        /// nothing is selected, and OnTileAddDown then does nothing.
        /// </summary>
        private AppTileMessage _currentAppTileMessage;
        /// <summary>
        /// Queue for the selected node, either found in or added to the edited level's
        /// entranceTileQueues.
        /// </summary>
        private AppEntranceTileQueuesMessage _currentTileQueue;
        /// <summary>
        /// Counts consecutive UpdateSelected calls while a touch is held and sets how often a held
        /// touch adds tiles.
        /// </summary>
        private int _count;

        /// <summary>
        /// Matches on the board controller's nodeX and nodeY. When the node has no queue, a new one
        /// is appended to the level, so opening the panel alone adds an entry for that node.
        /// </summary>
        private void SetupCurrentTileQueue()
        {
            foreach (AppEntranceTileQueuesMessage tileQueue in Singleton<EditorBoardController>.Instance.editedLevel.entranceTileQueues)
            {
                if (tileQueue.x == Singleton<EditorBoardController>.Instance.nodeX
                    && tileQueue.y == Singleton<EditorBoardController>.Instance.nodeY)
                {
                    _currentTileQueue = tileQueue;
                    return;
                }
            }
            _currentTileQueue = new AppEntranceTileQueuesMessage();
            _currentTileQueue.x = Singleton<EditorBoardController>.Instance.nodeX;
            _currentTileQueue.y = Singleton<EditorBoardController>.Instance.nodeY;
            Singleton<EditorBoardController>.Instance.editedLevel.entranceTileQueues.Add(_currentTileQueue);
        }

        private void OnEnable()
        {
            headerText.text = string.Format("Queue Tile Entrance: ({0}, {1})",
                Singleton<EditorBoardController>.Instance.nodeX,
                Singleton<EditorBoardController>.Instance.nodeY);
            SetupCurrentTileQueue();
            Refresh();
            // On the first enable Unity runs OnEnable before Start, so the view has no data
            // provider yet and Start does the first reload instead.
            if (_tileQueueCollectionView != null && _tileQueueCollectionView.DataProvider != null)
            {
                _tileQueueCollectionView.ReloadData();
            }
            // Keeps board input off while the panel is open; OnDisable turns it back on.
            Singleton<EditorBoardController>.Instance.disabled = true;
        }

        private void OnDisable()
        {
            Singleton<EditorBoardController>.Instance.disabled = false;
        }

        private void Start()
        {
            if (_tileQueueCollectionView != null)
            {
                _tileQueueCollectionView.ElementCallbackSubscriber = this;
                _tileQueueCollectionView.DataProvider = this;
                _tileQueueCollectionView.ReloadData();
            }
            // Swatches are built only once, here, while the queue is looked up again on every
            // enable.
            PopulateTileTypes();
        }

        public void UpdateSelected()
        {
            // While the touch is down, this adds on the first call and then on every tenth call.
            // Any other phase resets the counter, so the next press adds at once. A touch held for
            // 25 calls adds three times, at counts 0, 10 and 20.
            TouchPhase phase = TouchInput.Phase;
            switch (phase)
            {
                case TouchPhase.Began:
                case TouchPhase.Moved:
                case TouchPhase.Stationary:
                    if (_count % 10 == 0) {
                        OnTileAddDown();
                    }
                    _count++;
                    break;
                default:
                    _count = 0;
                    break;
            }
        }

        public void Refresh()
        {
            SetupTileQueue();
        }

        public void Clear()
        {
            _currentTileQueue = null;
        }

        #region Main

        /// <summary>
        /// Hides the breakable value controls until a breakable template is picked and resets both
        /// fields to "0", so a reopened panel starts in single-add mode.
        /// </summary>
        private void SetupTileQueue()
        {
            if (_valueLabel != null)
            {
                _valueLabel.gameObject.SetActive(false);
            }
            if (_valueInputField != null)
            {
                _valueInputField.gameObject.SetActive(false);
                _valueInputField.text = "0";
            }
            if (_repeatInputField != null)
            {
                _repeatInputField.text = "0";
            }
        }

        /// <summary>
        /// Shows the value label and field only when the selected template's primary type is
        /// Breakable, the one type that SetInput writes a count for.
        /// </summary>
        private void shouldEnableValue()
        {
            if (_currentAppTileMessage.primary.type == (int)TilePrimaryPropertyType.Breakable)
            {
                _valueLabel.gameObject.SetActive(true);
                _valueInputField.gameObject.SetActive(true);
            }
            else
            {
                _valueLabel.gameObject.SetActive(false);
                _valueInputField.gameObject.SetActive(false);
            }
        }

        public void OnCloseButtonTapped()
        {
            this.gameObject.SetActive(false);
        }

        public void TileQueueDeleteTapped(int index)
        {
            _currentTileQueue.tileDescriptors.RemoveAt(index);
            // Reloading at once sets the remaining items up again at their shifted indices.
            _tileQueueCollectionView.ReloadData();
        }

        public void OnTileAddDown()
        {
            if (_currentAppTileMessage == null)
            {
                return;
            }

            // An empty repeat field counts as 0, which adds one tile built from the selected
            // template.
            int repeatCount = string.IsNullOrEmpty(_repeatInputField.text) ? 0 : Convert.ToInt32(_repeatInputField.text);
            // A repeat count larger than the queue has nothing to repeat, so the call is ignored.
            if (_currentTileQueue.tileDescriptors.Count < repeatCount)
            {
                return;
            }
            if (repeatCount == 0)
            {
                _currentTileQueue.tileDescriptors.Add(new AppTileMessage(_currentAppTileMessage));
            }
            else
            {
                // Appends the last repeatCount entries again, in order. The index uses the growing
                // Count, so each pass moves one step along that block. With queue A, B, C and a
                // count of 2, the first pass reads index 3-2=1 (B) and the second reads 4-2=2 (C),
                // giving A, B, C, B, C. Apart from the null check, the selected template is not
                // used on this path.
                for (int i = 0; i < repeatCount; i++)
                {
                    AppTileMessage tile = new AppTileMessage(_currentTileQueue.tileDescriptors[_currentTileQueue.tileDescriptors.Count - repeatCount]);
                    _currentTileQueue.tileDescriptors.Add(tile);
                }
            }
            _tileQueueCollectionView.ReloadData();
        }

        public void SetInput(InputField input)
        {
            // Writes into the selected message rather than the swatch's template, so the count
            // applies to tiles added after this edit. The text is read from the first Text
            // component found under the field.
            if (input == _valueInputField && _currentAppTileMessage.primary.type == (int)TilePrimaryPropertyType.Breakable)
            {
                _currentAppTileMessage.primary.breakable.count = Convert.ToInt32(input.GetComponentInChildren<Text>().text);
            }
        }
        #endregion

        #region Collection View

        public int GetElementsCount()
        {
            return _currentTileQueue.tileDescriptors.Count;
        }

        public string GetElementName(int index)
        {
            return "LevelEditorQueueUIItem";
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        /// <summary>
        /// Both size methods return the grid's cell size and both flexible sizes are 0, so every
        /// queued item has the same fixed size.
        /// </summary>
        public Size GetElementSize(int index)
        {
            return new Size(_tileQueueLayout.cellSize.x, _tileQueueLayout.cellSize.y);
        }

        public Size GetElementMinSize(int index)
        {
            return new Size(_tileQueueLayout.cellSize.x, _tileQueueLayout.cellSize.y);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        public void OnSetupElement(ICollectionViewElement element)
        {
            // Elements of other types are ignored. A queue item receives this controller and the
            // descriptor at its own index.
            LevelEditorQueueItem item = element as LevelEditorQueueItem;
            if (item == null)
            {
                return;
            }
            int index = item.Index;
            AppTileMessage tileDescriptor = GetElementData(index);
            item.Configure(this);
            item.Setup(tileDescriptor);
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
            LevelEditorQueueItem item = element as LevelEditorQueueItem;
            if (item == null)
            {
                return;
            }
            item.Reset();
        }
        #endregion

        #region ICollectionElementDataProvider implementation
        public AppTileMessage GetElementData(int index)
        {
            return _currentTileQueue.tileDescriptors[index];
        }
        #endregion


        /// <summary>
        /// The first swatch has no image or template and acts as the clear-selection entry; the
        /// rest follow the order of LevelEditUtils.TileQueueMessages.
        /// </summary>
        private void PopulateTileTypes()
        {
            LevelEditUtils.ClearContainer(_tileQueueTypeContent);

            List<AppTileMessage> tileMessages = LevelEditUtils.TileQueueMessages();
            AddTileType(null, null);
            foreach (AppTileMessage tileMessage in tileMessages)
            {
                AddTileType(LevelEditorIngredientName.IngredientNameForAppTileMessage(tileMessage), tileMessage);
            }
        }

        private void AddTileType(string imageName, AppTileMessage appTileMessage)
        {
            // The swatch is created through a callback that captures imageName and appTileMessage,
            // so each button keeps its own template.
            PrefabLoader.InstantiateOnObject(_tileQueueTypeContent, "LevelEditorSwatch", delegate(GameObject loadedObject) {
                Image image = loadedObject.GetComponentInChildren<Image>();
                if (imageName == null)
                {
                    image.sprite = null;
                }
                else
                {
                    image.AsyncLoadSprite(imageName);
                }
                Button button = loadedObject.GetComponentInChildren<Button>();
                button.onClick.AddListener(delegate() {
                    if (imageName != null)
                    {
                        // A new AppTileMessage is built from the swatch's message on each click,
                        // and value edits go to that new message.
                        _currentAppTileMessage = new AppTileMessage(appTileMessage);
                        shouldEnableValue();
                        _tileTypeImage.AsyncLoadSprite(imageName);
                    }
                    else
                    {
                        // The blank swatch clears the selection but leaves the value controls as
                        // they were.
                        _currentAppTileMessage = null;
                        _tileTypeImage.sprite = null;
                    }
                });
            }, string.Empty);
        }
    }
}
