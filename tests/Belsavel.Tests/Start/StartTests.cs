// C1, C3, C6, C7, C13, C14: the game started as the start program starts it, against the game-server stand-in; then
// the rules and error paths they rest on (change-event order, an account that owns the social id).
using System.IO;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.GameServer;
using Belsavel.Start;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Belsavel.Tests.Start
{
    public class StartTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        private void BootToFirstScreen(string state)
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => ApplicationController.IsInstantiated() && ApplicationController.Instance.IsCurrentState(state)),
                "the game reached no " + state + " screen");
        }

        private static FinishLevelChangeEventMessage Won(int levelId)
        {
            FinishLevelChangeEventMessage finish = new FinishLevelChangeEventMessage();
            finish.levelNumber = levelId;
            finish.stars = 2;
            finish.score = 900;
            return finish;
        }

        [Fact]
        public void C1_ANewPlayerLogsInAndEntersLevelOneThenAWinOpensTheWorldMapAtTheNextStart()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            Account player = _run.Player(1);
            Assert.Equal(player.id, UserInfo.Instance.Id);
            Assert.Equal(_run.Server.Data.SystemDataVersion, SystemDataVersion.Instance.SDV);
            Assert.Equal(1, AppGameController.Instance.PuzzleGame.levelData.levelData.levelId);

            FinishLevelChangeEventMessage won = Won(1);
            ChangeEventController.Instance.AddChangeEvent(won);
            ChangeEventController.Instance.FlushChangeEvents();
            // The server applies the win before it answers: wait for the game to have the answer too.
            Assert.True(GameRun.RunUntil(() => player.changeEventVersion == won.ChangeEventMessage.version
                && ChangeEventController.Instance.PendingChangeEvents.IsEmpty && ChangeEventController.Instance.ChangeEvents.IsEmpty));

            BootToFirstScreen(ApplicationStateBehaviourMap.stateName);
            Assert.Equal(1, _run.Server.Accounts.Find(a => true).id);
        }

        [Fact]
        public void C3_TheGameContextIsCachedAndLoadedAtTheNextStartBeforeTheLogin()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            Assert.True(GameRun.RunUntil(() => File.Exists(Path.Combine(Application.persistentDataPath, "gameContext.pb"))));

            _run.Server.MaintenanceMessage = "Closed";
            _run.Boot();
            PlayerLoop.RunFrame();
            Assert.False(LoginController.Instance.isLoggedIn);
            Assert.Equal(1, UserInfo.Instance.Id);
            Assert.Equal(_run.Server.Data.SystemDataVersion, SystemDataVersion.Instance.SDV);
        }

        [Fact]
        public void C3_AFirstStartWithoutCacheBootstrapsFromResources()
        {
            Directory.CreateDirectory(Path.Combine(_run.Folder, "Assets", "Resources"));
            Application.dataPath = Path.Combine(_run.Folder, "Assets");
            ResponseMessage bootstrap = _run.Server.Call("login", new Belsavel.Core.Protobuf.SelfDescribingProtobufMessage(new LoginMessage { asid = "bootstrap" }).Serialize());
            File.WriteAllBytes(Path.Combine(Application.dataPath, "Resources", "android_gamedata_bootstrap_en.bytes"), bootstrap.Serialize());

            GameObject controllerObject = new GameObject("GameContextController");
            GameContextController controller = controllerObject.AddComponent<GameContextController>();
            controller.Init();
            UserInfo.Instance.InitGameContextModel(controller, "UserInfo", CacheDataType.User);
            Assert.True(controller.TryLoadFromCache(true) || UserInfo.Instance.HasData());
            Assert.Equal(_run.Player(1).id, UserInfo.Instance.Id);
        }

        [Fact]
        public void C6_AConnectionErrorShowsTheErrorSceneAndIsReportedAtTheNextStart()
        {
            _run.Boot("http://127.0.0.1:9");
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.ConnectionError));
            Assert.Equal(ErrorMessage.ErrorType.HTTPError, ConnectionErrorHandler.lastErrorMessage.errorType);

            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            Assert.Equal(1u, _run.Player(1).changeEventVersion);
            ConnectionErrorHandler.lastErrorMessage = null;
        }

        [Fact]
        public void C6_TheMaintenanceAnswerShowsTheErrorSceneWithTheNotice()
        {
            _run.Server.MaintenanceMessage = "Back at noon";
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => SceneManager.GetActiveScene().name == Scenes.ConnectionError));
            Assert.True(ConnectionErrorHandler.lastErrorMessage.IsMaintenanceError);
            Assert.Equal("Back at noon", ConnectionErrorHandler.lastErrorMessage.message);
            ConnectionErrorHandler.lastErrorMessage = null;
        }

        [Fact]
        public void C7_TheAssetManifestsOfTheSystemDataVersionAndThePackagesAreDownloaded()
        {
            BootToFirstScreen(ApplicationStateBehaviourGame.stateName);
            Assert.True(AssetManager.Instance.HasLoadedServerManifest);
            Assert.True(AssetManager.HasCachedManifest());

            PackageManager.Instance.StartDownloading();
            Assert.True(GameRun.RunUntil(() => AssetManager.Instance.IsAssetDownloaded("world_2_background")));
            AssetLoadRequest text = AssetManager.Instance.LoadAsset("world_2_background");
            Assert.True(GameRun.RunUntil(() => text.IsFinished));
            Assert.Equal("Orchard", text.Asset<TextAsset>().text);
        }

        [Fact]
        public void C13_TheDeviceTokenGoesToTheServer()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            PushNotificationManager.Instance.SendTokenToServerWithToken("device-token-1");
            Assert.True(GameRun.RunUntil(() => _run.Player(1).deviceToken == "device-token-1"));
        }

        [Fact]
        public void C14_FacebookSignInAndOutLinkAndUnlinkTheIdOnTheServer()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-7", Username = "Ada" };
            SoomlaProfile.Login(Provider.FACEBOOK, "");
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == "fb-7"));
            Assert.Equal("fb-7", _run.Player(1).socialIds["facebook"]);

            SoomlaProfile.Logout(Provider.FACEBOOK);
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == null));
            Assert.False(_run.Player(1).socialIds.ContainsKey("facebook"));
            SignInSettings.SignedInUser = null;
        }

        [Fact]
        public void ChangeEventsOutOfOrderAreASyncErrorAndTheClientTakesTheServersVersion()
        {
            _run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn));
            _run.Player(1).changeEventVersion = 5;
            ChangeEventController.Instance.AddChangeEvent(Won(1));
            ChangeEventController.Instance.FlushChangeEvents();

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
            other.SetModel("UserInfo", _run.Server.Data.NewUser["UserInfo"]);

            bool changed = false;
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn += () => changed = true;
            SocialSignOnManager.Instance.SignInToNetwork("facebook", "fb-9", (success, response) => { });
            Assert.True(GameRun.RunUntil(() => changed));
            Assert.Equal("fb-9", SocialSignOnManager.Instance.GetSocialId("facebook"));
        }
    }
}
