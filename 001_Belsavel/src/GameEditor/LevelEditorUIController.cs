/*
 * Top-level controller of the level editor screen, reached as a singleton. Awake instantiates the
 * world browser, edit, queue and warning dialog panels under the same parent and hides them. Start
 * fills five swatch panels whose buttons load a board tool into the EditorBoardController pencil.
 * Button handlers open panels, switch tools, and send revert, save, erase and variant switching
 * through the warning dialog. Revert and variant switching show the dialog only when the level is
 * marked dirty, while saves and erase always show it. Each level keeps up to three local variants
 * as protobuf files under the persistent data path, and PlayerPrefs remembers the last chosen
 * variant.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;

namespace Belsavel.GameEditor
{
    /// <summary>
    /// High level UI Controls for the Level Editor.
    /// </summary>
    public class LevelEditorUIController : Singleton<LevelEditorUIController>
    {
        public GameObject slotsContent;
        public GameObject tilesContent;
        public GameObject propertiesContent;
        public GameObject obstaclesContent;
        public GameObject navigatorContent;

        public Button paintButton;
        public Button eraseButton;
        public Button pickButton;
        public Image sample;

        public Text levelNumberText;
        public Text lastSelectedNode;

        public Toggle localVariant1Toggle;
        public Toggle localVariant2Toggle;
        public Toggle localVariant3Toggle;

        public Text usingLocalVariant;

        public Button navigatorTab;
        public Button slotsTab;
        public Button tilesTab;
        public Button propertiesTab;
        public Button obstaclesTab;

        /// <summary>
        /// Set when the edit or queue panel opens and cleared by revert, save, erase and variant
        /// load. It decides whether revert and variant switching ask for confirmation first.
        /// </summary>
        public bool CurrentLevelDirty {get; set;}
        /// <summary>
        /// Image names for the two extra slot swatches, which are not TileSlot.Type values.
        /// </summary>
        public static readonly string DontFillImage = "dontfill.png";
        public static readonly string DontSpreadImage = "dontspread.png";

        private GameObject _levelWorldBrowserUI;
        private GameObject _levelEditUI;
        private GameObject _tileQueueUI;

        public LevelEditorWarningDialogController warningDialogUI;

        /// <summary>
        /// Built on first access. TileSlot.Type values missing from this map are looked up by
        /// PopulateSlotSwatches through GetValueOrDefault.
        /// </summary>
        private static Dictionary<TileSlot.Type, string> _slotImages;
        public static Dictionary<TileSlot.Type, string> SlotImages
        {
            get
            {
                if (_slotImages == null)
                {
                    _slotImages = new Dictionary<TileSlot.Type, string>();
                    _slotImages.Add(TileSlot.Type.Normal, "normal.png");
                    _slotImages.Add(TileSlot.Type.Blocked, "blocked.png");
                    _slotImages.Add(TileSlot.Type.Hole, "hole.png");
                    _slotImages.Add(TileSlot.Type.Spawn, "spawn.png");
                    _slotImages.Add(TileSlot.Type.Gopher, "gopher.png");
                }
                return _slotImages;
            }
        }

        /// <summary>
        /// Active local variant slot. The toggles and the default give 1 to 3, and the value forms
        /// part of the cache file name.
        /// </summary>
        private int _currentLocalVariant;
        /// <summary>
        /// Variant chosen on a toggle but not yet applied. ToggleLocal commits it, either directly
        /// or after the dialog.
        /// </summary>
        private int _tempLocalVariant;

        /// <summary>
        /// Found in Awake with FindObjectOfType, although the rest of the class also reaches the
        /// board through Singleton&lt;EditorBoardController&gt;.Instance.
        /// </summary>
        private EditorBoardController _editorBoardController;

        #region Main
        void Update()
        {
            // Refreshed every frame so the label follows the board's selected node.
            lastSelectedNode.text = string.Format("Node\n({0}, {1})",
                                                    Singleton<EditorBoardController>.Instance.nodeX,
                                                    Singleton<EditorBoardController>.Instance.nodeY);
        }

        void Awake()
        {
            // Each panel is created through a PrefabLoader callback and hidden as soon as it
            // exists. The handlers that show these panels use the fields the callbacks set.
            PrefabLoader.InstantiateOnObject(this.gameObject.transform.parent.gameObject, "LevelEditorWorldBrowserUI", delegate(GameObject loadedObject) {
                _levelWorldBrowserUI = loadedObject;
                _levelWorldBrowserUI.SetActive(false);
            }, string.Empty);

            PrefabLoader.InstantiateOnObject(this.gameObject.transform.parent.gameObject, "LevelEditorEditUI", delegate(GameObject loadedObject) {
                _levelEditUI = loadedObject;
                _levelEditUI.SetActive(false);
            }, string.Empty);

            PrefabLoader.InstantiateOnObject(this.gameObject.transform.parent.gameObject, "LevelEditorQueueUI", delegate(GameObject loadedObject) {
                _tileQueueUI = loadedObject;
                _tileQueueUI.SetActive(false);
            }, string.Empty);

            PrefabLoader.InstantiateOnObject(this.gameObject.transform.parent.gameObject, "LevelEditorWarningDialogUI", delegate(GameObject loadedObject) {
                warningDialogUI = loadedObject.GetComponent<LevelEditorWarningDialogController>();
                warningDialogUI.gameObject.SetActive(false);
            }, string.Empty);

            _editorBoardController = (EditorBoardController)FindObjectOfType(typeof(EditorBoardController));
            // Gives the board's pencil a reference back to this controller.
            _editorBoardController.pencil.editorUIController = this;
        }

        public void ConfigureLocalVariant()
        {
            // The key is per level, for example "Last Variant Level 12". Without it the level
            // starts on variant 1.
            if(PlayerPrefs.HasKey(String.Format("Last Variant Level {0}", Singleton<EditorBoardController>.Instance.LevelId)))
            {
                _currentLocalVariant = PlayerPrefs.GetInt(String.Format("Last Variant Level {0}", Singleton<EditorBoardController>.Instance.LevelId));
            }
            else
            {
                _currentLocalVariant = 1;
            }
            SetLocalVariantToggle();
        }

        private void SetLocalVariantToggle()
        {
            // Only 1, 2 and 3 have toggles; any other value leaves the toggles unchanged.
            switch (_currentLocalVariant)
            {
                case 1:
                    localVariant1Toggle.isOn = true;
                    break;
                 case 2:
                    localVariant2Toggle.isOn = true;
                     break;
                 case 3:
                    localVariant3Toggle.isOn = true;
                     break;
             }
        }

        void Start()
        {
            // Swatches are built only here. The obstacle set depends on the edited level's type at
            // this moment.
            PopulateSlotSwatches();
            PopulateTileSwatches();
            PopulatePropertySwatches();
            PopulateObstacleSwatches();

            lastSelectedNode.text = "Node\n(0, 0)";
            CurrentLevelDirty = false;
        }

        public void Reset()
        {
            sample.sprite = null;

            // All three tool buttons become clickable again; ToggleToolButtons marks the active
            // tool by leaving its button non-interactable.
            paintButton.interactable = true;
            eraseButton.interactable = true;
            pickButton.interactable = true;
        }

        public void UpdateLevelNumberText()
        {
            levelNumberText.text = "Level " + _editorBoardController.LevelId.ToString();
        }

        #endregion

        #region Button Methods
        public void OnWorldBrowserTapped()
        {
            _levelWorldBrowserUI.SetActive(true);
        }

        public void OnEditTapped()
        {
            _levelEditUI.SetActive(true);
            // Opening the panel counts as an edit even if nothing is changed.
            CurrentLevelDirty = true;
        }

        public void OnQueueTapped()
        {
            _tileQueueUI.SetActive(true);
            CurrentLevelDirty = true;
        }

        /// <summary>
        /// Undo all changes since the last save
        /// </summary>
        public void Revert()
        {
            _editorBoardController.RevertLevel();
            CurrentLevelDirty = false;
        }

        public void OnRevertTapped()
        {
            // With no dialog or no unsaved changes, the revert happens at once; otherwise the
            // dialog is shown with the Revert type.
            if (warningDialogUI != null && CurrentLevelDirty == true)
            {
                warningDialogUI.dialogType = LevelEditorWarningDialogController.EditorDialogType.Revert;
                warningDialogUI.gameObject.SetActive(true);
            }
            else
            {
                Revert();
            }
        }

        public void SaveServer()
        {
            _editorBoardController.ExportLevel();
            // After the export, a dirty level's local variant file is deleted, which also clears
            // the dirty flag. A clean level keeps its local variant.
            if (CurrentLevelDirty == true)
            {
                EraseLocal();
            }
        }

        public void OnSaveServerTapped()
        {
            // Server save, local erase and local save always go through the dialog, with no null
            // or dirty check, unlike revert and variant switching.
            warningDialogUI.dialogType = LevelEditorWarningDialogController.EditorDialogType.ServerSave;
            warningDialogUI.gameObject.SetActive(true);
        }

        public void EraseLocal()
        {
            EraseLocalVariantData();
            CurrentLevelDirty = false;
        }

        public void OnEraseLocalTapped()
        {
            warningDialogUI.dialogType = LevelEditorWarningDialogController.EditorDialogType.LocalErase;
            warningDialogUI.gameObject.SetActive(true);
        }

        public void SaveLocal()
        {
            SaveLocalVariantData();
            CurrentLevelDirty = false;
        }

        public void OnSaveLocalTapped()
        {
            warningDialogUI.dialogType = LevelEditorWarningDialogController.EditorDialogType.LocalSave;
            warningDialogUI.gameObject.SetActive(true);
        }

        public void OnPlayTapped()
        {
            _editorBoardController.PlayLevel();
        }

        public void OnUndoTapped()
        {
            _editorBoardController.Undo();
        }

        public void OnRedoTapped()
        {
            _editorBoardController.Redo();
        }

        #endregion

        #region Local Variant Operations
        private string GetCachePath()
        {
            // For level 12 and variant 2 this gives the persistent data path followed by
            // "/level_12_variant2.pb".
            return Application.persistentDataPath + string.Format("/level_{0}_variant{1}", Singleton<EditorBoardController>.Instance.LevelId, _currentLocalVariant) + ".pb";
        }

        private void EraseLocalVariantData()
        {
            ProtobufCache<AppLevelMessage> cache = new ProtobufCache<AppLevelMessage>(GetCachePath());

            // A ProtobufCacheException from the delete is caught and ignored, and the local
            // variant indicator is hidden either way.
            try
            {
                cache.DeleteCache();
            }
            catch (ProtobufCacheException)
            {
            }

            usingLocalVariant.gameObject.SetActive(false);
        }

        private void SaveLocalVariantData()
        {
            ProtobufCache<AppLevelMessage> cache = new ProtobufCache<AppLevelMessage>(GetCachePath());
            // A ProtobufCacheException from the write is caught and ignored in the same way, and
            // the indicator is then shown.
            try
            {
                cache.WriteToCache(Singleton<EditorBoardController>.Instance.editedLevel);
            }
            catch (ProtobufCacheException)
            {
            }

            usingLocalVariant.gameObject.SetActive(true);
        }

        public void LoadLocalVariantData()
        {
            ProtobufCache<AppLevelMessage> cache = new ProtobufCache<AppLevelMessage>(GetCachePath());
            // A null result leads to a fresh level from SetupForNewLevel instead of the stored
            // variant. Both paths reload the board and leave the level clean.
            AppLevelMessage restoreLevel = cache.ReadFromCache();

            if (restoreLevel != null) //Should be a local copy
            {
                // The stored level replaces editedLevel before Reset and LoadLevel rebuild the
                // board from it.
                Singleton<EditorBoardController>.Instance.editedLevel = restoreLevel;
                Singleton<EditorBoardController>.Instance.Reset();
                Singleton<EditorBoardController>.Instance.LoadLevel();
                usingLocalVariant.gameObject.SetActive(true);
            }
            else
            {
                Singleton<EditorBoardController>.Instance.SetupForNewLevel();
                Singleton<EditorBoardController>.Instance.LoadLevel();
                usingLocalVariant.gameObject.SetActive(false);
            }
            CurrentLevelDirty = false;
        }

        public void ToggleLocal()
        {
            // The pending choice becomes current and is saved for this level before the variant
            // file is loaded.
            _currentLocalVariant = _tempLocalVariant;
            PlayerPrefs.SetInt(String.Format("Last Variant Level {0}", Singleton<EditorBoardController>.Instance.LevelId), _currentLocalVariant);

            LoadLocalVariantData();
        }

        public void OnLocalVariantTapped(Toggle variant)
        {
            // Only a toggle being turned on is handled; turning one off does nothing here.
            if (variant.isOn)
            {
                // A toggle that is none of the three leaves the previous pending value in place.
                if (variant == localVariant1Toggle)
                {
                    _tempLocalVariant = 1;
                }
                else if (variant == localVariant2Toggle)
                {
                    _tempLocalVariant = 2;
                }
                else if (variant == localVariant3Toggle)
                {
                    _tempLocalVariant = 3;
                }

                // With unsaved changes the switch waits for the dialog; otherwise the variant
                // loads at once.
                if (warningDialogUI != null && CurrentLevelDirty == true)
                {
                    warningDialogUI.dialogType = LevelEditorWarningDialogController.EditorDialogType.LocalToggle;
                    warningDialogUI.gameObject.SetActive(true);
                }
                else
                {
                    ToggleLocal();
                }
            }
        }
        #endregion

        #region Swatches
        private void DeactivateSwatchContent()
        {
            // Hides all five swatch panels. The tab handler then shows at most one, and an unknown
            // tab leaves all of them hidden.
            if (slotsContent.activeSelf)
            {
                slotsContent.SetActive(false);
            }
            if (navigatorContent.activeSelf)
            {
                navigatorContent.SetActive(false);
            }
            if (tilesContent.activeSelf)
            {
                tilesContent.SetActive(false);
            }
            if (propertiesContent.activeSelf)
            {
                propertiesContent.SetActive(false);
            }
            if (obstaclesContent.activeSelf)
            {
                obstaclesContent.SetActive(false);
            }
        }

        public void OnSwatchesTabPressed(Button tab)
        {
            DeactivateSwatchContent();

            if (tab == navigatorTab)
            {
                navigatorContent.SetActive(true);
            }
            else if (tab == slotsTab)
            {
                slotsContent.SetActive(true);
            }
            else if(tab == tilesTab)
            {
                tilesContent.SetActive(true);
            }
            else if(tab == propertiesTab)
            {
                propertiesContent.SetActive(true);
            }
            else if (tab == obstaclesTab)
            {
                obstaclesContent.SetActive(true);
            }
        }

        public void ToggleToolButtons(Button button)
        {
            paintButton.interactable = true;
            eraseButton.interactable = true;
            pickButton.interactable = true;

            // The one disabled button marks the current tool.
            button.interactable = false;
        }

        public void OnPaintTapped()
        {
            _editorBoardController.ToolTypeObject = EditorBoardController.ToolType.Pencil;
        }

        public void OnEraseTapped()
        {
            _editorBoardController.ToolTypeObject = EditorBoardController.ToolType.Eraser;
        }

        public void OnPickTapped()
        {
            _editorBoardController.ToolTypeObject = EditorBoardController.ToolType.Picker;
        }

        private void PopulateSlotSwatches()
        {
            LevelEditUtils.ClearContainer(slotsContent);
            // Adds one swatch per TileSlot.Type value in enum order, followed by the don't-fill
            // and don't-spread tools.
            Array tileTypes = Enum.GetValues(typeof(TileSlot.Type));
            foreach (TileSlot.Type tileType in tileTypes) {
                AddSlotSwatch(new BoardToolTileSlotType(tileType), SlotImages.GetValueOrDefault<TileSlot.Type, string>(tileType));
            }

            AddSlotSwatch(new BoardToolTileSlotDontFill(), DontFillImage);
            AddSlotSwatch(new BoardToolTileSlotDontSpread(), DontSpreadImage);
        }

        private void AddSlotSwatch(IBoardTool tool, string imageName)
        {
            AddSwatch(slotsContent, tool, imageName);
        }

        private void PopulateTileSwatches()
        {
            LevelEditUtils.ClearContainer(tilesContent);

            List<AppTileMessage> tileMessages = LevelEditUtils.TileMessages();
            foreach (AppTileMessage tileMessage in tileMessages)
            {
                IBoardTool tool;
                // Only Colored and Special templates get a tool. Any other type is logged and
                // still gets a swatch, with a null tool.
                switch ((TilePrimaryPropertyType)tileMessage.primary.type)
                {
                    case TilePrimaryPropertyType.Colored:
                        tool = new BoardToolTileColoredTile((Tile.Color)tileMessage.primary.colored.color);
                        break;
                    case TilePrimaryPropertyType.Special:
                        tool = new BoardToolTileColoredSpecialTile((Tile.Color)tileMessage.primary.special.tileColor, (SpecialTileType)tileMessage.primary.special.specialType);
                        break;
                    default:
                        Debug.Log("Invalid Tile Swatch");
                        tool = null;
                        break;
                }

                AddTileSwatch(tool, LevelEditorIngredientName.IngredientNameForAppTileMessage(tileMessage));
            }
        }

        private void AddTileSwatch(IBoardTool tool, string imageName)
        {
            AddSwatch(tilesContent, tool, imageName);
        }

        private void PopulatePropertySwatches()
        {
            LevelEditUtils.ClearContainer(propertiesContent);

            // The first property swatch is the eraser, and it has no image.
            IBoardTool propertyTool = new BoardToolTileSlotPropertyEraser();
            AddPropertySwatch(propertyTool, null);

            TileSlotPropertyType[] tilePropertyTypes = new TileSlotPropertyType[] {
                TileSlotPropertyType.Trapped,
                TileSlotPropertyType.WallRight,
                TileSlotPropertyType.WallTop,
                TileSlotPropertyType.Butterfly,
                TileSlotPropertyType.Honey
            };
            foreach (TileSlotPropertyType tilePropertyType in tilePropertyTypes)
            {
                // WallRight and WallTop share the wall tool, told apart by the property type
                // passed in.
                switch (tilePropertyType)
                {
                    case TileSlotPropertyType.WallRight:
                    case TileSlotPropertyType.WallTop:
                        propertyTool = new BoardToolTileSlotPropertyWall(tilePropertyType);
                        break;

                    case TileSlotPropertyType.Honey:
                        propertyTool = new BoardToolTileSlotPropertyHoney();
                        break;
                    case TileSlotPropertyType.Trapped:
                        propertyTool = new BoardToolTileSlotPropertyTrapped();
                        break;
                    case TileSlotPropertyType.Butterfly:
                        propertyTool = new BoardToolTileSlotPropertyButterfly();
                        break;
                    default:
                        Debug.Log("Invalid Property Swatch");
                        propertyTool = null;
                        break;
                }
                AddPropertySwatch(propertyTool, LevelEditorIngredientName.IngredientNameForBasicSlotProperty(tilePropertyType));

            }

            // Adds one plate swatch per PlateType value. The tool gets the enum's integer value
            // plus one, so 0 becomes 1.
            foreach (TileSlotPropertyPlate.PlateType plateType in Enum.GetValues(typeof(TileSlotPropertyPlate.PlateType)))
            {
                AddPropertySwatch(new BoardToolTileSlotPropertyPlate((int)plateType + 1), LevelEditorIngredientName.IngredientImagePlate(plateType));
            }
        }

        private void AddPropertySwatch(IBoardTool tool, string imageName)
        {
            AddSwatch(propertiesContent, tool, imageName);
        }

        private void PopulateObstacleSwatches()
        {
            LevelEditUtils.ClearContainer(obstaclesContent);

            // The obstacle list depends on the edited level's goal type.
            LevelType gameType = Singleton<EditorBoardController>.Instance.editedLevel.goal.levelType;
            List<AppTileMessage> tileMessages = LevelEditUtils.ObstacleMessagesForLevelType(gameType);
            foreach (AppTileMessage tileMessage in tileMessages)
            {
                IBoardTool tool;
                switch ((TilePrimaryPropertyType)tileMessage.primary.type)
                {
                    // The breakable family and Gopher share one tool, which gets the template's
                    // breakable color and its raw primary type.
                    case TilePrimaryPropertyType.SuperBreakable:
                    case TilePrimaryPropertyType.BreakableSpillable:
                    case TilePrimaryPropertyType.BreakableMining:
                    case TilePrimaryPropertyType.BreakableMiningRecipe:
                    case TilePrimaryPropertyType.SuperBreakableMining:
                    case TilePrimaryPropertyType.SuperBreakableMiningRecipe:
                    case TilePrimaryPropertyType.BreakableOrangutan:
                    case TilePrimaryPropertyType.Gopher:
                        tool = new BoardToolTilePropertyBreakable(tileMessage.primary.breakable.color, tileMessage.primary.type);
                        break;
                    case TilePrimaryPropertyType.Alarm:
                        tool = new BoardToolTilePropertyAlarm(tileMessage.primary.alarm.value, tileMessage.primary.alarm.maxValue);
                        break;
                    case TilePrimaryPropertyType.Morph:
                        tool = new BoardToolTilePropertyMorph(tileMessage.primary.morph.color);
                        break;
                    case TilePrimaryPropertyType.Vortex:
                        tool = new BoardToolTilePropertyVortex(tileMessage.primary.vortex.count, tileMessage.primary.vortex.color, tileMessage.primary.vortex.tileSlotPropertyType);
                        break;
                    // Breakable, Spreadable and unlisted types all use BoardToolTileAdd with the
                    // whole template; the unlisted case also logs.
                    case TilePrimaryPropertyType.Breakable:
                        tool = new BoardToolTileAdd(tileMessage);
                        break;
                    case TilePrimaryPropertyType.Spreadable:
                        tool = new BoardToolTileAdd(tileMessage);
                        break;
                    default:
                        tool = new BoardToolTileAdd(tileMessage);
                        Debug.Log("Invalid Obstacle Swatch");
                        break;
                }

                AddObstaclesSwatch(tool, LevelEditorIngredientName.IngredientNameForAppTileMessage(tileMessage));
            }
        }

        private void AddObstaclesSwatch(IBoardTool tool, string imageName)
        {
            AddSwatch(obstaclesContent, tool, imageName);
        }

        private void AddSwatch(GameObject container, IBoardTool tool, string imageName)
        {
            // The callback captures tool and imageName, so each swatch button keeps its own pair.
            PrefabLoader.InstantiateOnObject(container, "LevelEditorSwatch", delegate(GameObject loadedObject) 
            {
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
                    // A click loads the tool into the pencil and shows its image in the sample
                    // preview, or clears the preview when there is no image. It then marks Paint
                    // as the active tool button.
                    _editorBoardController.SetupPencilWithBoardTool(tool);

                    if (imageName == null)
                    {
                        sample.sprite = null;
                    }
                    else
                    {
                        sample.AsyncLoadSprite(imageName);
                    }
                    ToggleToolButtons(paintButton);
                });
            }, string.Empty);
        }
        #endregion
    }
}
