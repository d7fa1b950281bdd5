// Stand-in for the game server: the game's methods, each answered from its request, the data and the player's state.
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.BundlePacks;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Gate;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Gate;
using Belsavel.Levels;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.Shop;
using Newtonsoft.Json.Linq;

namespace Belsavel.GameServer
{
    public partial class GameServer
    {
        private ResponseMessage Method(string method, IAPIRequest request, Account account)
        {
            switch (method)
            {
                case "applyChanges":
                    // A pack shown: the player's BundlePacksInfo, as the login answers it.
                    bool shown = request.RequestMessage.ContainsChangeEvents && request.RequestMessage.changeEvents.Any(changeEvent => changeEvent.GetContainedMessage() is ShownPackChangeEventMessage);
                    return shown ? Patch(account, null, "BundlePacksInfo") : Patch(account, null);
                case "setDeviceToken":
                    account.deviceToken = ((SetDeviceTokenMessage)request).deviceToken;
                    return Patch(account, null);
                case "updateSocialProfile":
                    account.socialProfile = ((UpdateSocialProfileMessage)request).socialProfile;
                    return Patch(account, null);
                case "socialSignin":
                    return SocialSignIn(account, ((SocialSignInMessage)request).loginMessage);
                case "socialSignout":
                    foreach (string network in Ids(((SocialSignOutMessage)request).socialIds).Keys)
                    {
                        account.socialIds.Remove(network);
                    }
                    return Patch(account, new SocialSignOutResponseMessage());
                case "getSocialUserProfile":
                    Account owner = Accounts.BySocialIds(Ids(((SocialUserProfileRequestMessage)request).socialIds));
                    return Patch(account, new SocialUserProfileResponseMessage { socialUserProfile = owner == null ? null : Profile(owner, owner == account) });
                case "saveEditedLevelData":
                    return SaveEditedLevelData(account, (SaveEditedLevelDataMessage)request);
                case "saveWorld":
                    return SaveWorld(account, (SaveWorldMessage)request);
                case "updateFacebookGameFriendsProtobuf":
                    string friends = ((FacebookUpdateGameFriendsMessage)request).facebookGameFriends;
                    JObject list = JObject.Parse(Uri.UnescapeDataString(friends.Replace('+', ' ')));
                    account.friends = new List<string>(list.Properties().Select(p => p.Name));
                    account.SetModel("FacebookFriendsPlayingGame", FriendsPlaying(list));
                    // A user model reaches the game's models with the player's UserInfo beside it.
                    return Patch(account, null, "FacebookFriendsPlayingGame", "UserInfo");
                case "getNews2":
                    account.SetModel("News", News(account));
                    return Patch(account, null, "News");
                case "getLeaderboardProtobuf":
                    account.SetModel("Leaderboard", Leaderboard(account));
                    return Patch(account, null, "Leaderboard");
                case "collectEventCompletedRewards":
                    return CollectEventCompletedRewards(account, ((CollectEventCompletedRewardsMessage)request).eventId);
                case "googlePlayTransaction":
                    return Purchased(account, ((GooglePlayTransactionMessage)request).data);
                case "unlockAllLevels":
                    AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
                    foreach (int levelId in Data.Levels.data.Keys)
                    {
                        Progress(info, levelId);
                    }
                    account.SetModel("UserInfo", info);
                    return Patch(account, null, "UserInfo");
            }
            return Error(account, "Unknown method " + method, 404);
        }

        /// <summary>
        /// The account a login is for: the one that owns one of the social ids it sends, else this device's, else a
        /// new one. A social login (the player picked the other account that owns an id) moves the device to it.
        /// </summary>
        private Account LoginAccount(LoginMessage login, bool social)
        {
            string deviceId = FirstSet(login.asid, login.udid, login.uuid, login.advertisingId, login.adid);
            Account account = Accounts.BySocialIds(Ids(login.socialIds))
                ?? (deviceId == null ? null : Accounts.Find(a => a.deviceId == deviceId));
            if (account == null)
            {
                account = Accounts.Create(deviceId);
                foreach (KeyValuePair<string, ProtobufMessage> model in Data.NewUser)
                {
                    account.SetModel(model.Key, model.Value);
                }
                AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
                info.userInfo.id = account.id;
                info.userInfo.mobId = "player" + account.id;
                account.SetModel("UserInfo", info);
            }
            else if (social && deviceId != null)
            {
                account.deviceId = deviceId;
            }
            return account;
        }

