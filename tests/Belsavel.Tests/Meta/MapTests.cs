// G1 (pick a level on the map), G2 (back on the map after a win, with G14's narratives), G3 (travel between worlds).
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.UI;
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
        public void G1_ALockedLevelIsRefusedAndAnUnlockedOneOpensItsStartDialog()
        {
            WorldMapController map = Map();
            PoolDialog("LevelLockedDialog", typeof(MessageView));
            map.OnLevelNodeTapped(3);
            Assert.NotNull(Shown("LevelLockedDialog"));

            var start = new LevelStartViewController { levelDataMessage = AppLevelDataDictionary.Instance[2] };
            Assert.True(start.CanPlayLevel());
            User.userInfo.energy = 0;
            Assert.False(start.CanPlayLevel());
            EnergyManager().StartInfiniteEnergy(600);
            Assert.True(start.CanPlayLevel());
        }

        private static Belsavel.Energy.EnergyManager EnergyManager()
        {
            return Belsavel.Energy.EnergyManager.Instance;
        }

        [Fact]
        public void G2_AfterANewWinTheMapShowsTheNarrativeThenUnlocksTheNextLevel()
        {
            var narratives = new NarrativesMessage();
            narratives.data[2] = new MetaNarrativeLevelMessage { afterLevel = new MetaNarrativeMessage { id = 1, levelId = 2, text = "Well done" } };
            Feed(Narratives.Instance, narratives);
            PoolDialog("NarrativeDialog", typeof(NarrativeView));
            WorldMapController map = Map();
            Beat(2, 2);

            map.CompleteLevel(2, true, 3, false, false);
            map.StartStateMachine();
            GameObject narrative = Shown("NarrativeDialog");
            Assert.Equal(WorldMapState.WorldMapStateShowNarrativeAfterLevel, map.stateController.CurrentState);
            Assert.Equal("Well done", narrative.GetComponent<NarrativeView>().GetComponentInChildren<FontController>().text);

            narrative.GetComponent<Dialog>().Hide();
            PlayerLoop.RunUntil(() => map.stateController.CurrentState == WorldMapState.WorldMapStateNone, 600);
            Assert.Equal(WorldMapState.WorldMapStateNone, map.stateController.CurrentState);
            Assert.True(map.Interactable);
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
