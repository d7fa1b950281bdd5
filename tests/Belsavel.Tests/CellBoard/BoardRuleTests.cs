// The rules the board jobs rest on: what can be bought, placed, stored and sold; storage space; and
// faults found in the core's helpers.
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.EntityComponentSystem;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    /// <summary>
    /// These tests build on BoardTestBase. A test that needs extra items or cells adds them before
    /// BootBoard, because the items and the board message are only read when the board boots.
    /// </summary>
    public class BoardRuleTests : BoardTestBase
    {
        private const int Barn = 600;

        [Fact]
        public void UnaffordableLockedOrUnstorableBuildingsAreRefused()
        {
            // With only 2 gems, below the statue's 5-gem cost, the buy is refused, gems stay at 2
            // and no add event is queued.
            BootBoard(coins: 500, gems: 2);

            Cell statue = Board.CreateCell(Statue, 0, new Vector3(5, 0, 5));
            Assert.False(statue.AddItem()); // 5 gems
            Assert.Equal(2, Gems);
            Assert.Empty(Queued<AddCellChangeEventMessage>());

            Cell outside = Board.CreateCell(House, 0, new Vector3(9, 0, 9)); // its second tile is off the board
            Assert.False(outside.IsItemPlacementValid());

            Cell house = CellRegistry.Instance.GetCellById(1);
            // The locked cell flag blocks both storing and selling, so the sell call does nothing:
            // the cell stays and coins stay at 500.
            house.CellInfo.BaseCell.flags = (int)CellMessageFlags.IsLocked;
            Assert.False(house.CanStoreEditableItem());
            Assert.False(house.CanSellEditableItem());
            house.SellEditableItem();
            Assert.NotNull(SharedBoard.Instance.GetCellById(1));
            Assert.Equal(500, Coins);

            house.CellInfo.BaseCell.flags = 0;
            // Once the cell is unlocked again, the item is flagged non-sellable, and this
            // assignment replaces its storable flag as well. Selling still does nothing and queues
            // no event.
            Items[House].CellBoardItem.flags = ItemFlags.FLAG_NONSELLABLE;
            house.SellEditableItem();
            Assert.NotNull(SharedBoard.Instance.GetCellById(1));
            Assert.Empty(Queued<SellCellChangeEventMessage>());
        }

        [Fact]
        public void StorageHoldsWhatItsStorageBuildingsHold()
        {
            // One barn with storage capacity 2, placed as cell 2 at (7,7), is the only storage
            // space in this test.
            AddItem(Barn, 1, 1).CellBoardItem.storage = new StorageItemMessage { capacity = 2 };
            BoardData.cells.Add(CellAt(2, Barn, 7, 7));
            BootBoard();
            BoardStorageManager storage = BoardStorageManager.Instance;

            Assert.Equal(2, storage.GetAvailableSpaceForItem(Painting));
            Assert.True(storage.StoreBoardItem(Painting));
            // After one painting, one space is left, so two statues are refused. The grant form
            // stores them anyway and leaves 3 items against a capacity of 2, which must read as 0
            // space for the house and refuse storing it.
            Assert.False(storage.StoreBoardItem(Statue, 2));
            Assert.True(storage.StoreBoardItem(Statue, 2, false, false)); // grants ignore the space
            Assert.Equal(0, storage.GetAvailableSpaceForItem(House));
            Assert.False(CellRegistry.Instance.GetCellById(1).StoreEditableItem());

            // Unstoring 3 statues when 2 are held is refused. The quantity form of HasItem asks
            // for at least that many, so 1 painting passes and 2 do not.
            Assert.False(storage.UnstoreItem(Statue, 3));
            Assert.True(storage.UnstoreItem(Statue, 2));
            Assert.False(storage.HasItem(Statue));
            Assert.True(storage.HasItem(new ItemQuantityMessage(Painting, 1)));
            Assert.False(storage.HasItem(new ItemQuantityMessage(Painting, 2)));
        }
    }

    // Faults found in the core's helpers: an entity component set up again, and the Min / Max picks.
    public class ComponentAndPickRuleTests
    {
        /// <summary>
        /// Configuring the same component twice from one message must leave one requirement, not
        /// two.
        /// </summary>
        [Fact]
        public void RequirementsAreNotRepeatedWhenAComponentIsSetUpAgain()
        {
            var data = new ItemRequirementComponentMessage();
            data.requirements.Add(new ItemRequirementMessage { itemId = 500, requiredCount = 2 });
            var component = new ItemRequirementComponent();
            component.Configure(data);
            component.Configure(data);
            Assert.Single(component.Requirements);
        }

        /// <summary>
        /// The comparison delegate decides the order, so with a.CompareTo(b) Min gives 1 and Max
        /// gives 9 from the unsorted list.
        /// </summary>
        [Fact]
        public void MinAndMaxPickTheSmallestAndLargest()
        {
            var prices = new List<int> { 4, 1, 9, 3 };
            Assert.Equal(1, Belsavel.LorreNo.IEnumerableExtensions.Min(prices, (a, b) => a.CompareTo(b)));
            Assert.Equal(9, Belsavel.LorreNo.IEnumerableExtensions.Max(prices, (a, b) => a.CompareTo(b)));
        }
    }
}
