// B4: ground and wall tiles switched in their edit modes; a wall decoration added, moved, stored and sold.
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core.ChangeEvents;
using Belsavel.Events;
using Belsavel.Game.ChangeEvents;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.CellBoard
{
    public class TileJobTests : BoardTestBase
    {
        [Fact]
        public void GroundAndWallTilesAreSwitchedInTheirEditModes()
        {
            BootBoard();
            Preload<GroundBlock>(Sand, 1);
            Preload<WallBlock>(Brick, 1);

            BoardCellFactory.Instance.EnterGroundEditModeWithId(Sand);
            Assert.True(GameMode.IsActive<GroundEditMode>());
            // The block is found by its grid coordinates (X 1, Z 0), not by its tile; the local
            // name grass matches the Grass count that reaches storage once it is replaced.
            GroundBlock grass = Ground.GetComponentsInChildren<GroundBlock>().Single(b => b.X == 1 && b.Z == 0);
            grass.GetComponent<TappableObject>().Tap();

            // The shared board's ground data is checked straight after the tap, while the
            // GroundBlock's own TileID is only checked after the RunFrame below, so the block is
            // expected to follow a frame later.
            Assert.Equal(Sand, SharedBoard.Instance.Ground.groundBlocks[0].GetTileId(0, 1));
            Assert.Equal(Sand, Queued<PlaceGroundTileChangeEventMessage>().Single().tileId);
            // Coins fall to 497 and the replaced Grass tile goes to storage, so a switch both
            // charges for the new tile and keeps the old one.
            Assert.Equal(497, Coins);
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(Grass));
            PlayerLoop.RunFrame();
            Assert.Equal(Sand, Ground.GetComponentsInChildren<GroundBlock>().Single(b => b.X == 1 && b.Z == 0).TileID);

            // Wall edit mode is entered by broadcasting an event rather than through
            // BoardCellFactory, so both ways into an edit mode are exercised.
            EventManager.BroadcastEvent(new EnterWallEditModeEvent(Brick));
            Assert.True(GameMode.IsActive<WallEditMode>());
            Walls.GetWallWithCoordinates(3, 0, Quaternion.identity).GetComponent<TappableObject>().Tap();

            Assert.Equal(Brick, Walls.GetWallWithCoordinates(3, 0, Quaternion.identity).TileId);
            PlaceWallTileChangeEventMessage placed = Queued<PlaceWallTileChangeEventMessage>().Single();
            // A wall looked up with the identity rotation is expected to report orientation X in
            // the queued message.
            Assert.Equal(WallOrientation.X, placed.orientation);
            // Coins go from 497 to 495, two less after the wall switch, and the Fence it replaced
            // is stored as the Grass was.
            Assert.Equal(495, Coins);
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(Fence));
        }

        private WallDecoBlock NewPainting()
        {
            WallDecoBlock created = null;
            // The callback assigns the new block; NotNull below holds only if the handler calls
            // back before BroadcastEvent returns.
            EventManager.BroadcastEvent(new InstantiateWallDecoItemEvent(Painting, block => created = block));
            Assert.NotNull(created);
            return created;
        }

        [Fact]
        public void WallDecorationIsAddedMovedStoredAndSold()
        {
            Preload<Transform>(Painting, 2);
            BootBoard();

            WallDecoBlock painting = NewPainting();
            // An x of 0.5 lands on the wall at (0, 0), as the next check shows; later 2.5 and 4.5
            // land on walls 2 and 4.
            painting.transform.position = new Vector3(0.5f, 0, -0.5f);
            Assert.True(painting.AddItem());
            Assert.Same(painting, Walls.GetWallWithCoordinates(0, 0, Quaternion.identity).GetDecoration());
            Assert.Equal(490, Coins);
            Assert.Equal(WallOrientation.X, Queued<AddWallDecoChangeEventMessage>().Single().orientation);

            // A second painting cannot hang over the first.
            WallDecoBlock other = NewPainting();
            other.transform.position = new Vector3(1.5f, 0, -0.5f);
            Assert.False(other.AddItem());
            // The rejected painting is moved to the free wall at x 4.5 so that its later AddItem
            // can succeed.
            other.transform.position = new Vector3(4.5f, 0, -0.5f);

            painting.transform.position = new Vector3(2.5f, 0, -0.5f);
            // A move is a new position followed by CommitPosition; the wall at 0 is freed and a
            // single move message records the old z and the new one.
            Assert.True(painting.CommitPosition());
            Assert.Same(painting, Walls.GetWallWithCoordinates(2, 0, Quaternion.identity).GetDecoration());
            Assert.False(Walls.GetWallWithCoordinates(0, 0, Quaternion.identity).HasDecoration());
            MoveWallDecoChangeEventMessage moved = Queued<MoveWallDecoChangeEventMessage>().Single();
            Assert.Equal(0, moved.z);
            Assert.Equal(240, moved.newZ);

            Assert.True(painting.StoreEditableItem());
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(Painting));
            Assert.False(Walls.GetWallWithCoordinates(2, 0, Quaternion.identity).HasDecoration());
            Assert.Single(Queued<StoreWallDecoChangeEventMessage>());

            // Coins stay at 490 while storage empties and an unstore message is queued, so this
            // add takes the stored painting instead of buying one.
            Assert.True(other.AddItem());
            Assert.Equal(490, Coins);
            Assert.False(BoardStorageManager.Instance.HasItem(Painting));
            Assert.Single(Queued<UnstoreWallDecoChangeEventMessage>());

            other.SellEditableItem();
            // Selling returns four coins, from 490 to 494, and frees wall 4.
            Assert.Equal(494, Coins);
            Assert.False(Walls.GetWallWithCoordinates(4, 0, Quaternion.identity).HasDecoration());
            Assert.Single(Queued<SellWallDecoChangeEventMessage>());
        }
    }
}
