// The engine's part of the scenes: there are no scene files, so each scene's root objects are made here with the real
// components the code finds by tag, name or GetComponent, their inspector values set as the scene would hold them, and
// the Animator controllers' states registered as the controller assets would. No art: nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Ads;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using Belsavel.CurrencyShop;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.PerformanceTracking;
using Belsavel.Social;
using Belsavel.GameEditor;
using Belsavel.Tutorials;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Belsavel.Start
{
    public static partial class Scenes
    {
        public const string Login = "LoginScene";
        public const string Game = "GameScene";
        public const string ConnectionError = "ConnectionErrorScene";
        public const string Editor = "EditorScene";
        public const string EditorGame = "EditorGameScene";

        public static event Action OnEditorLoaded = delegate {};

        private static string _serverUrl;
        private static string _postLoginScene;
        private static readonly List<GameObject> _roots = new List<GameObject>();

        /// <summary>
        /// The build's scenes and settings: the game server's address (AppConfig's custom connect URL), the scene the
        /// boot scene goes on to after the login, and the assets the code loads from Resources.
        /// </summary>
        public static void Install(string serverUrl, string postLoginScene)
        {
            _serverUrl = serverUrl.TrimEnd('/');
            _postLoginScene = postLoginScene;
            AppConfig.Instance.CustomConnectUrl = _serverUrl;
            SceneManager.BuildScenes.Clear();
            SceneManager.BuildScenes.AddRange(new[] { Login, Game, ConnectionError, Editor, EditorGame });
            SceneManager.SceneBuilder = Build;
            // The build's assets are made once: a later start in the same process finds them in place.
            if (Resources.Load<TextAsset>("Manifest/resourceManifest_pb") == null)
            {
                RegisterInitializationManagers();
            }
        }

        /// <summary>
        /// Loads the boot scene, as the engine does at start.
        /// </summary>
        public static void Boot()
        {
            SceneManager.LoadScene(Login);
        }

        private static void Build(string scene)
        {
            Debug.Log("[start] scene " + scene);
            switch (scene)
            {
                case Login:
                    BuildLogin();
                    break;
                case Game:
                    BuildGame();
                    break;
                case EditorGame:
                    BuildEditorGame();
                    break;
                case Editor:
                    BuildLevelEditor();
                    break;
                case ConnectionError:
                    BuildConnectionError();
                    break;
            }
            foreach (GameObject root in _roots)
            {
                root.SetActive(true);
            }
            _roots.Clear();
            if (scene == Editor)
            {
                OnEditorLoaded();
            }
        }

        // ---------------------------------------------------------------- the boot scene

        private static void BuildLogin()
        {
            GameObject init = Root("SharedInit");
            init.AddComponent<DontDestroyOnLoad>();
            init.AddComponent<ProtobufInit>();
            init.AddComponent<AppInit>();
            init.AddComponent<ConnectionErrorHandler>();
            init.AddComponent<SharedInit>().postLoginScene = _postLoginScene;
            // The packed sprites of the build (none: no art).
            PackedSpriteCodex codex = Child(init, "PackedSpriteCodex").AddComponent<PackedSpriteCodex>();
            Set(codex, "_keys", new string[0]);
            Set(codex, "_values", new string[0]);

            Child(init, "StormAPI").AddComponent<StormAPI>();
            GameContextController gameContext = Child(init, "GameContextController").AddComponent<GameContextController>();
            ChangeEventController changeEvents = Child(init, "ChangeEventController").AddComponent<ChangeEventController>();
            changeEvents.gameContext = gameContext;
            changeEvents.offlineCacheUpdateMode = ChangeEventController.OfflineCacheUpdateMode.UpdateOnAdd;
            LoginController login = Child(init, "LoginController").AddComponent<LoginController>();
            login.supportsAsyncLogin = true;
            login.dontUseBootstrap = true;

            // The models placed beneath the controller (each observes the key of its own name).
            Child(gameContext.gameObject, "TutorialManager").AddComponent<TutorialManager>();
            Child(gameContext.gameObject, "StoreProductManager").AddComponent<StoreProductManager>();
            Child(gameContext.gameObject, "DisplayNotices").AddComponent<DisplayNotices>().propertyName = "DisplayNotices";
            Child(gameContext.gameObject, "PromotionAds").AddComponent<PromotionAds>().propertyName = "PromotionAds";

            // Sign-in and sign-out go on to the server's social sign-on.
            Child(init, "FBLoginLinker").AddComponent<FBLoginLinker>();
            Child(init, "FBLogoutLinker").AddComponent<FBLogoutLinker>();
            Child(init, "FBFriendUpdater").AddComponent<FBFriendUpdater>();
            Child(init, "LocalNotificationManager").AddComponent<LocalNotificationManager>().notificationCollector =
                new TypeReferences.ClassTypeReference { Type = typeof(AppLocalNotificationCollector) };

            // The CDN: DownloadManager's base URL, an inspector value of the scene.
            DownloadManager downloads = Child(init, "DownloadManager").AddComponent<DownloadManager>();
            downloads.BaseUrl = _serverUrl + "/cdn/" + DeviceUtils.kAndroidOsName;

            // Frame rate and load times, tracked from Awake (its inspector value) until the constants say otherwise.
            Set(Root("PerformanceTracker").AddComponent<PerformanceTracker>(), "_enableTrackingOnAwake", true);
        }

        /// <summary>
        /// The initialization managers (prefabs of the project's Resources): the asset manager is initialized
        /// before the login from its cached manifests, and after it from the CDN's for the system data version.
        /// </summary>
        private static void RegisterInitializationManagers()
        {
            GameObject assetManager = Resources.CreatePrefab("Prefabs/Initialization/AssetManager");
            assetManager.AddComponent<AssetManager>();
            foreach (string name in new[] { "PreLoginInit", "PostLoginInit" })
            {
                GameObject manager = Resources.CreatePrefab("Prefabs/Initialization/Managers/" + name);
                Set(manager.AddComponent<InitializableObjectManager>(), "_objects", new[] { assetManager });
            }
            // The client's own asset manifest (written with the game's message model): the level editor's prefabs and
            // images (start/EditorScenes.cs) and the game's blank prefabs.
            ProtobufInit.Initialize();
            AssetMetaInfoDictionaryMessage manifest = new AssetMetaInfoDictionaryMessage();
            RegisterEditorAssets(manifest);
            RegisterBlankPrefabs(manifest);
            Resources.Register("Manifest/resourceManifest_pb", new TextAsset(manifest.Serialize()));
        }

        /// <summary>
        /// The prefabs of the project's Resources that the game loads by asset key, without their art.
        /// </summary>
        private static void RegisterBlankPrefabs(AssetMetaInfoDictionaryMessage manifest)
        {
            RegisterPuzzlePrefabs(manifest);
            // Beneath the top dialog (or the two top ones) of a view manager.
            Blank(manifest, "Prefabs/UI/Dialog Underlay", typeof(RectTransform), typeof(DialogUnderlay));
            RegisterConnectionErrorPrefabs(manifest);
            RegisterMapPrefabs(manifest);
        }

        /// <summary>
        /// A prefab of the project's Resources without its art, listed in the client's manifest under its asset key.
        /// </summary>
        private static GameObject Blank(AssetMetaInfoDictionaryMessage manifest, string path, params Type[] components)
        {
            GameObject prefab = Resources.CreatePrefab(path);
            manifest.data[prefab.name + ".prefab"] = new AssetMetaInfoMessage { assetName = prefab.name, assetPath = path, bundleName = "Resources", bundleLocation = "" };
            foreach (Type component in components)
            {
                prefab.AddComponent(component);
            }
            return prefab;
        }

        // ---------------------------------------------------------------- the game scene

        private static void BuildGame()
        {
            GameObject canvas = Root("MainCanvas");
            canvas.AddComponent<RectTransform>();
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<ViewManager>();
            GameObject snapshotter = Child(canvas, "Snapshotter");
            snapshotter.AddComponent<RectTransform>();
            Set(snapshotter.AddComponent<Snapshotter>(), "_excludedCameras", new Camera[0]);
            Root("NoticeManager").AddComponent<NoticeManager>();

            GameObject hudCanvas = Root("HUDCanvas");
            hudCanvas.AddComponent<RectTransform>();
            hudCanvas.AddComponent<Canvas>();
            hudCanvas.AddComponent<ViewManager>();
            GameObject gameController = BuildBoard(false);
            gameController.AddComponent<AppGameController>();
            Root("WorldMapCamera", "WorldMapCamera").AddComponent<Camera>();

            GameObject worldMap = Root("WorldMap", "WorldMap");
            WorldMapController map = worldMap.AddComponent<WorldMapController>();
            // The map's scrolling table: its content holds the world's cell (the world prefab, loaded by name).
            HorizontalTableView table = Table<HorizontalTableView>(worldMap, "WorldMapTable");
            map.worldMapTableTransform = table.GetComponent<RectTransform>();
            // It fills the screen (the map scrolls the world's page within it).
            map.worldMapTableTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
            Set(map, "_tableView", table);
            if (map.stateController == null)
            {
                map.stateController = new WorldMapStateController();
            }

            // The Facebook SDK's helper: it starts the SDK (once a process), whose initialized event the application
            // controller hears for the app-start prompt.
            Root("FacebookHelper").AddComponent<FacebookHelper>();
            GameObject application = Root("ApplicationController");
            application.AddComponent<Animator>().runtimeAnimatorController = StateController(typeof(ApplicationStateBehaviour), ApplicationStateBehaviourInit.stateName);
            application.AddComponent<ApplicationController>();
        }

        /// <summary>
        /// The board with its cameras and controllers, and the game controller's object, as both game scenes hold them
        /// (the editor's play-test with the editor's states).
        /// </summary>
        private static GameObject BuildBoard(bool forEditor)
        {
            GameObject mainCamera = Root("GameBoardCamera", "MainCamera");
            Camera gameboardCamera = mainCamera.AddComponent<Camera>();
            gameboardCamera.orthographic = true;
            mainCamera.transform.position = new Vector3(0f, 0f, -10f);
            BoardCameraController boardCamera = mainCamera.AddComponent<BoardCameraController>();
            Set(boardCamera, "_gameboardCamera", gameboardCamera);
            // The board's effects fly between these cameras (CameraManager finds them by name).
            Root("BoardForeground Camera").AddComponent<Camera>().orthographic = true;
            Root("UI Camera").AddComponent<Camera>().orthographic = true;

            Root("BoardBackground", "BoardBackground").AddComponent<AppBackgroundController>();
            GameObject board = Root("Board", "Board");
            Child(board, "Slots");
            Child(board, "Border");

            GameObject boardController = Root("BoardController", "BoardController");
            // The board waits in an empty state until a level is set up: TransitionToGame's "Reset" enters the initial
            // scroll, AutoPlay's trigger the swap.
            RuntimeAnimatorController boardStates = StateController(typeof(AppBoardStateBehaviour), null, forEditor);
            boardStates.AddTransition(null, AppBoardStateInitialScroll.stateName, "Reset");
            boardStates.AddTransition(null, AppBoardStateSwapping.stateName, AppBoardStateSwapping.autoPlayStateTrigger);
            boardController.AddComponent<Animator>().runtimeAnimatorController = boardStates;
            AppPuzzleBoard puzzleBoard = boardController.AddComponent<AppPuzzleBoard>();
            puzzleBoard.Width = 9;
            puzzleBoard.Height = 9;
            puzzleBoard.MaxBoardHeight = 9;
            puzzleBoard.diggingRope = Child(board, "DiggingRope");
            boardController.AddComponent<AppBorderController>();
            boardController.AddComponent<AppBoardController>().boardCameraController = boardCamera;

            GameObject gameController = Root("GameController", "GameController");
            gameController.AddComponent<Animator>().runtimeAnimatorController = StateController(typeof(AppGameStateBehaviour), "PreGame", forEditor);
            gameController.AddComponent<AppPuzzleGame>();
            return gameController;
        }

        // ---------------------------------------------------------------- the connection error scene

        private static GameObject _connectionErrorDialog;

        private static void BuildConnectionError()
        {
            GameObject canvas = Root("Canvas");
            canvas.AddComponent<Canvas>();
            ConnectionErrorPresenter presenter = Root("ConnectionErrorPresenter").AddComponent<ConnectionErrorPresenter>();
            presenter.canvas = canvas.GetComponent<Canvas>();
            presenter.dialogPrefab = _connectionErrorDialog;
        }

        /// <summary>
        /// The error scene's dialog (the error and a retry button) and the maintenance notice it shows from Resources.
        /// </summary>
        private static void RegisterConnectionErrorPrefabs(AssetMetaInfoDictionaryMessage manifest)
        {
            _connectionErrorDialog = Resources.CreatePrefab("Prefabs/Dialogs/ConnectionErrorDialog");
            _connectionErrorDialog.AddComponent<RectTransform>();
            ConnectionErrorView error = SetAll(_connectionErrorDialog.AddComponent<ConnectionErrorView>());
            OnClick(error, "RetryButton", error.HandleRetryButtonPressed);
            MandatoryNoticeView notice = SetAll(Blank(manifest, "Prefabs/Dialogs/MandatoryNoticeDialog", typeof(RectTransform)).AddComponent<MandatoryNoticeView>());
            OnClick(notice, "mainButton", notice.ButtonPressed);
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>
        /// A root object of the scene being built; the scene's roots wake together once all are made.
        /// </summary>
        private static GameObject Root(string name, string tag = null)
        {
            GameObject root = new GameObject(name);
            root.SetActive(false);
            if (tag != null)
            {
                root.tag = tag;
            }
            _roots.Add(root);
            return root;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>
        /// An Animator controller as the project's controller assets hold them: one state a behaviour of the given
        /// kind (named by the behaviour's stateName), each entered by the trigger of its name from any state. The
        /// level editor's states stand in for the game's of the same name, in its play-test scene only. Without a
        /// default state the controller starts in an empty one.
        /// </summary>
        public static RuntimeAnimatorController StateController(Type behaviourKind, string defaultState, bool forEditor = false)
        {
            RuntimeAnimatorController controller = new RuntimeAnimatorController();
            if (defaultState == null)
            {
                controller.AddState("Entry");
            }
            Dictionary<string, Type> kinds = new Dictionary<string, Type>();
            foreach (Type type in behaviourKind.Assembly.GetTypes())
            {
                FieldInfo stateName = type.GetField("stateName", BindingFlags.Public | BindingFlags.Static);
                bool editorState = type.Namespace == typeof(EditorBoardController).Namespace;
                if (!type.IsAbstract && behaviourKind.IsAssignableFrom(type) && stateName != null && (forEditor || !editorState)
                    && (editorState || !kinds.ContainsKey((string)stateName.GetValue(null))))
                {
                    kinds[(string)stateName.GetValue(null)] = type;
                }
            }
            List<KeyValuePair<string, StateMachineBehaviour>> states = new List<KeyValuePair<string, StateMachineBehaviour>>();
            foreach (KeyValuePair<string, Type> kind in kinds)
            {
                states.Add(new KeyValuePair<string, StateMachineBehaviour>(kind.Key, (StateMachineBehaviour)ScriptableObject.CreateInstance(kind.Value)));
            }
            states.Sort((a, b) => (b.Key == defaultState).CompareTo(a.Key == defaultState));
            foreach (KeyValuePair<string, StateMachineBehaviour> state in states)
            {
                controller.AddState(state.Key, state.Value);
                controller.AddTransition(null, state.Key, state.Key);
            }
            return controller;
        }

        /// <summary>
        /// A serialized field of a component, set as the scene or prefab file would.
        /// </summary>
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