        private ResponseMessage Login(Account account, string previousSession)
        {
            Account previous = Accounts.BySession(previousSession);
            Accounts.OpenSession(account);
            ResponseMessage response = Full(account, new LoginResponseMessage { socialIdsWithSocialAccount = IdsMessage(account.socialIds) });
            // Another player on this device: the client drops the data it keeps of the last one.
            response.callResult.clearLocalData = previous != null && previous != account;
            return response;
        }

        /// <summary>
        /// Links the social ids to the player, unless another account owns one of them: then the answer is that
        /// account's profile, and the client lets the player choose (a socialLogin to it, or keep this one); a player
        /// who has won no level yet goes to that account without a choice (autoSelect).
        /// </summary>
        private ResponseMessage SocialSignIn(Account account, LoginMessage login)
        {
            Dictionary<string, string> ids = Ids(login.socialIds);
            Account owner = Accounts.BySocialIds(ids);
            if (owner != null && owner != account)
            {
                AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
                bool hasWon = info.puzzleUserInfo != null && info.puzzleUserInfo.levelProgress != null
                    && info.puzzleUserInfo.levelProgress.data.Keys.Any(levelId => Stars(info, levelId) > 0);
                return Patch(account, new SocialUserProfileResponseMessage { autoSelect = !hasWon, socialUserProfile = Profile(owner, false) });
            }
            foreach (KeyValuePair<string, string> id in ids)
            {
                account.socialIds[id.Key] = id.Value;
            }
            if (login.signinParameters != null && login.signinParameters.facebook != null)
            {
                account.socialProfile = login.signinParameters.facebook.fbProfile;
            }
            return Patch(account, new SocialSignInResponseMessage { socialIdsWithSocialAccount = IdsMessage(account.socialIds) });
        }

        /// <summary>
        /// A limited-time event's rewards (its gems), once, when the player has beaten the last level of each of the
        /// event's worlds.
        /// </summary>
        private ResponseMessage CollectEventCompletedRewards(Account account, int eventId)
        {
            ProtobufMessage list;
            SpecialWorldEventMessage found = null;
            if (Data.System.TryGetValue("AppLimitedTimeEventList", out list) && ((AppLimitedTimeEventListMessage)list).values != null)
            {
                found = Array.Find(((AppLimitedTimeEventListMessage)list).values, e => e.eventMessage.eventId == eventId);
            }
            if (found == null)
            {
                return Error(account, "No event " + eventId, 404);
            }
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            foreach (SpecialWorldEventTaskMessage task in found.tasks)
            {
                MetaWorldMessage world;
                ((WorldsMessage)Data.System["Worlds"]).data.TryGetValue(task.worldId, out world);
                if (world == null || world.levels.Length == 0 || Stars(info, world.levels.Max()) <= 0)
                {
                    return Error(account, "Event " + eventId + " is not completed", 403);
                }
            }
            if (account.collectedEvents.Contains(eventId))
            {
                return Error(account, "Event " + eventId + " rewards were collected", 409);
            }
            account.collectedEvents.Add(eventId);
            info.userInfo.favorAmount += found.favorRewards;
            account.SetModel("UserInfo", info);
            // The game waits for the server to mark the event's complete dialog seen.
            EventProgress(account, eventId, progress => progress.eventDialogSeenFlag |= CompleteDialogSeen);
            return Patch(account, new CollectEventCompletedRewardsResponseMessage { eventId = eventId }, "UserInfo", "LimitedTimeEventProgressList");
        }

        // The game's seen state of an event's complete dialog (LimitedTimeEventDialogSeenState.DialogSeenStateComplete).
        private const int CompleteDialogSeen = 0x02;

