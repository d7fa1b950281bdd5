// P4: an in-game boost used on a touched slot, and pre-game boosts placed on the board.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Puzzle;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class BoostTests : System.IDisposable
    {
        public BoostTests() { PlayerLoop.Reset(); }
        public void Dispose() { PlayerLoop.Reset(); BoostController.Instance.ClearAllPreGameSelectedBoosts(false); }

        [Fact]
        public void TileRemoverRemovesTheTouchedTileWithoutAMove()
        {
            PuzzleScene.Scene scene = PuzzleScene.Play(PuzzleScene.Level(1, 20, Recipe.RecipeType.RecipeTypeTile1, 30));
            IBoost boost = BoostController.Instance.GetBoostForItemId(1000 + (int)BonusType.BonusTypeTileRemover);
            BoostController.Instance.AddBoost(boost, 2, false);
            TileSlot slot = scene.board.SlotAtPosition<TileSlot>(4, 4);
            Tile tile = slot.TileObject;

            BoostController.Instance.StageBoostPendingSelection(boost);
            PuzzleScene.Tap(scene, slot);

            Assert.DoesNotContain(tile, PuzzleScene.Tiles(scene.board));
            Assert.Equal(1, BoostController.Instance.QuantityOfBoost(boost));
            Assert.Equal(0, scene.game.PuzzleGame.movesMade);
        }

        [Fact]
        public void PreGameBombIsPlacedOnTheBoardAndSpentAtTheFirstMove()
        {
            PuzzleScene.Scene scene = PuzzleScene.Create();
            IBoost bomb = BoostController.Instance.GetBoostForItemId(1000 + (int)BonusType.BonusTypePreGameBomb);
            BoostController.Instance.AddBoost(bomb, 1, false);
            BoostController.Instance.SelectPreGameBoostForUse(bomb);

            S8Mesh box = PuzzleScene.PoolPrefab("boost_appear", typeof(S8Mesh)).GetComponent<S8Mesh>();
            scene.game.SetupForLevel(PuzzleScene.Level(1, 20, Recipe.RecipeType.RecipeTypeTile1, 30));
            scene.boardController.TransitionToGame();
            PlayerLoop.RunUntil(() => box.animationDelegate != null, 300);
            PlayerLoop.RunFrames(120);
            box.animationDelegate.AnimationDidFinish();
            Assert.True(PlayerLoop.RunUntil(() => scene.boardController.IsIdle() && scene.game.IsPlaying(), 600));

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
