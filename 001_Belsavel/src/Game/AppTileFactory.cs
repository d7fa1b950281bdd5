/*
 * Builds puzzle tiles from AppTileMessage data. The message's primary type selects a concrete
 * primary-property class, that property configures itself from the message, and the tile is then
 * assigned to its slot. MakeFallingTileForSlot builds the same tile, then places its object at a
 * given world position and sets it to the Falling state.
 */
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppTileFactory : ITileFactory
    {

        public AppTileFactory()
        {
        }

        public ITile MakeTileForSlot(ProtobufMessage message, ITileSlot slot)
        {
            // The message must be an AppTileMessage, or this cast throws InvalidCastException.
            AppTileMessage appTileMessage = (AppTileMessage)message;

            Tile newTile = TileForAppTileMessage(appTileMessage);
            newTile.AssignSlot((TileSlot)slot);
            return newTile;
        }

        public ITile MakeFallingTileForSlot(ProtobufMessage message, ITileSlot slot, Vector3 position, IPuzzleBoard board)
        {
            // The slot is assigned inside MakeTileForSlot before SetupTileObject places the tile's
            // object at the start position.
            Tile newTile = (Tile)MakeTileForSlot((AppTileMessage)message, slot);
            newTile.SetupTileObject(position, (TileSlot)slot, true);
            
            newTile.TileState = Tile.State.Falling;

            return newTile;
        }

        private Tile TileForAppTileMessage(AppTileMessage message)
        {
            Tile tile = new Tile();

            // The property object must exist before SetupWithMessage is called on it on the next
            // line.
            SetTilePrimaryProperty((TilePrimaryPropertyType)message.primary.type, tile);
            tile.PrimaryProperty.SetupWithMessage(message.primary.Property);

            return tile;
        }

        private void SetTilePrimaryProperty(TilePrimaryPropertyType type, Tile t)
        {
            // There is no default branch, so a type not listed here leaves the new tile's
            // PrimaryProperty as it was when the Tile was constructed.
            switch (type)
            {
            case TilePrimaryPropertyType.Colored:
                t.PrimaryProperty = new TilePrimaryPropertyColored();
                break;
            case TilePrimaryPropertyType.Special:
                t.PrimaryProperty = new TilePrimaryPropertySpecial();
                break;
            case TilePrimaryPropertyType.Deadweight:
                t.PrimaryProperty = new TilePrimaryPropertyDeadweight();
                break;
            case TilePrimaryPropertyType.Breakable:
                t.PrimaryProperty = new TilePrimaryPropertyBreakable();
                break;
            case TilePrimaryPropertyType.SuperBreakable:
                t.PrimaryProperty = new TilePrimaryPropertySuperBreakable();
                break;
            case TilePrimaryPropertyType.BreakableMining:
                t.PrimaryProperty = new TilePrimaryPropertyBreakableMining();
                break;
            case TilePrimaryPropertyType.BreakableMiningRecipe:
                t.PrimaryProperty = new TilePrimaryPropertyBreakableMiningRecipe();
                break;
            case TilePrimaryPropertyType.BreakableSpillable:
                t.PrimaryProperty = new TilePrimaryPropertyBreakableSpillable();
                break;
            case TilePrimaryPropertyType.Alarm:
                t.PrimaryProperty = new TilePrimaryPropertyAlarm();
                break;
            case TilePrimaryPropertyType.SuperBreakableMining:
                t.PrimaryProperty = new TilePrimaryPropertySuperBreakableMining();
                break;
            case TilePrimaryPropertyType.SuperBreakableMiningRecipe:
                t.PrimaryProperty = new TilePrimaryPropertySuperBreakableMiningRecipe();
                break;
            case TilePrimaryPropertyType.BreakableOrangutan:
                t.PrimaryProperty = new TilePrimaryPropertyBreakableOrangutan();
                break;
            case TilePrimaryPropertyType.Gopher:
                t.PrimaryProperty = new TilePrimaryPropertyGopher();
                break;
            case TilePrimaryPropertyType.FallingObstacle:
                t.PrimaryProperty = new TilePrimaryPropertyFallingObstacle();
                break;
            case TilePrimaryPropertyType.Vortex:
                t.PrimaryProperty = new TilePrimaryPropertyVortex();
                break;
            case TilePrimaryPropertyType.Spreadable:
                t.PrimaryProperty = new TilePrimaryPropertySpreadable();
                break;
            case TilePrimaryPropertyType.Morph:
                t.PrimaryProperty = new TilePrimaryPropertyMorph();
                break;
            }
        }
    }
}