        /// <summary>
        /// A purchase the app store took (its transaction): the player is credited the product's gems.
        /// </summary>
        private ResponseMessage Purchased(Account account, string productId)
        {
            StoreProductMessage product = Array.Find(((StoreProductListMessage)Data.System["StoreProductList"]).products, p => p.productId == productId);
            if (product == null)
            {
                return Error(account, "No product " + productId, 404);
            }
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            info.userInfo.favorAmount += product.amount;
            account.SetModel("UserInfo", info);
            return Patch(account, null, "UserInfo");
        }

        /// <summary>
        /// The levels leaderboard of the player and the friends who play (the accounts linked to their Facebook
        /// ids): each one's furthest level, and the high scores of each level.
        /// </summary>
        private LevelsLeaderboardMessage Leaderboard(Account account)
        {
            LevelsLeaderboardMessage leaderboard = new LevelsLeaderboardMessage();
            leaderboard.creationTime = ServerTime;
            leaderboard.friends = new LevelsLeaderboardFriendMapMessage();
            leaderboard.progress = new LevelsLeaderboardLevelMapMessage();
            List<string> players = new List<string>(account.friends);
            if (account.socialIds.ContainsKey(FacebookNetwork))
            {
                players.Add(account.socialIds[FacebookNetwork]);
            }
            foreach (string fbuid in players)
            {
                Account player = ByFacebookId(fbuid);
                if (player == null)
                {
                    continue;
                }
                LevelProgressDictionaryMessage progress = player.Model<AppUserInfoMessage>("UserInfo").puzzleUserInfo.levelProgress;
                LevelsLeaderboardFriendMessage friend = new LevelsLeaderboardFriendMessage();
                foreach (KeyValuePair<int, object> level in progress.data)
                {
                    int score = ((AppLevelProgressMessage)level.Value).levelProgress.highScore;
                    friend.furthestLevel = Math.Max(friend.furthestLevel, level.Key);
                    if (score <= 0)
                    {
                        continue;
                    }
                    object found;
                    if (!leaderboard.progress.data.TryGetValue(level.Key, out found))
                    {
                        found = new LevelsLeaderboardLevelMessage { scores = new StringToIntDictionaryMessage() };
                        leaderboard.progress.data[level.Key] = found;
                    }
                    ((LevelsLeaderboardLevelMessage)found).scores.data[fbuid] = score;
                }
                leaderboard.friends.data[fbuid] = friend;
            }
            return leaderboard;
        }

        /// <summary>
        /// The friends who play, as the client lists them from the sign-in SDK (Facebook id and name), with the level of
        /// the player on this server who has that id.
        /// </summary>
        private FacebookFriendPlayingGameDictionaryMessage FriendsPlaying(JObject list)
        {
            FacebookFriendPlayingGameDictionaryMessage friends = new FacebookFriendPlayingGameDictionaryMessage();
            foreach (JProperty friend in list.Properties())
            {
                Account player = ByFacebookId(friend.Name);
                friends.data[friend.Name] = new FacebookFriendPlayingGameMessage
                {
                    fbuid = friend.Name,
                    fbName = (string)friend.Value["displayName"],
                    level = player == null ? 0 : player.Model<AppUserInfoMessage>("UserInfo").userInfo.level
                };
            }
            return friends;
        }

        /// <summary>
        /// A gift (an item, a life) from the player to another player on this server, in their News.
        /// </summary>
        private void SendGift(Account sender, Account receiver, int itemId)
        {
            ToNews(sender, receiver, (news, senderFbuid, senderName) => news.gifts.Add(new GiftMessage
            {
                giftId = Guid.NewGuid().ToString("N"),
                senderAccountId = sender.id.ToString(),
                senderFbuid = senderFbuid,
                senderFBName = senderName,
                itemId = itemId,
                itemQuantity = 1,
                receivedTime = ServerTime
            }));
        }

        /// <summary>
        /// A request (for a life, for help at a gate: the item asked for) from the player to the player on this server
        /// with that Facebook id, in their News.
        /// </summary>
        private void SendRequest(Account sender, string fbuid, int itemId)
        {
            ToNews(sender, ByFacebookId(fbuid), (news, senderFbuid, senderName) => news.requests.Add(new ReceivedRequestMessage
            {
                requestId = Guid.NewGuid().ToString("N"),
                senderAccountId = sender.id.ToString(),
                senderFbuid = senderFbuid,
                senderName = senderName,
                itemId = itemId,
                itemQuantity = 1,
                receivedTime = ServerTime
            }));
        }

