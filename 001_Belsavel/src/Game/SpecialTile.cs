using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Puzzle;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class SpecialTileActivation
  {
    public Tile.Color tileColor;
    public SpecialTileType specialTileType;
    public SpecialSwapType specialSwapType;
    public BonusType bonusType;
    public TileSlot origin;
    public float removalDelay;
    public HashSet<int> affectedColumns = new HashSet<int>();
    public HashSet<int> affectedRows = new HashSet<int>();
    public bool adjacentMatch;
    public bool removedByOrangutan;

    public SpecialTileActivation()
    {
    }

    public bool ActivatedByBlaster()
    {
      switch (specialTileType)
      {
        case SpecialTileType.ColumnBlaster:
        case SpecialTileType.RowBlaster:
        case SpecialTileType.CrossBlaster:
          return true;

        default:
          break;
      }

      switch (specialSwapType)
      {
        case SpecialSwapType.TwoLineBlasters:
        case SpecialSwapType.BombPlusRowBlaster:
        case SpecialSwapType.BombPlusColumnBlaster:
        case SpecialSwapType.CrossBlasterPlusRowBlaster:
        case SpecialSwapType.CrossBlasterPlusColumnBlaster:
        case SpecialSwapType.TwoCrossBlasters:
          return true;

        default:
          return false;
      }
    }
  }

  public abstract class SpecialTile : IComparable
  {
    // !!!WARNING!!! This is a hack added post-launch, DO NOT use this flag again please.
    // If we need to extend to other properties/special tiles, the tile class should be added to the server for the property.
    // This flag is set when there are two special tiles and a cake above it, and neither of them is a typedestroyer.
    // In this case, if the cake is replaced by a special tile that is a destroyer,
    // the other special tile is used as the origin (it is purged from the board).
    // This causes additional problems such as the destroyer getting added twice.
    // What we really need to do is remove the destroyer when the cake is destroyed, but that is not in
    // the current scope of the problem.
    public bool shouldNotApply = false;

    public abstract SpecialTileType Type { get; }

    public abstract bool AffectedBySpecialTile(SpecialTileType otherSpecialTileType);
    public abstract bool AutoActivate();
    public abstract void Apply(TileSlot slot, AppBoardController boardController, SpecialTileActivation activatingSpecial);

    protected SpecialTile()
    {
    }

    public int CompareTo(object other)
    {
      if (other == null)
      {
        return 1;
      }

      SpecialTile otherSpecialTile = other as SpecialTile;
      if(otherSpecialTile == null)
      {
        throw new ArgumentException();
      }

      if (Type < otherSpecialTile.Type) return -1;
      if (Type > otherSpecialTile.Type) return 1;
      return 0;
    }
  }
}
