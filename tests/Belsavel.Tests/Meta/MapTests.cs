// G1 (pick a level on the world map), G6 (an energy refill and a pre-game boost bought with gems), G13 (the quests beside
// the level start dialog from level 3 on), G3 (travel between worlds once level 3 is won, also after the event's level was played and its world left), from the start: a player who has won level 1 starts again on the map of the server's
// worlds. G2, G14 and G19: back on the map after a win, its chain with the narratives (no sharing offered), after the
// sale offered at that start (G5). C10: a level's tutorial of the server's data, before the level and in it.
using Belsavel.Core;
using Belsavel.Energy;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.GameServer;
using Belsavel.Puzzle;
using Belsavel.UI;
using Belsavel.Tests.Puzzle;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class MapTests : MetaWorld
    {
        internal static bool InLevel(int levelId)
        {
            AppPuzzleGame game = AppGameController.IsInstantiated() ? AppGameController.Instance.PuzzleGame : null;
            return ApplicationController.Instance.IsCurrentState(ApplicationStateBehaviourGame.stateName) && game != null && game.levelData != null
                && game.levelData.levelData.levelId == levelId;
        }

        [Fact]
        public void G1_ALockedNodeIsRefusedAndTheNextLevelsNodeOpensItsStartDialogWhosePlayStartsIt()
        {
            Assert.Equal(1, Map.CurrentWorldId);
            TapNode(3);
            Tap(Shown("LevelLockedDialog"), "OkButton");
            Gone("LevelLockedDialog");

            TapNode(2);
            Tap(Shown("LevelStartDialog"), "playButton");

            Assert.True(GameRun.RunUntil(() => InLevel(2)), "level 2 did not start");
            Assert.Equal(4, EnergyManager.Instance.Energy());
        }

        [Fact]
        public void G6_WithoutEnergyPlayOffersARefillForGemsWhichStartsTheLevel()
        {
            EnergyManager.Instance.AddToEnergy(-EnergyManager.Instance.Energy(), false);
            int gems = UserInfo.Instance.FavorAmount;
            TapNode(2);
            Tap(Shown("LevelStartDialog"), "playButton");
            GameObject store = Shown("OutOfEnergyDialog");
            Assert.False(InLevel(2));

            Tap(store, "RefillButton");

            Assert.True(GameRun.RunUntil(() => InLevel(2)), "level 2 did not start");
            Assert.Equal(gems - AppItemList.Instance[Constants.energyRefillItemId].favorCost, UserInfo.Instance.FavorAmount);
            Assert.Single(Queued<Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage>());
        }

        [Fact]
        public void G6_ABoostNotOwnedIsBoughtForGemsInTheLevelStartDialogAndPlacedWhenTheLevelStarts()
        {
            int gems = UserInfo.Instance.FavorAmount;
            TapNode(2);
            GameObject start = Shown("LevelStartDialog");
            PuzzleBoostView crossBlast = System.Array.Find(start.GetComponentsInChildren<PuzzleBoostView>(), view => view.Index == 1);

            Tap(crossBlast.gameObject, "_boostButton");
            Tap(Shown("BoostPreGamePurchaseView"), "PurchaseButton");
            Gone("BoostPreGamePurchaseView");
            Tap(start, "playButton");

            Assert.True(GameRun.RunUntil(() => InLevel(2)), "level 2 did not start");
            PuzzleScene.Scene level = PuzzleScene.Playing();
            TileSlot placed = Assert.Single(level.boardController.levelState.tileSlotsForPreGameBoosts);
            Assert.Equal(SpecialTileType.CrossBlaster, placed.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>().specialTile.Type);
            Assert.Equal(gems - AppItemList.Instance[(int)BonusType.BonusTypePreGameCrossBlast].favorCost, UserInfo.Instance.FavorAmount);
        }

        [Fact]
        public void G13_AtLevelThreeTheLevelStartDialogSlidesOutTheQuestsWhoseButtonSlidesThemBack()
        {
            // The player's level as the server sends it.
            User.userInfo.level = 3;
            FeedUser();
            GameObject dialog = LevelThreesStartDialog();
            GameObject slider = null;
            Assert.True(GameRun.RunUntil(() => (slider = Canvas.GetChildInstance("QuestsSlider")) != null
                && slider.GetComponentInChildren<QuestCellView>() != null), "no quests slider with the quest");
            Animator sliding = slider.transform.Find("_adapter").GetComponent<Animator>();
            Assert.True(sliding.GetBool("ViewShouldShow"));

            Tap(slider, "SlideButton");

            Assert.True(sliding.GetBool("ViewShouldHide"));
            // Closed, the dialog takes the slider with it (its controller stops listening to the quests).
            Tap(dialog, "CloseButton");
            Assert.True(GameRun.RunUntil(() => Canvas.GetChildInstance("QuestsSlider") == null), "the slider stays");
        }

        [Fact]
        public void G3_OnceLevelThreeIsWonTheMapGoesOnToTheSecondWorldAndTheBoatsSailBetweenTheWorlds()
        {
            WinLevelThreeAndSailBetweenTheWorlds(true);
        }

        [Fact]
        public void G3_AfterTheEventsLevelPlayedAndItsWorldLeftTheMapStillGoesOnToTheSecondWorld()
        {
            // The event's level completed the quest (play any level): the win of level 3 completes none.
            LimitedTimeEventTests.PlayTheEventAndLeaveIt();
            WinLevelThreeAndSailBetweenTheWorlds(false);
        }

        private void WinLevelThreeAndSailBetweenTheWorlds(bool questCompleted)
        {
            // Level 3 won by touches.
            Tap(LevelThreesStartDialog(), "playButton");
            Assert.True(GameRun.RunUntil(() => InLevel(3)), "level 3 did not start");
            PuzzleScene.PlayWantedSwaps(PuzzleScene.Playing());
            GameObject win = Shown("LevelWinDialog");
            Assert.True(GameRun.RunUntil(() => !win.transform.Find("_collectionBadge").gameObject.activeSelf));
            Tap(win, "NextButton");

            // The map's chain shows the quest the win completed (if it completed one), goes on to the second world, opened and downloaded, and
            // offers its first level; the player closes both. The second world's boat sails back to the first, whose boat
            // sails to the second again.
            if (questCompleted)
            {
                Tap(Shown("QuestCompletedDialog"), "CloseButton");
            }
            Tap(Shown("LevelStartDialog"), "CloseButton");
            Assert.True(GameRun.RunUntil(() => Map.CurrentWorldId == 2 && MapIdle()), "world 2 was not shown");
            // Closed before its quests slider had come, the dialog left no slider behind.
            Assert.Null(Canvas.GetChildInstance("QuestsSlider"));
            Assert.True(Worlds.Instance.IsWorldUnlockedAndDownloaded(2));
            foreach (int world in new[] { 1, 2 })
            {
                // A page shown in this frame has its boat started in the next, as the player sees it.
                PlayerLoop.RunFrame();
                Tap(Map.GetComponentInChildren<MapTransitionNode>().gameObject, "Button");
                Assert.True(GameRun.RunUntil(() => Map.CurrentWorldId == world && MapIdle()), "world " + world + " was not shown");
            }
            Assert.Equal(new[] { 4, 5, 6 }, System.Array.ConvertAll(Map.GetComponentsInChildren<WorldMapNode>(), node => node.levelId));
        }
    }

    public class TutorialLevelTests : MetaWorld
    {
        // Level 2 has a tutorial: a dialog before the level, and in it a dialog with an arrow on a slot, a tooltip and a
        // spotlight on the first baby.
        public TutorialLevelTests() : base(true, data => data.Level(2).tutorial = new TutorialMessage
        {
            preGameSteps = { DialogStep() },
            inGameSteps = { InGameStep() }
        })
        {
        }

        // A step shown until its dialog is closed.
        private static TutorialStepMessage DialogStep()
        {
            TutorialStepMessage step = new TutorialStepMessage();
            step.action.actionType = (int)TutorialActionType.TutorialActionTypeShowDialog;
            step.components.Add(TutorialComponentType.Dialog, new TutorialComponentDialogMessage { headerText = "Feed the babies", text = "Match their food." });
            return step;
        }

        // The dialog's step with an arrow on slot (2, 3), a tooltip at a phone's position and a spotlight on the first baby.
        private static TutorialStepMessage InGameStep()
        {
            TutorialStepMessage step = DialogStep();
            step.components.Add(TutorialComponentType.Arrow, new TutorialComponentArrowMessage { keyPoints = { new TileSlotMessage { x = 2, y = 3 } } });
            step.components.Add(TutorialComponentType.Tooltip, new TutorialComponentTooltipMessage { text = "Swap here", retinaPortraitX = 40, retinaPortraitY = 300 });
            step.components.Add(TutorialComponentType.Spotlight, new TutorialComponentSpotlightMessage { highlightType = TutorialHighlightType.TutorialHighlightTypeGameHudBaby1 });
            return step;
        }

        [Fact]
        public void C10_ALevelsTutorialShowsItsDialogBeforeTheLevelAndItsDialogArrowTooltipAndSpotlightInIt()
        {
            TapNode(2);
            GameObject start = Shown("LevelStartDialog");
            Assert.False(start.transform.Find("playButton").gameObject.activeSelf);
            Tap(Shown("TutorialDialog"), "CloseButton");
            Assert.True(GameRun.RunUntil(() => start.transform.Find("playButton").gameObject.activeSelf), "the tutorial did not end");
            Tap(start, "playButton");

            GameObject dialog = Shown("TutorialDialog");
            Assert.Equal("Feed the babies", dialog.transform.Find("_headerText").GetComponent<UnityEngine.UI.Text>().text);
            Transform tutorial = Tutorial.Instance.transform;
            Assert.True(GameRun.RunUntil(() => tutorial.childCount == 2 && Canvas.GetChildInstance("tutorial_spotlight") != null), "a component is missing");
            Transform arrow = tutorial.Find("TutorialArrow(Clone)"), tooltip = tutorial.Find("TutorialTooltip(Clone)");
            Assert.Equal(GameObject.FindWithTag("BoardController").GetComponent<AppPuzzleBoard>().SlotAtPosition<TileSlot>(2, 3).transform.position, arrow.position);
            Assert.Equal("Swap here", tooltip.GetComponentInChildren<UnityEngine.UI.Text>().text);
            Assert.Equal(new Vector2(40, 300), ((RectTransform)tooltip).anchoredPosition);
            GameObject spotlight = Canvas.GetChildInstance("tutorial_spotlight");
            Vector3 baby = CameraManager.Instance.ForegroundCamera.WorldToScreenPoint(PuzzleViewController.BabyPositionForIndex(0));
            Assert.Equal(baby.x, spotlight.GetComponent<UnityEngine.UI.Image>().material.GetFloat("_CenterX"));
            Assert.True(spotlight.transform.GetSiblingIndex() < dialog.transform.GetSiblingIndex(), "the spotlight covers the dialog");
            Tap(dialog, "CloseButton");

            Assert.True(GameRun.RunUntil(() => !Tutorial.Instance.InTutorial && tutorial.childCount == 0), "the tutorial did not end");
            Gone("tutorial_spotlight");
        }
    }

    public class MapChainTests : MetaWorld
    {
        public MapChainTests() : base(false)
        {
        }

        // Level 1 won in the game's first start: its win dialog's next goes back to the map, on to level 2. The sale of
        // the server's data, offered at this start, shows first; the player closes it.
        private static void NextFromLevelOne()
        {
            ApplicationController.Instance.TransitionToMap(1, 2, true, false, true);
            Tap(Shown("SaleDialog"), "CloseButton");
        }

        private static string Text(GameObject narrative)
        {
            return narrative.transform.Find("_text").GetComponent<FontController>().text;
        }

        [Fact]
        public void G2_G19_BackOnTheMapTheNarrativeAfterTheWonLevelShowsWithoutSharingThenTheChainOpensTheNextLevel()
        {
            NextFromLevelOne();
            GameObject narrative = Shown("NarrativeDialog");
            Assert.Equal(WorldMapState.WorldMapStateShowNarrativeAfterLevel, Map.stateController.CurrentState);
            Assert.Equal(((NarrativesMessage)Run.Server.Data.System["Narratives"]).data[1].afterLevel.text, Text(narrative));
            Assert.False(narrative.transform.Find("_shareSheetObject").gameObject.activeSelf);

            Tap(narrative, "CloseButton");

            GameObject start = Shown("LevelStartDialog");
            Assert.EndsWith(" 2", start.transform.Find("_headerText").GetComponent<FontController>().text);
            Assert.Equal(WorldMapState.WorldMapStateNone, Map.stateController.CurrentState);
            Assert.True(Map.Interactable);
        }

        [Fact]
        public void G14_TheNarrativeBeforeTheOpenedLevelFollowsTheOneAfterTheWonLevel()
        {
            NarrativesMessage narratives = Narratives.Instance.Data;
            narratives.data[2] = new MetaNarrativeLevelMessage { beforeLevel = new MetaNarrativeMessage { id = 2, levelId = 2, text = "Next up" } };
            Feed(Narratives.Instance, narratives);
            NextFromLevelOne();
            Tap(Shown("NarrativeDialog"), "CloseButton");
            Gone("NarrativeDialog");

            GameObject before = Shown("NarrativeDialog");

            Assert.Equal(WorldMapState.WorldMapStateShowNarrativeBeforeLevel, Map.stateController.CurrentState);
            Assert.Equal("Next up", Text(before));
        }
    }
}
