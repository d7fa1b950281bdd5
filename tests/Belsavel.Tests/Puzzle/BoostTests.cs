// P4: an in-game boost chosen on its button (or, not owned, bought for gems from its offer) and used on a touched slot,
// and a pre-game boost placed on the board when the level starts.
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Puzzle;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class BoostTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
            BoostController.Instance.ClearAllPreGameSelectedBoosts(false);
        }

        [Fact]
        public void TheTileRemoversButtonThenATouchedTileRemovesItWithoutAMove()
        {
            // A new player owns one tile remover (the server's data); the level offers it first among its boosts.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);
            IBoost boost = BoostController.Instance.GetBoostForItemId((int)BonusType.BonusTypeTileRemover);
            Assert.Equal(1, BoostController.Instance.QuantityOfBoost(boost));
            PuzzleBoostView button = System.Array.Find(Object.FindObjectsOfType<PuzzleBoostView>(),
                view => view.Index == scene.game.PuzzleGame.levelData.inGameItemIds.IndexOf((int)BonusType.BonusTypeTileRemover));
            TileSlot slot = scene.board.SlotAtPosition<TileSlot>(4, 4);
            Tile tile = slot.TileObject;

            PuzzleScene.Press(button, "_boostButton");
            PuzzleScene.Tap(scene, slot);

            Assert.DoesNotContain(tile, PuzzleScene.Tiles(scene.board));
            Assert.Equal(0, BoostController.Instance.QuantityOfBoost(boost));
            Assert.Equal(0, scene.game.PuzzleGame.movesMade);
        }

        [Fact]
        public void AnUnownedBoostsButtonOffersItForGemsAndTheBoughtBoostIsUsedOnATouchedTile()
        {
            // A new player owns no cross blaster: its button offers it, bought at its price in gems.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);
            IBoost boost = BoostController.Instance.GetBoostForItemId((int)BonusType.BonusTypeCrossBlaster);
            int gems = Belsavel.Core.UserInfo.Instance.FavorAmount;
            PuzzleBoostView button = System.Array.Find(Object.FindObjectsOfType<PuzzleBoostView>(),
                view => view.Index == scene.game.PuzzleGame.levelData.inGameItemIds.IndexOf((int)BonusType.BonusTypeCrossBlaster));
            TileSlot slot = scene.board.SlotAtPosition<TileSlot>(4, 4);
            Tile tile = slot.TileObject;

            PuzzleScene.Press(button, "_boostButton");
            BoostInGamePurchaseView offer = null;
            Assert.True(PuzzleScene.RunFor(5f, () => (offer = Object.FindObjectOfType<BoostInGamePurchaseView>()) != null), "no offer");
            PuzzleScene.Press(offer, "PurchaseButton");
            Assert.True(PuzzleScene.RunFor(5f, () => BoostController.Instance.WaitingForTouchSelection(scene.board)), "the bought boost is not chosen");
            PuzzleScene.Tap(scene, slot);

            Assert.DoesNotContain(tile, PuzzleScene.Tiles(scene.board));
            Assert.Equal(gems - boost.Item.favorCost, Belsavel.Core.UserInfo.Instance.FavorAmount);
            Assert.Equal(0, BoostController.Instance.QuantityOfBoost(boost));
        }

        [Fact]
        public void APreGameBombComesOutOfItsBoxOntoTheBoardAndIsSpentAtTheFirstMove()
        {
            // The player's choice in the level start dialog: the bomb a new player owns.
            var item = (AppItemMessage)((Belsavel.Items.ItemDictionaryMessage)_run.Server.Data.System["Items"]).data[(int)BonusType.BonusTypePreGameBomb];
            IBoost bomb = BoostController.Instance.GetBoostForItem(item);
            BoostController.Instance.SelectPreGameBoostForUse(bomb);

            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.GoalOutOfReach);

            TileSlot placed = Assert.Single(scene.boardController.levelState.tileSlotsForPreGameBoosts);
            Assert.Equal(TilePrimaryPropertyType.Special, placed.TileObject.PrimaryProperty.PropertyType());
            Assert.Equal(SpecialTileType.Bomb, placed.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>().specialTile.Type);
            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
            PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);
            Assert.Equal(1, scene.game.PuzzleGame.movesMade);
            Assert.Equal(0, BoostController.Instance.QuantityOfBoost(bomb));
        }
    }
}