        // Adds what the player sends (given the player's Facebook id and name) to the receiver's News.
        private void ToNews(Account sender, Account receiver, Action<NewsMessage, string, string> add)
        {
            if (receiver == null)
            {
                return;
            }
            string senderFbuid;
            sender.socialIds.TryGetValue(FacebookNetwork, out senderFbuid);
            NewsMessage news = News(receiver);
            add(news, senderFbuid, sender.Model<AppUserInfoMessage>("UserInfo").userInfo.name);
            receiver.SetModel("News", news);
        }

        /// <summary>
        /// The requests the player accepted leave their News; each sender's account gets what they asked for: a friend's
        /// help at a gate (the player's Facebook id in their gate's progress), else the item, as a gift.
        /// </summary>
        private void AcceptRequests(Account account, List<string> requestIds)
        {
            NewsMessage news = News(account);
            int gateHelp = ((AppConstantsMessage)Data.System["AppConstants"]).thirdPartyConstants.viralGateRequestItemId;
            foreach (ReceivedRequestMessage request in news.requests.FindAll(request => requestIds.Contains(request.requestId)))
            {
                Account sender = Accounts.Find(a => a.id.ToString() == request.senderAccountId);
                if (request.itemId != gateHelp)
                {
                    SendGift(account, sender, request.itemId);
                }
                else if (sender != null)
                {
                    HelpAtGate(sender, account.socialIds[FacebookNetwork]);
                }
            }
            news.requests.RemoveAll(request => requestIds.Contains(request.requestId));
            account.SetModel("News", news);
        }

        /// <summary>
        /// A friend's help at the player's next gate (the one of the lowest source id whose level is not open to them).
        /// </summary>
        private void HelpAtGate(Account account, string friendFbuid)
        {
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            AppGateMessage gate = Gates().Where(g => !info.puzzleUserInfo.levelProgress.data.ContainsKey(g.gateMessage.sourceId))
                .OrderBy(g => g.gateMessage.sourceId).FirstOrDefault();
            if (gate == null)
            {
                return;
            }
            GateProgressListMessage list = account.Model<GateProgressListMessage>("GateProgressList") ?? new GateProgressListMessage();
            List<GateProgressMessage> values = new List<GateProgressMessage>(list.values ?? new GateProgressMessage[0]);
            GateProgressMessage progress = values.Find(p => p.sourceId == gate.gateMessage.sourceId);
            if (progress == null)
            {
                progress = new GateProgressMessage { sourceId = gate.gateMessage.sourceId };
                values.Add(progress);
            }
            progress.thirdPartyIds = progress.thirdPartyIds ?? new List<string>();
            if (!progress.thirdPartyIds.Contains(friendFbuid))
            {
                progress.thirdPartyIds.Add(friendFbuid);
            }
            list.values = values.ToArray();
            account.SetModel("GateProgressList", list);
        }

        private NewsMessage News(Account account)
        {
            NewsMessage news = account.Model<NewsMessage>("News") ?? new NewsMessage();
            news.gifts = news.gifts ?? new List<GiftMessage>();
            news.requests = news.requests ?? new List<ReceivedRequestMessage>();
            return news;
        }

        private Account ByFacebookId(string fbuid)
        {
            return Accounts.BySocialIds(new Dictionary<string, string> { { FacebookNetwork, fbuid } });
        }

        // The network name the client signs in to Facebook with (FacebookSocialSignOnHelper.kNetworkName).
        private const string FacebookNetwork = "facebook";

        private SelfDescribingProtobufMessage Profile(Account account, bool isCurrent)
        {
            UserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo").userInfo;
            AppSocialUserProfileMessage profile = new AppSocialUserProfileMessage();
            profile.isCurrentProfile = isCurrent;
            profile.accountId = account.id.ToString();
            foreach (string network in account.socialIds.Keys)
            {
                profile.network = profile.networkDisplayName = network;
            }
            profile.name = info.name;
            profile.level = info.level;
            profile.favorAmount = info.favorAmount;
            return new SelfDescribingProtobufMessage(profile);
        }

