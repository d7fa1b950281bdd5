// C1, C3, C6, C7, C12, C13, C14, G4, G5, G8, G16: the game started as the start program starts it, against the game-server
// stand-in; then the rules and error paths they rest on (change-event order, an account that owns the social id).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using Belsavel.CurrencyShop;
using Belsavel.DisplayNotice.UI;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.GameServer;
using Belsavel.Gate;
using Belsavel.PerformanceTracking;
using Belsavel.Puzzle;
using Belsavel.Start;
using Belsavel.Tests.Meta;
using Belsavel.Tests.Puzzle;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Start
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so each test has its own GameRun, with its own
    /// folder and players.
    /// </summary>
    public class StartTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        /// <summary>
        /// Boots and runs frames for up to RunUntil's default 20 seconds, until the
        /// ApplicationController exists and is in the named state. The failure message names the
        /// state that was not reached.
        /// </summary>
        private void BootToFirstScreen(string state)
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => ApplicationController.IsInstantiated() && ApplicationController.Instance.IsCurrentState(state)),
                "the game reached no " + state + " screen");
        }

        /// <summary>
        /// A finish-level event for levelId with fixed values of 2 stars and a score of 900. The
        /// tests send it as a won level.
        /// </summary>
        private static FinishLevelChangeEventMessage Won(int levelId)
        {
            FinishLevelChangeEventMessage finish = new FinishLevelChangeEventMessage();
            finish.levelNumber = levelId;
            finish.stars = 2;
            finish.score = 900;
            return finish;
        }

        // Queues the change events, then sends them and waits for the server's answer.
        private void Send(params IChangeEvent[] changeEvents)
        {
            // Queues the events in the order given, so the server receives them in that order.
            foreach (IChangeEvent changeEvent in changeEvents)
            {
                ChangeEventController.Instance.AddChangeEvent(changeEvent);
            }
            // GameRun.Send flushes the queue and asserts that the server's version has caught up
            // with the client's.
            _run.Send();
        }

        // Whether the server has opened the level to the player.
        private bool Progress(int levelId)
        {
            // Reads the server-side UserInfo model of account 1. A key for the level means the
            // server has opened it.
            return _run.Player(1).Model<AppUserInfoMessage>("UserInfo").puzzleUserInfo.levelProgress.data.ContainsKey(levelId);
        }

        // The game writes its cache on threads of its own: a next start reads what they have written by then.
        private static void WaitForTheCache()
        {
            // The condition is never true, so this just runs frames for one second and ignores the
            // false it returns.
            GameRun.RunUntil(() => false, 1f);
        }

        [Fact]
        public void C1_ANewPlayerLogsInAndEntersLevelOneThenAWinOpensTheWorldMapAtTheNextStart()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            Account player = _run.Player(1);
            // The first player created on the server is account 1, and the game logged in as that
            // account.
            Assert.Equal(player.id, UserInfo.Instance.Id);
            Assert.Equal(_run.Server.Data.SystemDataVersion, SystemDataVersion.Instance.SDV);
            // A new player's first start goes straight into level 1.
            Assert.Equal(1, AppGameController.Instance.PuzzleGame.levelData.levelData.levelId);

            // The level is won, as the game's end state records it; the next start goes on from the cache to the map.
            AppGameController.Instance.UpdateUserAfterGame(true);
            Send();
            // The server opens level 2 only after it has applied the win.
            Assert.True(Progress(2));
            WaitForTheCache();

            // The second start lands on the map instead of the level.
            BootToFirstScreen(ApplicationStateBehaviourMap.stateName);
            // Find with a condition that is always true returns the first account, which must
            // still be id 1.
            Assert.Equal(1, _run.Server.Accounts.Find(a => true).id);
        }

        [Fact]
        public void C3_TheGameContextIsCachedAndLoadedAtTheNextStartBeforeTheLogin()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            // Waits until the logged-in context has been written to gameContext.pb in the device
            // folder.
            Assert.True(GameRun.RunUntil(() => File.Exists(Path.Combine(Application.persistentDataPath, "gameContext.pb"))));

            // Maintenance makes the second login fail. Any user data present right after the boot
            // must therefore come from the cache.
            _run.Server.MaintenanceMessage = "Closed";
            _run.Boot();
            // After a single frame no login has completed, yet the user id and system data version
            // are already loaded.
            PlayerLoop.RunFrame();
            Assert.False(LoginController.Instance.isLoggedIn);
            Assert.Equal(1, UserInfo.Instance.Id);
            Assert.Equal(_run.Server.Data.SystemDataVersion, SystemDataVersion.Instance.SDV);
        }

        [Fact]
        public void C3_AFirstStartWithoutCacheBootstrapsFromResources()
        {
            Directory.CreateDirectory(Path.Combine(_run.Folder, "Assets", "Resources"));
            // Points the engine's dataPath at a Resources folder inside this run's folder, so the
            // bootstrap file written below is the one found.
            Application.dataPath = Path.Combine(_run.Folder, "Assets");
            // Calls the server's login directly, with asid "bootstrap". The serialized response
            // becomes the bootstrap file under Resources.
            ResponseMessage bootstrap = _run.Server.Call("login", new Belsavel.Core.Protobuf.SelfDescribingProtobufMessage(new LoginMessage { asid = "bootstrap" }).Serialize());
            File.WriteAllBytes(Path.Combine(Application.dataPath, "Resources", "android_gamedata_bootstrap_en.bytes"), bootstrap.Serialize());

            // A bare GameContextController is set up by hand, with no boot and no cache, and only
            // the UserInfo model is registered.
            GameObject controllerObject = new GameObject("GameContextController");
            GameContextController controller = controllerObject.AddComponent<GameContextController>();
            controller.Init();
            UserInfo.Instance.InitGameContextModel(controller, "UserInfo", CacheDataType.User);
            // The test passes whether the load reports success or the model got its data in some
            // other way during loading.
            Assert.True(controller.TryLoadFromCache(true) || UserInfo.Instance.HasData());
            // The bootstrap login created account 1, so the data loaded from resources belongs to
            // that account.
            Assert.Equal(_run.Player(1).id, UserInfo.Instance.Id);
        }

        [Fact]
        public void C4_AnEventQueuedWhenTheGameStopsIsSentWithItsVersionAtTheNextStartAndTheLoginsGoOn()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // Sending an empty queue first lines up the client and server versions before the win
            // is queued.
            Send();
            // The win is only queued, not sent, so it is still pending when the cache is written
            // and the game stops.
            ChangeEventController.Instance.AddChangeEvent(Won(1));
            WaitForTheCache();

            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            _run.Send();
            // The next start sent the cached event with its version, and the server applied it.
            Assert.True(Progress(2));
            WaitForTheCache();
            // A third start checks that logins still succeed after the restored event has been
            // sent.
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
        }

        [Fact]
        public void C6_ARefusedConnectionShowsTheErrorDialogWhoseRetryLogsInAndReportsTheError()
        {
            // Boots against an address other than the run's server, so the connection fails.
            _run.Boot("http://127.0.0.1:9");
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.ConnectionError));
            ErrorMessage error = ConnectionErrorHandler.lastErrorMessage;
            Assert.Equal(ErrorMessage.ErrorType.HTTPError, error.errorType);
            ConnectionErrorView dialog = Object.FindObjectOfType<ConnectionErrorView>();
            // The dialog text is the error code, a colon and a space, then the message.
            Assert.Equal(error.code + ": " + error.message, dialog.GetComponentInChildren<Text>().text);

            // The server can be reached again: retry starts over from the boot scene.
            _run.Reconnect();
            // Invokes the button's onClick directly, without simulating a touch.
            dialog.transform.Find("RetryButton").GetComponent<Button>().onClick.Invoke();
            Assert.True(GameRun.RunUntil(() => LoginController.IsInstantiated() && LoginController.Instance.isLoggedIn));
            // The error goes to the server as a change event (the performance data comes with it).
            Assert.True(GameRun.RunUntil(() => _run.Player(1) != null && _run.Player(1).changeEventVersion >= 1u));
            // lastErrorMessage is static, so it is cleared to keep it from leaking into later
            // tests.
            ConnectionErrorHandler.lastErrorMessage = null;
        }

        [Fact]
        public void C6_InMaintenanceTheGameGoesOnFromTheCacheThenTheErrorSceneShowsTheNotice()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // The cache has to exist so the maintenance start has something to continue from.
            WaitForTheCache();
            _run.Server.MaintenanceMessage = "Back at noon";
            bool advanced = false;
            // The flag is set only if the game advances while it is not logged in, which shows it
            // went on from the cache.
            System.Action onAdvanced = () => advanced = !LoginController.Instance.isLoggedIn;
            Belsavel.Core.Initialization.SharedInit.OnAdvancedToGame += onAdvanced;
            try
            {
                _run.Boot();
                Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.ConnectionError));
                // Runs half a second more, so any later scene change would show in the assertion
                // below.
                GameRun.RunUntil(() => false, 0.5f);
            }
            finally
            {
                Belsavel.Core.Initialization.SharedInit.OnAdvancedToGame -= onAdvanced;
            }
            Assert.True(advanced);
            Assert.Equal(Scenes.ConnectionError, SceneManager.GetActiveScene().name);
            Assert.True(ConnectionErrorHandler.lastErrorMessage.IsMaintenanceError);
            MandatoryNoticeView notice = Object.FindObjectOfType<MandatoryNoticeView>();
            // The server's maintenance text appears unchanged in the notice body.
            Assert.Equal("Back at noon", notice.transform.Find("bodyText").GetComponent<Text>().text);
            ConnectionErrorHandler.lastErrorMessage = null;
        }

        // Level 1 won by touches at a new player's first start: the player's level goes up and the server's pack is shown;
        // its shown event reaches the server, and the device's cache holds the server's answer when the game stops.
        private void ShowThePackAndStop()
        {
            PuzzleScene.PlayWantedSwaps(PuzzleScene.FromStart(_run));
            // The method group serves as the condition. It passes once the pack manager says the
            // pack should show.
            Assert.True(GameRun.RunUntil(BundlePacksManager.Instance.ShouldShowBundlePack), "the pack was not shown");
            _run.Send();
            Assert.True(GameRun.RunUntil(MetaWorld.CacheHoldsTheWins), "the device's cache does not hold the win and the pack");
        }

        [Fact]
        public void G5_C6_ThePackShownAtAWinIsKeptWithItsEndTimeAtTheNextStart()
        {
            ShowThePackAndStop();
            // Records the pack's end time, then waits until the clock moves on. An end time
            // recomputed at the next start would then differ from the recorded one.
            long end = BundlePacksInfo.Instance.Data.userBundlePack.endTime;
            long now = TimeUtils.Now;
            Assert.True(GameRun.RunUntil(() => TimeUtils.Now > now));

            BootToFirstScreen(ApplicationStateBehaviourMap.stateName);

            Assert.Equal(end, BundlePacksInfo.Instance.Data.userBundlePack.endTime);
            // No new shown event is queued for the pack that was already shown.
            Assert.Empty(ChangeEventController.Instance.ChangeEvents.OfType<ShownPackChangeEventMessage>());
        }

        [Fact]
        public void G5_C6_AfterThePackWasShownAStartInMaintenanceLogsInAtTheRetryOnceItEndsAndReportsTheError()
        {
            ShowThePackAndStop();
            _run.Server.MaintenanceMessage = "Back soon";
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.ConnectionError));

            // The retry's login carries the error's change event, and the server applies it.
            bool reported = false;
            // |= keeps reported true once any successful request has carried a connection-error
            // event.
            StormAPI.APIRequestCallback applied = (request, response) => reported |= request.RequestMessage.ContainsChangeEvents
                && request.RequestMessage.changeEvents.Any(changeEvent => changeEvent.GetContainedMessage() is ConnectionErrorChangeEventMessage);
            StormAPI.OnAPIRequestSuccess += applied;
            try
            {
                // Maintenance is lifted before the retry, so that login can succeed and carry the
                // queued error event.
                _run.Server.MaintenanceMessage = null;
                Object.FindObjectOfType<ConnectionErrorView>().transform.Find("RetryButton").GetComponent<Button>().onClick.Invoke();
                Assert.True(GameRun.RunUntil(() => reported), "the error's change event was not applied");
            }
            finally
            {
                StormAPI.OnAPIRequestSuccess -= applied;
                ConnectionErrorHandler.lastErrorMessage = null;
            }
        }

        [Fact]
        public void C6_WithoutTheCdnsManifestsTheGameDoesNotGoOnAndTheErrorSceneShows()
        {
            // Changes the server's Cdn contentVersion entry, and the error message is then
            // expected to name a /cdn/ path.
            _run.Server.Data.Cdn["contentVersion"] = "none";
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.ConnectionError));
            Assert.Contains("/cdn/", ConnectionErrorHandler.lastErrorMessage.message);
            ConnectionErrorHandler.lastErrorMessage = null;
        }

        [Fact]
        public void C7_TheAssetManifestsOfTheSystemDataVersionAndThePackagesAreDownloaded()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            Assert.True(AssetManager.Instance.HasLoadedServerManifest);
            // The manifest is both loaded from the server and cached on the device.
            Assert.True(AssetManager.HasCachedManifest());

            PackageManager.Instance.StartDownloading();
            Assert.True(GameRun.RunUntil(() => AssetManager.Instance.IsAssetDownloaded("world_2_background")));
            // The asset is a text asset whose content is checked after the load.
            AssetLoadRequest text = AssetManager.Instance.LoadAsset("world_2_background");
            Assert.True(GameRun.RunUntil(() => text.IsFinished));
            Assert.Equal("Orchard", text.Asset<TextAsset>().text);

            // At the next start the first load reads the bundle from the device's cache.
            WaitForTheCache();
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // After the restart the same asset loads, and the next line checks it has the same
            // content.
            text = AssetManager.Instance.LoadAsset("world_2_background");
            Assert.True(GameRun.RunUntil(() => text.IsFinished));
            Assert.Equal("Orchard", text.Asset<TextAsset>().text);
        }

        [Fact]
        public void C12_FrameRateAndLoadTimesReachTheServerWithTheNextChangeEvents()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            Account player = _run.Player(1);
            // Load times reach the server only with later change events, so none is there before
            // the pause.
            Assert.False(player.loadTimes.ContainsKey(SharedTrackingKeys.kLoginTrackingKey));
            // Waits until frames have produced FPS data, so the pause has something to send.
            Assert.True(GameRun.RunUntil(() => PerformanceTracker.PerfTracker.FPSServerTracker.HasData()));

            // The app goes to the background: the queued change events are flushed.
            PlayerLoop.SendApplicationPause(true);
            Assert.True(GameRun.RunUntil(() => player.loadTimes.ContainsKey(SharedTrackingKeys.kLoginTrackingKey)));
            // The average sent must lie between 1 and 61 frames per second.
            Assert.InRange(player.fpsAverage, 1f, 61f);
        }

        [Fact]
        public void C13_TheDeviceTokenGoesToTheServerAndLocalNotificationsAreScheduledThroughTheAndroidBridge()
        {
            // Clears the calls recorded on AndroidJavaObject, so the check below sees only calls
            // from this start.
            AndroidJavaObject.Calls.Clear();
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // The token sent is "token-" followed by the device's unique identifier.
            Assert.True(GameRun.RunUntil(() => _run.Player(1).deviceToken == "token-" + SystemInfo.deviceUniqueIdentifier));

            PlayerLoop.SendApplicationPause(true);
            Assert.Contains("com.belsavel.S8DeviceNotifications.scheduleNotification", AndroidJavaObject.Calls);
        }

        [Fact]
        public void C14_FacebookSignInAndOutLinkAndUnlinkTheIdOnTheServer()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // SignedInUser is the profile the sign-in hands back. It is static, so the end of the
            // test clears it.
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-7", Username = "Ada" };
            SoomlaProfile.Login(Provider.FACEBOOK, "");
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == "fb-7"));
            // The server account now holds the Facebook id under "facebook".
            Assert.Equal("fb-7", _run.Player(1).socialIds["facebook"]);

            SoomlaProfile.Logout(Provider.FACEBOOK);
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == null));
            // After logout the server account no longer has a "facebook" entry.
            Assert.False(_run.Player(1).socialIds.ContainsKey("facebook"));
            SignInSettings.SignedInUser = null;
        }

        [Fact]
        public void G4_TheShopListsTheServersProductsAsTheStoreAnswersThemAndABuyIsUnpaid()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            IStoreProduct[] listed = null;
            // The empty callback is the failure handler, so listed stays null if the list never
            // arrives and the wait fails.
            StoreProductManager.Instance.RequestStoreProductList(products => listed = products, () => { });
            Assert.True(GameRun.RunUntil(() => listed != null));
            // Ids are sorted before the comparison, so the order the store answers in does not
            // matter.
            Assert.Equal(new[] { "bundle_starter", "gems_100", "gems_550" }, listed.Select(p => p.ProductId).OrderBy(id => id));

            bool cancelled = false;
            // Purchase takes three callbacks, and only the third sets the flag. The assertion
            // requires that the cancel path was taken.
            listed.First(p => p.ProductId == "gems_550").Purchase(() => { }, e => { }, () => cancelled = true);
            Assert.True(cancelled);
        }

        [Fact]
        public void G8_TheLevelBehindAGateOpensOnlyOnceTheGateIsPassedForGems()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // Two wins are sent in order, but level 3 stays closed because it sits behind the
            // gate.
            Send(Won(1), Won(2));
            Assert.False(Progress(3));
            // The next login brings the server's progress: the gate before level 3 is reached and paid for.
            WaitForTheCache();
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            Assert.False(PuzzleLevelProgressDictionary.Instance.HasProgress(3));
            GateManager.Instance.SetupGateTimerIfNecessary();
            // Without paying gems the gate does not pass. With payment it does, and the change
            // goes out through Send.
            Assert.False(GateManager.Instance.PassCurrentGate(false));

            Assert.True(GateManager.Instance.PassCurrentGate(true));
            Send();
            Assert.True(Progress(3));
            // The server account's gem count after the gate was paid for.
            Assert.Equal(35, _run.Player(1).Model<AppUserInfoMessage>("UserInfo").userInfo.favorAmount);
        }

        [Fact]
        public void G16_AGiftSentToFriendsIsAppliedInItsVersionOrder()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            // The gift and the win go in one send, and Send asserts that the server applied every
            // version in order.
            Send(new ThirdPartySendGiftChangeEventMessage(new List<string> { "fb-2" }, 31), Won(1));
        }

        [Fact]
        public void ChangeEventsOutOfOrderAreASyncErrorAndTheClientTakesTheServersVersion()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            // The server's version is moved to 5 behind the client's back, so the next event
            // arrives out of order.
            _run.Player(1).changeEventVersion = 5;
            ChangeEventController.Instance.AddChangeEvent(Won(1));
            ChangeEventController.Instance.FlushChangeEvents();

            // The client takes the server's version and continues from 6. The server stays at 5,
            // so the event was not applied.
            Assert.True(GameRun.RunUntil(() => ChangeEventController.Instance.ChangeEvents.BaseChangeEventVersion == 6));
            Assert.Equal(5u, _run.Player(1).changeEventVersion);
        }

        [Fact]
        public void SigningInWithAnIdAnotherAccountOwnsSwitchesToThatAccount()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            Account other = _run.Server.Accounts.Create("another-device");
            other.socialIds["facebook"] = "fb-9";
            // The other account gets a new user's UserInfo, so signing in to it has data to load.
            other.SetModel("UserInfo", _run.Server.Data.NewUser["UserInfo"]);

            bool changed = false;
            // The flag turns true only when the sign-in switches the game to another account.
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn += () => changed = true;
            SocialSignOnManager.Instance.SignInToNetwork("facebook", "fb-9", (success, response) => { });
            Assert.True(GameRun.RunUntil(() => changed));
            // After the switch the game reports the Facebook id owned by the other account.
            Assert.Equal("fb-9", SocialSignOnManager.Instance.GetSocialId("facebook"));
        }
    }
}
