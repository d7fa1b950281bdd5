// The rules the board jobs rest on: what can be bought, placed, stored and sold; storage space; game modes and
// selection; quest requirement matchers and criteria.
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Events;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    public class BoardRuleTests : BoardTestBase
    {
        private const int Barn = 600;

        [Fact]
        public void UnaffordableLockedOrUnstorableBuildingsAreRefused()
        {
            BootBoard(coins: 500, gems: 2);

            Cell statue = Board.CreateCell(Statue, 0, new Vector3(5, 0, 5));
            Assert.False(statue.AddItem()); // 5 gems
            Assert.Equal(2, Gems);
            Assert.Empty(Queued<AddCellChangeEventMessage>());

            Cell outside = Board.CreateCell(House, 0, new Vector3(9, 0, 9)); // its second tile is off the board
            Assert.False(outside.IsItemPlacementValid());

            Cell house = CellRegistry.Instance.GetCellById(1);
            house.CellInfo.BaseCell.flags = (int)CellMessageFlags.IsLocked;
            Assert.False(house.CanStoreEditableItem());
            Assert.False(house.CanSellEditableItem());
            house.SellEditableItem();
            Assert.NotNull(SharedBoard.Instance.GetCellById(1));
            Assert.Equal(500, Coins);

            house.CellInfo.BaseCell.flags = 0;
            Items[House].CellBoardItem.flags = ItemFlags.FLAG_NONSELLABLE;
            house.SellEditableItem();
            Assert.NotNull(SharedBoard.Instance.GetCellById(1));
            Assert.Empty(Queued<SellCellChangeEventMessage>());
        }

        [Fact]
        public void StorageHoldsWhatItsStorageBuildingsHold()
        {
            AddItem(Barn, 1, 1).CellBoardItem.storage = new StorageItemMessage { capacity = 2 };
            BoardData.cells.Add(CellAt(2, Barn, 7, 7));
            BootBoard();
            BoardStorageManager storage = BoardStorageManager.Instance;

            Assert.Equal(2, storage.GetAvailableSpaceForItem(Painting));
            Assert.True(storage.StoreBoardItem(Painting));
            Assert.False(storage.StoreBoardItem(Statue, 2));
            Assert.True(storage.StoreBoardItem(Statue, 2, false, false)); // grants ignore the space
            Assert.Equal(0, storage.GetAvailableSpaceForItem(House));
            Assert.False(CellRegistry.Instance.GetCellById(1).StoreEditableItem());

            Assert.False(storage.UnstoreItem(Statue, 3));
            Assert.True(storage.UnstoreItem(Statue, 2));
            Assert.False(storage.HasItem(Statue));
            Assert.True(storage.HasItem(new ItemQuantityMessage(Painting, 1)));
            Assert.False(storage.HasItem(new ItemQuantityMessage(Painting, 2)));
        }

        private class Listener : MonoBehaviour, IGameModeListener<WallEditMode>, ISelectionSubscriber
        {
            public readonly List<string> Calls = new List<string>();
            public bool IsSubscribed { get; set; }
            public void WillEnterGameMode() { Calls.Add("willEnter"); }
            public void DidEnterGameMode() { Calls.Add("didEnter"); }
            public void WillReenterGameMode() { Calls.Add("willReenter"); }
            public void DidReenterGameMode() { Calls.Add("didReenter"); }
            public void WillLeaveGameMode() { Calls.Add("willLeave"); }
            public void DidLeaveGameMode() { Calls.Add("didLeave"); }
            public void OnManagedSelection() { Calls.Add("selected"); }
            public void OnManagedDeselection() { Calls.Add("deselected"); }
            public bool IsActive() { return true; }
            private void WallEditModeOnObjectTapEnded(TappableObject tapped) { Calls.Add("wallTap"); }
            private void OnObjectTapEnded(TappableObject tapped) { Calls.Add("tap"); }
        }

        [Fact]
        public void GameModesRouteTapsAndBlockSelectionUntilLeft()
        {
            BootBoard();
            Assert.True(GameMode.IsActive<LocalBoardMode>());
            Listener listener = new GameObject("Listener").AddComponent<Listener>();
            var tappable = listener.gameObject.AddComponent<TappableObject>();

            Assert.True(SelectionManager.Instance.SelectObject(listener.gameObject));
            tappable.Tap();
            GameModeManager.Instance.EnableGameMode<WallEditMode>(listener.GetComponents<IGameModeListener>());
            Assert.Null(SelectionManager.Instance.SelectedObject);
            Assert.False(SelectionManager.Instance.SelectObject(listener.gameObject));
            tappable.Tap();
            GameModeManager.Instance.EnableGameMode<WallEditMode>();
            GameModeManager.Instance.DisableGameMode<GroundEditMode>();
            Assert.True(GameMode.IsActive<WallEditMode>());
            GameModeManager.Instance.DisableGameMode<WallEditMode>();

            Assert.True(GameMode.IsActive<LocalBoardMode>());
            Assert.True(SelectionManager.Instance.SelectObject(listener.gameObject));
            Assert.Equal(new[] { "selected", "tap", "willEnter", "didEnter", "deselected", "wallTap", "willReenter", "didReenter", "willLeave", "didLeave", "selected" }, listener.Calls);
            Assert.False(listener.IsSubscribed);
        }

        private class Gained : IItemMatchable
        {
            public Gained(int itemId) { ItemId = itemId; }
            public int ItemId { get; private set; }
        }

        private class Finished : IKeyValueMatchableHolder
        {
            public List<KeyValueMatchable> Matchables { get; set; }
        }

        [Fact]
        public void QuestRequirementsMatchItemsCategoriesAndValues()
        {
            const int Mansion = 102;
            AddItem(Mansion, 2, 1).CellBoardItem.requirementItemId = House;
            Items[House].CellBoardItem.category = 3;
            Items[House].CellBoardItem.subCategory = 1;
            LoadItems();

            var exact = new ItemMatcher();
            exact.SetValueToCompare(House, true);
            var anyLevel = new ItemMatcher();
            anyLevel.SetValueToCompare(House, false);
            Assert.True(exact.Matches(new Gained(House)));
            Assert.False(exact.Matches(new Gained(Mansion)));
            Assert.True(anyLevel.Matches(new Gained(Mansion)));
            Assert.False(exact.Matches());

            var category = new CategoryMatcher();
            category.SetValueToCompare(3, 0);
            Assert.True(category.Matches(new Gained(House)));
            category.SetValueToCompare(3, 2);
            Assert.False(category.Matches(new Gained(House)));

            var level = new Finished { Matchables = new List<KeyValueMatchable> { new KeyValueMatchable("QuestCriterionMessage.name", "level_4"), new KeyValueMatchable("QuestCriterionMessage.rating", 2) } };
            var name = new KeyValueMatcher();
            name.SetValueToCompare("QuestCriterionMessage.name", "level_4");
            var stars = new MinRatingMatcher();
            stars.SetValueToCompare("QuestCriterionMessage.rating", 3);
            Assert.True(name.Matches(level));
            Assert.False(stars.Matches(level));
            stars.SetValueToCompare("QuestCriterionMessage.rating", 2);
            Assert.True(stars.Matches(level));
            Assert.False(name.Matches(new Gained(House)));
        }

        private class Above : ICriterion<int>
        {
            private readonly int _limit;
            public Above(int limit) { _limit = limit; }
            public bool IsCriterionMet(int value) { return value > _limit; }
        }

        [Fact]
        public void CriteriaCombineWithAndOrOr()
        {
            var criteria = new Criteria<int>();
            Assert.True(criteria.IsCriterionMet(0));
            criteria.AddCriterion(new Above(1));
            criteria.AddCriterion(new Above(5));
            Assert.False(criteria.IsCriterionMet(3));
            Assert.True(criteria.IsCriterionMet(6));
            criteria.LogicalOperator = CriteriaLogicalOperatorType.OR;
            Assert.True(criteria.IsCriterionMet(3));
            Assert.False(criteria.IsCriterionMet(1));
        }
    }
}
