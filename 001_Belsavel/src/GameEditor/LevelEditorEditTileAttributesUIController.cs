/*
 * Drives the level editor's tile-attribute panel: a swatch picker and form for adding one tile
 * type's attributes, plus a list of existing entries backed by the edited level's tile-attribute
 * map. Start registers this object as the list's data provider and element callback subscriber,
 * then builds one swatch per tile type. Choosing a swatch sets the current tile, and the add
 * button builds a new attribute entry from the form and inserts it under that tile. The list reads
 * the map by position, so each method here that changes the map, namely delete, normalize, copy
 * and add, calls ReloadData afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine.UI;
using Belsavel.Game;
using System.Linq;
using System.Globalization;
using UnityEngine.Events;

namespace Belsavel.GameEditor
{
    public class LevelEditorEditTileAttributesUIController : MonoBehaviour, ICollectionElementDataProvider<AppTileMessage>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        [SerializeField]
        GridLayoutGroup _tileAttributesLayout;
        [SerializeField]
        CollectionView _tileAttributesCollectionView;
        [SerializeField]
        GameObject _tileTypeContent;
        [SerializeField]
        InputField _fallProbabilityInputField;
        [SerializeField]
        InputField _fillProbabilityInputField;
        [SerializeField]
        InputField _valueInputField;
        [SerializeField]
        InputField _skipNumberInputField;
        [SerializeField]
        InputField _boardNumberMinInputField;
        [SerializeField]
        InputField _boardNumberMaxInputField;
        [SerializeField]
        InputField _refillIntervalMinInputField;
        [SerializeField]
        InputField _refillIntervalMaxInputField;
        [SerializeField]
        Image _tileTypeImage;
        [SerializeField]
        Button _addButton;

        /// <summary>
        /// Tile chosen from the swatch row; null means nothing is selected, and the add button then
        /// does nothing.
        /// </summary>
        AppTileMessage _currentAppTileMessage = null;


        void OnEnable()
        {
            // DataProvider is only set in Start, and Unity runs OnEnable before Start on first
            // activation, so that first enable skips this reload and Start performs it instead.
            if (_tileAttributesCollectionView != null && _tileAttributesCollectionView.DataProvider != null)
            {
                _tileAttributesCollectionView.ReloadData();
            }
        }

        void Start()
        {
            if (_tileAttributesCollectionView != null)
            {
                _tileAttributesCollectionView.ElementCallbackSubscriber = this;
                _tileAttributesCollectionView.DataProvider = this;
                _tileAttributesCollectionView.ReloadData();
            }
            PopulateTileTypes();
        }

        public void Refresh()
        {
            SetupTileAttribute();
        }

        public void Clear()
        {
           // Finds only active InputFields beneath this object, which can include those inside
           // list rows as well as the add form; all get "0", not the "0.0" float defaults that
           // SetupTileAttribute uses.
           InputField[] objects = GetComponentsInChildren<InputField>();
            foreach (var obj in objects)
            {
                obj.text = "0";
            }
        }

        /// <summary>
        /// Resets the add form to its defaults and drops the tile selection and its preview, so a
        /// later add needs a swatch to be picked again.
        /// </summary>
        void SetupTileAttribute()
        {
            _currentAppTileMessage = null;
            if (_tileTypeImage != null)
                _tileTypeImage.sprite = null;
            if (_fallProbabilityInputField != null)
                _fallProbabilityInputField.text = "0.0";
            if (_fillProbabilityInputField != null)
                _fillProbabilityInputField.text = "0.0";
            if (_valueInputField != null)
                _valueInputField.text = "0";
            if (_skipNumberInputField != null)
                _skipNumberInputField.text = "0";
            if (_boardNumberMinInputField != null)
                _boardNumberMinInputField.text = "0";
            if (_boardNumberMaxInputField != null)
                _boardNumberMaxInputField.text = "0";
            if (_refillIntervalMinInputField != null)
                _refillIntervalMinInputField.text = "0";
            if (_refillIntervalMaxInputField != null)
                _refillIntervalMaxInputField.text = "0";
        }

        /// <summary>
        /// Copies every present form field into the given entry; a missing field leaves that
        /// property at the entry's initial value.
        /// </summary>
        void ConstructTileAttributeMessage(TileAttributeMessage tileAttributeMessage)
        {
            if (_fallProbabilityInputField != null)
                tileAttributeMessage.fallProbability = ParseFloat(_fallProbabilityInputField.text);
            if (_fillProbabilityInputField != null)
                tileAttributeMessage.fillProbability = ParseFloat(_fillProbabilityInputField.text);
            if (_valueInputField != null)
                tileAttributeMessage.obstacleValue = ParseInt(_valueInputField.text);
            if (_skipNumberInputField != null)
                tileAttributeMessage.numberToSkip = ParseInt(_skipNumberInputField.text);
            if (_boardNumberMinInputField != null)
                tileAttributeMessage.numberOnBoardMin = ParseInt(_boardNumberMinInputField.text);
            if (_boardNumberMaxInputField != null)
                tileAttributeMessage.numberOnBoardMax = ParseInt(_boardNumberMaxInputField.text);
            if (_refillIntervalMinInputField != null)
                tileAttributeMessage.refillIntervalMin = ParseInt(_refillIntervalMinInputField.text);
            if (_refillIntervalMaxInputField != null)
                tileAttributeMessage.refillIntervalMax = ParseInt(_refillIntervalMaxInputField.text);
        }

        static float ParseFloat(string text)
        {
            float value;
            // Invariant culture accepts only a dot as the decimal separator, and a failed TryParse
            // leaves value at 0, so "abc" or "0,5" yields 0 rather than an error.
            float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        static int ParseInt(string text)
        {
            int value;
            // Same rule for integers: "7" gives 7, while "7.5" or empty text gives 0.
            int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public void TileAttributeDeleteTapped(AppTileMessage appTileMessage)
        {
            // Removing a key shifts the positions of the keys after it, so the list must reload
            // before any row reads its index again.
            Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data.Remove(appTileMessage);
            _tileAttributesCollectionView.ReloadData();
        }

        /// <summary>
        /// Scales every fall probability so they sum to 1: values 2, 1 and 1 sum to 4 and become
        /// 0.5, 0.25 and 0.25.
        /// </summary>
        public void OnNormalizeTapped()
        {
            var probSum = 0.0f;
            foreach (var kvp in Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data)
            {
                probSum += kvp.Value.fallProbability;
            }
            // A sum of zero, as when every value is 0, would mean dividing by zero, so the values
            // are then left unchanged.
            if (probSum > 0.0f)
            {
                foreach(var kvp in Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data)
                {
                    kvp.Value.fallProbability /= probSum;
                }
            }
            _tileAttributesCollectionView.ReloadData();
        }

        public void OnCopyFallToFillTapped()
        {
            // Overwrites each entry's fill probability with its own fall probability; the previous
            // fill values are lost.
            foreach (var kvp in Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data)
            {
                kvp.Value.fillProbability = kvp.Value.fallProbability;
            }
            _tileAttributesCollectionView.ReloadData();
        }

        #region UI events

        public void OnTileAddTapped()
        {
            // Adding needs a chosen tile and refuses a tile already in the map, so existing
            // entries are never overwritten here; they are changed through their list rows
            // instead.
            if (_currentAppTileMessage == null)
                return;
            if (Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data.ContainsKey(_currentAppTileMessage))
                return;
            
            TileAttributeMessage tileAttributeMessage = new TileAttributeMessage();
            ConstructTileAttributeMessage(tileAttributeMessage);
            Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data.Add(_currentAppTileMessage, tileAttributeMessage);
            _tileAttributesCollectionView.ReloadData();
        }

        #endregion

        #region ICollectionViewDataProvider

        public int GetElementsCount()
        {
            // The row count equals the map size, and GetElementData maps each index to a key from
            // the same map.
            return Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data.Count;
        }

        public string GetElementName(int index)
        {
            return "LevelEditorEditTileAttributesUIItem";
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        public Size GetElementSize(int index)
        {
            // Every row uses the grid layout's cell size as both its preferred and its minimum
            // size, with no flexible growth in either direction.
            return new Size(_tileAttributesLayout.cellSize.x, _tileAttributesLayout.cellSize.y);
        }


        public Size GetElementMinSize(int index)
        {
            return new Size(_tileAttributesLayout.cellSize.x, _tileAttributesLayout.cellSize.y);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        #endregion

        #region ICollectionElementCallbackSubscriber

        public void OnSetupElement(ICollectionViewElement element)
        {
            // Elements of any other type are ignored.
            LevelEditorEditTileAttributesItem item = element as LevelEditorEditTileAttributesItem;
            if (item == null)
                return;
            int index = item.Index;
            AppTileMessage data = GetElementData(index);
            // Configure comes before Setup so the row can report deletes; Setup then loads the
            // entry for the key at this index.
            item.Configure(this);
            item.Setup(data);
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
            LevelEditorEditTileAttributesItem item = element as LevelEditorEditTileAttributesItem;
            if (item == null)
                return;
            item.Reset();
        }

        #endregion

        #region ICollectionElementDataProvider implementation

        public AppTileMessage GetElementData(int index)
        {
            // Builds a fresh key array on every call, so index i is the i-th key in the map's
            // current enumeration order; an index at or past Count throws.
            AppTileMessage[] keys = Singleton<EditorBoardController>.Instance.editedLevel.tileAttributes.data.Keys.ToArray();
            return keys[index];
        }

        #endregion

        void PopulateTileTypes()
        {
            // Empties the container before adding swatches.
            LevelEditUtils.ClearContainer(_tileTypeContent);
            List<AppTileMessage> tileAttributeMessages = LevelEditUtils.TileAttributesMessages();
            // The first swatch has no image and no tile, and choosing it clears the selection.
            AddTileType(null,null);
            foreach(var tileAttributeMessage in tileAttributeMessages)
            {
                AddTileType(LevelEditorIngredientName.IngredientNameForAppTileMessage(tileAttributeMessage), tileAttributeMessage);
            }
        }

        void AddTileType(string imageName, AppTileMessage appTileMessage)
        {
            // The prefab instance arrives through the callback, so the swatch's image and click
            // handler are set only once loading completes.
            PrefabLoader.InstantiateOnObject(_tileTypeContent, "LevelEditorSwatch", (GameObject loadedObject) => {
                Image image = loadedObject.GetComponentInChildren<Image>();
                if(imageName == null)
                {
                    image.sprite = null;
                }
                else
                {
                    image.AsyncLoadSprite(imageName);
                }
                Button button = loadedObject.GetComponentInChildren<Button>();
                // The handler captures this swatch's image name and tile; a click updates the
                // selection and the preview image that OnTileAddTapped relies on.
                button.onClick.AddListener(() => {
                    // The branch tests the image name, not the tile, so only the blank swatch,
                    // whose name is null, clears the selection.
                    if (imageName != null)
                    {
                        _currentAppTileMessage = appTileMessage;
                        _tileTypeImage.AsyncLoadSprite(imageName);
                    }
                    else
                    {
                        _currentAppTileMessage = null;
                        _tileTypeImage.sprite = null;
                    }
                });
            });
        }
    }
}
