// The meta game's tests start the game as the start program does (start/'s scenes and prefabs, the game-server stand-in):
// a player who has won level 1 starts again and the world map loads. A test then gives the models it needs as the server
// sends them, and taps the buttons the prefabs hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Energy;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.UI;
using Belsavel.GameServer;
using Belsavel.Puzzle;
using Belsavel.Tests.Start;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class MetaWorld : IDisposable
    {
        public readonly GameRun Run = new GameRun();

        public MetaWorld() : this(true)
        {
        }

        /// <summary>
        /// The game's first start, level 1 won; then, when asked, the second start. The server's data may be changed before
        /// (both starts then have it).
        /// </summary>
        protected MetaWorld(bool startAgain, Action<GameData> serverData = null)
        {
            TimeUtils.timeSkew = 0;
            if (serverData != null)
            {
                serverData(Run.Server.Data);
                Run.Server.Data.SystemChanged();
            }
            // The first start: a new player plays level 1 and wins it.
            Run.Boot();
            Assert.True(GameRun.RunUntil(() => ApplicationController.IsInstantiated() && ApplicationController.Instance.IsCurrentState(ApplicationStateBehaviourGame.stateName)));
            Win(1);
            if (startAgain)
            {
                StartAgain();
                // The server's running event introduces itself at this start; the player closes it.
                Tap(Shown("LimitedTimeEventDialog"), "CloseButton");
                Gone("LimitedTimeEventDialog");
            }
        }

        /// <summary>
        /// The game started again, once what it queued has reached the server (as its timer sends it before the player
        /// quits) and its cache holds the wins: the world map, idle once its chain has run. What the game queues then
        /// stays queued while a test reads it (as during a level).
        /// </summary>
        public void StartAgain()
        {
            if (ChangeEventController.IsInstantiated())
            {
                Run.Send();
            }
            Assert.True(GameRun.RunUntil(CacheHoldsTheWins), "the levels won or the pack shown are not in the device's cache");
            Run.Boot();
            Assert.True(GameRun.RunUntil(MapIdle), "the world map did not load");
            ChangeEventController.Instance.cantSendOnTimer = true;
        }

        public virtual void Dispose()
        {
            Run.Dispose();
            TimeUtils.timeSkew = 0;
            // No gates are left for the tests that come next.
            Belsavel.Gate.GateDictionaryFactory.SetGateDictionary(null);
            Belsavel.Gate.GateManager.Instance.DirtyCachedGateSourceId();
        }

        /// <summary>
        /// The level won as the game keeps it (FinishLevel: the level's progress and the levels it opens, cached on the
        /// device) and reports it (the FinishLevel change event, sent and applied by the server).
        /// </summary>
        public void Win(int levelId, int stars = 2)
        {
            PuzzleLevelProgressDictionary.Instance.UpdateLevelProgressForLevel(levelId, 900, stars);
            PuzzleLevelProgressDictionary.Instance.UnlockLevels(PuzzleLevelDataDictionary.Instance);
            FinishLevelChangeEventMessage won = new FinishLevelChangeEventMessage { levelNumber = levelId, stars = stars, score = 900 };
            ChangeEventController.Instance.AddChangeEvent(won);
            Run.Send();
        }

        /// <summary>
        /// Level 2 won, level 3's start dialog, behind the gate the player passes for gems.
        /// </summary>
        public GameObject LevelThreesStartDialog()
        {
            Win(2);
            TapNode(3);
            Tap(Shown("ViralGateDialog"), "GemButton");
            Tap(Shown("ViralGateCompleted"), "OkButton");
            Assert.True(GameRun.RunUntil(MapIdle), "the gate did not open");
            TapNode(3);
            return Shown("LevelStartDialog");
        }

        // The game writes its cache on threads of its own: the next start reads it once it holds the levels won (the start
        // goes to the map or into level 1 by them) and the pack shown (a start that finds none there shows a pack anew).
        public static bool CacheHoldsTheWins()
        {
            AppUserInfoMessage cached = Cached<AppUserInfoMessage>("UserInfo");
            BundlePacksInfoMessage packs = Cached<BundlePacksInfoMessage>("BundlePacksInfo");
            if (cached == null || BundlePacksInfo.Instance.HasUserBundlePack()
                && (packs == null || packs.userBundlePack == null || packs.userBundlePack.endTime != BundlePacksInfo.Instance.Data.userBundlePack.endTime))
            {
                return false;
            }
            return PuzzleLevelDataDictionary.Instance.AllLevelIds().All(levelId => !PuzzleLevelProgressDictionary.Instance.HasBeatenLevel(levelId)
                || cached.puzzleUserInfo.levelProgress.data.ContainsKey(levelId) && ((AppLevelProgressMessage)cached.puzzleUserInfo.levelProgress.data[levelId]).levelProgress.stars > 0);
        }

        private static T Cached<T>(string key) where T : ProtobufMessage
        {
            try
            {
                return (T)ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, key + ".pb"))).GetContainedMessage();
            }
            catch (Exception)
            {
                // Not written yet, or being written.
                return null;
            }
        }

        public static WorldMapController Map { get { return ApplicationController.Instance.WorldMapController; } }

        public static ViewManager Canvas { get { return ViewManagerRegistry.MainViewManager; } }

        /// <summary>
        /// The map is shown, loaded, its chain has run, and its root view is up.
        /// </summary>
        public static bool MapIdle()
        {
            return ApplicationController.IsInstantiated() && ApplicationController.Instance.IsCurrentState(ApplicationStateBehaviourMap.stateName)
                && Map.MapIsActive && !Map.IsLoadingMap() && Map.stateController.CurrentState == WorldMapState.WorldMapStateNone && Map.Interactable
                && Canvas.GetChildInstance("LoadingFullScreenDialog") == null && Idle(Canvas.GetChildInstance("WorldMapRootView"));
        }

        private static bool Idle(GameObject view)
        {
            ViewShowHideHelper helper = view == null ? null : view.GetComponent<ViewShowHideHelper>();
            return view != null && view.activeInHierarchy && helper != null && helper.CurrentState == ViewShowHideHelper.ViewState.ViewStateIdle;
        }

        /// <summary>
        /// The player's data as the server sent it; a test changes it and hands it to the models again.
        /// </summary>
        public static AppUserInfoMessage User { get { return AppUserInfo.Instance.Data; } }

        public static AppConstantsMessage Constants { get { return AppConstants.Instance.Data; } }

        public static void FeedUser()
        {
            Feed(UserInfo.Instance, (IUserInfoMessage)User);
            Feed(EnergyManager.Instance, (IUserInfoMessage)User);
            Feed(AppUserInfo.Instance, User);
            Feed(PuzzleUserInfo.Instance, (IPuzzleUserInfoMessage)User);
            Feed(PuzzleLevelProgressDictionary.Instance, (IPuzzleUserInfoMessage)User);
        }

        /// <summary>
        /// Hands a model its message, as the game context controller does on an update.
        /// </summary>
        public static void Feed<T>(GameContextModel<T> model, T message) where T : class
        {
            model.OnNext(null, message);
        }

        /// <summary>
        /// The change events queued so far of a type.
        /// </summary>
        public static List<T> Queued<T>()
        {
            return ChangeEventController.Instance.ChangeEvents.OfType<T>().ToList();
        }

        /// <summary>
        /// Runs frames until the named view is shown on the main canvas (and idle).
        /// </summary>
        public static GameObject Shown(string prefabName)
        {
            Assert.True(GameRun.RunUntil(() => Idle(Canvas.GetChildInstance(prefabName))), prefabName + " was not shown");
            return Canvas.GetChildInstance(prefabName);
        }

        /// <summary>
        /// Runs frames until the named view has left the main canvas.
        /// </summary>
        public static void Gone(string prefabName)
        {
            Assert.True(GameRun.RunUntil(() => Canvas.GetChildInstance(prefabName) == null), prefabName + " is still shown");
        }

        /// <summary>
        /// A touch on a button or toggle of a view (by its name in the prefab).
        /// </summary>
        public static void Tap(GameObject view, string button)
        {
            IPointerClickHandler pressed = view.GetComponentsInChildren<Selectable>(true).OfType<IPointerClickHandler>().FirstOrDefault(candidate => ((Selectable)candidate).name == button);
            Assert.True(pressed != null, "no button " + button + " on " + view.name);
            pressed.OnPointerClick(new PointerEventData());
            PlayerLoop.RunFrame();
        }

        /// <summary>
        /// A touch on the map's node of a level.
        /// </summary>
        public static void TapNode(int levelId)
        {
            Tap(Map.WorldMapNodeFromLevelId(levelId).GetComponentInChildren<LevelNodeView>().gameObject, "_button");
        }
    }
}
