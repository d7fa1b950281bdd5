/*
 * Models a honey layer on a slot whose count, capped at 1 by IncrementCount, is cleared by
 * qualifying matches. UpdateWithMatch filters out matches that should leave the honey alone.
 * DecrementCount then lowers the count, reports a damage score while any honey remains, and
 * schedules one delayed update that plays the collect sound. ShouldBeRemoved turns true at count
 * 0, and DestroyGameObject then releases the "honey_bg" prefab and stops a pending update. The
 * honey also acts as a recipe ingredient and a quest tile type, but none of the targeting effects
 * picks it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
  public class TileSlotPropertyHoney: TileSlotProperty
  {
    /// <summary>
    /// Recipe hook for honey: it answers only to RecipeTypeTileSlotHoney and has no flying image.
    /// </summary>
    private class RecipeIngredientHoney : IRecipeIngredient {
      public Recipe.RecipeType VortexRecipeType {
        get {
          return Recipe.RecipeType.RecipeTypeTileSlotHoney;
        }
      }
      public bool FulfillsRecipe(Recipe.RecipeType recipeType) {
        return recipeType == Recipe.RecipeType.RecipeTypeTileSlotHoney;
      }

      public string FlyingIngredientImage {
        get {
          return null;
        }
      }
    }

    public TileSlotPropertyHoneyMessage message;

    #region private properties

    /// <summary>
    /// Handle of the pending delayed update. While it is non-null, further decrements start no new
    /// update until TriggerUpdate clears it.
    /// </summary>
    CoroutineHelper _updateHelper;
    MeshRenderer _renderer;
    #endregion
    /// <summary>
    /// Finds the prefab's renderer on first use and puts it on the "Honey" sorting layer; it stays
    /// null until the prefab is loaded.
    /// </summary>
    MeshRenderer Renderer {
      get {
        if(this._renderer == null && this._prefabGameObject != null) {
          this._renderer = this._prefabGameObject.GetComponentInChildren<MeshRenderer>();
          if(this._renderer != null) {
            this._renderer.sortingLayerName = "Honey";
          }
        }
        return this._renderer;
      }
    }
    #region public properties
    public override List<TileSlotPropertyType> BlockedTileSlotPropertyTypes {
      get {
        return null;
      }
    }

    public override TileSlotPropertyType PropertyType {
      get {
        return TileSlotPropertyType.Honey;
      }
    }

    public override void SetupWithMessage(ProtobufMessage msg) {
      this.message = new TileSlotPropertyHoneyMessage((TileSlotPropertyHoneyMessage)msg);
    }
    
    public override void CreateGameObject() {
      this.gameObject = GameObjectUtil.GetGameObjectWithName("Honey");
      PrefabLoader.InstantiateOnObject(this.gameObject, "honey_bg",
                                       delegate(GameObject loadedObject) {
                                         this._prefabGameObject = loadedObject;
                                       });
    }
    /// <summary>
    /// Created once per honey and reused afterwards.
    /// </summary>
    public override IRecipeIngredient RecipeIngredient {
      get {
        if(this._recipeIngredient == null) {
          this._recipeIngredient = new RecipeIngredientHoney();
        }
        return this._recipeIngredient;
      }
    }
    public override ProtobufMessage MessageCopy() {
      return new TileSlotPropertyHoneyMessage(this.message);
    }

    /// <summary>
    /// Returns true only when this match lowers the count.
    /// </summary>
    public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match) {
      if(this.message.count == 0) {
        return false;
      }
      // A special removed by the orangutan leaves the honey as it is.
      if(match.activatingSpecial != null && match.activatingSpecial.removedByOrangutan == true) {
        return false;
      }
      // The slot must hold a tile of a qualifying kind. Colored, special and breakable tiles
      // qualify. A morph tile qualifies if its color is Color1 to Color6, or else when a special
      // with a special tile type or swap type set off the match. An empty slot or any other tile
      // kind leaves the honey.
      if(slot.TileObject != null) {
        TilePrimaryPropertyType propertyType = slot.TileObject.PrimaryProperty.PropertyType();
        bool shouldNotUpdateDueToTileType = true;
        switch(propertyType) {
        case TilePrimaryPropertyType.Colored:
        case TilePrimaryPropertyType.Special:
        case TilePrimaryPropertyType.Breakable:
          shouldNotUpdateDueToTileType = false;
          break;
        case TilePrimaryPropertyType.Morph:
          TilePrimaryPropertyMorph morphProperty = (TilePrimaryPropertyMorph)slot.TileObject.PrimaryProperty;
          var morphColor = (Tile.Color)morphProperty.message.color;
          if(morphColor >= Tile.Color.Color1 && morphColor <= Tile.Color.Color6) {
            shouldNotUpdateDueToTileType = false;
          } else if(match.activatingSpecial != null) {
            if(match.activatingSpecial.specialTileType != SpecialTileType.None
            || match.activatingSpecial.specialSwapType != SpecialSwapType.None) {
              shouldNotUpdateDueToTileType = false;
            }
          }
          break;
        default:
          break;
        }
        if(shouldNotUpdateDueToTileType) {
          return false;
        }
      } else {
        return false;
      }
      // A trapped slot keeps its honey.
      if(slot.properties.ContainsKey(TileSlotPropertyType.Trapped)) {
        return false;
      }

      float delay = 0.0f;
      bool shouldUpdateMaterial = true;
      bool shouldPlayParticle = true;
      // The tile remover bonus forces count to 1, so the decrement below ends at 0 in one step; it
      // also skips the particle call.
      if(match.activatingSpecial != null && match.activatingSpecial.bonusType == BonusType.BonusTypeTileRemover) {
        this.message.count = 1;
        shouldUpdateMaterial = false;
        shouldPlayParticle = false;
      }
      this.DecrementCount(slot, delay, shouldUpdateMaterial, shouldPlayParticle);

      return true;
    }

    public override bool ShouldBeRemoved() {
      return this.message.count == 0;
    }
    
    /// <summary>
    /// Stopping the helper keeps a scheduled update, and its sound, from firing after the honey is
    /// gone.
    /// </summary>
    public override void DestroyGameObject(bool isRecipe, bool shouldScore) {
      if(this.gameObject == null) {
        return;
      }
      PrefabLoader.DestroyObject(this._prefabGameObject, "honey_bg", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
      GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
      if(shouldScore) {
        ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
      }
      if(this._updateHelper != null) {
        this._updateHelper.Stop();
      }
      this.gameObject = null;
    }

    public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot) {
      return true;
    }

    public override bool TileAffectedByAdjacentMatch() {
      return true;
    }

    public override bool TileAffectedBySpecialSwapType(SpecialSwapType swapType) {
      return true;
    }

    public override bool TileAffectedBySpecialTileType(SpecialTileType specialTileType) {
      return true;
    }

    public override bool TileCanBeUpdatedWithMatch(TileSlot slot, MatchedTiles match) {
      return true;
    }

    public override bool TileCanFall(Tile tile) {
      return true;
    }

    public override bool TilesCanBeSwapped(Tile tile, Tile otherTile) {
      return true;
    }

    public override bool CanMatch() {
      return true;
    }

    public override bool TileReshufflable() {
      return true;
    }

    public override void PlayRemovalParticles(GameObject parent) {
      //When honey sets don't want to give an effect since nothing was removed
    }

    public override bool CanBeTargetedByBoss() {
      return false;
    }

    public override bool TileTriggeredByEndGameBonus() {
      return false;
    }

    public override bool CanBeTargetedByPinata() {
      return false;
    }

    public override bool CanBeTargetedBySplitter() {
      return false;
    }

    public override bool CanBeTargetedBySpreadable() {
      return false;
    }

    public override bool PrioritizedForFirework() {
      return true;
    }

    public override Tile.TileType TypeForQuestCounts() {
      return Tile.TileType.TileTypeHoney;
    }
    public override bool FulfillsPlateType(int plateType) {
      return false;
    }
    #endregion

    /// <summary>
    /// Adds one layer but clamps at 1, so a call from 0 or 1 leaves count at 1.
    /// </summary>
    public void IncrementCount() {
      this.message.count++;
      if(this.message.count > 1) {
        this.message.count = 1;
      }
    }

    /// <summary>
    /// Decrements with no lower bound, so callers check the count first, as UpdateWithMatch does. A
    /// damage score fires only while count stays above 0; a step down to 0 reports nothing here and
    /// leaves removal scoring to DestroyGameObject.
    /// </summary>
    public void DecrementCount(TileSlot slot, float delay, bool shouldUpdateMaterial=true, bool shouldPlayParticle=true) {
      this.message.count--;
      if(this.message.count > 0) {
        ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyDamage);
      }
      if(this._updateHelper == null) {
        this._updateHelper = CoroutineHelper.StartCoroutine(TriggerUpdateAfterDelay(delay, shouldPlayParticle), null, false);
      }
    }
    /// <summary>
    /// Waits delay seconds, which is 0 when called from UpdateWithMatch, before running the update
    /// as a coroutine.
    /// </summary>
    private IEnumerator TriggerUpdateAfterDelay(float delay, bool shouldPlayParticle) {
      yield return new WaitForSeconds(delay);
      TriggerUpdate(shouldPlayParticle);
    }
    /// <summary>
    /// Clearing _updateHelper last lets the next decrement schedule a fresh update.
    /// </summary>
    private void TriggerUpdate(bool shouldPlayParticle) {
      if(shouldPlayParticle) {
        this.PlayRemovalParticles(this.gameObject);
      }
      Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_board_obstacle_honey_collect.wav", 10, 1.0f);
      this._updateHelper = null;
    }
  }
}
