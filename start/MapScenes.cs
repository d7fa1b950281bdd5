// The world map's and the meta game's prefabs as the project's prefab files hold them, without their art: the map's
// root view, world pages, level nodes and player pictures, the level flow's, shop's, gates', events', notices', quests',
// social and settings dialogs, with their serialized children and their buttons' targets.
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Ads;
using Belsavel.Ads.UI;
using Belsavel.BundlePacks.UI;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.DisplayNotice.UI;
using Belsavel.Energy;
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
        // The world pages and the levels their nodes stand for: the server's worlds 1 and 2, and the world of a limited-time
        // event (2001, its task naming this page).
        private static readonly Dictionary<string, int[]> WorldPages = new Dictionary<string, int[]>
        {
            { "worldmap_01", new[] { 1, 2, 3 } },
            { "worldmap_02", new[] { 4, 5, 6 } },
            { "worldmap_event", new[] { 101 } }
        };

        // The babies each world page shows (the server's data).
        private static readonly Dictionary<string, int[]> WorldPageBabies = new Dictionary<string, int[]>
        {
            { "worldmap_01", new[] { 1, 2 } },
            { "worldmap_02", new[] { 3, 4 } },
            { "worldmap_event", new int[0] }
        };

        // The world each page's boat goes on to.
        private static readonly Dictionary<string, int> WorldPageBoats = new Dictionary<string, int> { { "worldmap_01", 2 }, { "worldmap_02", 1 } };

        /// <summary>
        /// Hands the one manifest to each of nine register groups in turn, from the world map to
        /// the server's notices. The groups return nothing and share only the manifest and the
        /// static tables above. Only the world-map group reads those tables.
        /// </summary>
        private static void RegisterMapPrefabs(AssetMetaInfoDictionaryMessage manifest)
        {
            // The world map goes first. It is the only group that reads the page tables, and it
            // also wires the HUD, which it loads from Resources instead of making.
            RegisterWorldMap(manifest);
            RegisterLevelFlow(manifest);
            RegisterShop(manifest);
            RegisterGatesAndEvents(manifest);
            RegisterNoticesAndRewards(manifest);
            RegisterQuests(manifest);
            RegisterSocialAndSettings(manifest);
            RegisterFriendRequests(manifest);
            RegisterServerNotices(manifest);
        }

        // ---------------------------------------------------------------- the world map

        private static void RegisterWorldMap(AssetMetaInfoDictionaryMessage manifest)
        {
            // Blank takes the prefab's path and the components its root starts with, and the view
            // is added on top of those. SetAll's result keeps the view's own type, as the
            // assignment of the map below shows, so later lines can keep using it as that type.
            SetAll(Blank(manifest, "Prefabs/UI/LoadingFullScreenDialog", typeof(RectTransform), typeof(Popup)).AddComponent<LoadingFullScreenView>());

            // The map's buttons are found by the names given to OnClick. Each is bound to a method
            // group of the map view, so the bound delegate's target is the view component itself.
            WorldMapView map = SetAll(Blank(manifest, "Prefabs/UI/WorldMapRootView", typeof(RectTransform), typeof(RootView)).AddComponent<WorldMapView>());
            OnClick(map, "_collectionsButton", map.OnCollectionsButtonPressed);
            OnClick(map, "_miniMapButton", map.OnMinimapButtonPressed);
            OnClick(map, "_inboxGameObject", map.OnInboxButtonPressed);
            OnClick(map, "FacebookButton", map.OnFacebookButtonPressed);
            // The settings button has its own controller on a child named SettingsButton. Its
            // click is bound under that child's own Button child, not under the map.
            SettingsButtonController settings = Add<SettingsButtonController>(map.gameObject, "SettingsButton");
            OnClick(settings, "Button", settings.PressedSettingsButton);

            // The HUD's counters open the gem shop and the energy store.
            HUDView hud = Resources.Load<GameObject>("Prefabs/UI/HUDRootView").GetComponent<HUDView>();
            // The HUD is loaded from Resources rather than made by Blank, so it must already load
            // from that path when this runs. Resources.Load gives null for a path it cannot find,
            // and the GetComponent call on it would throw before these buttons are bound.
            OnClick(hud, "_currencyButton", hud.OnCurrencyButtonPressed);
            OnClick(hud, "_energyButton", hud.OnEnergyButtonPressed);
            // Its limited-time event buttons: into the event's world and back.
            LimitedTimeEventHUDView events = SetAll(Add<LimitedTimeEventHUDView>(hud.gameObject, "LimitedTimeEventHUD"));
            // Both event buttons must already exist as direct children of the event HUD, since
            // Transform.Find returns null for a missing child and GetComponent on it would throw.
            // Each gets a fresh Image as its Button's target graphic, and this is done before the
            // clicks are bound.
            foreach (string name in new[] { "_staticEnterEventButton", "_staticExitEventButton" })
            {
                Button button = events.transform.Find(name).GetComponent<Button>();
                button.image = button.gameObject.AddComponent<Image>();
            }
            OnClick(events, "_staticEnterEventButton", events.EnterSpecialWorldTapped);
            OnClick(events, "_staticExitEventButton", events.LeaveSpecialWorldTapped);

            // Each page is made on its own from its key, so the order the dictionary yields them
            // in does not change the result. worldmap_01, worldmap_02 and worldmap_event each
            // become one prefab under Prefabs/WorldMap.
            foreach (KeyValuePair<string, int[]> world in WorldPages)
            {
                GameObject page = Blank(manifest, "Prefabs/WorldMap/" + world.Key, typeof(RectTransform));
                // Makes one node per level of the page, named Level plus its id and spaced 300
                // units apart from the page's origin. For example, worldmap_02's levels 4, 5 and 6
                // sit at x 300, 600 and 900, and the event page's one level, 101, sits at x 300.
                for (int i = 0; i < world.Value.Length; i++)
                {
                    GameObject node = Child(page, "Level" + world.Value[i]);
                    node.AddComponent<RectTransform>().localPosition = new Vector3(300f * (i + 1), 0f, 0f);
                    node.AddComponent<LevelNodePlaceholderIndex>().levelId = world.Value[i];
                }
                // The babies table is read with the indexer, so each page key needs an entry
                // there, even an empty one like the event page's. A page missing from it would
                // throw KeyNotFoundException and stop the world map's group.
                foreach (int babyId in WorldPageBabies[world.Key])
                {
                    // Each baby container is a child named Baby plus the id, with that id stored
                    // in its _babyId field. worldmap_01 gets Baby1 and Baby2, and the event page
                    // gets none.
                    Set(Add<WorldMapBabyContainer>(page, "Baby" + babyId), "_babyId", babyId);
                }
                int boatTo;
                // Only pages listed in the boats table get a boat. worldmap_01's boat is set to
                // world 2 and worldmap_02's to world 1, while worldmap_event has no entry and is
                // made without one.
                if (WorldPageBoats.TryGetValue(world.Key, out boatTo))
                {
                    MapTransitionNode boat = Add<MapTransitionNode>(page, "Boat");
                    Set(boat, "_worldIdToTransitionTo", boatTo);
                    // The boat's mesh is a child of the boat named like the field it fills. The
                    // boat's button is bound under the boat, not under the page.
                    Set(boat, "_mesh", Add<S8Mesh>(boat.gameObject, "_mesh"));
                    OnClick(boat, "Button", boat.MapTransitionPressed);
                }
            }

            // The level nodes, one prefab a level type.
            foreach (string kind in new[] { "Recipe", "Digging", "Monkey", "Sleepy", "Waves" })
            {
                // Five node prefabs, WorldMapLevelNodeRecipe through WorldMapLevelNodeWaves, are
                // built with the same view type and the same press target; only their paths
                // differ.
                LevelNodeView node = SetAll(Blank(manifest, "Prefabs/WorldMap/WorldMapLevelNode" + kind, typeof(RectTransform)).AddComponent<LevelNodeView>());
                OnClick(node, "_button", node.NodePressed);
            }
            LevelGateView gate = SetAll(Blank(manifest, "Prefabs/WorldMap/WorldMapLevelNodeViralGate", typeof(RectTransform)).AddComponent<LevelGateView>());
            // The gate node's picture list starts empty, unlike the gate dialog further on, which
            // is given three pictures.
            Set(gate, "friendsProfileItemsList", new List<LevelGatePictureItemView>());
            OnClick(gate, "_gateButton", gate.GatePressed);

            // The players' pictures at their levels, the map's babies and the cross-promotion button.
            foreach (string player in new[] { "WorldMapPlayerMe", "WorldMapPlayerFriend", "MiniMapPlayerMe", "MiniMapPlayerFriend" })
            {
                // Four picture prefabs are made from a bare root with no starting components and
                // no SetAll pass. The only field filled is _picture, with a SpriteRenderer on its
                // own child.
                LevelsLeaderboardMapItemView picture = Blank(manifest, "Prefabs/WorldMap/" + player).AddComponent<LevelsLeaderboardMapItemView>();
                Set(picture, "_picture", Add<SpriteRenderer>(picture.gameObject, "_picture"));
            }
            WorldMapBabyView baby = SetAll(Blank(manifest, "Prefabs/WorldMap/WorldMapBaby").AddComponent<WorldMapBabyView>());
            // The animation mesh is a child of the baby, and the MeshRenderer set as _meshRenderer
            // is added to that same child. So the mesh and the renderer the view holds share one
            // object.
            S8Mesh babyMesh = Add<S8Mesh>(baby.gameObject, "_babyAnimation");
            Set(baby, "_babyAnimation", babyMesh);
            Set(baby, "_meshRenderer", babyMesh.gameObject.AddComponent<MeshRenderer>());
            // The cross-promotion button's root starts with an Image as well as a RectTransform,
            // and its click is bound under its _button child.
            XPromoButton xPromo = SetAll(Blank(manifest, "Prefabs/UI/XPromoButton", typeof(RectTransform), typeof(Image)).AddComponent<XPromoButton>());
            OnClick(xPromo, "_button", xPromo.OnButtonPressed);

            // The mini map: a row a world, with the path the players' pictures sit on.
            MiniMapView miniMap = DialogPrefab(manifest, "MiniMapDialog").AddComponent<MiniMapView>();
            // The mini map has two tables, each its own child named after its field and made by
            // Table with its own ScrollRect and content. Both are in place before SetAll runs over
            // the view.
            Set(miniMap, "_tableViewFullSize", Table<VerticalTableView>(miniMap.gameObject, "_tableViewFullSize"));
            Set(miniMap, "_tableViewSmaller", Table<VerticalTableView>(miniMap.gameObject, "_tableViewSmaller"));
            SetAll(miniMap);
            OnClick(miniMap, "_facebookConnectHolder", miniMap.FacebookConnectButtonPressed);
            // The mini map sits on the object DialogPrefab returns, so Hides finds that object's
            // Dialog and puts the close button on it.
            Hides(miniMap, "CloseButton");
            MiniMapRowView worldRow = SetAll(Blank(manifest, "Prefabs/UI/MiniMapRow", typeof(RectTransform)).AddComponent<MiniMapRowView>());
            // Each of the four path fields gets its own new array, made inside the loop, holding
            // the same four points. The points zigzag from the origin through (100, 50) and (200,
            // 0) to (300, 50).
            foreach (string path in new[] { "_pathPoints_start", "_pathPoints_1", "_pathPoints_2", "_pathPoints_3" })
            {
                Set(worldRow, path, new[] { Vector3.zero, new Vector3(100f, 50f, 0f), new Vector3(200f, 0f, 0f), new Vector3(300f, 50f, 0f) });
            }
            // A row's world button calls WorldSelected on that row's own view.
            OnClick(worldRow, "WorldButton", worldRow.WorldSelected);
        }

        // ---------------------------------------------------------------- the level flow

        private static void RegisterLevelFlow(AssetMetaInfoDictionaryMessage manifest)
        {
            // The level-locked dialog and the general message dialog get the same view and the
            // same OK and cancel targets. The second name comes from UIDialogTypes rather than a
            // literal.
            foreach (string name in new[] { "LevelLockedDialog", UIDialogTypes.MessageDialog })
            {
                MessageView message = SetAll(DialogPrefab(manifest, name).AddComponent<MessageView>());
                OnClick(message, "OkButton", message.OnOkPressed);
                OnClick(message, "_cancelButton", message.OnCancelPressed);
            }

            // The level start dialog is built from Blank with a ReusableDialog rather than by
            // DialogPrefab. Its close button is bound to the view's own method instead of being
            // given to Hides.
            LevelStartView start = Blank(manifest, "Prefabs/UI/LevelStartDialog", typeof(RectTransform), typeof(ReusableDialog)).AddComponent<LevelStartView>();
            Set(start, "_animator", Add<AnimatorShowHideDelegate>(start.gameObject, "_animator"));
            // leaderboardView is a public field and is assigned directly. The leaderboard is a
            // child of the start dialog and gets its own SetAll pass before the dialog's.
            start.leaderboardView = SetAll(Add<LevelsLeaderboardView>(start.gameObject, "leaderboardView"));
            SetAll(start);
            start.transform.Find("_levelIconImage").GetComponent<Image>().sprite = Sprite.Create(null, new Rect(0f, 0f, 1f, 1f), Vector2.zero);
            OnClick(start, "playButton", start.LevelStartButtonPressed);
            OnClick(start, "CloseButton", start.CloseButtonPressed);
            // The friends' leaderboard's rows.
            foreach (string name in new[] { "LeaderboardFriend", "LeaderboardMe", "LeaderboardFriendLandscape", "LeaderboardMeLandscape" })
            {
                // Four row prefabs, two of them named with a Landscape suffix, share one view type
                // and one gift target.
                LevelsLeaderboardItemView row = SetAll(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform)).AddComponent<LevelsLeaderboardItemView>());
                OnClick(row, "_giftButton", row.OnGiftButtonPressed);
            }

            // The out-of-energy dialog and the ask-a-friend one get the same store view and the
            // same four button targets.
            foreach (string name in new[] { "OutOfEnergyDialog", "EnergyAskFriendDialog" })
            {
                EnergyStoreView store = DialogPrefab(manifest, name).AddComponent<EnergyStoreView>();
                List<Toggle> lives = new List<Toggle>();
                // Five toggles, Life0 to Life4, are added in order, so the list's index i holds
                // the toggle named Life plus i. The list is set before SetAll runs over the store.
                for (int i = 0; i < 5; i++)
                {
                    lives.Add(Add<Toggle>(store.gameObject, "Life" + i));
                }
                Set(store, "_lives", lives);
                SetAll(store);
                OnClick(store, "RefillButton", store.ConfirmPurchase);
                OnClick(store, "CloseButton", store.CancelPurchase);
                OnClick(store, "_askFriendsView", store.AskFriendsButtonPressed);
                OnClick(store, "_fbConnectView", store.FacebookConnectButtonPressed);
            }

            // What a refill bought from the HUD or before a level shows.
            Hides(DialogPrefab(manifest, "EnergyRefilledDialog").GetComponent<Dialog>(), "OkButton");
            // The two notification sliders get only a root with a RectTransform and a
            // ReusableView. No view is added, and the returned object is not used.
            foreach (string name in new[] { "NotificationSliderEnergy", "NotificationSliderGems" })
            {
                Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform), typeof(ReusableView));
            }

            MissingPackageView missing = SetAll(DialogPrefab(manifest, "MissingPackageDialog").AddComponent<MissingPackageView>());
            OnClick(missing, "_reloadButton", missing.ReloadPackage);
        }

        // ---------------------------------------------------------------- the shop

        private static void RegisterShop(AssetMetaInfoDictionaryMessage manifest)
        {
            // The gem store's table uses Table's default child name, TableView, and the store is
            // not passed through SetAll. Only its table and its close target are set here.
            CurrencyShopView shop = DialogPrefab(manifest, "GemStoreDialog").AddComponent<CurrencyShopView>();
            Set(shop, "_tableView", Table<VerticalTableView>(shop.gameObject));
            OnClick(shop, "CloseButton", shop.CancelPurchase);
            // The plain item prefab and the sale item prefab share CurrencyItemView and its buy
            // target.
            foreach (string name in new[] { "CurrencyItemView", "CurrencySaleItemView" })
            {
                CurrencyItemView item = SetAll(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform)).AddComponent<CurrencyItemView>());
                OnClick(item, "BuyButton", item.OnBuyButtonPressed);
            }

            CurrencySinglePackageView sale = SetAll(DialogPrefab(manifest, "SaleDialog").AddComponent<CurrencySinglePackageView>());
            // The list of objects hidden while loading is set after SetAll, so this empty array is
            // what the field ends with.
            Set(sale, "_objectsToHideWhenLoading", new GameObject[0]);
            OnClick(sale, "BuyButton", sale.ConfirmPurchase);
            OnClick(sale, "CloseButton", sale.CancelPurchase);

            // What a paid purchase shows: the gems bought, or the bundle pack's contents.
            MessageView gems = SetAll(DialogPrefab(manifest, "GemsPurchasedDialog").AddComponent<MessageView>());
            OnClick(gems, "OkButton", gems.OnOkPressed);
            BundlePackPurchasedView bought = DialogPrefab(manifest, "BundlePackPurchasedDialog").AddComponent<BundlePackPurchasedView>();
            // BundleItems makes new slot children on each view it is given. So the purchased
            // dialog and the offer below get three slots each and share none.
            Set(bought, "_items", BundleItems(bought.gameObject));
            Hides(bought, "OkButton");

            // The bundle-pack offer: its prices, timer, sale tag (with its label) and contents.
            BundlePackView pack = DialogPrefab(manifest, "BundlePackDialog").AddComponent<BundlePackView>();
            Set(pack, "_items", BundleItems(pack.gameObject));
            SetAll(pack);
            // The sale tag and the original price tag must already exist as direct children after
            // SetAll, or Find returns null and the next line throws. Each gets a Label child
            // holding a FontController.
            foreach (string tag in new[] { "_saleTag", "_originalPriceTag" })
            {
                Add<FontController>(pack.transform.Find(tag).gameObject, "Label");
            }
            OnClick(pack, "PurchaseButton", pack.Purchase);
            Hides(pack, "CloseButton");

            // The promoted game offered when the energy runs out.
            OutOfEnergyPromotionsView promotion = DialogPrefab(manifest, "OutOfEnergyPromotionDialog").AddComponent<OutOfEnergyPromotionsView>();
            // The ads launcher is added on the promotion's own object, not on a child, and is set
            // before SetAll runs.
            Set(promotion, "_launcher", promotion.gameObject.AddComponent<PromotionAdsLauncher>());
            SetAll(promotion);
            OnClick(promotion, "InstallButton", promotion.InstallOrPlayPressed);
            Hides(promotion, "CloseButton");
        }

        // A bundle pack's item slots (an icon and a quantity each).
        private static BundleItem[] BundleItems(GameObject view)
        {
            // The slot count is fixed at three. Slot 0 uses the children ItemIcon0 and
            // ItemQuantity0, and so on up to slot 2, with an Image and a FontController each.
            BundleItem[] items = new BundleItem[3];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new BundleItem { icon = Add<Image>(view, "ItemIcon" + i), quantityLabel = Add<FontController>(view, "ItemQuantity" + i) };
            }
            return items;
        }

        // ---------------------------------------------------------------- gates and limited-time events

        private static void RegisterGatesAndEvents(AssetMetaInfoDictionaryMessage manifest)
        {
            // The viral gate dialog holds three friend pictures, Friend0 to Friend2. Each is
            // passed through SetAll before the list is set on the gate.
            GateDialogView gate = SetAll(DialogPrefab(manifest, "ViralGateDialog").AddComponent<GateDialogView>());
            List<GateDialogPictureView> friends = new List<GateDialogPictureView>();
            for (int i = 0; i < 3; i++)
            {
                friends.Add(SetAll(Add<GateDialogPictureView>(gate.gameObject, "Friend" + i)));
            }
            Set(gate, "friendsProfileItemsList", friends);
            OnClick(gate, "FacebookButton", gate.FacebookButtonPressed);
            OnClick(gate, "GemButton", gate.GemButtonPressed);
            OnClick(gate, "FavorHudButton", gate.FavorHudButtonPressed);
            // The close button is bound to the gate's own Hide method rather than through Hides,
            // so no CloseDialogBehaviour is added for it here.
            OnClick(gate, "CloseButton", gate.Hide);

            // The completed gate dialog has no view of its own. Its Dialog is fetched, and only an
            // OK button that closes it is set up.
            Hides(DialogPrefab(manifest, "ViralGateCompleted").GetComponent<Dialog>(), "OkButton");

            // The event's intro and completed dialogs each bind their main button, but only the
            // intro gets a closing button through Hides.
            AppLimitedTimeEventDialogView intro = SetAll(DialogPrefab(manifest, "LimitedTimeEventDialog").AddComponent<AppLimitedTimeEventDialogView>());
            OnClick(intro, "MainButton", intro.OnMainButtonPressed);
            Hides(intro, "CloseButton");
            AppLimitedTimeEventCompletedDialogView done = SetAll(DialogPrefab(manifest, "LimitedTimeEventCompletedDialog").AddComponent<AppLimitedTimeEventCompletedDialogView>());
            OnClick(done, "MainButton", done.OnMainButtonPressed);
        }

        // ---------------------------------------------------------------- notices and rewards

        private static void RegisterNoticesAndRewards(AssetMetaInfoDictionaryMessage manifest)
        {
            // Only the daily bonus dialog binds a button. The day cell prefab gets its view and
            // SetAll pass but nothing bound.
            DailyBonusNoticeView bonus = SetAll(DialogPrefab(manifest, "DailyBonusDialog").AddComponent<DailyBonusNoticeView>());
            OnClick(bonus, "CollectButton", bonus.ButtonPressed);
            SetAll(Blank(manifest, "Prefabs/UI/DailyBonusDayCell", typeof(RectTransform)).AddComponent<DailyBonusDayCellView>());

            InteractiveReward reward = Blank(manifest, "Prefabs/UI/InteractiveReward").AddComponent<InteractiveReward>();
            // The reward's tween controller sits on the reward's own object, while its image is a
            // SpriteRenderer on a child named _image.
            Set(reward, "_tweenController", reward.gameObject.AddComponent<TweenController>());
            Set(reward, "_image", Add<SpriteRenderer>(reward.gameObject, "_image"));
            // The flying HUD object and the floating text are reusable views on a RectTransform
            // root, with nothing bound.
            SetAll(Blank(manifest, "Prefabs/UI/HUDFlyingObject", typeof(RectTransform), typeof(ReusableView)).AddComponent<FlyingUIObjectView>());
            SetAll(Blank(manifest, "Prefabs/UI/FloatingText", typeof(RectTransform), typeof(ReusableView)).AddComponent<FloatingTextView>());
        }

        // ---------------------------------------------------------------- babies and quests

        private static void RegisterQuests(AssetMetaInfoDictionaryMessage manifest)
        {
            // The collection container is a child named Collection of the dialog object, not the
            // dialog object itself. The babies and quests views are children of that container.
            CollectionBookContainerView book = Add<CollectionBookContainerView>(DialogPrefab(manifest, "CollectionBook"), "Collection");
            CollectionBookView babies = SetAll(Add<CollectionBookView>(book.gameObject, "_collectionBookView"));
            // The paging scroll rect is added on the babies view's own object. The previous, next
            // and go buttons are bound under that view.
            Set(babies, "_scrollRect", babies.gameObject.AddComponent<ScrollRectStep>());
            OnClick(babies, "_previousButton", babies.OnLeftArrowTapped);
            OnClick(babies, "_nextButton", babies.OnRightArrowTapped);
            OnClick(babies, "_goButton", babies.OnQuestTapped);
            CollectionAnimalCell babyCell = Blank(manifest, "Prefabs/UI/CollectionAnimalCell", typeof(RectTransform)).AddComponent<CollectionAnimalCell>();
            // The cell's animator is a child named _animator and is set before SetAll. The tap is
            // bound under the cell's Button child.
            Set(babyCell, "_animator", Add<Animator>(babyCell.gameObject, "_animator"));
            SetAll(babyCell);
            OnClick(babyCell, "Button", babyCell.OnTapped);
            CollectionQuestView quests = SetAll(Add<CollectionQuestView>(book.gameObject, "_collectionQuestView"));
            Set(quests, "_tableView", Table<VerticalTableView>(quests.gameObject));
            // The container's two view fields are set to the views just made, before SetAll runs
            // over the container.
            Set(book, "_collectionBookView", babies);
            Set(book, "_collectionQuestView", quests);
            SetAll(book);
            // Hides walks up from the container to the dialog object's Dialog, so the close button
            // goes on the dialog object and not under Collection.
            Hides(book, "CloseButton");

            foreach (string name in new[] { "QuestsItemView", "QuestRowComplete" })
            {
                // Here the quest cell view is added to a child named Quest of the prefab's root,
                // not to the root. The two cell prefabs share the view and the go target.
                QuestCellView cell = SetAll(Add<QuestCellView>(Blank(manifest, "Prefabs/UI/" + name, typeof(RectTransform)), "Quest"));
                OnClick(cell, "_goButton", cell.GoToQuest);
            }
            // The quest intro view is passed through SetAll and then to Hides in one step; its
            // only button is the closing OK.
            Hides(SetAll(DialogPrefab(manifest, "QuestIntroDialog").AddComponent<QuestIntroView>()), "OkButton");
            QuestCompleteView complete = DialogPrefab(manifest, "QuestCompletedDialog").AddComponent<QuestCompleteView>();
            Set(complete, "_tableView", Table<VerticalTableView>(complete.gameObject));
            SetAll(complete);
            // The quest, collection and narrative dialogs each bind their share button to the
            // view's own share method and close through Hides.
            OnClick(complete, "_shareSheetObject", complete.PressedShareSheetButton);
            Hides(complete, "CloseButton");
            CollectionCompleteView collection = SetAll(DialogPrefab(manifest, "CollectionCompleteDialog").AddComponent<CollectionCompleteView>());
            OnClick(collection, "_shareSheetObject", collection.PressedShareSheetButton);
            Hides(collection, "CloseButton");

            NarrativeView narrative = SetAll(DialogPrefab(manifest, "NarrativeDialog").AddComponent<NarrativeView>());
            OnClick(narrative, "_shareSheetObject", narrative.PressedShareSheetButton);
            Hides(narrative, "CloseButton");

            // The quests of a level, sliding out beside its start dialog (made at a point of the map's view).
            QuestsSliderView slider = Blank(manifest, "Prefabs/UI/QuestsSlider", typeof(RectTransform)).AddComponent<QuestsSliderView>();
            // The slider gets a table, a tween controller on its own object and an animator
            // adapter on a child. All three are set before SetAll runs.
            Set(slider, "_tableView", Table<VerticalTableView>(slider.gameObject));
            Set(slider, "_tweenController", slider.gameObject.AddComponent<TweenController>());
            Set(slider, "_adapter", Add<AnimatorStateMachineAdapter>(slider.gameObject, "_adapter"));
            SetAll(slider);
            OnClick(slider, "SlideButton", slider.SlideButtonPressed);
        }

        // ---------------------------------------------------------------- social and settings

        private static void RegisterSocialAndSettings(AssetMetaInfoDictionaryMessage manifest)
        {
            FBLoginView connect = SetAll(DialogPrefab(manifest, "FBConnectDialog").AddComponent<FBLoginView>());
            OnClick(connect, "ConnectButton", connect.OnFBLoginPressed);
            OnClick(connect, "CloseButton", connect.OnClosePressed);
            Hides(SetAll(DialogPrefab(manifest, "FBConnectSuccessDialog").AddComponent<FBConnectSuccessView>()), "OkButton");
            // The failure dialog is not passed through SetAll. It binds a retry target and a
            // closing button.
            FBConnectFailureView failed = DialogPrefab(manifest, "FBConnectFailedDialog").AddComponent<FBConnectFailureView>();
            OnClick(failed, "RetryButton", failed.Retry);
            Hides(failed, "CloseButton");

            AppConflictingSocialUserView accounts = DialogPrefab(manifest, "GameAccountSelectDialog").AddComponent<AppConflictingSocialUserView>();
            // Each account's row: a group of parts the inspector shows as one field.
            foreach (string account in new[] { "_onDeviceAccountItemView", "_inCloudAccountItemView" })
            {
                // Each account's field is private and found by name. GetField returns null for a
                // name the type lacks, and the next line would then throw.
                FieldInfo field = typeof(AppConflictingSocialUserView).GetField(account, BindingFlags.Instance | BindingFlags.NonPublic);
                // The field's type is created with its parameterless constructor and held as
                // object. If it is a struct, the parts below are written into that one boxed copy,
                // which is then what gets stored on the view.
                object item = System.Activator.CreateInstance(field.FieldType);
                GameObject parts = Child(accounts.gameObject, account);
                // GetFields with no flags lists the type's public fields. Each one gets a child of
                // the account's object named after it, holding a component of the field's type, so
                // AddComponent accepts only fields whose type is a Component.
                foreach (FieldInfo part in field.FieldType.GetFields())
                {
                    part.SetValue(item, Child(parts, part.Name).AddComponent(part.FieldType));
                }
                // The item is stored only after all its parts are filled, so the view receives the
                // finished group.
                field.SetValue(accounts, item);
            }
            OnClick(accounts, "ConfirmButton", accounts.OnConfirmSelectionPressed);
            OnClick(accounts, "InfoButton", accounts.OnInfoPressed);

            // The processing dialog is only a root with a RectTransform and a Popup; nothing is
            // added or bound.
            Blank(manifest, "Prefabs/UI/ProcessingViewDialog", typeof(RectTransform), typeof(Popup));

            PuzzleInboxView inbox = SetAll(DialogPrefab(manifest, "InboxDialog").AddComponent<PuzzleInboxView>());
            OnClick(inbox, "AskForLivesButton", inbox.OnAskForLivesButtonTapped);
            OnClick(inbox, "SendLivesButton", inbox.OnSendLivesButtonTapped);
            OnClick(inbox, "_inviteButton", inbox.OnInviteFriendButtonTapped);
            OnClick(inbox, "_fbConnectRewardView", inbox.OnConnectToFacebookButtonTapped);
            Hides(inbox, "CloseButton");
            // The inbox row prefab binds its two accept buttons to the row's own view, separately
            // from the inbox dialog's four buttons.
            PuzzleInboxRowView row = SetAll(Blank(manifest, "Prefabs/UI/InboxRow", typeof(RectTransform)).AddComponent<PuzzleInboxRowView>());
            OnClick(row, "_acceptAndSendButton", row.OnAcceptAndSendButtonTapped);
            OnClick(row, "_acceptRequestButton", row.OnAcceptRequestButtonTapped);

            SettingsView settings = SetAll(DialogPrefab(manifest, "SettingsDialog").AddComponent<SettingsView>());
            OnClick(settings, "_fbConnectButton", settings.FacebookConnectButtonPressed);
            OnClick(settings, "_fbDisconnectButton", settings.FacebookDisconnectButtonPressed);
            OnClick(settings, "_googlePlayButton", settings.SocialPlatformButtonPressed);
            OnClick(settings, "_googlePlayLogoutButton", settings.SocialPlatformLogoutButtonPressed);
            OnClick(settings, "HelpButton", settings.HelpFaqPressed);
            // Which OnToggle overload each toggle uses follows from the method's parameters. A
            // method taking a bool binds through the UnityAction<bool> overload and gets the new
            // state; a parameterless one binds through the void overload.
            OnToggle(settings, "_soundsToggle", settings.SoundsToggled);
            OnToggle(settings, "_musicToggle", settings.MusicToggled);
            OnToggle(settings, "_notificationsToggle", settings.NotificationsToggled);
            OnToggle(settings, "_hintsToggle", settings.HintsToggled);
            OnToggle(settings, "_rotationToggle", settings.RotationToggled);
            Hides(settings, "CloseButton");

            // The settings' help: the terms, the privacy policy and the help page, each opened after a confirmation.
            FAQView faq = DialogPrefab(manifest, "HelpFAQDialog").AddComponent<FAQView>();
            // The three help buttons call the FAQ view's own open methods, and the close goes
            // through Hides.
            OnClick(faq, "TOSButton", faq.OpenTOSURL);
            OnClick(faq, "PrivacyButton", faq.OpenPrivacyURL);
            OnClick(faq, "HelpButton", faq.OpenHelpURL);
            Hides(faq, "CloseButton");

            // The app-start prompt of a player connected to Facebook: invite friends.
            InviteIntroDialogView invite = DialogPrefab(manifest, "InviteIntroDialog").AddComponent<InviteIntroDialogView>();
            OnClick(invite, "InviteButton", invite.OnInviteButtonTapped);
            Hides(invite, "CloseButton");

            PromotionAdMenuView menu = DialogPrefab(manifest, "S8NetworkDialog").AddComponent<PromotionAdMenuView>();
            // The promotion menu's table uses the default TableView name. The menu is not passed
            // through SetAll, while its row prefab is.
            Set(menu, "_tableView", Table<VerticalTableView>(menu.gameObject));
            Hides(menu, "CloseButton");
            PromotionAdMenuRowView app = SetAll(Blank(manifest, "Prefabs/UI/S8NetworkRowView", typeof(RectTransform)).AddComponent<PromotionAdMenuRowView>());
            OnClick(app, "_installButton", app.OnInstallButtonTapped);

            FullScreenPromotionAdsView ad = SetAll(DialogPrefab(manifest, "FullScreenAdDialog").AddComponent<FullScreenPromotionAdsView>());
            // The ad's close button gets an Image as its target graphic before Hides is called
            // with the same name. So Hides finds this existing child and adds no Text label to it.
            Button close = ad.transform.Find("_closeButton").GetComponent<Button>();
            close.image = close.gameObject.AddComponent<Image>();
            OnClick(ad, "_goToAdButton", ad.GoToApp);
            Hides(ad, "_closeButton");
        }

        // ---------------------------------------------------------------- asking friends for lives and a gate's help

        private static void RegisterFriendRequests(AssetMetaInfoDictionaryMessage manifest)
        {
            foreach (string name in new[] { "RequestLivesDialog", "ViralGateRequestDialog" })
            {
                // The lives request and the gate request share the social view. Its select-all
                // toggle, send and invite buttons are bound the same way, and each dialog closes
                // through Hides.
                PuzzleSocialView friends = SetAll(DialogPrefab(manifest, name).AddComponent<PuzzleSocialView>());
                OnToggle(friends, "_selectAllToggle", friends.OnSelectAllTapped);
                OnClick(friends, "_sendButton", friends.OnSendButtonTapped);
                OnClick(friends, "InviteButton", friends.OnInviteButtonTapped);
                Hides(friends, "CloseButton");
            }
            PuzzleSocialRowView row = SetAll(Blank(manifest, "Prefabs/UI/SocialRow", typeof(RectTransform)).AddComponent<PuzzleSocialRowView>());
            // The row's checkbox is bound through OnToggle, so the overload chosen follows from
            // OnCheckboxSelected's parameters.
            OnToggle(row, "_checkbox", row.OnCheckboxSelected);
        }

        // ---------------------------------------------------------------- what the server's answer opens

        private static void RegisterServerNotices(AssetMetaInfoDictionaryMessage manifest)
        {
            // A limited-time event's reward call failing, the event nearly ended or ended, a player below its minimum level.
            EventNotice<AppLimitedTimeEventConnectionDialogView>(manifest, "LimitedTimeEventConnectDialog", view => view.OnMainButtonPressed);
            // Each lambda picks the main button's method only once EventNotice has made the view,
            // since a delegate bound to a view can only be formed from an existing instance.
            EventNotice<AppLimitedTimeEventExpiringDialogView>(manifest, "LimitedTimeEventExpiringDialog", view => view.OnMainButtonPressed);
            EventNotice<AppLimitedTimeEventExpiredDialogView>(manifest, "LimitedTimeEventExpiredDialog", view => view.OnMainButtonPressed);
            EventNotice<AppLimitedTimeEventLockedDialogView>(manifest, "LimitedTimeEventLockedDialog", view => view.OnMainButtonPressed);

            // The server's display notices: an item's offer, and the rating asked for, whose decline shows how to reach
            // customer service.
            DynamicItemNoticeView item = SetAll(DialogPrefab(manifest, "DynamicItemNoticeDialog").AddComponent<DynamicItemNoticeView>());
            // The item notice's main button and the rating dialog's two buttons call their views'
            // own methods. The customer service dialog is not passed through SetAll and closes
            // through its view's own method.
            OnClick(item, "MainButton", item.ButtonPressed);
            RateThisGameNoticeView rate = SetAll(DialogPrefab(manifest, "RateThisGameDialog").AddComponent<RateThisGameNoticeView>());
            OnClick(rate, "RateButton", rate.Rate);
            OnClick(rate, "DeclineButton", rate.Decline);
            CustomerServiceInfoView service = DialogPrefab(manifest, "CustomerServiceInfoDialog").AddComponent<CustomerServiceInfoView>();
            OnClick(service, "CloseButton", service.OnClosePressed);
        }

        // A limited-time event's dialog: its image, header and text, and its main button.
        private static void EventNotice<T>(AssetMetaInfoDictionaryMessage manifest, string name, System.Func<T, UnityAction> mainButton) where T : MonoBehaviour
        {
            // The view is created first and then handed to the selector, so the UnityAction it
            // returns is bound to this dialog's view. T is a MonoBehaviour, as AddComponent<T>
            // needs a Component type.
            T view = SetAll(DialogPrefab(manifest, name).AddComponent<T>());
            OnClick(view, "MainButton", mainButton(view));
        }

        // ---------------------------------------------------------------- helpers

        // A button of a dialog that closes it (the dialog's part of that name, else a new child), with the project's close
        // behaviour.
        private static void Hides(Component view, string button)
        {
            // GetComponentInParent looks at the view's own object first and then its ancestors. A
            // view on the dialog object finds that Dialog directly, and one on a child finds it
            // above; with no Dialog up the chain the result is null and .gameObject throws.
            GameObject dialog = view.GetComponentInParent<Dialog>().gameObject;
            // Transform.Find with a plain name looks only at the dialog's direct children. A
            // button nested deeper is not found, and a new child is made instead.
            Transform part = dialog.transform.Find(button);
            GameObject pressed = part != null ? part.gameObject : Child(dialog, button);
            // CloseDialogBehaviour is added to the found child and the new one alike.
            pressed.AddComponent<CloseDialogBehaviour>();
            // Only a child made here gets a Text child as its label; an existing part keeps what
            // it has.
            if (part == null)
            {
                Add<Text>(pressed, "Text");
            }
        }

        // A toggle of the prefab calling the view's method with its new state, as the prefab file keeps its onValueChanged target.
        private static void OnToggle(MonoBehaviour view, string toggle, UnityAction<bool> target)
        {
            // AddPersistentListener writes the call into the toggle's serialized onValueChanged,
            // so it is saved in the prefab file and passes the toggle's new bool to the target.
            // AddListener, by contrast, would last only at run time.
            UnityEventTools.AddPersistentListener(view.transform.Find(toggle).GetComponent<Toggle>().onValueChanged, target);
        }

        // A toggle of the prefab calling the view's method that reads the toggle itself, as the prefab file keeps a void target.
        private static void OnToggle(MonoBehaviour view, string toggle, UnityAction target)
        {
            // The void listener is also serialized with the prefab, but it calls the target with
            // no argument, so the target must read the toggle's state itself.
            UnityEventTools.AddVoidPersistentListener(view.transform.Find(toggle).GetComponent<Toggle>().onValueChanged, target);
        }

        // A scrolling table of a view (the size of a dialog's list), with its content.
        private static T Table<T>(GameObject view, string name = "TableView") where T : TableViewBase
        {
            // The table is a child of the view named as given, TableView unless the caller names
            // it otherwise, sized 600 by 900 units.
            GameObject table = Child(view, name);
            // The RectTransform is added before the ScrollRect, which needs one on its object.
            table.AddComponent<RectTransform>().sizeDelta = new Vector2(600f, 900f);
            // The chained assignment gives the ScrollRect a Content child's RectTransform as the
            // area it scrolls. It also keeps that same RectTransform in content for the anchoring
            // below.
            RectTransform content = table.AddComponent<ScrollRect>().content = Child(table, "Content").AddComponent<RectTransform>();
            // Its content starts at the view's top left, where the table places its cells (scroll 0 at the first).
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0f, 1f);
            // The table type is added last, after the ScrollRect and its content are in place, and
            // that component is what the caller stores in its table field.
            return table.AddComponent<T>();
        }
    }
}
