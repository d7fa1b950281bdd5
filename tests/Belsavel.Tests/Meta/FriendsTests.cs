// G16: invite friends (also from the app-start prompt, G15), send and collect lives, accept friends' requests, the friends'
// leaderboard of the level start dialog; the player connected Facebook (the Facebook SDK stand-in's user) from the map.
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
using Belsavel.GameServer;
using Belsavel.Items;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Social;
using Belsavel.Tests.Start;
using Soomla.Profile;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class FriendsTests : MetaWorld
    {
        private const int LifeItem = 9;

        public FriendsTests()
        {
            // The player's Facebook account, with a friend who plays, linked from the map's button.
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "fb-me", Username = "Ada" };
            SignInSettings.Friends.Add(new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "f1", Username = "Cy" });
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "FacebookButton");
            Tap(Shown("FBConnectSuccessDialog"), "OkButton");
            Gone("FBConnectSuccessDialog");
            Assert.True(GameRun.RunUntil(() => FacebookFriendsPlayingGame.Instance.FriendForFbuid("f1") != null), "the server told no friend who plays");
            var items = new ItemDictionaryMessage();
            items.data[LifeItem] = new AppItemMessage { baseItem = new ItemMessage { itemId = LifeItem, quantity = 1 } };
            Feed(AppItemList.Instance, items);
            Constants.giftItemId = LifeItem;
            Constants.thirdPartyConstants = new ThirdPartyConstantsMessage { thirdPartyMessageCenterDailyGiftRedeemLimit = 5, thirdPartyMessageCenterGiftRedeemHistoryLookback = 86400 };
        }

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
            new FBInviteViewController().Invite();
            AppFacebookManager.Instance.SendGifts(new List<string> { "f1" }, LifeItem, "A life for you", "Send a life");

            Assert.Equal(2, SignInSettings.SentAppRequests.Count);
            Assert.Equal("[\"f1\"]", SignInSettings.SentAppRequests[1]["to"].ToString());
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
            Belsavel.Energy.EnergyManager.Instance.AddToEnergy(-2, false);
            Feed(News.Instance, new NewsMessage
            {
                gifts = new List<GiftMessage> { new GiftMessage { giftId = "g1", senderFbuid = "f1", itemId = LifeItem, itemQuantity = 1, receivedTime = (int)TimeUtils.Now } },
                requests = new List<ReceivedRequestMessage> { new ReceivedRequestMessage { requestId = "r1", senderFbuid = "f1", itemId = LifeItem } }
            });
            // The inbox's rows, as the social dialog helper sets them up.
            var gift = new PuzzleInboxRowController { giftId = "g1", giftManager = SocialGiftManager.Instance, receivedGiftAction = AppFacebookManager.Instance.ReceivedGift };
            var request = new PuzzleInboxRowController { isRequest = true, requestId = "r1" };

            gift.AcceptAndSend();
            request.AcceptRequest();

            Assert.Equal(4, UserInfo.Instance.Energy);
            Assert.Empty(FBGiftingModel.Instance.AcceptAndResendGiftEntries());
            Assert.Empty(FBGiftingModel.Instance.RequestEntries());
            Assert.Single(Queued<ThirdPartyCollectAndResendGiftChangeEventMessage>());
            Assert.Single(Queued<ThirdPartyAcceptRequestChangeEventMessage>());
        }

        [Fact]
        public void G16_ALifeSentToAFriendWhoPlaysReachesTheirInboxWhereTheyCollectIt()
        {
            // The friend plays on this server: their account is linked to f1.
            Account friend = Run.Server.Accounts.Create("friend-device");
            friend.socialIds["facebook"] = "f1";
            friend.SetModel("UserInfo", Run.Server.Data.NewUser["UserInfo"]);
            AppFacebookManager.Instance.SendGifts(new List<string> { "f1" }, LifeItem, "A life for you", "Send a life");
            Run.Send();
            Assert.Equal("fb-me", Assert.Single(friend.Model<NewsMessage>("News").gifts).senderFbuid);

            // The friend on this device: the player disconnects, the friend connects and takes their account.
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "Button");
            Tap(Shown("SettingsDialog"), "_fbDisconnectButton");
            Tap(Shown("MessageDialog"), "OkButton");
            Assert.True(GameRun.RunUntil(() => SocialSignOnManager.Instance.GetSocialId("facebook") == null), "the player was not disconnected");
            SignInSettings.SignedInUser = new UserProfile { Provider = Provider.FACEBOOK, ProfileId = "f1", Username = "Cy" };
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "FacebookButton");
            Tap(Shown("GameAccountSelectDialog"), "ConfirmButton");
            Assert.True(GameRun.RunUntil(() => FBGiftingModel.Instance.AcceptAndResendGiftEntries().Count == 1), "the friend's inbox has no gift");

            Tap(Canvas.GetChildInstance("WorldMapRootView"), "_inboxGameObject");
            GameObject inbox = Shown("InboxDialog");
            Assert.True(GameRun.RunUntil(() => inbox.GetComponentInChildren<PuzzleInboxRowView>() != null), "the inbox shows no gift");
            Tap(inbox, "_acceptAndSendButton");
            ChangeEventController.Instance.FlushChangeEvents();

            Assert.True(GameRun.RunUntil(() => (friend.Model<NewsMessage>("News").gifts ?? new List<GiftMessage>()).Count == 0), "the gift was not collected");
        }

        [Fact]
        public void G16_TheLevelStartDialogsLeaderboardRanksTheFriendsScoresWithThePlayersAndFillsUpToFive()
        {
            Win(2);
            var scores = new StringToIntDictionaryMessage();
            scores.data["f1"] = 500;
            scores.data["stranger"] = 1200;
            var leaderboard = new LevelsLeaderboardMessage { progress = new LevelsLeaderboardLevelMapMessage() };
            leaderboard.progress.data[2] = new LevelsLeaderboardLevelMessage { scores = scores };
            Feed(LevelsLeaderboard.Instance, (ILevelsLeaderboardMessage)leaderboard);

            TapNode(2);
            LevelsLeaderboardView view = Shown("LevelStartDialog").GetComponent<LevelStartView>().leaderboardView;

            var board = (LevelsLeaderboardController)typeof(LevelsLeaderboardView).GetField("_controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            List<KeyValuePair<string, int>> rows = Enumerable.Range(0, board.GetElementsCount()).Select(board.GetElementData).ToList();
            Assert.Equal(5, rows.Count);
            Assert.Equal(rows.OrderByDescending(row => row.Value).Select(row => row.Value), rows.Select(row => row.Value));
            Assert.Contains(new KeyValuePair<string, int>("f1", 500), rows);
            Assert.Contains(rows, row => row.Value == 900);
            Assert.DoesNotContain(rows, row => row.Key == "stranger");
        }
    }
}
