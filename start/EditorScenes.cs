// The level editor's scenes ("EditorScene", and "EditorGameScene" for play-tests) as the project's scene files hold
// them: the objects and components the editor finds, and the editor prefabs it loads by name (Resources prefabs listed
// in the client's asset manifest).
using System;
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.GameEditor;
using Belsavel.UI;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.Start
{
    public static partial class Scenes
    {
        /// <summary>
        /// The editor: its board (set up before the UI reads it), the slots' parent, the camera it paints through,
        /// its UI and level browser, and SavedState, which carries the edited level to the play-test and back.
        /// </summary>
        private static void BuildLevelEditor()
        {
            GameObject board = Root("Board", "Board");
            Root("Slots");
            AppPuzzleBoard puzzleBoard = board.AddComponent<AppPuzzleBoard>();
            puzzleBoard.Width = 9;
            puzzleBoard.MaxBoardHeight = 9;
            puzzleBoard.diggingRope = Child(board, "DiggingRope");
            board.AddComponent<EditorBoardController>();
            if (!SavedState.IsInstantiated())
            {
                GameObject saved = Root("SavedState");
                saved.AddComponent<DontDestroyOnLoad>();
                saved.AddComponent<SavedState>();
            }

            GameObject canvas = Root("MainCanvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<ViewManager>();
            GameObject camera = Root("Main Camera", "MainCamera");
            camera.AddComponent<Camera>().orthographic = true;
            camera.transform.position = new Vector3(0f, 0f, -10f);
            camera.AddComponent<LevelEditorCameraMovement>();

            GameObject ui = Child(canvas, "LevelEditorUI");
            LevelEditorUIController editorUI = SetAll(ui.AddComponent<LevelEditorUIController>());
            LevelEditorLoadUIController browser = SetAll(Child(editorUI.navigatorContent, "LevelEditorLoadUI").AddComponent<LevelEditorLoadUIController>());
            // The level number typed in the browser opens that level once the typing ends.
            InputField levelId = browser.transform.Find("_levelIdInputField").GetComponent<InputField>();
            levelId.onEndEdit.AddListener(text => browser.OnLevelChanged(levelId));
            OnClick(browser, "NewLevelButton", board.GetComponent<EditorBoardController>().CreateNewLevel);
            EditorButtons(editorUI);
        }

        /// <summary>
        /// The editor's buttons: its panels, saves, play-test and history, its tools and swatch tabs, and the local variants'
        /// toggles (a group keeping one on), each passing itself.
        /// </summary>
        private static void EditorButtons(LevelEditorUIController editorUI)
        {
            OnClick(editorUI, "WorldBrowserButton", editorUI.OnWorldBrowserTapped);
            OnClick(editorUI, "EditButton", editorUI.OnEditTapped);
            OnClick(editorUI, "QueueButton", editorUI.OnQueueTapped);
            OnClick(editorUI, "RevertButton", editorUI.OnRevertTapped);
            OnClick(editorUI, "SaveServerButton", editorUI.OnSaveServerTapped);
            OnClick(editorUI, "EraseLocalButton", editorUI.OnEraseLocalTapped);
            OnClick(editorUI, "SaveLocalButton", editorUI.OnSaveLocalTapped);
            OnClick(editorUI, "PlayButton", editorUI.OnPlayTapped);
            OnClick(editorUI, "UndoButton", editorUI.OnUndoTapped);
            OnClick(editorUI, "RedoButton", editorUI.OnRedoTapped);
            OnClick(editorUI, "paintButton", editorUI.OnPaintTapped);
            OnClick(editorUI, "eraseButton", editorUI.OnEraseTapped);
            OnClick(editorUI, "pickButton", editorUI.OnPickTapped);
            // Each tool is also kept off while it is the one chosen; each swatch tab shows its list alone.
            foreach (string tool in new[] { "paintButton", "eraseButton", "pickButton" })
            {
                OnClick(editorUI, tool, editorUI.ToggleToolButtons);
            }
            foreach (string tab in new[] { "navigatorTab", "slotsTab", "tilesTab", "propertiesTab", "obstaclesTab" })
            {
                OnClick(editorUI, tab, editorUI.OnSwatchesTabPressed);
            }
            ToggleGroup variants = editorUI.gameObject.AddComponent<ToggleGroup>();
            foreach (Toggle variant in new[] { editorUI.localVariant1Toggle, editorUI.localVariant2Toggle, editorUI.localVariant3Toggle })
            {
                variant.group = variants;
                UnityEventTools.AddObjectPersistentListener(variant.onValueChanged, editorUI.OnLocalVariantTapped, variant);
            }
        }

        /// <summary>
        /// The game scene with ApplicationController.inLevelEditor, the editor's game controller and won/lost states,
        /// the loader that hands it the edited level, and the button back to the editor.
        /// </summary>
        private static void BuildEditorGame()
        {
            GameObject canvas = Root("MainCanvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<ViewManager>();
            GameObject snapshotter = Child(canvas, "Snapshotter");
            snapshotter.AddComponent<RectTransform>();
            Set(snapshotter.AddComponent<Snapshotter>(), "_excludedCameras", new Camera[0]);
            Root("HUDCanvas").AddComponent<ViewManager>();
            GameObject game = BuildBoard(true);
            game.AddComponent<EditorGameController>().gameStatus = Add<Text>(canvas, "Game Status");

            GameObject application = Root("ApplicationController");
            application.AddComponent<Animator>().runtimeAnimatorController = StateController(typeof(ApplicationStateBehaviour), ApplicationStateBehaviourInit.stateName);
            application.AddComponent<ApplicationController>().inLevelEditor = true;
            EditorGameLoader loader = Root("EditorGameLoader").AddComponent<EditorGameLoader>();
            UnityEventTools.AddPersistentListener(Add<Button>(canvas, "BackToEditorButton").onClick, loader.GoToEditorScene);
        }

        // ---------------------------------------------------------------- the editor's prefabs and images

        /// <summary>
        /// The editor's prefabs (its dialogs saved inactive: the editor shows them when asked) and images (no art), each
        /// a Resources asset listed in the client's asset manifest.
        /// </summary>
        private static void RegisterEditorAssets(AssetMetaInfoDictionaryMessage manifest)
        {
            GameObject swatch = Blank(manifest, "LevelEditor/LevelEditorSwatch");
            Add<Image>(swatch, "Image");
            Add<Button>(swatch, "Button");
            LevelEditorWarningDialogController warning = SetAll(Blank(manifest, "LevelEditor/LevelEditorWarningDialogUI").AddComponent<LevelEditorWarningDialogController>());
            warning.gameObject.SetActive(false);
            OnClick(warning, "CancelButton", warning.OnCancelTapped);
            OnClick(warning, "DoItButton", warning.OnDoItTapped);
            LevelEditorWorldBrowserController worlds = SetAll(Blank(manifest, "LevelEditor/LevelEditorWorldBrowserUI").AddComponent<LevelEditorWorldBrowserController>());
            worlds.gameObject.SetActive(false);
            OnClick(worlds, "_addButton", worlds.OnAddWorldTapped);
            OnClick(worlds, "CloseButton", worlds.OnCloseButtonTapped);
            LevelEditorQueueUIController queue = SetAll(Blank(manifest, "LevelEditor/LevelEditorQueueUI").AddComponent<LevelEditorQueueUIController>());
            queue.gameObject.SetActive(false);
            OnClick(queue, "CloseButton", queue.OnCloseButtonTapped);
            // Its add button adds the selected tile when pressed down (an event trigger's pointer-down).
            EventTrigger.Entry addDown = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            UnityEventTools.AddVoidPersistentListener(addDown.callback, queue.OnTileAddDown);
            queue.transform.Find("_addButton").gameObject.AddComponent<EventTrigger>().triggers.Add(addDown);
            LevelEditorEditUIController edit = SetAll(Blank(manifest, "LevelEditor/LevelEditorEditUI").AddComponent<LevelEditorEditUIController>());
            edit.gameObject.SetActive(false);
            OnClick(edit, "CloseButton", edit.OnCloseButtonTapped);
            edit.propertiesUIController = SetAll(Child(edit.gameObject, "Properties").AddComponent<LevelEditorEditPropertiesUIController>());
            edit.recipesUIController = SetAll(Child(edit.gameObject, "Recipes").AddComponent<LevelEditorEditRecipesUIController>());
            OnClick(edit.recipesUIController, "_addUpdateButton", edit.recipesUIController.OnRecipeAddUpdateTapped);
            RecipeStates(edit.recipesUIController);
            LevelEditorEditTileAttributesUIController attributes = SetAll(Child(edit.gameObject, "Tile Attributes").AddComponent<LevelEditorEditTileAttributesUIController>());
            edit.tileAttributesUIController = attributes;
            OnClick(attributes, "_addButton", attributes.OnTileAddTapped);
            OnClick(attributes, "NormalizeButton", attributes.OnNormalizeTapped);
            OnClick(attributes, "CopyFallToFillButton", attributes.OnCopyFallToFillTapped);
            // The lists' items: a level of the list opens it, a recipe's row selects it (passing its button); a row's delete
            // button deletes it.
            LevelEditorLoadItem level = SetAll(Blank(manifest, "LevelEditor/LevelEditorLoadUIItem", typeof(RectTransform)).AddComponent<LevelEditorLoadItem>());
            OnClick(level, "Button", level.OnTap);
            SetAll(Blank(manifest, "LevelEditor/LevelEditorWorldBrowserUIItem", typeof(RectTransform)).AddComponent<LevelEditorWorldBrowserItem>());
            LevelEditorEditRecipesItem recipe = SetAll(Blank(manifest, "LevelEditor/LevelEditorEditRecipesUIItem", typeof(RectTransform)).AddComponent<LevelEditorEditRecipesItem>());
            OnClick(recipe, "Button", recipe.OnItemTap);
            OnClick(recipe, "DeleteButton", recipe.OnDeleteTap);
            LevelEditorEditTileAttributesItem attribute = SetAll(Blank(manifest, "LevelEditor/LevelEditorEditTileAttributesUIItem", typeof(RectTransform)).AddComponent<LevelEditorEditTileAttributesItem>());
            OnClick(attribute, "DeleteButton", attribute.OnDeleteTap);
            LevelEditorQueueItem tile = SetAll(Blank(manifest, "LevelEditor/LevelEditorQueueUIItem", typeof(RectTransform)).AddComponent<LevelEditorQueueItem>());
            OnClick(tile, "DeleteButton", tile.OnDeleteTap);
            EditorFields(edit.propertiesUIController, queue, attribute);
            // What the swatches paint on the board: a slot kind's mark (loaded from Resources) and the slot properties' meshes.
            foreach (string kind in new[] { "Blocked", "Hole", "Spawn", "GopherEditor", "DontFill", "DontSpread" })
            {
                Resources.CreatePrefab("LevelEditor/SlotPrefabs/" + kind).AddComponent<SpriteRenderer>();
            }
            foreach (string property in new[] { "trapped", "wall", "plate", "honey_bg" })
            {
                GameObject mesh = Child(Blank(manifest, "Prefabs/Puzzle/" + property), "Mesh");
                mesh.AddComponent<MeshFilter>();
                mesh.AddComponent<MeshRenderer>();
            }
            foreach (string image in EditorImages())
            {
                manifest.data[image] = new AssetMetaInfoMessage { assetName = image, assetPath = "LevelEditor/Images/" + image, bundleName = "Resources", bundleLocation = "" };
            }
        }

        /// <summary>
        /// A recipe's state buttons, each made the controller's current one and opening its list of choices (a child of the
        /// recipes panel, hidden until then); a choice is a button of the text the controller reads, giving the button its
        /// text and closing the list.
        /// </summary>
        private static void RecipeStates(LevelEditorEditRecipesUIController recipes)
        {
            foreach (string state in new[] { "_sleepyButton", "_thirstyButton", "_butterflyButton", "_plateButton" })
            {
                GameObject choices = Child(recipes.gameObject, state + "Choices");
                choices.SetActive(false);
                UnityEventTools.AddBoolPersistentListener(OnClick(recipes, state, recipes.SetCurrentButton).onClick, choices.SetActive, true);
                foreach (string text in state == "_plateButton" ? new[] { "None", "Normal", "Silver", "Gold", "Holiday" } : new[] { "Yes", "No", "Maybe" })
                {
                    Button choice = OnClick(choices.transform, text, recipes.OnDropdownItemTapped);
                    choice.GetComponentInChildren<Text>(true).text = text;
                    UnityEventTools.AddBoolPersistentListener(choice.onClick, choices.SetActive, false);
                }
            }
        }

        /// <summary>
        /// The editor's typed fields and level-type toggles, each passing itself: the level's properties and a tile attribute's
        /// row take a field's text when its typing ends, as the queue's value field does (read from its label); a level-type
        /// toggle sets the level's type.
        /// </summary>
        private static void EditorFields(LevelEditorEditPropertiesUIController properties, LevelEditorQueueUIController queue, LevelEditorEditTileAttributesItem attribute)
        {
            OnEndEdit(properties, properties.SetInput);
            OnEndEdit(attribute, attribute.OnInputFieldEntered);
            foreach (Toggle levelType in properties.GetComponentsInChildren<Toggle>(true))
            {
                UnityEventTools.AddObjectPersistentListener(levelType.onValueChanged, properties.SetLevelType, levelType);
            }
            InputField value = queue.transform.Find("_valueInputField").GetComponent<InputField>();
            value.textComponent = Add<Text>(value.gameObject, "Text");
            UnityEventTools.AddObjectPersistentListener(value.onEndEdit, queue.SetInput, value);
        }

        // Each typed field of a view calls the target with itself when its typing ends.
        private static void OnEndEdit(Component view, UnityAction<InputField> target)
        {
            foreach (InputField field in view.GetComponentsInChildren<InputField>(true))
            {
                UnityEventTools.AddObjectPersistentListener(field.onEndEdit, target, field);
            }
        }

        // The images the editor's swatches and lists show.
        private static HashSet<string> EditorImages()
        {
            List<string> images = new List<string>(LevelEditorUIController.SlotImages.Values);
            images.Add(LevelEditorUIController.DontFillImage);
            images.Add(LevelEditorUIController.DontSpreadImage);
            images.AddRange(LevelEditorEditRecipesUIController.RecipeTypeImages.Values);
            images.AddRange(LevelEditorIngredientName.PlateImages.Values);
            foreach (TileSlotPropertyType type in Enum.GetValues(typeof(TileSlotPropertyType)))
            {
                images.Add(LevelEditorIngredientName.IngredientNameForBasicSlotProperty(type));
            }
            foreach (List<AppTileMessage> tiles in new[] { LevelEditUtils.TileMessages(), LevelEditUtils.TileQueueMessages(),
                LevelEditUtils.TileAttributesMessages(), LevelEditUtils.ObstacleMessagesForLevelType(LevelType.Sequential) })
            {
                foreach (AppTileMessage tile in tiles)
                {
                    images.Add(LevelEditorIngredientName.IngredientNameForAppTileMessage(tile));
                }
            }
            images.RemoveAll(image => image == null);
            return new HashSet<string>(images);
        }

        // A collection view (a scrolling list) with its elements' container, the scroll view's content.
        private static CollectionView Collection(GameObject parent)
        {
            GameObject list = new GameObject("List", typeof(RectTransform));
            list.SetActive(false);
            list.transform.SetParent(parent.transform, false);
            GameObject elements = new GameObject("Elements", typeof(RectTransform));
            elements.transform.SetParent(list.transform, false);
            list.AddComponent<ScrollRect>().content = elements.GetComponent<RectTransform>();
            CollectionView view = list.AddComponent<CollectionView>();
            view.elementsContainer = elements.GetComponent<RectTransform>();
            list.SetActive(true);
            return view;
        }

        private static T Add<T>(GameObject parent, string name) where T : Component
        {
            return (T)Child(parent, name).AddComponent(typeof(T));
        }

        // Each empty serialized field holding a part of a view or of the editor's UI (an object or a UI component): a child of
        // the field's name (a button with its label). Other components (dialogs, controllers) are the prefab's own work.
        private static T SetAll<T>(T target) where T : Component
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (!Array.Exists(UIKinds, kind => kind.IsAssignableFrom(field.FieldType)) || field.GetValue(target) != null
                    || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                {
                    continue;
                }
                GameObject child = field.FieldType == typeof(CollectionView) ? null : Child(target.gameObject, field.Name);
                if (child != null)
                {
                    child.AddComponent<RectTransform>();
                }
                field.SetValue(target, child == null ? (object)Collection(target.gameObject)
                    : field.FieldType == typeof(GameObject) ? (object)child : child.AddComponent(field.FieldType));
                if (field.FieldType == typeof(Button))
                {
                    Add<Text>(child, "Text");
                }
            }
            return target;
        }

        private static readonly Type[] UIKinds = { typeof(GameObject), typeof(Text), typeof(Image), typeof(Button), typeof(Toggle),
            typeof(InputField), typeof(GridLayoutGroup), typeof(CollectionView), typeof(Slider) };
    }
}