        /// <summary>
        /// The level editor's save: the level's board (AppLevelMessage bytes) replaces the one in the data, or adds
        /// the level.
        /// </summary>
        private ResponseMessage SaveEditedLevelData(Account account, SaveEditedLevelDataMessage save)
        {
            AppLevelDataMessage level = Data.Level(save.levelId);
            if (level == null)
            {
                level = NewLevel(save.levelId, 0);
            }
            level.appLevelRawMessage = save.levelJson;
            level.AfterProtobufDeserialize();
            level.appLevel.editorLevelMessage.name = save.name;
            level.appLevel.editorLevelMessage.comments = save.comments;
            level.appLevelRevision++;
            level.appLevelRawMessage = level.appLevel.Serialize();
            Data.SystemChanged();
            return Patch(account, null, "LevelDatas");
        }

        /// <summary>
        /// The level editor's new world: the world with its levels, each level a new empty one unless it exists.
        /// </summary>
        private ResponseMessage SaveWorld(Account account, SaveWorldMessage save)
        {
            WorldsMessage worlds = (WorldsMessage)Data.System["Worlds"];
            MetaWorldMessage world = new MetaWorldMessage();
            world.id = save.id;
            world.worldName = save.worldName;
            world.minimapIcon = save.minimapIcon;
            world.levels = save.levels == null ? new int[0] : save.levels.ToArray();
            worlds.data[save.id] = world;
            int previous = 0;
            foreach (int levelId in world.levels)
            {
                if (Data.Level(levelId) == null)
                {
                    NewLevel(levelId, save.id);
                }
                if (previous > 0 && !Data.Level(previous).levelData.childIds.Contains(levelId))
                {
                    Data.Level(previous).levelData.childIds.Add(levelId);
                    Data.Level(levelId).levelData.parentIds.Add(previous);
                }
                previous = levelId;
            }
            Data.SystemChanged();
            return Patch(account, null, "Worlds", "LevelDatas");
        }

        private AppLevelDataMessage NewLevel(int levelId, int worldId)
        {
            AppLevelDataMessage level = new AppLevelDataMessage();
            level.levelData.levelId = levelId;
            level.levelData.regionId = worldId;
            level.levelData.displayString = levelId.ToString();
            level.appLevel.goal = new LevelGoalMessage();
            level.appLevelRawMessage = level.appLevel.Serialize();
            Data.Levels.data[levelId] = level;
            return level;
        }

