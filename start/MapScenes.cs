// The world map's and the meta game's prefabs as the project's prefab files hold them, without their art: the map's
// root view, world pages, level nodes and player pictures, the level flow's, shop's, gates', events', notices', quests',
// social and settings dialogs, with their serialized children and their buttons' targets.
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Ads;
using Belsavel.Ads.UI;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.DisplayNotice.UI;
using Belsavel.Game;
using Belsavel.Game.Gate;
using Belsavel.Game.UI;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Rewards;
using Belsavel.UI;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Belsavel.Start
{
    public static partial class Scenes
    {
        // The world pages and the levels their nodes stand for (the server's data: worlds 1 and 2, the event world).
        private static readonly Dictionary<string, int[]> WorldPages = new Dictionary<string, int[]>
        {
            { "worldmap_01", new[] { 1, 2, 3 } },
            { "worldmap_02", new[] { 4, 5, 6 } },
            { "worldmap_event", new[] { 101 } }
        };

        // The babies each world page shows (the server's data), and the world its boat goes on to.
        private static readonly Dictionary<string, int[]> WorldPageBabies = new Dictionary<string, int[]>
        {
            { "worldmap_01", new[] { 1, 2 } },
            { "worldmap_02", new[] { 3, 4 } },
            { "worldmap_event", new int[0] }
        };

        private static readonly Dictionary<string, int> WorldPageBoats = new Dictionary<string, int> { { "worldmap_01", 2 }, { "worldmap_02", 1 } };

        private static void RegisterMapPrefabs(AssetMetaInfoDictionaryMessage manifest)
        {
            RegisterWorldMap(manifest);
            RegisterLevelFlow(manifest);
            RegisterShop(manifest);
            RegisterGatesAndEvents(manifest);
            RegisterNoticesAndRewards(manifest);
            RegisterQuests(manifest);
            RegisterSocialAndSettings(manifest);
        }

        // ---------------------------------------------------------------- the world map

        private static void RegisterWorldMap(AssetMetaInfoDictionaryMessage manifest)
        {
            SetAll(Blank(manifest, "Prefabs/UI/LoadingFullScreenDialog", typeof(RectTransform), typeof(Popup)).AddComponent<LoadingFullScreenView>());

            WorldMapView map = SetAll(Blank(manifest, "Prefabs/UI/WorldMapRootView", typeof(RectTransform), typeof(RootView)).AddComponent<WorldMapView>());
            Pressed(map, "_collectionsButton", map.OnCollectionsButtonPressed);
            Pressed(map, "_miniMapButton", map.OnMinimapButtonPressed);
            Pressed(map, "_inboxGameObject", map.OnInboxButtonPressed);
            Pressed(map, "FacebookButton", map.OnFacebookButtonPressed);
            SettingsButtonController settings = Add<SettingsButtonController>(map.gameObject, "SettingsButton");
            Pressed(settings, "Button", settings.PressedSettingsButton);

            // The HUD's counters open the gem shop and the energy store.
            HUDView hud = Resources.Load<GameObject>("Prefabs/UI/HUDRootView").GetComponent<HUDView>();
            Pressed(hud, "_currencyButton", hud.OnCurrencyButtonPressed);
            Pressed(hud, "_energyButton", hud.OnEnergyButtonPressed);

            foreach (KeyValuePair<string, int[]> world in WorldPages)
            {
                GameObject page = Blank(manifest, "Prefabs/WorldMap/" + world.Key, typeof(RectTransform));
                for (int i = 0; i < world.Value.Length; i++)
                {
                    GameObject node = Child(page, "Level" + world.Value[i]);
                    node.AddComponent<RectTransform>().localPosition = new Vector3(300f * (i + 1), 0f, 0f);
                    node.AddComponent<LevelNodePlaceholderIndex>().levelId = world.Value[i];
                }
                foreach (int babyId in WorldPageBabies[world.Key])
                {
                    Set(Add<WorldMapBabyContainer>(page, "Baby" + babyId), "_babyId", babyId);
                }
                int boatTo;
                if (WorldPageBoats.TryGetValue(world.Key, out boatTo))
                {
                    MapTransitionNode boat = Add<MapTransitionNode>(page, "Boat");
                    Set(boat, "_worldIdToTransitionTo", boatTo);
                    Set(boat, "_mesh", Add<S8Mesh>(boat.gameObject, "_mesh"));
                    Pressed(boat, "Button", boat.MapTransitionPressed);
                }
            }

            // The level nodes, one prefab a level type.
            foreach (string kind in new[] { "Recipe", "Digging", "Monkey", "Sleepy", "Waves" })
            {
                LevelNodeView node = SetAll(Blank(manifest, "Prefabs/WorldMap/WorldMapLevelNode" + kind, typeof(RectTransform)).AddComponent<LevelNodeView>());
                Pressed(node, "_button", node.NodePressed);
            }
            LevelGateView gate = SetAll(Blank(manifest, "Prefabs/WorldMap/WorldMapLevelNodeViralGate", typeof(RectTransform)).AddComponent<LevelGateView>());
            Set(gate, "friendsProfileItemsList", new List<LevelGatePictureItemView>());
            Pressed(gate, "_gateButton", gate.GatePressed);

            // The players' pictures at their levels, the map's babies and the cross-promotion button.
            foreach (string player in new[] { "WorldMapPlayerMe", "WorldMapPlayerFriend", "MiniMapPlayerMe", "MiniMapPlayerFriend" })
            {
                LevelsLeaderboardMapItemView picture = Blank(manifest, "Prefabs/WorldMap/" + player).AddComponent<LevelsLeaderboardMapItemView>();
                Set(picture, "_picture", Add<SpriteRenderer>(picture.gameObject, "_picture"));
            }
            WorldMapBabyView baby = SetAll(Blank(manifest, "Prefabs/WorldMap/WorldMapBaby").AddComponent<WorldMapBabyView>());
            S8Mesh babyMesh = Add<S8Mesh>(baby.gameObject, "_babyAnimation");
            Set(baby, "_babyAnimation", babyMesh);
            Set(baby, "_meshRenderer", babyMesh.gameObject.AddComponent<MeshRenderer>());
            XPromoButton xPromo = SetAll(Blank(manifest, "Prefabs/UI/XPromoButton", typeof(RectTransform), typeof(Image)).AddComponent<XPromoButton>());
            Pressed(xPromo, "_button", xPromo.OnButtonPressed);

            // The mini map: a row a world, with the path the players' pictures sit on.
            MiniMapView miniMap = MapDialog(manifest, "MiniMapDialog").AddComponent<MiniMapView>();
            Set(miniMap, "_tableViewFullSize", Table<VerticalTableView>(miniMap.gameObject, "_tableViewFullSize"));
            Set(miniMap, "_tableViewSmaller", Table<VerticalTableView>(miniMap.gameObject, "_tableViewSmaller"));
            SetAll(miniMap);
            Pressed(miniMap, "_facebookConnectHolder", miniMap.FacebookConnectButtonPressed);
            Pressed(miniMap.GetComponent<Dialog>(), "CloseButton", miniMap.GetComponent<Dialog>().Hide);
            MiniMapRowView worldRow = SetAll(Blank(manifest, "Prefabs/UI/MiniMapRow", typeof(RectTransform)).AddComponent<MiniMapRowView>());
            foreach (string path in new[] { "_pathPoints_start", "_pathPoints_1", "_pathPoints_2", "_pathPoints_3" })
            {
                Set(worldRow, path, new[] { Vector3.zero, new Vector3(100f, 50f, 0f), new Vector3(200f, 0f, 0f), new Vector3(300f, 50f, 0f) });
            }
            Pressed(worldRow, "WorldButton", worldRow.WorldSelected);
        }

        // ---------------------------------------------------------------- the level flow

        private static void RegisterLevelFlow(AssetMetaInfoDictionaryMessage manifest)
        {
            foreach (string name in new[] { "LevelLockedDialog", UIDialogTypes.MessageDialog })
            {
                MessageView message = SetAll(MapDialog(manifest, name).AddComponent<MessageView>());
                Pressed(message, "OkButton", message.OnOkPressed);
                Pressed(message, "_cancelButton", message.OnCancelPressed);
            }

            LevelStartView start = Blank(manifest, "Prefabs/UI/LevelStartDialog", typeof(RectTransform), typeof(ReusableDialog)).AddComponent<LevelStartView>();
            Set(start, "_animator", Add<AnimatorShowHideDelegate>(start.gameObject, "_animator"));
            start.leaderboardView = SetAll(Add<LevelsLeaderboardView>(start.gameObject, "leaderboardView"));
            SetAll(start);
            start.transform.Find("_levelIconImage").GetComponent<Image>().sprite = Sprite.Create(null, new Rect(0f, 0f, 1f, 1f), Vector2.zero);
            Pressed(start, "playButton", start.LevelStartButtonPressed);
            Pressed(start, "CloseButton", start.CloseButtonPressed);
            // The friends' leaderboard's rows.
            foreach (string name in new[] { "LeaderboardFriend", "LeaderboardMe", "LeaderboardFriendLandscape", "LeaderboardMeLandscape" })
            {
                LevelsLeaderboardItemView row = SetAll(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform)).AddComponent<LevelsLeaderboardItemView>());
                Pressed(row, "_giftButton", row.OnGiftButtonPressed);
            }

            foreach (string name in new[] { "OutOfEnergyDialog", "EnergyAskFriendDialog" })
            {
                EnergyStoreView store = MapDialog(manifest, name).AddComponent<EnergyStoreView>();
                List<Toggle> lives = new List<Toggle>();
                for (int i = 0; i < 5; i++)
                {
                    lives.Add(Add<Toggle>(store.gameObject, "Life" + i));
                }
                Set(store, "_lives", lives);
                SetAll(store);
                Pressed(store, "RefillButton", store.ConfirmPurchase);
                Pressed(store, "CloseButton", store.CancelPurchase);
                Pressed(store, "_askFriendsView", store.AskFriendsButtonPressed);
                Pressed(store, "_fbConnectView", store.FacebookConnectButtonPressed);
            }

            MissingPackageView missing = SetAll(MapDialog(manifest, "MissingPackageDialog").AddComponent<MissingPackageView>());
            Pressed(missing, "_reloadButton", missing.ReloadPackage);
        }

        // ---------------------------------------------------------------- the shop

        private static void RegisterShop(AssetMetaInfoDictionaryMessage manifest)
        {
            CurrencyShopView shop = MapDialog(manifest, "GemStoreDialog").AddComponent<CurrencyShopView>();
            Set(shop, "_tableView", Table<VerticalTableView>(shop.gameObject));
            Pressed(shop, "CloseButton", shop.CancelPurchase);
            foreach (string name in new[] { "CurrencyItemView", "CurrencySaleItemView" })
            {
                CurrencyItemView item = SetAll(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform)).AddComponent<CurrencyItemView>());
                Pressed(item, "BuyButton", item.OnBuyButtonPressed);
            }

            CurrencySinglePackageView sale = SetAll(MapDialog(manifest, "SaleDialog").AddComponent<CurrencySinglePackageView>());
            Set(sale, "_objectsToHideWhenLoading", new GameObject[0]);
            Pressed(sale, "BuyButton", sale.ConfirmPurchase);
            Pressed(sale, "CloseButton", sale.CancelPurchase);
        }

        // ---------------------------------------------------------------- gates and limited-time events

        private static void RegisterGatesAndEvents(AssetMetaInfoDictionaryMessage manifest)
        {
            GateDialogView gate = SetAll(MapDialog(manifest, "ViralGateDialog").AddComponent<GateDialogView>());
            List<GateDialogPictureView> friends = new List<GateDialogPictureView>();
            for (int i = 0; i < 3; i++)
            {
                friends.Add(SetAll(Add<GateDialogPictureView>(gate.gameObject, "Friend" + i)));
            }
            Set(gate, "friendsProfileItemsList", friends);
            Pressed(gate, "FacebookButton", gate.FacebookButtonPressed);
            Pressed(gate, "GemButton", gate.GemButtonPressed);
            Pressed(gate, "CloseButton", gate.Hide);

            Dialog completed = MapDialog(manifest, "ViralGateCompleted").GetComponent<Dialog>();
            Pressed(completed, "OkButton", completed.Hide);

            AppLimitedTimeEventDialogView intro = SetAll(MapDialog(manifest, "LimitedTimeEventDialog").AddComponent<AppLimitedTimeEventDialogView>());
            Pressed(intro, "MainButton", intro.OnMainButtonPressed);
            AppLimitedTimeEventCompletedDialogView done = SetAll(MapDialog(manifest, "LimitedTimeEventCompletedDialog").AddComponent<AppLimitedTimeEventCompletedDialogView>());
            Pressed(done, "MainButton", done.OnMainButtonPressed);
        }

        // ---------------------------------------------------------------- notices and rewards

        private static void RegisterNoticesAndRewards(AssetMetaInfoDictionaryMessage manifest)
        {
            DailyBonusNoticeView bonus = SetAll(MapDialog(manifest, "DailyBonusDialog").AddComponent<DailyBonusNoticeView>());
            Pressed(bonus, "CollectButton", bonus.ButtonPressed);
            SetAll(Blank(manifest, "Prefabs/UI/DailyBonusDayCell", typeof(RectTransform)).AddComponent<DailyBonusDayCellView>());

            InteractiveReward reward = Blank(manifest, "Prefabs/UI/InteractiveReward").AddComponent<InteractiveReward>();
            Set(reward, "_tweenController", reward.gameObject.AddComponent<TweenController>());
            Set(reward, "_image", Add<SpriteRenderer>(reward.gameObject, "_image"));
            SetAll(Blank(manifest, "Prefabs/UI/HUDFlyingObject", typeof(RectTransform), typeof(ReusableView)).AddComponent<FlyingUIObjectView>());
            SetAll(Blank(manifest, "Prefabs/UI/FloatingText", typeof(RectTransform), typeof(ReusableView)).AddComponent<FloatingTextView>());
        }

        // ---------------------------------------------------------------- babies and quests

        private static void RegisterQuests(AssetMetaInfoDictionaryMessage manifest)
        {
            CollectionBookContainerView book = Add<CollectionBookContainerView>(MapDialog(manifest, "CollectionBook"), "Collection");
            CollectionBookView babies = SetAll(Add<CollectionBookView>(book.gameObject, "_collectionBookView"));
            Set(babies, "_scrollRect", babies.gameObject.AddComponent<ScrollRectStep>());
            Pressed(babies, "_previousButton", babies.OnLeftArrowTapped);
            Pressed(babies, "_nextButton", babies.OnRightArrowTapped);
            Pressed(babies, "_goButton", babies.OnQuestTapped);
            CollectionAnimalCell babyCell = Blank(manifest, "Prefabs/UI/CollectionAnimalCell", typeof(RectTransform)).AddComponent<CollectionAnimalCell>();
            Set(babyCell, "_animator", Add<Animator>(babyCell.gameObject, "_animator"));
            SetAll(babyCell);
            Pressed(babyCell, "Button", babyCell.OnTapped);
            CollectionQuestView quests = SetAll(Add<CollectionQuestView>(book.gameObject, "_collectionQuestView"));
            Set(quests, "_tableView", Table<VerticalTableView>(quests.gameObject));
            Set(book, "_collectionBookView", babies);
            Set(book, "_collectionQuestView", quests);
            SetAll(book);
            Pressed(book.GetComponentInParent<Dialog>(), "CloseButton", book.GetComponentInParent<Dialog>().Hide);

            foreach (string name in new[] { "QuestsItemView", "QuestRowComplete" })
            {
                QuestCellView cell = SetAll(Add<QuestCellView>(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform)), "Quest"));
                Pressed(cell, "_goButton", cell.GoToQuest);
            }
            Dialog intro = SetAll(MapDialog(manifest, "QuestIntroDialog").AddComponent<QuestIntroView>()).GetComponent<Dialog>();
            Pressed(intro, "OkButton", intro.Hide);
            QuestCompleteView complete = MapDialog(manifest, "QuestCompletedDialog").AddComponent<QuestCompleteView>();
            Set(complete, "_tableView", Table<VerticalTableView>(complete.gameObject));
            SetAll(complete);
            Pressed(complete, "_shareSheetObject", complete.PressedShareSheetButton);
            Pressed(complete.GetComponent<Dialog>(), "CloseButton", complete.GetComponent<Dialog>().Hide);

            NarrativeView narrative = SetAll(MapDialog(manifest, "NarrativeDialog").AddComponent<NarrativeView>());
            Pressed(narrative, "_shareSheetObject", narrative.PressedShareSheetButton);
            Pressed(narrative.GetComponent<Dialog>(), "CloseButton", narrative.GetComponent<Dialog>().Hide);
        }

        // ---------------------------------------------------------------- social and settings

        private static void RegisterSocialAndSettings(AssetMetaInfoDictionaryMessage manifest)
        {
            FBLoginView connect = SetAll(MapDialog(manifest, "FBConnectDialog").AddComponent<FBLoginView>());
            Pressed(connect, "ConnectButton", connect.OnFBLoginPressed);
            Pressed(connect, "CloseButton", connect.OnClosePressed);
            Dialog connected = SetAll(MapDialog(manifest, "FBConnectSuccessDialog").AddComponent<FBConnectSuccessView>()).GetComponent<Dialog>();
            Pressed(connected, "OkButton", connected.Hide);
            FBConnectFailureView failed = MapDialog(manifest, "FBConnectFailedDialog").AddComponent<FBConnectFailureView>();
            Pressed(failed, "RetryButton", failed.Retry);
            Pressed(failed.GetComponent<Dialog>(), "CloseButton", failed.GetComponent<Dialog>().Hide);

            AppConflictingSocialUserView accounts = MapDialog(manifest, "GameAccountSelectDialog").AddComponent<AppConflictingSocialUserView>();
            // Each account's row: a group of parts the inspector shows as one field.
            foreach (string account in new[] { "_onDeviceAccountItemView", "_inCloudAccountItemView" })
            {
                FieldInfo field = typeof(AppConflictingSocialUserView).GetField(account, BindingFlags.Instance | BindingFlags.NonPublic);
                object item = System.Activator.CreateInstance(field.FieldType);
                GameObject parts = Child(accounts.gameObject, account);
                foreach (FieldInfo part in field.FieldType.GetFields())
                {
                    part.SetValue(item, Child(parts, part.Name).AddComponent(part.FieldType));
                }
                field.SetValue(accounts, item);
            }
            Pressed(accounts, "ConfirmButton", accounts.OnConfirmSelectionPressed);
            Pressed(accounts, "InfoButton", accounts.OnInfoPressed);

            Blank(manifest, "Prefabs/UI/ProcessingViewDialog", typeof(RectTransform), typeof(Popup));

            PuzzleInboxView inbox = SetAll(MapDialog(manifest, "InboxDialog").AddComponent<PuzzleInboxView>());
            Pressed(inbox, "AskForLivesButton", inbox.OnAskForLivesButtonTapped);
            Pressed(inbox, "SendLivesButton", inbox.OnSendLivesButtonTapped);
            Pressed(inbox, "_inviteButton", inbox.OnInviteFriendButtonTapped);
            Pressed(inbox, "_fbConnectRewardView", inbox.OnConnectToFacebookButtonTapped);
            Pressed(inbox.GetComponent<Dialog>(), "CloseButton", inbox.GetComponent<Dialog>().Hide);
            PuzzleInboxRowView row = SetAll(Blank(manifest, "Prefabs/UI/InboxRow", typeof(RectTransform)).AddComponent<PuzzleInboxRowView>());
            Pressed(row, "_acceptAndSendButton", row.OnAcceptAndSendButtonTapped);
            Pressed(row, "_acceptRequestButton", row.OnAcceptRequestButtonTapped);

            SettingsView settings = SetAll(MapDialog(manifest, "SettingsDialog").AddComponent<SettingsView>());
            Pressed(settings, "_fbConnectButton", settings.FacebookConnectButtonPressed);
            Pressed(settings, "_fbDisconnectButton", settings.FacebookDisconnectButtonPressed);
            Pressed(settings, "_googlePlayButton", settings.SocialPlatformButtonPressed);
            Pressed(settings, "_googlePlayLogoutButton", settings.SocialPlatformLogoutButtonPressed);
            Pressed(settings, "HelpButton", settings.HelpFaqPressed);
            Pressed(settings.GetComponent<Dialog>(), "CloseButton", settings.GetComponent<Dialog>().Hide);

            PromotionAdMenuView menu = MapDialog(manifest, "S8NetworkDialog").AddComponent<PromotionAdMenuView>();
            Set(menu, "_tableView", Table<VerticalTableView>(menu.gameObject));
            Pressed(menu.GetComponent<Dialog>(), "CloseButton", menu.GetComponent<Dialog>().Hide);
            PromotionAdMenuRowView app = SetAll(Blank(manifest, "Prefabs/UI/S8NetworkRowView", typeof(RectTransform)).AddComponent<PromotionAdMenuRowView>());
            Pressed(app, "_installButton", app.OnInstallButtonTapped);

            FullScreenPromotionAdsView ad = SetAll(MapDialog(manifest, "FullScreenAdDialog").AddComponent<FullScreenPromotionAdsView>());
            Button close = ad.transform.Find("_closeButton").GetComponent<Button>();
            close.image = close.gameObject.AddComponent<Image>();
            Pressed(ad, "_goToAdButton", ad.GoToApp);
            Pressed(ad.GetComponent<Dialog>(), "_closeButton", ad.GetComponent<Dialog>().Hide);
        }

        // ---------------------------------------------------------------- helpers

        // A dialog prefab of the main view manager.
        private static GameObject MapDialog(AssetMetaInfoDictionaryMessage manifest, string name)
        {
            return Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform), typeof(Dialog));
        }

        // A button of the prefab calling a method of its view when clicked, as the prefab file keeps its onClick target: the
        // view's child of that name (its serialized part, made by SetAll), else a new child.
        private static void Pressed(Component view, string button, UnityAction target)
        {
            Transform part = view.transform.Find(button);
            GameObject pressed = part != null ? part.gameObject : Child(view.gameObject, button);
            Button onClick = pressed.GetComponent<Button>();
            if (onClick == null)
            {
                onClick = pressed.AddComponent<Button>();
            }
            UnityEventTools.AddPersistentListener(onClick.onClick, target);
        }

        // A scrolling table of a view, with its content.
        private static T Table<T>(GameObject view, string name = "TableView") where T : TableViewBase
        {
            GameObject table = Child(view, name);
            table.AddComponent<RectTransform>();
            table.AddComponent<ScrollRect>().content = Child(table, "Content").AddComponent<RectTransform>();
            return table.AddComponent<T>();
        }
    }
}
