/*
 * Defines the bomb special tile. Patterns holds one lazily built 2x2 square pattern. Apply builds
 * a MatchedTiles for the 3x3 block centred on the bomb. It records the affected rows and columns,
 * adds each affected cell in an interactable row, and deforms the tiles around it. Apply always
 * queues the bomb animation and appends the match to the level state, even when no cell was
 * affected.
 */
using System;
using System.Collections.Generic;
using Belsavel.Puzzle;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class SpecialTileBomb : SpecialTile
  {

    /// <summary>
    /// Built on the first read of Patterns and then shared by every bomb.
    /// </summary>
    static List<MatchPattern> _patterns = null;

    static SpecialTileType _Type
    {
      get
      {
        return SpecialTileType.Bomb;
      }
    }

    public static List<MatchPattern> Patterns
    {
      get
      {
        if (_patterns == null)
        {
          _patterns = new List<MatchPattern>();
          MatchPattern p;
          p = new MatchPattern(_Type);
          // With the origin, these offsets form a 2x2 square. CreateForMatch returns the corner
          // from which all three offsets land inside the match, which is the one with the lowest X
          // and Y. For a square at X 4..5 and Y 2..3, that corner is (4,2).
          p.offsets.Add(new UnityEngine.Vector2(0, 1));
          p.offsets.Add(new UnityEngine.Vector2(1, 1));
          p.offsets.Add(new UnityEngine.Vector2(1, 0));
          _patterns.Add(p);
        }

        return _patterns;
      }
    }

    public SpecialTileBomb()
    {
    }

    public override SpecialTileType Type
    {
      get
      {
        return _Type;
      }
    }

    public override bool AffectedBySpecialTile(SpecialTileType otherSpecialTileType)
    {
      return true;
    }

    public override bool AutoActivate()
    {
      return false;
    }

    public override void Apply(TileSlot slot, AppBoardController boardController, SpecialTileActivation activatingSpecial)
    {
      AppPuzzleBoard board = boardController.BoardAsType<AppPuzzleBoard>();

      // This is a fresh match for the blast, separate from the activation that triggered it.
      MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
      matchedTiles.activatingSpecial = new SpecialTileActivation();
      matchedTiles.activatingSpecial.specialTileType = SpecialTileType.Bomb;
      matchedTiles.activatingSpecial.tileColor = slot.TileObject.TileColor;
      // The removal delay is derived from the triggering activation.
      matchedTiles.SetRemovalDelay(slot, activatingSpecial);

      // i walks columns X-1..X+1 and j walks rows Y-1..Y+1, so the bomb's own slot is visited too.
      // Every column is recorded, but a row is recorded only when it is interactable.
      for (int i = -1; i <= 1; ++i)
      {
        matchedTiles.activatingSpecial.affectedColumns.Add(slot.X + i);

        if (board.RowIsInteractable(slot.Y + i))
        {
          matchedTiles.activatingSpecial.affectedRows.Add(slot.Y + i);
        }

        for (int j = -1; j <= 1; j++)
        {
          // Cells in non-interactable rows are skipped even though their column was recorded.
          if (!board.RowIsInteractable(slot.Y + j))
          {
            continue;
          }

          TileSlot neighbor = boardController.Board.SlotAtPosition<TileSlot>(slot.X + i, slot.Y + j);
          // Positions that yield no slot are skipped, so a bomb on an edge reaches fewer than nine
          // cells.
          if (neighbor != null)
          {
            AffectedProperties affectedProperties = neighbor.PropertiesAffectedBySpecialTileType(this.Type);
            if (affectedProperties.Empty())
            {
              continue;
            }
            matchedTiles.TileSlots.Add(neighbor);
            matchedTiles.affectedProperties.Update(neighbor, affectedProperties);

            AppPuzzleBoard appBoard = boardController.Board as AppPuzzleBoard;
            // Each affected cell pushes nearby tiles by the bomb deform radius and magnitude from
            // the app constants.
            appBoard.DisplaceTiles(new UnityEngine.Vector2(neighbor.X, neighbor.Y), GameContextModel<AppConstantsMessage, AppConstants>.Instance.BombDeformRadius, GameContextModel<AppConstantsMessage, AppConstants>.Instance.BombDeformMagnitude);
          }
        }
      }

      // Unlike the line blasters, the match is added even when it holds no slots.
      boardController.AddBombAnimation(slot.X, slot.Y, true, 0.0f, slot.TileObject.TileColor, 1.0f);
      boardController.levelState.matchedTiles.Add(matchedTiles);
    }

    /// <summary>
    /// Appends slot to the list under priority, creating that list the first time the priority is
    /// seen.
    /// </summary>
    private void AddSlotWithPriority(int priority, TileSlot slot, Dictionary<int, List<TileSlot>> slots) {
      List<TileSlot> slotsAtPriority = slots.GetValueOrDefault(priority);
      if (slotsAtPriority == null) {
        slotsAtPriority = new List<TileSlot>();
        slots.Add(priority, slotsAtPriority);
      }
      slotsAtPriority.Add(slot);
    }
  }

}