        /// <summary>
        /// What the server keeps of a change event: a finished level's progress (and the levels it opens), the babies
        /// acquired, a passed gate (the level behind it opens), the player's settings, the bundle pack shown, the dialogs seen
        /// and tasks finished of a limited-time event, the gifts sent and collected, the requests sent and accepted, the
        /// quests' events and the performance data; every other event counts for the version only.
        /// </summary>
        private void Apply(Account account, IChangeEvent changeEvent)
        {
            FinishLevelChangeEventMessage finish = changeEvent as FinishLevelChangeEventMessage;
            Log("player " + account.id + ": change event " + changeEvent.ChangeEventMessage.version + " " + changeEvent.GetType().Name
                + (finish != null ? " (level " + finish.levelNumber + ", stars " + finish.stars + ", score " + finish.score + ")" : ""));
            if (changeEvent is PassGateChangeEventMessage)
            {
                PassGate(account, (PassGateChangeEventMessage)changeEvent);
            }
            else if (changeEvent is SoundSettingsChangeEventMessage || changeEvent is NotificationSettingsChangeEventMessage || changeEvent is PuzzleHintsChangeEventMessage)
            {
                Settings(account, changeEvent);
            }
            else if (changeEvent is ShownPackChangeEventMessage)
            {
                ShownPack(account, (ShownPackChangeEventMessage)changeEvent);
            }
            else if (changeEvent is PerformanceTrackingChangeEventMessage)
            {
                PerformanceTrackingChangeEventMessage performance = (PerformanceTrackingChangeEventMessage)changeEvent;
                account.fpsAverage = performance.fpsSample == null ? account.fpsAverage : performance.fpsSample.fpsAvg;
                foreach (LoadTimeEventMessage loadTime in performance.loadTimes ?? new LoadTimeEventMessage[0])
                {
                    account.loadTimes[loadTime.identifier] = loadTime.loadTimeMS;
                }
            }
            else if (changeEvent is EventStateFinishedChangeEventMessage)
            {
                EventStateFinishedChangeEventMessage state = (EventStateFinishedChangeEventMessage)changeEvent;
                EventProgress(account, state.eventId, seen =>
                {
                    seen.eventDialogSeenFlag |= state.eventState;
                    seen.lastEventDialogSeenTime = (int)state.ChangeEventMessage.time;
                });
            }
            else if (changeEvent is EventTaskFinishedChangeEventMessage)
            {
                EventTaskFinishedChangeEventMessage task = (EventTaskFinishedChangeEventMessage)changeEvent;
                EventProgress(account, task.eventId, finished => finished.currentTaskId = task.taskIndex + 1);
            }
            else if (changeEvent is ThirdPartySendGiftChangeEventMessage)
            {
                ThirdPartySendGiftChangeEventMessage gift = (ThirdPartySendGiftChangeEventMessage)changeEvent;
                gift.fbuids.ForEach(fbuid => SendGift(account, ByFacebookId(fbuid), gift.giftItemId));
            }
            else if (changeEvent is ThirdPartySendRequestChangeEventMessage)
            {
                ThirdPartySendRequestChangeEventMessage request = (ThirdPartySendRequestChangeEventMessage)changeEvent;
                request.fbuids.ForEach(fbuid => SendRequest(account, fbuid, request.requestItemId));
            }
            else if (changeEvent is ThirdPartyAcceptRequestChangeEventMessage)
            {
                AcceptRequests(account, ((ThirdPartyAcceptRequestChangeEventMessage)changeEvent).requestIds);
            }
            else if (changeEvent is ThirdPartyCollectAndResendGiftChangeEventMessage)
            {
                // The gifts collected leave the player's News; each sender gets one back.
                ThirdPartyCollectAndResendGiftChangeEventMessage collect = (ThirdPartyCollectAndResendGiftChangeEventMessage)changeEvent;
                NewsMessage news = News(account);
                news.gifts.RemoveAll(gift => collect.giftIds.Contains(gift.giftId));
                account.SetModel("News", news);
                foreach (KeyValuePair<string, int> back in collect.fbuidToGiftItemIdMap.data)
                {
                    SendGift(account, ByFacebookId(back.Key), back.Value);
                }
            }
            ApplyQuest(account, changeEvent);
            if (finish == null || finish.stars <= 0)
            {
                return;
            }
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            LevelProgressMessage progress = Progress(info, finish.levelNumber);
            if (progress.stars == 0)
            {
                progress.attemptsToWin = finish.attempts;
            }
            progress.stars = Math.Max(progress.stars, finish.stars);
            progress.highScore = Math.Max(progress.highScore, finish.score);
            // The levels it opens, as the game's unlock reads them: each of their parents beaten.
            foreach (AppLevelDataMessage level in Data.Levels.data.Values.OfType<AppLevelDataMessage>())
            {
                List<int> parents = level.levelData.parentIds;
                if (parents.Contains(finish.levelNumber) && parents.All(parent => Stars(info, parent) > 0) && Gate(level.levelData.levelId) == null)
                {
                    Progress(info, level.levelData.levelId);
                }
            }
            account.SetModel("UserInfo", info);

            if (finish.acquiredBabies != null && finish.acquiredBabies.Count > 0)
            {
                OwnedBabiesMessage owned = account.Model<OwnedBabiesMessage>("OwnedBabies") ?? new OwnedBabiesMessage();
                foreach (int babyId in finish.acquiredBabies)
                {
                    owned.data[babyId] = new UserBabyMessage(babyId) { acquired = true, unlocked = true };
                }
                account.SetModel("OwnedBabies", owned);
            }
        }

