// B1-B3: the board loaded from the game context; a building placed, moved, rotated, stored and sold; construction
// sped up and a building upgraded.
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Game;
using Belsavel.Items;
using Belsavel.Tests.Start;
using TypeReferences;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    /// <summary>
    /// Runs the board jobs against one booted board: BootBoard gives 500 coins, 20 gems and the
    /// house of cell 1 at (2,3). Each test reads its results back through SharedBoard, the grid
    /// slots, the user's currency and the queued change events.
    /// </summary>
    public class BoardJobTests : BoardTestBase
    {
        /// <summary>
        /// The 10x10 bounds come from the board message's 1200 by 1200 server units at 120 per
        /// tile, and the house covers (2,3) and (2,4) but not (3,3).
        /// </summary>
        [Fact]
        public void BoardLoadsFromTheGameContext()
        {
            BootBoard();

            Assert.Equal(new IntRect(0, 0, 10, 10), SharedBoard.Instance.BoundingRect);
            Cell house = CellRegistry.Instance.GetCellById(1);
            Assert.NotNull(house);
            Assert.Equal(IntVector2.Of(2, 3), house.GridPosition);
            // Its server width (2 tiles) runs along the client's z axis.
            Assert.Same(house, Board.Grid.GetSlotAtPosition(IntVector2.Of(2, 4)).ObjectInSlot);
            Assert.False(Board.Grid.GetSlotAtPosition(IntVector2.Of(3, 3)).ContainsObject);
            // Four grass blocks come from the one 2x2 ground block and twenty fences from the ten
            // along each of the two back edges, and both features report full progress.
            Assert.Equal(4, Ground.GetComponentsInChildren<GroundBlock>().Length);
            Assert.Equal(20, Walls.GetComponentsInChildren<WallBlock>().Length);
            Assert.Equal(1f, Ground.Progress);
            Assert.Equal(1f, Walls.Progress);
        }

        [Fact]
        public void BuildingIsPlacedMovedRotatedStoredAndSold()
        {
            BootBoard();

            Cell statue = Board.CreateCell(Statue, 0, new Vector3(5, 0, 5));
            // Buying the statue takes its favor cost of 5 gems, so gems go from 20 to 15, and it
            // queues one add event carrying the statue's item id.
            Assert.True(statue.AddItem());
            Assert.Equal(15, Gems);
            Assert.NotNull(SharedBoard.Instance.GetCellById(statue.CellId));
            Assert.Equal(statue.ItemId, Queued<AddCellChangeEventMessage>().Single().itemId);

            Cell house = CellRegistry.Instance.GetCellById(1);
            // The house's footprint at (6,7) and (6,8) is free, so the move is accepted and
            // written into the shared board's cell.
            Assert.True(house.UpdatePosition(new Vector3(6, 0, 7), Quaternion.identity));
            Assert.Equal(new Vector3(6, 0, 7), SharedBoard.Instance.GetCellById(1).BaseCell.GetPosition());
            Assert.False(house.UpdatePosition(new Vector3(5, 0, 4), Quaternion.identity)); // onto the statue
            // A refused move leaves the transform at the last accepted spot, because the house at
            // (5,4) and (5,5) would overlap the statue on (5,5).
            Assert.Equal(new Vector3(6, 0, 7), house.transform.position);

            // Rotating turns the 2-wide house to run along x, so Size becomes 2 by 1 and, once the
            // position is committed, the shared cell's rotation becomes 90; the test expects two
            // move events queued by then.
            house.RotateEditableItem();
            Assert.True(house.CommitPosition());
            Assert.Equal(IntVector2.Of(2, 1), house.Size);
            Assert.Equal(90, SharedBoard.Instance.GetCellById(1).BaseCell.rotation);
            Assert.Equal(2, Queued<MoveCellChangeEventMessage>().Count);

            // Storing removes the statue's cell from the shared board and counts one statue in
            // storage.
            Assert.True(statue.StoreEditableItem());
            Assert.Null(SharedBoard.Instance.GetCellById(statue.CellId));
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(Statue));
            Assert.Single(Queued<StoreCellChangeEventMessage>());

            // Selling pays the house's selling price of 40, so coins go from 500 to 540, and it
            // queues one sell event.
            house.SellEditableItem();
            Assert.Null(SharedBoard.Instance.GetCellById(1));
            Assert.Equal(540, Coins);
            Assert.Single(Queued<SellCellChangeEventMessage>());
            // Slot (5,5) held the stored statue and (7,7) was the second tile of the rotated
            // house, so both must be free afterwards.
            Assert.False(Board.Grid.GetSlotAtPosition(IntVector2.Of(5, 5)).ContainsObject);
            Assert.False(Board.Grid.GetSlotAtPosition(IntVector2.Of(7, 7)).ContainsObject);
        }


        // The game's upgrade rule: a cell becomes the next item of its upgrade chain.
        private class NextLevelUpgrade : ICellBoardItemUpgradeDataSource
        {
            /// <summary>
            /// A cell can be upgraded only when the upgrade chain gives a positive next item id.
            /// </summary>
            public bool CanUpgrade(Cell cell) { return ItemUpgradeManager.Instance.NextLevelItemId(cell.ItemId) > 0; }
            /// <summary>
            /// This uses the same lookup as CanUpgrade, so the two agree on which item the cell
            /// turns into.
            /// </summary>
            public int UpgradedItemId(Cell cell) { return ItemUpgradeManager.Instance.NextLevelItemId(cell.ItemId); }
        }

        /// <summary>
        /// The house gets a 600-second build with a speed-up cost of 10. The Mansion costs 50
        /// coins, requires the house and needs two beams at 3 gems each. These items are changed
        /// before BootBoard, which is when they are handed to the item models.
        /// </summary>
        [Fact]
        public void ConstructionIsSpedUpAndABuildingUpgraded()
        {
            const int Mansion = 102, Beam = 500;
            Items[House].CellBoardItem.buildMaturity = 600;
            Items[House].CellBoardItem.buildFertilizeCost = 10;
            AddItem(Mansion, 2, 1, cost: 50).CellBoardItem.requirementItemId = House;
            Items[Mansion].CellBoardItem.parts = new[] { new ItemPartMessage { partId = Beam, quantity = 2 } };
            AddItem(Beam, 1, 1, favorCost: 3);
            BootBoard();
            // With the start time set 300 seconds past now against the 600-second build, the test
            // expects the house still building and a speed-up cost of 5, half of 10.
            SharedBoard.Instance.GetCellById(1).BaseCell.startTime = TimeUtils.Now + 300;

            var building = new CellBuildingModel(1);
            Assert.True(building.IsBuilding);
            Assert.Equal(5, building.FertilizeCost);
            // Speeding up spends those 5 gems (20 to 15), ends the build and queues the prorated
            // cost of 5.
            Assert.True(building.FertilizeBuilding());
            Assert.False(building.IsBuilding);
            Assert.Equal(15, Gems);
            Assert.Equal(5, Queued<FertilizeBuildingChangeEventMessage>().Single().proratedFertilizedCost);

            var upgrade = new ItemUpgradeModel(House);
            Assert.Same(Items[Mansion], upgrade.UpgradedItem);
            Assert.True(upgrade.NeedsParts);
            // Buying all parts costs 2 beams at 3 gems, 6 in all, so gems go from 15 to 9. It puts
            // both beams in storage and queues one event listing the beam's id once.
            Assert.Equal(6, upgrade.BuyAllCost);
            Assert.True(upgrade.BuyAllParts());
            Assert.Equal(9, Gems);
            Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(Beam));
            Assert.Equal(new List<int> { Beam }, Queued<BuyAllItemsChangeEventMessage>().Single().itemIds);
            // Using the parts takes both beams out of storage and the Mansion's 50 coins, so coins
            // go from 500 to 450.
            Assert.True(upgrade.UseAllParts());
            Assert.Equal(450, Coins);
            Assert.False(BoardStorageManager.Instance.HasItem(Beam));

            Cell house = CellRegistry.Instance.GetCellById(1);
            // The first upgrade turns cell 1 into the Mansion, and a second one is expected to be
            // refused because the test's items give the Mansion no next level.
            Assert.True(house.Upgrade(new NextLevelUpgrade(), null));
            Assert.Equal(Mansion, SharedBoard.Instance.GetCellById(1).BaseCell.itemId);
            Assert.False(house.Upgrade(new NextLevelUpgrade(), null));
        }
    }

    // B1 in a start run: the README's city-board example (its scene made before the login) loads the server's Board
    // from the login's update, to the end (a wall on each edge slot), and is kept across the post-login scene's load.
    public class BoardStartRunTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test and calls Dispose after it, so each test gets
        /// its own run, which is disposed when the test ends.
        /// </summary>
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        [Fact]
        public void TheReadmeBoardMadeBeforeTheLoginLoadsTheServersBoardAndIsKeptInTheGameScene()
        {
            _run.Boot();
            PlayerLoop.RunFrame(); // the boot scene is up, the login's answer still to come
            // The game's model loader registers the Board model.
            SharedBoard.Instance.InitGameContextModel(UnityEngine.Object.FindObjectOfType<GameContextController>(), "Board", CacheDataType.User);
            // This creates the TestCell prefab resource that Resources.Load looks up by name
            // further down.
            BoardTestBase.CellPrefab();

            // The README's scene code, with the city-board tests' classes and cell prefab.
            GameObject board = new GameObject("Board");
            // The object stays inactive while its components are added and set, so the grid type
            // and cell prefab are already in place when the components wake on SetActive(true).
            board.SetActive(false);
            board.AddComponent<DontDestroyOnLoad>();
            board.AddComponent<TestSlotView>();
            TestBoardManager manager = board.AddComponent<TestBoardManager>();
            manager.gridTypeRef = new ClassTypeReference { Type = typeof(BoardGrid) };
            manager.cellPrefab = Resources.Load<GameObject>("TestCell");
            board.AddComponent<BoardGround>();
            board.AddComponent<BoardWallFeature>();
            board.AddComponent<CellRegistry>();
            board.SetActive(true);
            GameObject grants = new GameObject("Grants");
            grants.AddComponent<DontDestroyOnLoad>();
            grants.AddComponent<TestGrants>();

            // Frames run until the post-login scene's ApplicationController exists; if it never
            // appears, the assertion fails with the given message.
            Assert.True(GameRun.RunUntil(() => ApplicationController.IsInstantiated()), "the post-login scene was not loaded");
            // Unity's overloaded null test is true for destroyed objects, so this checks that both
            // objects survived the scene change.
            Assert.True(board != null && grants != null);
            Assert.Equal(new IntRect(0, 0, 10, 10), SharedBoard.Instance.BoundingRect);
            // The slot view counts as built only after SetDimension has run, so a non-empty view
            // shows that the grid was sized from the loaded board.
            Assert.False(board.GetComponent<TestSlotView>().IsEmpty());
            Assert.Same(board, CellRegistry.Instance.gameObject);
            // Its load completes: each feature's tiles are in.
            Assert.True(GameRun.RunUntil(() => board.GetComponents<IProgressNotifier>().All(feature => feature.IsProgressComplete())), "the board's load did not complete");
        }
    }
}
