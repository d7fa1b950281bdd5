// G1 (pick a level on the map), G2 (back on the map after a win), G14 (narratives after and before levels),
// G3 (travel between worlds).
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class MapTests : MetaWorld
    {
        public MapTests()
        {
            GiveLevels(4);
            Beat(1, 3);
            Beat(2, 0);
            FeedUser();
        }

        [Fact]
        public void G1_ALockedLevelIsRefusedAndAnUnlockedOneStartsOnlyWithEnergy()
        {
            WorldMapController map = Map();
            PoolDialog("LevelLockedDialog", typeof(MessageView));
            GameObject startDialog = Pool("LevelStartDialog", 1, typeof(ReusableDialog), typeof(LevelStartView));
            startDialog.GetComponent<LevelStartView>().leaderboardView = null;
            startDialog.transform.Find("_levelIconImage").GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
            Set(PoolDialog("OutOfEnergyDialog", typeof(EnergyStoreView)).GetComponent<EnergyStoreView>(), "_lives", new List<UnityEngine.UI.Toggle>());
            var items = new ItemDictionaryMessage();
            items.data[7] = new AppItemMessage { baseItem = new ItemMessage { itemId = 7 }, favorCost = 12 };
            Feed(AppItemList.Instance, items);
            Constants.energyRefillItemId = 7;

            map.OnLevelNodeTapped(3);
            Shown("LevelLockedDialog").GetComponent<Dialog>().Hide();
            map.OnLevelNodeTapped(2);
            LevelStartView start = Shown("LevelStartDialog").GetComponent<LevelStartView>();
            User.userInfo.energy = 0;
            start.LevelStartButtonPressed();

            Assert.NotNull(Shown("OutOfEnergyDialog"));
            Assert.NotNull(Canvas.GetChildInstance("LevelStartDialog"));
            EnergyManager().StartInfiniteEnergy(600);
            Assert.True(new LevelStartViewController { levelDataMessage = AppLevelDataDictionary.Instance[2] }.CanPlayLevel());
        }

        private static Belsavel.Energy.EnergyManager EnergyManager()
        {
            return Belsavel.Energy.EnergyManager.Instance;
        }

        // The map's chain after a new win on level 2 (3 stars), with these narratives: the narrative dialog it shows.
        private GameObject NarrativeShownAfterANewWinOnLevelTwo(NarrativesMessage narratives, out WorldMapController map)
        {
            Feed(Narratives.Instance, narratives);
            PoolDialog("NarrativeDialog", typeof(NarrativeView));
            map = Map();
            Beat(2, 2);

            map.CompleteLevel(2, true, 3, false, false);
            map.StartStateMachine();
            return Shown("NarrativeDialog");
        }

        [Fact]
        public void G2_AfterANewWinTheMapShowsTheNarrativeThenRunsItsChainBackToIdle()
        {
            var narratives = new NarrativesMessage();
            narratives.data[2] = new MetaNarrativeLevelMessage { afterLevel = new MetaNarrativeMessage { id = 1, levelId = 2, text = "Well done" } };
            WorldMapController map;
            GameObject narrative = NarrativeShownAfterANewWinOnLevelTwo(narratives, out map);
            Assert.Equal(WorldMapState.WorldMapStateShowNarrativeAfterLevel, map.stateController.CurrentState);
            Assert.Equal("Well done", narrative.GetComponent<NarrativeView>().GetComponentInChildren<FontController>().text);

            narrative.GetComponent<Dialog>().Hide();
            PlayerLoop.RunUntil(() => map.stateController.CurrentState == WorldMapState.WorldMapStateNone, 600);
            Assert.Equal(WorldMapState.WorldMapStateNone, map.stateController.CurrentState);
            Assert.True(map.Interactable);
        }

        [Fact]
        public void G14_OnTheWayBackAfterAWinTheNarrativeBeforeTheUnlockedLevelShows()
        {
            var narratives = new NarrativesMessage();
            narratives.data[3] = new MetaNarrativeLevelMessage { beforeLevel = new MetaNarrativeMessage { id = 2, levelId = 3, text = "Next up" } };
            WorldMapController map;
            GameObject narrative = NarrativeShownAfterANewWinOnLevelTwo(narratives, out map);

            Assert.Equal(WorldMapState.WorldMapStateShowNarrativeBeforeLevel, map.stateController.CurrentState);
            Assert.Equal("Next up", narrative.GetComponent<NarrativeView>().GetComponentInChildren<FontController>().text);
        }

        [Fact]
        public void G3_TravellingToAWorldWhosePackageIsMissingLoadsItsMapAndOffersTheDownload()
        {
            var worlds = new WorldsMessage();
            worlds.data[1] = new MetaWorldMessage { id = 1, worldName = "World 1", levels = new[] { 1, 2 } };
            worlds.data[2] = new MetaWorldMessage { id = 2, worldName = "World 2", levels = new[] { 3, 4 } };
            Feed(Worlds.Instance, worlds);
            Feed(ContentPackages.Instance, new ContentPackagesMessage { packages = new List<PackageMessage> { new PackageMessage { name = "world_02", bundles = new List<string> { "world_02_art" } } } });
            PackageManager.Instance.RegisterPackageReporter(new AppPackageReporter());
            PoolWorldPage("worldmap_01", 1, 2);
            PoolWorldPage("worldmap_02", 3, 4);
            Pool("LoadingFullScreenDialog", 1, typeof(Popup));
            Pool("WorldMapLevelNodeRecipe", 4, typeof(LevelNodeView));
            Pool("WorldMapPlayerMe", 2, typeof(Belsavel.Levels.LevelsLeaderboardMapItemView));
            PoolDialog("MissingPackageDialog", typeof(MissingPackageView));
            WorldMapController map = Map();
            map.LoadLevel(2);
            Assert.Equal(1, map.CurrentWorldId);

            map.GoToWorld(2);

            Assert.NotNull(Shown("MissingPackageDialog"));
            Assert.Equal(2, map.CurrentWorldId);
            Assert.Equal(new[] { 3, 4 }, map.GetComponentsInChildren<WorldMapNode>().Select(node => node.levelId));
        }
    }
}