        /// <summary>
        /// The player's sound, notification or hint setting as the game changed it, kept in the player's UserInfo.
        /// </summary>
        private static void Settings(Account account, IChangeEvent changeEvent)
        {
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            SoundSettingsChangeEventMessage sound = changeEvent as SoundSettingsChangeEventMessage;
            NotificationSettingsChangeEventMessage notifications = changeEvent as NotificationSettingsChangeEventMessage;
            if (sound != null)
            {
                info.userInfo.settings.soundSettings = sound.settingsMessage;
            }
            else if (notifications != null)
            {
                info.userInfo.settings.notificationSettings = notifications.notificationSettings;
            }
            else
            {
                info.puzzleUserInfo.isHintsEnabled = ((PuzzleHintsChangeEventMessage)changeEvent).hintsEnabled;
            }
            account.SetModel("UserInfo", info);
        }

        /// <summary>
        /// The bundle pack shown to the player, kept in the player's BundlePacksInfo as the game sets it: the pack, ending
        /// its duration after it was seen.
        /// </summary>
        private void ShownPack(Account account, ShownPackChangeEventMessage shown)
        {
            if (!account.models.ContainsKey("BundlePacksInfo"))
            {
                account.SetModel("BundlePacksInfo", Data.System["BundlePacksInfo"]);
            }
            BundlePacksInfoMessage packs = account.Model<BundlePacksInfoMessage>("BundlePacksInfo");
            BundlePackMessage pack;
            if (!packs.bundlePacks.data.TryGetValue(shown.packId, out pack))
            {
                return;
            }
            packs.userBundlePack = new UserBundlePackMessage { bundleId = shown.packId, endTime = shown.seenTime + pack.duration };
            account.SetModel("BundlePacksInfo", packs);
        }

        /// <summary>
        /// The player's progress on a limited-time event, kept in their LimitedTimeEventProgressList (answered at login).
        /// </summary>
        private static void EventProgress(Account account, int eventId, Action<LimitedTimeEventProgressMessage> change)
        {
            LimitedTimeEventProgressListMessage list = account.Model<LimitedTimeEventProgressListMessage>("LimitedTimeEventProgressList")
                ?? new LimitedTimeEventProgressListMessage { values = new LimitedTimeEventProgressMessage[0] };
            LimitedTimeEventProgressMessage progress = Array.Find(list.values, p => p.eventId == eventId);
            if (progress == null)
            {
                progress = new LimitedTimeEventProgressMessage { eventId = eventId };
                list.values = list.values.Concat(new[] { progress }).ToArray();
            }
            change(progress);
            account.SetModel("LimitedTimeEventProgressList", list);
        }

        /// <summary>
        /// A quest event kept in the player's QuestProgress: a quest started, a task's progress, a task skipped (its gems
        /// paid), a quest completed (its reward's gems granted) or, expired, bought out (its cost paid, its reward granted).
        /// </summary>
        private void ApplyQuest(Account account, IChangeEvent changeEvent)
        {
            SharedQuestProgressMapMessage quests = account.Model<SharedQuestProgressMapMessage>("QuestProgress") ?? new SharedQuestProgressMapMessage();
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            switch (changeEvent)
            {
                case StartQuestChangeEventMessage start:
                    QuestProgress(quests, start.questId);
                    break;
                case QuestTaskChangeEventMessage task:
                    QuestProgressMessage progress = QuestProgress(quests, task.questId);
                    List<int> taskIds = new List<int>(progress.taskIds ?? new int[0]);
                    List<double> values = new List<double>(progress.taskProgress ?? new double[0]);
                    if (!taskIds.Contains(task.taskIndex))
                    {
                        taskIds.Add(task.taskIndex);
                        values.Add(0);
                    }
                    values[taskIds.IndexOf(task.taskIndex)] = task.value;
                    progress.taskIds = taskIds.ToArray();
                    progress.taskProgress = values.ToArray();
                    break;
                case SkipQuestTaskChangeEventMessage skip:
                    QuestProgress(quests, skip.questId).skippedTaskIds.Add(skip.taskIndex);
                    info.userInfo.favorAmount -= skip.skipCost;
                    break;
                case QuestCompleteChangeEventMessage complete:
                    QuestProgress(quests, complete.questId).isComplete = true;
                    info.userInfo.favorAmount += Quest(complete.questId).rewardFavorPoints;
                    break;
                case CompleteExpiredQuestChangeEventMessage expired:
                    QuestProgress(quests, expired.questId).isComplete = true;
                    info.userInfo.favorAmount += Quest(expired.questId).rewardFavorPoints - expired.rewardFavorCost;
                    break;
                default:
                    return;
            }
            account.SetModel("QuestProgress", quests);
            account.SetModel("UserInfo", info);
        }

