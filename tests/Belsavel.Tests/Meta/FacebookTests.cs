// G15: Facebook connect, disconnect, account conflict and the app-start prompt, with the Facebook SDK
// stand-in's signed-in user and a local server answering the social sign-on calls.
using System;
using System.Collections.Concurrent;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;
using Belsavel.Game;
using Belsavel.Social;
using Belsavel.Tests.Core;
using Belsavel.UI;
using Soomla.Profile;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class FacebookTests : MetaWorld
    {
        private readonly ConcurrentQueue<ProtobufMessage> _calls = new ConcurrentQueue<ProtobufMessage>();
        private readonly LocalHttpServer _server;
        // What the server answers a social sign-in: the ids linked, or the profile of the account that owns them.
        private ProtobufMessage _signInAnswer;

        public FacebookTests()
        {
            _server = new LocalHttpServer((string path, byte[] body, out int status) =>
            {
                ProtobufMessage request = (ProtobufMessage)ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(body).GetContainedMessage();
                _calls.Enqueue(request);
                if (request is SocialSignInMessage && _signInAnswer == null)
                {
                    status = 200;
                    return new ResponseMessage(new ErrorMessage("Sign-in refused", 500, ErrorMessage.ErrorType.CallResultError)).Serialize();
                }
                var response = new ResponseMessage();
                response.callResult.success = true;
                ProtobufMessage answer = request is SocialSignInMessage ? _signInAnswer
                    : request is SocialLoginMessage ? (ProtobufMessage)new LoginResponseMessage { socialIdsWithSocialAccount = Ids("fb-9") }
                    : request is SocialSignOutMessage ? new SocialSignOutResponseMessage() : null;
                if (answer != null)
                {
                    response.callResult.returnMessage = new SelfDescribingProtobufMessage(answer);
                }
                status = 200;
                return response.Serialize();
            });
            AppConfig.Instance.CustomConnectUrl = _server.Url;
            // What the boot scene and the app's init set up.
            new GameObject("FBLoginLinker").AddComponent<FBLoginLinker>();
            new GameObject("FBLogoutLinker").AddComponent<FBLogoutLinker>();
            SocialSignOnManager.Instance.Initialize();
            SocialSignOnManager.Instance.SetConflictingSocialUserViewController(new AppConflictingSocialUserViewController());
            SocialUserProfileFactory.SetSocialUserProfileFactory(new AppSocialUserProfileFactory());
            FacebookHelper.Instance.enabled = true;
            PlayerLoop.RunFrame();
            Pool("ProcessingViewDialog", 4, typeof(Popup));
            PoolDialog("FBConnectSuccessDialog", typeof(FBConnectSuccessView));
            PoolDialog("MessageDialog", typeof(MessageView));
            PoolDialog("GameAccountSelectDialog", typeof(AppConflictingSocialUserView));
        }

        public override void Dispose()
        {
            SoomlaProfile.Logout(Provider.FACEBOOK);
            SignInSettings.SignedInUser = null;
            PlayerPrefs.DeleteAll();
            _server.Dispose();
            base.Dispose();
        }

        private static StringToStringDictionaryMessage Ids(string fbuid)
        {
            var ids = new StringToStringDictionaryMessage();
            ids.data["facebook"] = fbuid;
            return ids;
        }

        [Fact]
        public void G15_ConnectingLinksTheFacebookIdAndDisconnectingAfterConfirmingUnlinksIt()
        {
            _signInAnswer = new SocialSignInResponseMessage { socialIdsWithSocialAccount = Ids("fb-7") };
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-7", Username = "Ada" };

            AppFacebookManager.Instance.Login();
            Assert.NotNull(Shown("FBConnectSuccessDialog"));
            Assert.True(FacebookManager.Instance.IsConnected());
            Assert.Contains(_calls, call => call is SocialSignInMessage && ((SocialSignInMessage)call).loginMessage.socialIds.data["facebook"] == "fb-7");

            AppFacebookManager.Instance.Logout();
            Shown("MessageDialog").GetComponent<MessageView>().OnOkPressed();
            Assert.True(RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == null));
            Assert.False(FacebookManager.Instance.IsConnected());
            Assert.Contains(_calls, call => call is SocialSignOutMessage);
        }

        [Fact]
        public void G15_AFacebookIdOfAnotherAccountOffersTheChoiceAndTheCloudAccountIsTaken()
        {
            _signInAnswer = new SocialUserProfileResponseMessage
            {
                socialUserProfile = new SelfDescribingProtobufMessage(new AppSocialUserProfileMessage { accountId = "2", network = "facebook", name = "Bo", level = 9 })
            };
            bool changed = false;
            Action onChanged = () => changed = true;
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn += onChanged;
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-9", Username = "Bo" };

            AppFacebookManager.Instance.Login();
            Shown("GameAccountSelectDialog").GetComponent<AppConflictingSocialUserView>().OnConfirmSelectionPressed();
            RunUntil(() => changed);
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn -= onChanged;

            Assert.True(changed);
            Assert.Contains(_calls, call => call is SocialLoginMessage);
            Assert.Equal("fb-9", SocialSignOnManager.Instance.GetSocialId("facebook"));
        }

        [Fact]
        public void ASignInTheServerRefusesShowsTheFailureAndEndsTheFacebookSession()
        {
            PoolDialog("FBConnectFailedDialog", typeof(FBConnectFailureView));
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-7", Username = "Ada" };

            AppFacebookManager.Instance.Login();

            Assert.NotNull(Shown("FBConnectFailedDialog"));
            Assert.False(SoomlaProfile.IsLoggedIn(Provider.FACEBOOK));
            Assert.Null(SocialSignOnManager.Instance.GetSocialId("facebook"));
        }

        [Fact]
        public void G15_EveryThirdStartOfAPlayerNotConnectedOffersToConnect()
        {
            Constants.facebookDialogConstants = new FacebookDialogConstantsMessage { connectDialogInterval = 3 };
            PoolDialog("FBConnectDialog", typeof(FBLoginView));

            AppFacebookManager.Instance.ShowAppStartDialog();
            AppFacebookManager.Instance.ShowAppStartDialog();
            PlayerLoop.RunFrames(30);
            Assert.Null(Canvas.GetChildInstance("FBConnectDialog"));
            AppFacebookManager.Instance.ShowAppStartDialog();

            Assert.NotNull(Shown("FBConnectDialog"));
        }
    }
}
