// The meta game's tests share this scene: the game context and its change-event queue, a main canvas whose
// dialogs wait in the object pool, and the models filled from messages as the server sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Energy;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Tests.Meta
{
    public class MetaWorld : IDisposable
    {
        public readonly ChangeEventController ChangeEvents;
        public readonly ViewManager Canvas;
        public readonly AppUserInfoMessage User;
        public readonly AppConstantsMessage Constants = new AppConstantsMessage();

        public MetaWorld()
        {
            PlayerLoop.Reset();
            TimeUtils.timeSkew = 0;
            ResetGates();
            ProtobufInit.Initialize();
            // Calls to the game server go to this machine, where nothing answers unless a test serves them.
            Belsavel.Core.Initialization.AppConfig.Instance.CustomConnectUrl = "http://127.0.0.1:9";
            GameObject context = new GameObject("GameContextController");
            context.SetActive(false);
            GameContextController gameContext = context.AddComponent<GameContextController>();
            gameContext.Init();
            ChangeEvents = context.AddComponent<ChangeEventController>();
            ChangeEvents.gameContext = gameContext;
            ChangeEvents.disableCECache = true;
            ChangeEvents.offlineCacheUpdateMode = ChangeEventController.OfflineCacheUpdateMode.NeverUpdate;
            context.SetActive(true);

            Canvas = BuildCanvas();

            User = new AppUserInfoMessage
            {
                userInfo = new UserInfoMessage { level = 1, maxEnergy = 5, energy = 5, energyLastCheckpoint = (int)TimeUtils.Now },
                puzzleUserInfo = new PuzzleUserInfoMessage { levelProgress = new LevelProgressDictionaryMessage() }
            };
            Constants.sharedConstants = new SharedConstantsMessage();
            Constants.energyRecoveryTime = 600;
            Constants.energyIncrement = 1;
            Feed(AppConstants.Instance, Constants);
            Feed(SharedConstants.Instance, (ISharedConstants)Constants);
            FeedUser();
            PlayerLoop.RunFrame();
        }

        /// <summary>
        /// The main canvas, its snapshotter and the main camera, as the game scene holds them.
        /// </summary>
        public static ViewManager BuildCanvas()
        {
            ViewManager canvas = new GameObject(ViewManagerRegistry.MainViewManagerName, typeof(RectTransform), typeof(Canvas)).AddComponent<ViewManager>();
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameObject snapshotter = Child(canvas.gameObject, "Snapshotter");
            snapshotter.SetActive(false);
            Set(snapshotter.AddComponent<Snapshotter>(), "_excludedCameras", new Camera[0]);
            snapshotter.SetActive(true);
            ViewPresentationManager.Instance.Initialize();
            var underlay = new GameObject("Dialog Underlay", typeof(RectTransform));
            underlay.AddComponent<DialogUnderlay>();
            ObjectPool.Instance.AddObject(underlay, "Dialog Underlay", 5);
            return canvas;
        }

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public virtual void Dispose()
        {
            _subscriptions.ForEach(subscription => subscription.Dispose());
            ResetGates();
            PlayerLoop.Reset();
            TimeUtils.timeSkew = 0;
        }

        /// <summary>
        /// No gates until a test gives them; a game run before may have left its gate list.
        /// </summary>
        private static void ResetGates()
        {
            Belsavel.Gate.GateDictionaryFactory.SetGateDictionary(null);
            Belsavel.Gate.GateManager.Instance.DirtyCachedGateSourceId();
        }

        /// <summary>
        /// Hands a model its message, as the game context controller does on an update.
        /// </summary>
        public static void Feed<T>(GameContextModel<T> model, T message) where T : class
        {
            model.OnNext(null, message);
        }

        public void FeedUser()
        {
            Feed(UserInfo.Instance, (IUserInfoMessage)User);
            Feed(EnergyManager.Instance, (IUserInfoMessage)User);
            Feed(AppUserInfo.Instance, User);
            Feed(PuzzleUserInfo.Instance, (IPuzzleUserInfoMessage)User);
            Feed(PuzzleLevelProgressDictionary.Instance, (IPuzzleUserInfoMessage)User);
        }

        /// <summary>
        /// A chain of levels 1..count (each the parent of the next) costing one energy, in world 1.
        /// </summary>
        public void GiveLevels(int count)
        {
            var levels = new LevelDataDictionaryMessage();
            var world = new MetaWorldMessage { id = 1, worldName = "World 1", levels = new int[count] };
            for (int levelId = 1; levelId <= count; levelId++)
            {
                var level = new AppLevelDataMessage();
                level.levelData.levelId = levelId;
                level.levelData.energyCost = 1;
                level.levelData.pageId = 1;
                level.appLevel.goal = new LevelGoalMessage();
                level.levelData.parentIds = new List<int> { levelId == 1 ? 1 : levelId - 1 };
                level.levelData.childIds = levelId < count ? new List<int> { levelId + 1 } : new List<int>();
                levels.data[levelId] = level;
                world.levels[levelId - 1] = levelId;
            }
            Feed(AppLevelDataDictionary.Instance, levels);
            Feed(PuzzleLevelDataDictionary.Instance, (ILevelDataDictionaryMessage)levels);
            var worlds = new WorldsMessage();
            worlds.data[1] = world;
            Feed(Worlds.Instance, worlds);
        }

        /// <summary>
        /// Babies 11 (locked) and 12 of world 1; the player has none yet.
        /// </summary>
        public void GiveBabies()
        {
            var babies = new BabiesMessage();
            babies.data[11] = new MetaBabyMessage { id = 11, worldId = 1, locked = true };
            babies.data[12] = new MetaBabyMessage { id = 12, worldId = 1 };
            Feed(Babies.Instance, babies);
            Feed(OwnedBabies.Instance, new OwnedBabiesMessage());
            Feed(UnlockedBabies.Instance, new UnlockedBabiesMessage());
        }

        /// <summary>
        /// The player has played the level, with the stars given (0: reached, not won).
        /// </summary>
        public void Beat(int levelId, int stars)
        {
            User.puzzleUserInfo.levelProgress.data[levelId] = new LevelProgressMessage { stars = stars, highScore = 100 * stars };
        }

        /// <summary>
        /// The change events queued so far of a type.
        /// </summary>
        public List<T> Queued<T>()
        {
            return ChangeEvents.ChangeEvents.OfType<T>().ToList();
        }

        /// <summary>
        /// A dialog "prefab" waiting in the object pool, where the view manager takes it from.
        /// </summary>
        public static GameObject PoolDialog(string prefabName, params Type[] components)
        {
            return Pool(prefabName, 1, new[] { typeof(Dialog) }.Concat(components).ToArray());
        }

        /// <summary>
        /// Copies of a "prefab" waiting in the object pool, their inspector fields filled; returns the
        /// one taken first.
        /// </summary>
        public static GameObject Pool(string prefabName, int count, params Type[] components)
        {
            GameObject prefab = null;
            for (int i = 0; i < count; i++)
            {
                prefab = new GameObject(prefabName, typeof(RectTransform));
                prefab.SetActive(false);
                foreach (Type component in components)
                {
                    FillFields(prefab.AddComponent(component));
                }
                ObjectPool.Instance.AddObject(prefab, prefabName, count);
            }
            return prefab;
        }

        /// <summary>
        /// The world map, as the game scene holds it: its scrolling table of world pages and its state machine.
        /// </summary>
        public WorldMapController Map()
        {
            WorldMapController map = MapObject();
            map.Setup();
            _subscriptions.Add(map.stateController.Initialize());
            map.gameObject.SetActive(true);
            PlayerLoop.RunFrame();
            return map;
        }

        /// <summary>
        /// A world's map page "prefab" in the object pool: a placeholder node a level.
        /// </summary>
        public static void PoolWorldPage(string prefabName, params int[] levelIds)
        {
            GameObject page = new GameObject(prefabName, typeof(RectTransform));
            page.SetActive(false);
            foreach (int levelId in levelIds)
            {
                Child(page, "Level" + levelId).AddComponent<LevelNodePlaceholderIndex>().levelId = levelId;
            }
            ObjectPool.Instance.AddObject(page, prefabName, 1);
        }

        /// <summary>
        /// The game scene's app shell, as the scene and its prefabs hold it: the map, its camera and
        /// HUD canvas, and the application controller with its state machine, run until the map is
        /// shown and idle.
        /// </summary>
        public ApplicationController App()
        {
            new GameObject("HUDCanvas", typeof(RectTransform), typeof(Canvas)).AddComponent<ViewManager>();
            new GameObject("WorldMapCamera") { tag = "WorldMapCamera" }.AddComponent<Camera>();
            Pool("HUDRootView", 1, typeof(RootView), typeof(HUDView));
            Pool("WorldMapRootView", 1, typeof(RootView), typeof(WorldMapView));
            Pool("LoadingFullScreenDialog", 2, typeof(Popup));
            Pool("WorldMapLevelNodeRecipe", 8, typeof(LevelNodeView));
            Pool("WorldMapPlayerMe", 2, typeof(Belsavel.Levels.LevelsLeaderboardMapItemView));
            PackageManager.Instance.RegisterPackageReporter(new AppPackageReporter());
            WorldMapController map = MapObject();
            GameObject application = new GameObject("ApplicationController");
            application.SetActive(false);
            RuntimeAnimatorController states = new RuntimeAnimatorController();
            foreach (Type type in typeof(ApplicationStateBehaviour).Assembly.GetTypes().Where(t => typeof(ApplicationStateBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
                .OrderBy(t => t != typeof(ApplicationStateBehaviourInit)))
            {
                string state = (string)type.GetField("stateName").GetValue(null);
                states.AddState(state, (StateMachineBehaviour)ScriptableObject.CreateInstance(type));
                states.AddTransition(null, state, state);
            }
            application.AddComponent<Animator>().runtimeAnimatorController = states;
            ApplicationController app = application.AddComponent<ApplicationController>();
            map.gameObject.SetActive(true);
            application.SetActive(true);
            PlayerLoop.RunUntil(() => map.MapIsActive && !map.IsLoadingMap() && map.stateController.CurrentState == WorldMapState.WorldMapStateNone
                && Canvas.GetChildInstance("LoadingFullScreenDialog") == null, 600);
            return app;
        }

        private WorldMapController MapObject()
        {
            GameObject mapObject = new GameObject("WorldMap");
            mapObject.tag = "WorldMap";
            mapObject.SetActive(false);
            WorldMapController map = mapObject.AddComponent<WorldMapController>();
            GameObject table = Child(mapObject, "WorldMapTable");
            ((RectTransform)table.transform).sizeDelta = new Vector2(1024, 768);
            table.AddComponent<ScrollRect>().content = (RectTransform)Child(table, "Content").transform;
            Set(map, "_tableView", table.AddComponent<HorizontalTableView>());
            map.worldMapTableTransform = (RectTransform)table.transform;
            return map;
        }

        /// <summary>
        /// The HUD with its energy and gem counters, as its prefab holds them; it is where collected
        /// rewards fly to.
        /// </summary>
        public HUDView Hud()
        {
            GameObject hud = new GameObject("HUDRootView", typeof(RectTransform));
            hud.transform.SetParent(Canvas.transform, false);
            HUDView view = hud.AddComponent<HUDView>();
            foreach (string button in new[] { "_energyButton", "_currencyButton" })
            {
                Set(view, button, Child(hud, button).AddComponent<Button>());
            }
            foreach (string text in new[] { "_timerText", "_energyAmountText", "_currencyAmountText" })
            {
                Set(view, text, Child(hud, text).AddComponent<FontController>());
            }
            view.Configure(new HUDViewController());
            return view;
        }

        /// <summary>
        /// Gives a view the objects its prefab holds: each empty inspector field of an object or a
        /// component gets a child of its own.
        /// </summary>
        public static void FillFields(Component view)
        {
            foreach (FieldInfo field in view.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (field.GetValue(view) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(view, Child(view.gameObject, field.Name));
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
                {
                    field.SetValue(view, Child(view.gameObject, field.Name).AddComponent(field.FieldType));
                }
            }
            // Groups of objects the inspector shows as one field.
            foreach (FieldInfo field in view.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType.IsValueType && field.FieldType.IsDefined(typeof(SerializableAttribute), false) && !field.FieldType.IsPrimitive && !field.FieldType.IsEnum && field.IsDefined(typeof(SerializeField), false))
                {
                    object group = Activator.CreateInstance(field.FieldType);
                    foreach (FieldInfo member in field.FieldType.GetFields().Where(member => typeof(Component).IsAssignableFrom(member.FieldType)))
                    {
                        member.SetValue(group, Child(view.gameObject, field.Name + "." + member.Name).AddComponent(member.FieldType));
                    }
                    field.SetValue(view, group);
                }
            }
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>
        /// Sets an inspector field, as the prefab or scene holds it.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Runs frames until the named view is on the canvas.
        /// </summary>
        public GameObject Shown(string prefabName)
        {
            Func<GameObject> shown = () =>
            {
                GameObject view = Canvas.GetChildInstance(prefabName);
                return view != null && view.activeSelf && view.GetComponent<ViewShowHideHelper>() != null
                    && view.GetComponent<ViewShowHideHelper>().CurrentState == ViewShowHideHelper.ViewState.ViewStateIdle ? view : null;
            };
            RunUntil(() => shown() != null);
            return shown();
        }

        /// <summary>
        /// Runs frames until the condition holds, for at most some seconds of real time (downloads and
        /// server calls answer off the main thread); whether it holds.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, float seconds = 10f)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(1);
            }
            return condition();
        }
    }
}
