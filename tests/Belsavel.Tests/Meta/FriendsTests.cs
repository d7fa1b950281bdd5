// G16: invite friends (also from the app-start prompt, G15), send and collect lives, ask friends for lives (also sent after a
// stop, C4) and accept friends' requests, the friends' leaderboard of the level start dialog; G8: a gate's friends' help; the player connected Facebook (the
// Facebook SDK stand-in's user) from the map, a friend who plays on the server taking their account on this device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Game.ChangeEvents;
using Belsavel.Gate;
using Belsavel.GameServer;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Social;
using Belsavel.Tests.Start;
using Belsavel.UI;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class FriendsTests : MetaWorld
    {
        // The server's gift item (AppConstants.giftItemId): one life.
        private const int LifeItem = 31;

        /// <summary>
        /// Every test here starts connected as fb-me, with friend f1 known to the server as a
        /// player.
        /// </summary>
        public FriendsTests()
        {
            // The player's Facebook account, with a friend who plays, linked from the map's button.
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-me", Username = "Ada" };
            // f1 is listed as a friend of the signed-in user. Whether f1 plays is up to the
            // server, which the last line of the constructor waits for.
            SignInSettings.Friends.Add(new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "f1", Username = "Cy" });
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "FacebookButton");
            Tap(Shown("FBConnectSuccessDialog"), "OkButton");
            // The test waits for the success dialog to close, so each test starts from the map
            // with no dialog open.
            Gone("FBConnectSuccessDialog");
            // Tests that rely on f1 as a playing friend would fail unpredictably without this
            // wait.
            Assert.True(GameRun.RunUntil(() => FacebookFriendsPlayingGame.Instance.FriendForFbuid("f1") != null), "the server told no friend who plays");
        }

        /// <summary>
        /// Besides what FacebookTests clears, this also empties the friends list filled by the
        /// constructor.
        /// </summary>
        public override void Dispose()
        {
            SoomlaProfile.Logout(Provider.FACEBOOK);
            SignInSettings.SignedInUser = null;
            SignInSettings.SentAppRequests.Clear();
            SignInSettings.Friends.Clear();
            PlayerPrefs.DeleteAll();
            base.Dispose();
        }

        [Fact]
        public void G16_InvitesAndLivesGoToFriendsThroughFacebookAndTheLivesSentAreQueued()
        {
            // The invite and the gift each send one app request, which is why the next assert
            // expects two.
            new FBInviteViewController().Invite();
            AppFacebookManager.Instance.SendGifts(new List<string> { "f1" }, LifeItem, "A life for you", "Send a life");

            Assert.Equal(2, SignInSettings.SentAppRequests.Count);
            // Index 1 is the gift's request, addressed to f1 as a JSON array.
            Assert.Equal("[\"f1\"]", SignInSettings.SentAppRequests[1]["to"].ToString());
            // Only the gift is queued as a change event; the invite queues none.
            ThirdPartySendGiftChangeEventMessage sent = Assert.Single(Queued<ThirdPartySendGiftChangeEventMessage>());
            Assert.Equal(new[] { "f1" }, sent.fbuids);
        }

        [Fact]
        public void G15_G16_TheConnectedPlayersNextStartAsksThemToInviteFriendsAndTheInviteGoesToFacebook()
        {
            StartAgain();
            Tap(Shown("InviteIntroDialog"), "InviteButton");

            Assert.True(GameRun.RunUntil(() => SignInSettings.SentAppRequests.Count == 1), "no invite was sent");
            Gone("InviteIntroDialog");
        }

        [Fact]
        public void G16_ALifeAFriendSentIsCollectedAndSentBackAndAFriendsRequestAccepted()
        {
            // The energy goes from 5 down to 3, leaving room for the life that is collected.
            Belsavel.Energy.EnergyManager.Instance.AddToEnergy(-2, false);
            // Feed gives News a message as if it came from the server: one gift and one request
            // from f1, both for a life.
            Feed(News.Instance, new NewsMessage
            {
                gifts = new List<GiftMessage> { new GiftMessage { giftId = "g1", senderFbuid = "f1", itemId = LifeItem, itemQuantity = 1, receivedTime = (int)TimeUtils.Now } },
                requests = new List<ReceivedRequestMessage> { new ReceivedRequestMessage { requestId = "r1", senderFbuid = "f1", itemId = LifeItem } }
            });
            // The inbox's rows, as the social dialog helper sets them up.
            var gift = new PuzzleInboxRowController { giftId = "g1", giftManager = SocialGiftManager.Instance, receivedGiftAction = AppFacebookManager.Instance.ReceivedGift };
            var request = new PuzzleInboxRowController { isRequest = true, requestId = "r1" };

            // Collecting the gift adds its one life, taking the energy from 3 to 4, as asserted
            // below.
            gift.AcceptAndSend();
            // Accepting the request only queues its own event; the player's energy stays at 4.
            request.AcceptRequest();

            Assert.Equal(4, UserInfo.Instance.Energy);
            Assert.Empty(FBGiftingModel.Instance.AcceptAndResendGiftEntries());
            Assert.Empty(FBGiftingModel.Instance.RequestEntries());
            Assert.Single(Queued<ThirdPartyCollectAndResendGiftChangeEventMessage>());
            Assert.Single(Queued<ThirdPartyAcceptRequestChangeEventMessage>());
        }

        [Fact]
        public void G16_AnInboxRowNamesItsSender()
        {
            // A friend's request as the server keeps it in the player's News, with the friend's name.
            Feed(News.Instance, new NewsMessage
            {
                requests = new List<ReceivedRequestMessage> { new ReceivedRequestMessage { requestId = "r1", senderFbuid = "f1", senderName = "Cy", itemId = LifeItem, receivedTime = (int)TimeUtils.Now } }
            });

            // Inbox() opens the map's inbox and waits until a row exists, so row is not null here.
            PuzzleInboxRowView row = Inbox().GetComponentInChildren<PuzzleInboxRowView>();

            // The row text is built from the request's senderName, not from the fbuid.
            Assert.Equal("Cy needs a life.", row.transform.Find("_text").GetComponent<FontController>().text);
        }

        [Fact]
        public void G16_ALifeSentToAFriendWhoPlaysReachesTheirInboxWhereTheyCollectIt()
        {
            // This creates the friend's server account, linked to f1, whose News the gift should
            // reach.
            Account friend = FriendWhoPlays();
            AppFacebookManager.Instance.SendGifts(new List<string> { "f1" }, LifeItem, "A life for you", "Send a life");
            // Run.Send delivers the queued gift to the server, which stores it in the friend's
            // News with the player as sender.
            Run.Send();
            Assert.Equal("fb-me", Assert.Single(friend.Model<NewsMessage>("News").gifts).senderFbuid);

            // The friend takes over this device. Their account already holds f1, so a conflict
            // dialog appears and is confirmed.
            PlayAs("f1", "Cy");
            Tap(Shown("GameAccountSelectDialog"), "ConfirmButton");
            Assert.True(GameRun.RunUntil(() => FBGiftingModel.Instance.AcceptAndResendGiftEntries().Count == 1), "the friend's inbox has no gift");
            Tap(Inbox(), "_acceptAndSendButton");
            // This flushes the collect event right away instead of waiting for the change event
            // controller to send it later.
            ChangeEventController.Instance.FlushChangeEvents();

            // The gifts list may be null once it is empty on the server, so it is treated as an
            // empty list.
            Assert.True(GameRun.RunUntil(() => (friend.Model<NewsMessage>("News").gifts ?? new List<GiftMessage>()).Count == 0), "the gift was not collected");
        }

        [Fact]
        public void G16_TheLivesThePlayerAsksAFriendForFromTheInboxComeOnceTheFriendAcceptsInTheirs()
        {
            Account friend = FriendWhoPlays();
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "_inboxGameObject");
            Tap(Shown("InboxDialog"), "AskForLivesButton");
            // Ask sends the request to every listed friend and calls Run.Send, so the friend's
            // News already holds it on the next line.
            Ask("RequestLivesDialog");
            Assert.Equal(LifeItem, Assert.Single(friend.Model<NewsMessage>("News").requests).itemId);
            Tap(Shown("InboxDialog"), "CloseButton");
            Gone("InboxDialog");

            // After this the device plays as f1, which has accepted the request.
            FriendAccepts();

            // The null-conditionals cover a News model or gifts list that the server has not
            // filled yet.
            Assert.True(GameRun.RunUntil(() => Run.Player(1).Model<NewsMessage>("News")?.gifts?.Exists(gift => gift.senderFbuid == "f1" && gift.itemId == LifeItem) == true), "no life came");
        }

        [Fact]
        public void G16_C4_ALivesRequestStillQueuedWhenTheGameStopsIsSentAfterTheNextStartsLogin()
        {
            Account friend = FriendWhoPlays();
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "_inboxGameObject");
            Tap(Shown("InboxDialog"), "AskForLivesButton");
            GameObject ask = Shown("RequestLivesDialog");
            Assert.True(GameRun.RunUntil(() => ask.GetComponentInChildren<PuzzleSocialRowView>() != null), "RequestLivesDialog lists no friend");
            // The request is only queued here; unlike Ask, no Run.Send follows.
            Tap(ask, "_sendButton");
            Assert.Single(Queued<ThirdPartySendRequestChangeEventMessage>());

            // The game stops before its timer sends the request; the next start finds it in changeEvents.pb.
            Run.Boot();
            Assert.True(GameRun.RunUntil(() => LoginController.Instance.isLoggedIn), "the next start did not log in");
            // Sending only after login shows the request survived the restart and goes out on the
            // new session.
            Run.Send();

            Assert.Equal(LifeItem, Assert.Single(friend.Model<NewsMessage>("News").requests).itemId);
        }

        [Fact]
        public void G8_TheGatesHelpThePlayerAsksAFriendForFromTheGateCountsThereOnceTheFriendAcceptsInTheirInbox()
        {
            // The friend's account is needed for accepting the request, but its value is not used
            // here.
            FriendWhoPlays();
            // Winning level 2 reaches the gate that stands before level 3.
            Win(2);
            TapNode(3);
            Tap(Shown("ViralGateDialog"), "FacebookButton");
            // The gate's request dialog sends to f1, sends to the server, and closes.
            Ask("ViralGateRequestDialog");
            Tap(Shown("ViralGateDialog"), "CloseButton");
            Gone("ViralGateDialog");

            FriendAccepts();
            // The friend's acceptance shows up on the server as values in player 1's
            // GateProgressList.
            Assert.True(GameRun.RunUntil(() => Run.Player(1).Model<GateProgressListMessage>("GateProgressList").values != null), "the friend's help was not kept");
            // The player back on this device: their account holds their Facebook id (as connected on a device of theirs), so
            // connecting takes them to it.
            Run.Player(1).socialIds["facebook"] = "fb-me";
            PlayAs("fb-me", "Ada");
            Tap(Shown("FBConnectSuccessDialog"), "OkButton");
            // The test also waits for the map to be idle, so that tapping node 3 reaches the gate
            // dialog.
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == "fb-me" && MapIdle()), "the player did not come back");
            TapNode(3);

            // f1 is counted as a helper for gate 3 only after coming back to the player's account.
            Assert.Equal(new[] { "f1" }, GateManager.Instance.FriendsCollectedForGate(3));
            // With f1's help, the gate dialog shows a gem price of 10.
            Assert.Equal("10", Shown("ViralGateDialog").transform.Find("_unlockGemText").GetComponent<Text>().text);
        }

        // The friend plays on this server: their account is linked to f1.
        private Account FriendWhoPlays()
        {
            // The account is created under a device label and given f1's link plus the new-user
            // UserInfo, so the server treats it as a playing friend.
            Account friend = Run.Server.Accounts.Create("friend-device");
            friend.socialIds["facebook"] = "f1";
            friend.SetModel("UserInfo", Run.Server.Data.NewUser["UserInfo"]);
            return friend;
        }

        // Another player on this device: the one connected disconnects Facebook in the settings, the other connects from the map.
        private static void PlayAs(string fbuid, string name)
        {
            // The map's "Button" opens the settings, where the current player disconnects before
            // the other one connects.
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "Button");
            Tap(Shown("SettingsDialog"), "_fbDisconnectButton");
            Tap(Shown("MessageDialog"), "OkButton");
            // Disconnecting goes through the server, so the next connect waits until the social id
            // is cleared.
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == null), "the player was not disconnected");
            // Settings are closed and confirmed gone, so the map's Facebook button can be tapped.
            Tap(Shown("SettingsDialog"), "CloseButton");
            Gone("SettingsDialog");
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = fbuid, Username = name };
            // Callers handle what follows this tap: a conflict dialog or the connect success
            // dialog.
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "FacebookButton");
        }

        // The map's inbox, once it lists a row.
        private static GameObject Inbox()
        {
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "_inboxGameObject");
            GameObject inbox = Shown("InboxDialog");
            // Rows fill in asynchronously, so the test waits for the first one before callers tap
            // its buttons.
            Assert.True(GameRun.RunUntil(() => inbox.GetComponentInChildren<PuzzleInboxRowView>() != null), "the inbox shows no row");
            return inbox;
        }

        // The friends' dialog the player asks with: sent to every friend listed (all ticked), and closed.
        private void Ask(string dialog)
        {
            GameObject ask = Shown(dialog);
            // Friends are listed asynchronously; sending before a row appears would reach no one.
            Assert.True(GameRun.RunUntil(() => ask.GetComponentInChildren<PuzzleSocialRowView>() != null), dialog + " lists no friend");
            Tap(ask, "_sendButton");
            // Run.Send delivers the request right away, so callers can check the friend's News
            // directly afterwards.
            Run.Send();
            Tap(ask, "CloseButton");
            Gone(dialog);
        }

        // The friend takes their account on this device and accepts the player's request from their inbox.
        private static void FriendAccepts()
        {
            PlayAs("f1", "Cy");
            // f1's account already exists on the server, so the conflict dialog appears first,
            // followed by the success dialog.
            Tap(Shown("GameAccountSelectDialog"), "ConfirmButton");
            Tap(Shown("FBConnectSuccessDialog"), "OkButton");
            // The test waits until the player's request has reached the friend's gifting model
            // before opening the inbox.
            Assert.True(GameRun.RunUntil(() => FBGiftingModel.Instance.RequestEntries().Count == 1), "the friend's inbox has no request");
            GameObject inbox = Inbox();
            Tap(inbox, "_acceptRequestButton");
            // This flushes the acceptance straight to the server instead of leaving it for the
            // controller to send later.
            ChangeEventController.Instance.FlushChangeEvents();
            // The inbox is closed and confirmed gone, so callers carry on from the map.
            Tap(inbox, "CloseButton");
            Gone("InboxDialog");
        }

        [Fact]
        public void G16_TheLevelStartDialogsLeaderboardRanksTheFriendsScoresWithThePlayersAndFillsUpToFive()
        {
            // Winning level 2 makes its node open a LevelStartDialog.
            Win(2);
            // The stranger's score is the highest of all, so leaving it out can only come from the
            // friends filter, not from the cut to five rows.
            var scores = new StringToIntDictionaryMessage();
            scores.data["f1"] = 500;
            scores.data["stranger"] = 1200;
            var leaderboard = new LevelsLeaderboardMessage { progress = new LevelsLeaderboardLevelMapMessage() };
            leaderboard.progress.data[2] = new LevelsLeaderboardLevelMessage { scores = scores };
            // The scores are fed as if the server had sent a leaderboard for level 2.
            Feed(LevelsLeaderboard.Instance, (ILevelsLeaderboardMessage)leaderboard);

            TapNode(2);
            LevelsLeaderboardView view = Shown("LevelStartDialog").GetComponent<LevelStartView>().leaderboardView;

            // The rows are read through the view's private _controller field by reflection, so
            // renaming that field breaks this test.
            var board = (LevelsLeaderboardController)typeof(LevelsLeaderboardView).GetField("_controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            // Each row is fetched by index through the controller's element count and element
            // data.
            List<KeyValuePair<string, int>> rows = Enumerable.Range(0, board.GetElementsCount()).Select(board.GetElementData).ToList();
            // Only two scores are fed, yet the board has five rows, so it adds rows of its own.
            Assert.Equal(5, rows.Count);
            // The board's order must be highest score first.
            Assert.Equal(rows.OrderByDescending(row => row.Value).Select(row => row.Value), rows.Select(row => row.Value));
            Assert.Contains(new KeyValuePair<string, int>("f1", 500), rows);
            // No fed score is 900, so the test expects a row the board adds itself.
            Assert.Contains(rows, row => row.Value == 900);
            Assert.DoesNotContain(rows, row => row.Key == "stranger");
        }
    }
}