        /// <summary>
        /// The player's progress on a quest, started when the server holds none (also a quest bought out unstarted).
        /// </summary>
        private QuestProgressMessage QuestProgress(SharedQuestProgressMapMessage quests, int questId)
        {
            QuestProgressMessage progress;
            if (!quests.data.TryGetValue(questId, out progress))
            {
                progress = new QuestProgressMessage { startTime = ServerTime };
                quests.data[questId] = progress;
            }
            progress.skippedTaskIds = progress.skippedTaskIds ?? new List<int>();
            return progress;
        }

        private QuestMessage Quest(int questId)
        {
            QuestMessage quest;
            ((QuestDictionaryMessage)Data.System["Quests"]).data.TryGetValue(questId, out quest);
            return quest ?? new QuestMessage();
        }

        /// <summary>
        /// The gate of AppGateList that stands before a level (its source id), if any.
        /// </summary>
        private AppGateMessage Gate(int levelId)
        {
            return Array.Find(Gates(), gate => gate.gateMessage.sourceId == levelId);
        }

        private AppGateMessage[] Gates()
        {
            ProtobufMessage gates;
            Data.System.TryGetValue("AppGateList", out gates);
            return (gates == null ? null : ((AppGateListMessage)gates).values) ?? new AppGateMessage[0];
        }

        /// <summary>
        /// A passed gate opens the level behind it, once a level before it is won; its gems are paid.
        /// </summary>
        private void PassGate(Account account, PassGateChangeEventMessage pass)
        {
            AppUserInfoMessage info = account.Model<AppUserInfoMessage>("UserInfo");
            AppLevelDataMessage level = Data.Level(pass.sourceId);
            if (Gate(pass.sourceId) == null || level == null || !level.levelData.parentIds.Any(parent => Stars(info, parent) > 0))
            {
                return;
            }
            Progress(info, pass.sourceId);
            info.userInfo.favorAmount -= pass.favorCost;
            account.SetModel("UserInfo", info);
        }

        /// <summary>
        /// The player's progress on a level; a level with progress is open to the player.
        /// </summary>
        private static LevelProgressMessage Progress(AppUserInfoMessage info, int levelId)
        {
            if (info.puzzleUserInfo == null)
            {
                info.puzzleUserInfo = new PuzzleUserInfoMessage();
            }
            if (info.puzzleUserInfo.levelProgress == null)
            {
                info.puzzleUserInfo.levelProgress = new LevelProgressDictionaryMessage();
            }
            object found;
            if (!info.puzzleUserInfo.levelProgress.data.TryGetValue(levelId, out found))
            {
                found = new AppLevelProgressMessage();
                info.puzzleUserInfo.levelProgress.data[levelId] = found;
            }
            return ((AppLevelProgressMessage)found).levelProgress;
        }

        private static int Stars(AppUserInfoMessage info, int levelId)
        {
            object found = null;
            if (info.puzzleUserInfo != null && info.puzzleUserInfo.levelProgress != null)
            {
                info.puzzleUserInfo.levelProgress.data.TryGetValue(levelId, out found);
            }
            return found == null ? 0 : ((AppLevelProgressMessage)found).levelProgress.stars;
        }

        private static Dictionary<string, string> Ids(StringToStringDictionaryMessage ids)
        {
            return ids == null || ids.data == null ? new Dictionary<string, string>() : ids.data;
        }

        private static StringToStringDictionaryMessage IdsMessage(Dictionary<string, string> ids)
        {
            StringToStringDictionaryMessage message = new StringToStringDictionaryMessage();
            foreach (KeyValuePair<string, string> id in ids)
            {
                message.data[id.Key] = id.Value;
            }
            return message;
        }

        private static string FirstSet(params string[] values)
        {
            foreach (string value in values)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }
            return null;
        }
    }
}
