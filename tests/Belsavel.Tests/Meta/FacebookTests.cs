// G15: Facebook connect (the map's button), disconnect (the settings' button, confirmed), an account conflict and the
// app-start prompt, and (G16) an invite that signs in first, with the Facebook SDK stand-in's signed-in user and the
// game-server stand-in's social sign-on.
using System;
using Belsavel.Core.SocialSignOn;
using Belsavel.Game;
using Belsavel.GameServer;
using Belsavel.Social;
using Belsavel.Tests.Start;
using Soomla.Profile;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class FacebookTests : MetaWorld
    {
        /// <summary>
        /// Dispose logs out of Facebook, clears the signed-in user and sent requests, and deletes
        /// all PlayerPrefs, so no connection carries over into the next test. The base cleanup runs
        /// last.
        /// </summary>
        public override void Dispose()
        {
            SoomlaProfile.Logout(Provider.FACEBOOK);
            SignInSettings.SignedInUser = null;
            SignInSettings.SentAppRequests.Clear();
            PlayerPrefs.DeleteAll();
            base.Dispose();
        }

        private static GameObject MapView()
        {
            return Canvas.GetChildInstance("WorldMapRootView");
        }

        [Fact]
        public void G15_ConnectingLinksTheFacebookIdAndDisconnectingAfterConfirmingUnlinksIt()
        {
            // This profile is the user the map's Facebook button signs in as.
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-7", Username = "Ada" };

            Tap(MapView(), "FacebookButton");
            Tap(Shown("FBConnectSuccessDialog"), "OkButton");
            Assert.True(FacebookManager.Instance.IsConnected());
            // The link is checked on the server: player 1's account now holds the Facebook id
            // under "facebook".
            Assert.Equal("fb-7", Run.Player(1).socialIds["facebook"]);

            Tap(MapView(), "Button");
            Tap(Shown("SettingsDialog"), "_fbDisconnectButton");
            Tap(Shown("MessageDialog"), "OkButton");

            // Unlinking goes through the server, so the test waits for the client's social id to
            // clear before checking the rest.
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == null), "the id was not unlinked");
            Assert.False(FacebookManager.Instance.IsConnected());
            Assert.False(Run.Player(1).socialIds.ContainsKey("facebook"));
        }

        [Fact]
        public void G15_AFacebookIdOfAnotherAccountOffersTheChoiceAndTheCloudAccountIsTaken()
        {
            // A second server account already owns fb-9, so connecting with fb-9 runs into an
            // account conflict.
            Account other = Run.Server.Accounts.Create("another-device");
            other.socialIds["facebook"] = "fb-9";
            // The other account gets the new-user UserInfo model, so that it has data to switch
            // to.
            other.SetModel("UserInfo", Run.Server.Data.NewUser["UserInfo"]);
            bool changed = false;
            // The handler is kept in a variable so it can be removed again. The event is static
            // and would otherwise keep firing into later tests.
            Action onChanged = () => changed = true;
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn += onChanged;
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-9", Username = "Bo" };

            Tap(MapView(), "FacebookButton");
            // ConfirmButton takes the account that already holds the Facebook id.
            Tap(Shown("GameAccountSelectDialog"), "ConfirmButton");
            // The wait's result is ignored here; the flag is asserted after the handler is
            // removed.
            GameRun.RunUntil(() => changed);
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn -= onChanged;

            Assert.True(changed);
            Assert.Equal("fb-9", SocialSignOnManager.Instance.GetSocialId("facebook"));
        }

        [Fact]
        public void G15_TheThirdStartOfAPlayerNotConnectedOffersToConnect()
        {
            // The prompt is not shown on this test's first start.
            Assert.Null(Canvas.GetChildInstance("FBConnectDialog"));

            // Restarting from the map is the start that must bring up the connect prompt.
            StartAgain();

            Assert.NotNull(Shown("FBConnectDialog"));
        }

        [Fact]
        public void G16_AnInviteOfAPlayerNotConnectedSignsInToFacebookFirstAndThenGoesOut()
        {
            // The user is only set to sign in with; nothing is connected yet, so Invite must sign
            // in before it sends.
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-7", Username = "Ada" };

            new FBInviteViewController().Invite();

            // The invite leaves asynchronously after the sign-in, so the test waits for the app
            // request to be recorded.
            Assert.True(GameRun.RunUntil(() => SignInSettings.SentAppRequests.Count == 1), "no invite was sent");
        }
    }
}
