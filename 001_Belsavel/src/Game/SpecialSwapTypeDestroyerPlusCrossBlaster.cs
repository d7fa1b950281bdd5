/*
 * Resolves a swap of a type destroyer with a cross blaster, following the same steps as the bomb
 * variant. One swapped slot supplies the color and the other the origin. All other tiles of that
 * color that are neither breakable nor morph, and that this swap type affects, are added to the
 * returned MatchedTiles. Those not already cross blasters also get an animation from the origin
 * that may convert them into cross blasters.
 */
using System;
using Belsavel.Puzzle;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class SpecialSwapTypeDestroyerPlusCrossBlaster : ISpecialSwap
  {
    public SpecialSwapTypeDestroyerPlusCrossBlaster() {}


    public SpecialSwapType Type()
    {
      return SpecialSwapType.TypeDestroyerPlusCrossBlaster;
    }


    public MatchedTiles Apply(AppBoardController boardController)
    {
      MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
      matchedTiles.activatingSpecial = new SpecialTileActivation();
      matchedTiles.activatingSpecial.specialSwapType = this.Type();

      // The two swapped slots are in the match no matter what the scan finds.
      matchedTiles.TileSlots.Add(boardController.levelState.slot1Swapped);
      matchedTiles.TileSlots.Add(boardController.levelState.slot2Swapped);

      // The roles are decided from slot1 alone, so slot1's tile must have a special primary
      // property.
      TilePrimaryPropertySpecial specialTileProperty = boardController.levelState.slot1Swapped.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();

      TileSlot typeDestroyerSlot;
      TileSlot originSlot;
      Tile.Color tileColor;
      UnityEngine.Vector3 bombPosition;
      // If slot1 is a cross blaster, slot1 becomes typeDestroyerSlot and slot2 becomes the origin.
      // Otherwise the two are reversed.
      if (specialTileProperty.specialTile.Type == SpecialTileType.CrossBlaster)
      {
        bombPosition = boardController.levelState.slot2Swapped.transform.position;
        typeDestroyerSlot = boardController.levelState.slot1Swapped;
        originSlot = boardController.levelState.slot2Swapped;
      }
      else
      {
        bombPosition = boardController.levelState.slot1Swapped.transform.position;
        typeDestroyerSlot = boardController.levelState.slot2Swapped;
        originSlot = boardController.levelState.slot1Swapped;
      }
      // This color filters the whole board scan.
      tileColor = typeDestroyerSlot.TileObject.TileColor;

      BoardAnimationSpecialSwapTypeDestroyer.PlayRainbowActivateOnTileSlot(originSlot);

      foreach (TileSlot slot in boardController.Board.SlotWithTileEnumerator<TileSlot>())
      {
        // typeDestroyerSlot is skipped because it was added up front. The origin slot has no such
        // check.
        if (slot == typeDestroyerSlot)
        {
          continue;
        }
        if (slot.TileObject.TileColor != tileColor)
        {
          continue;
        }
        // Breakable and morph tiles are never collected here, whatever their color.
        if (slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Breakable ||
            slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
        {
          continue;
        }
        AffectedProperties affectedProperties = slot.PropertiesAffectedBySpecialSwapType(this.Type());
        // Slots whose properties are untouched by this swap type are dropped before they are
        // added.
        if (affectedProperties.Empty())
        {
          continue;
        }
        matchedTiles.TileSlots.Add(slot);
        matchedTiles.affectedProperties.Update(slot, affectedProperties);


        // Existing cross blasters are matched but not animated, so they are not converted again.
        if(slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special) {
          TilePrimaryPropertySpecial specialProperty = slot.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
          if (specialProperty.specialTile.Type == SpecialTileType.CrossBlaster)
          {
            continue;
          }
        }



        // The conversion type is CrossBlaster only when TileCanBeUpdatedAfterMatch allows it.
        // Otherwise None is passed and the tile is only animated.
        BoardAnimationSpecialSwapTypeDestroyer animation = BoardAnimationSpecialSwapTypeDestroyer.MakeObject(bombPosition, slot, slot.TileCanBeUpdatedAfterMatch(matchedTiles) ? SpecialTileType.CrossBlaster : SpecialTileType.None);
        boardController.levelState.boardAnimations.Add(animation);
      }

      // The level state's maxDamagePerProperty is set to 1 once the scan has finished.
      boardController.levelState.maxDamagePerProperty = 1;
      return matchedTiles;
    }
  }
}
