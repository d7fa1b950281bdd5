/*
 * Defines the type destroyer special tile, which clears tiles of one color. It has two patterns, a
 * vertical and a horizontal line of five with the origin in the middle. Apply scans every slot
 * with a tile and never collects breakable, morph or special tiles. If the triggering activation
 * carries a color, tiles of that color are taken directly. Otherwise candidates are grouped by
 * color and one color is picked at random. A non-empty match is widened with adjacent tiles and
 * delayed by the rainbow animation. It is filed with one animation per slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Puzzle;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{

  public class SpecialTileTypeDestroyer : SpecialTile
  {

    /// <summary>
    /// Built lazily by Patterns and shared across instances.
    /// </summary>
    static List<MatchPattern> _patterns = null;

    static SpecialTileType _Type
    {
      get
      {
        return SpecialTileType.TypeDestroyer;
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
          // This is a vertical line of five. The origin needs two matched tiles on each side, so
          // for Y 1..5 the origin is Y=3.
          p.offsets.Add(new UnityEngine.Vector2(0, -2));
          p.offsets.Add(new UnityEngine.Vector2(0, -1));
          p.offsets.Add(new UnityEngine.Vector2(0, 1));
          p.offsets.Add(new UnityEngine.Vector2(0, 2));
          _patterns.Add(p);

          p = new MatchPattern(_Type);
          // This is the horizontal line of five, with the origin in the middle as well.
          p.offsets.Add(new UnityEngine.Vector2(-2, 0));
          p.offsets.Add(new UnityEngine.Vector2(-1, 0));
          p.offsets.Add(new UnityEngine.Vector2(1, 0));
          p.offsets.Add(new UnityEngine.Vector2(2, 0));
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
      // When this tile is triggered by a TwoTypeDestroyers swap, it adds nothing and returns
      // before the rainbow effect plays.
      if (activatingSpecial != null && activatingSpecial.specialSwapType == SpecialSwapType.TwoTypeDestroyers) {
        return;
      }

      MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
      matchedTiles.activatingSpecial = new SpecialTileActivation();
      matchedTiles.activatingSpecial.specialTileType = SpecialTileType.TypeDestroyer;
      // The removal delay is inherited from the trigger. With no trigger it keeps the default of
      // 0.
      if (activatingSpecial != null) {
        matchedTiles.activatingSpecial.removalDelay = activatingSpecial.removalDelay;
      }

      Dictionary<Tile.Color, List<TileSlot>> tileSlots = new Dictionary<Tile.Color, List<TileSlot>>();
      bool hasTargetTileColor = false;
      if (activatingSpecial != null) {
        // No trigger, or a trigger whose color is None, selects the random color path.
        hasTargetTileColor = (activatingSpecial.tileColor != Tile.Color.None);
      }

      // The rainbow effect plays even if no tile ends up collected.
      BoardAnimationSpecialSwapTypeDestroyer.PlayRainbowActivateOnTileSlot(slot);

      foreach (TileSlot affectedSlot in boardController.Board.SlotWithTileEnumerator<TileSlot>())
      {
        AffectedProperties affectedProperties = affectedSlot.PropertiesAffectedBySpecialTileType(this.Type);
        if (affectedProperties.Empty())
        {
          continue;
        }

        // Special tiles are excluded here as well, not only breakable and morph tiles.
        if (affectedSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Breakable ||
          affectedSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph ||
          affectedSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
        {
          continue;
        }

        if(hasTargetTileColor) {
          if (affectedSlot.TileObject.TileColor == activatingSpecial.tileColor) {
            matchedTiles.TileSlots.Add(affectedSlot);
            matchedTiles.affectedProperties.Add(affectedSlot, affectedProperties);
          }
        }
        else {
          Tile.Color targetTileColor = affectedSlot.TileObject.TileColor;
          // Colorless tiles can never be the chosen color.
          if (targetTileColor == Tile.Color.None) {
            continue;
          }

          List<TileSlot> slots;
          tileSlots.TryGetValue(targetTileColor, out slots);

          if (slots == null) {
            slots = new List<TileSlot>();
            tileSlots.Add(targetTileColor, slots);
          }

          slots.Add(affectedSlot);
        }
      }

      if (!hasTargetTileColor && tileSlots.Count > 0) {
        // With int arguments, Random.Range excludes its upper bound. With three colors, index 0, 1
        // or 2 is drawn, so any grouped color can be chosen.
        Tile.Color targetTileColor = tileSlots.Keys.ElementAt(UnityEngine.Random.Range(0, tileSlots.Keys.Count));
        List<TileSlot> slots = tileSlots[targetTileColor];
        foreach(TileSlot rainbowMatchSlot in slots) {
          matchedTiles.TileSlots.Add(rainbowMatchSlot);
          // The properties are computed again here because the grouping stored only the slots.
          matchedTiles.affectedProperties.Update(rainbowMatchSlot, rainbowMatchSlot.PropertiesAffectedBySpecialTileType(this.Type));
        }
      }

      // With nothing collected, no adjacent tiles are added and no sound, match or animation is
      // produced.
      if (matchedTiles.TileSlots.Count > 0) {
        AppPuzzleBoard board = boardController.Board as AppPuzzleBoard;
        // Adjacent tiles are added before the animation loop, so they also get an animation below.
        board.AddAdjacentTilesToMatch(matchedTiles);

        // Removal waits for the rainbow animation to finish.
        matchedTiles.activatingSpecial.removalDelay += BoardAnimationSpecialSwapTypeDestroyer.animationDuration;

        Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFX("sfx_board_special_colorclear.wav");

        boardController.levelState.matchedTiles.Add(matchedTiles);

        foreach (TileSlot tileSlot in matchedTiles.TileSlots) {
          // Every animation starts at the destroyer's slot and carries None, so no collected tile
          // is converted into a special.
          BoardAnimationSpecialSwapTypeDestroyer animation = BoardAnimationSpecialSwapTypeDestroyer.MakeObject(slot.transform.position, tileSlot, SpecialTileType.None);
          boardController.levelState.boardAnimations.Add(animation);
        }
      }
    }
  }

}
