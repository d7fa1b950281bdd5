/*
 * Defines the row blaster special tile. Its pattern is a vertical line of four. Apply clears the
 * blaster's row. The board controller queues the row animations and fills the list of slots they
 * cover. Apply keeps the slots a row blaster affects, deforms tiles around each, and adds the
 * match to the level state only when it holds at least one slot.
 */
using System;
using System.Collections.Generic;
using Belsavel.Puzzle;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
  public class SpecialTileRowBlaster : SpecialTile
  {
    public SpecialTileRowBlaster()
    {
    }

    /// <summary>
    /// Created the first time Patterns is read and shared by all row blasters.
    /// </summary>
    static List<MatchPattern> _patterns = null;

    static SpecialTileType _Type
    {
      get
      {
        return SpecialTileType.RowBlaster;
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
          // With the origin, these offsets give a vertical line of four with the origin second
          // from the lowest Y. A match at Y 2..5 gets the origin at Y=3.
          p.offsets.Add(new UnityEngine.Vector2(0, -1));
          p.offsets.Add(new UnityEngine.Vector2(0, 1));
          p.offsets.Add(new UnityEngine.Vector2(0, 2));
          _patterns.Add(p);
        }

        return _patterns;
      }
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
      MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
      matchedTiles.activatingSpecial = new SpecialTileActivation();
      matchedTiles.activatingSpecial.origin = slot;
      // Only the blaster's own row is marked as affected.
      matchedTiles.activatingSpecial.affectedRows.Add(slot.Y);
      matchedTiles.activatingSpecial.tileColor = slot.TileObject.TileColor;
      matchedTiles.activatingSpecial.specialTileType = SpecialTileType.RowBlaster;
      matchedTiles.SetRemovalDelay(slot, activatingSpecial);

      if(slot == null) { return; }

      List<ITileSlot> slots = new List<ITileSlot>();
      // When the slot holds no tile, Color.None is given to the animations.
      Tile.Color tileColor = Tile.Color.None;
      if (slot.TileObject != null)
      {
        tileColor = slot.TileObject.TileColor;
      }

      // The row animation call fills slots, and the loop below reads them.
      boardController.AddRowSlotAnimationsForBlaster(slot.X, slot.Y, slots, true, matchedTiles.RemovalDelay, tileColor);

      foreach (TileSlot affectedSlot in slots)
      {
        // Slots whose properties a row blaster does not affect are left out of the match and are
        // not deformed.
        AffectedProperties affectedProperties = affectedSlot.PropertiesAffectedBySpecialTileType(this.Type);
        if (affectedProperties.Empty())
        {
          continue;
        }

        matchedTiles.TileSlots.Add(affectedSlot);
        matchedTiles.affectedProperties.Update(affectedSlot, affectedProperties);

        AppPuzzleBoard board = boardController.Board as AppPuzzleBoard;
        board.DisplaceTiles(new UnityEngine.Vector2(affectedSlot.X, affectedSlot.Y), GameContextModel<AppConstantsMessage, AppConstants>.Instance.LineBlastDeformRadius, GameContextModel<AppConstantsMessage, AppConstants>.Instance.DefaultDeformMagnitude);
      }

      // A match with no slots is not added.
      if (matchedTiles.TileSlots.Count > 0)
      {
        boardController.levelState.matchedTiles.Add(matchedTiles);
      }
    }
  }
  
}
