/*
 * Marks a slot as a drop target that carries no message data and is never removed by its own
 * rules. It loads the "drop_target" prefab onto a pooled holder. It lets matches, swaps,
 * reshuffles and most targeting pass through, refusing only destroyer swaps, destroyer tiles and
 * falls by tiles with a falling obstacle property. Hide and FadeIn toggle the prefab's renderer,
 * and FadeIn also arms Update to grow the holder's scale over one second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using Belsavel.Core.Utils;

namespace Belsavel.Game
{
	public class TileSlotPropertyDropTarget: TileSlotProperty
	{
    /// <summary>
    /// Looks up the renderer in the loaded prefab on first use and caches it; it stays null until
    /// the prefab callback has run.
    /// </summary>
    private MeshRenderer _MeshRenderer {
      get {
        if(this._meshRenderer == null && this._prefabGameObject != null) {
          this._meshRenderer = this._prefabGameObject.GetComponentInChildren<MeshRenderer>();
        }
        return this._meshRenderer;
      }
    }
    /// <summary>
    /// Set by FadeIn and cleared by Update once _fadeInTime reaches one second.
    /// </summary>
    private bool _fadeIn;
    private float _fadeInTime;
    
    private MeshRenderer _meshRenderer;

    public override List<TileSlotPropertyType> BlockedTileSlotPropertyTypes {
      get {
        return null;
      }
    }
    
    public override TileSlotPropertyType PropertyType {
      get {
        return TileSlotPropertyType.DropTarget;
      }
    }
    
    /// <summary>
    /// There is no message to read, and MessageCopy likewise returns null.
    /// </summary>
    public override void SetupWithMessage (ProtobufMessage msg)
    {
    }
    
    public override void CreateGameObject() {
      this.gameObject = GameObjectUtil.GetGameObjectWithName("Drop Target");
      PrefabLoader.InstantiateOnObject(this.gameObject, "drop_target",
                                       delegate(GameObject loadedObject) {
                                         this._prefabGameObject = loadedObject;
                                       });
    }
    
    public override ProtobufMessage MessageCopy() {
      return null;
    }
    
    public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match) {
      return false;
    }
    
    /// <summary>
    /// The match rules never remove a drop target.
    /// </summary>
    public override bool ShouldBeRemoved ()
    {
      return false;
    }
    
    /// <summary>
    /// Releases the prefab, returns the holder to the pool and clears gameObject. No score is
    /// reported, and a second call returns at once.
    /// </summary>
    public override void DestroyGameObject (bool isRecipe, bool shouldScores)
    {
      if(this.gameObject == null) {
        return;
      }

      PrefabLoader.DestroyObject(this._prefabGameObject, "drop_target", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
      GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
      this.gameObject = null;
    }
    
    public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot)
    {
      return true;
    }
    
    public override bool TileAffectedByAdjacentMatch ()
    {
      return true;
    }

    /// <summary>
    /// Only the destroyer swap type is refused; any other swap type affects the slot.
    /// </summary>
    public override bool TileAffectedBySpecialSwapType (SpecialSwapType swapType)
    {
      if(swapType == SpecialSwapType.TypeDestroyer) {
        return false;
      }
      return true;
    }
    
    public override bool TileAffectedBySpecialTileType (SpecialTileType specialTileType)
    {
      if(specialTileType == SpecialTileType.TypeDestroyer) {
        return false;
      }
      return true;
    }
    
    public override bool TileCanBeUpdatedWithMatch (TileSlot slot, MatchedTiles match)
    {
      return true;
    }
    
    /// <summary>
    /// Refuses falling only for tiles that report a falling obstacle property.
    /// </summary>
    public override bool TileCanFall (Tile tile)
    {
      if(tile.HasFallingObstaclePropertyType()) {
        return false;
      }
      return true;
    }
    
    public override bool TilesCanBeSwapped (Tile tile, Tile otherTile)
    {
      return true;
    }
    
    public override bool CanMatch ()
    {
      return true;
    }
    
    public override bool TileReshufflable ()
    {
      return true;
    }
    
    public override void PlayRemovalParticles (GameObject parent)
    {
    }
    
    public override bool CanBeTargetedByBoss ()
    {
      return true;
    }
    
    public override bool TileTriggeredByEndGameBonus() {
      return true;
    }
    
    public override bool CanBeTargetedByPinata ()
    {
      return true;
    }
    
    public override bool CanBeTargetedBySplitter ()
    {
      return true;
    }

    public override bool CanBeTargetedBySpreadable ()
    {
      return true;
    }

    public override bool PrioritizedForFirework() {
      return false;
    }
    public override Tile.TileType TypeForQuestCounts() {
      return Tile.TileType.TileTypeNone;
    }
    public override bool FulfillsPlateType(int plateType) {
      return false;
    }
    /// <summary>
    /// Does nothing if the prefab, and so its renderer, is not loaded yet.
    /// </summary>
    public void Hide() {
      if(this._MeshRenderer == null) {
        return;
      }
      this._MeshRenderer.enabled = false;
    }

    /// <summary>
    /// Unlike Hide, this reads the renderer without a null check, so it needs the prefab loaded.
    /// Resetting _fadeInTime restarts the growth from zero even while a fade is running.
    /// </summary>
    public void FadeIn() {
      this._MeshRenderer.enabled = true;
      this._fadeIn = true;
      this._fadeInTime = 0;
    }

    /// <summary>
    /// Grows the holder's x and y scale with the accumulated Time.deltaTime, capped at 1. After
    /// 0.25 s the scale is 0.25; the first frame at or past 1 s sets the scale to 1 and ends the
    /// fade.
    /// </summary>
    private void Update() {
      if(!this._fadeIn) {
        return;
      }
      if(this._MeshRenderer == null) {
        return;
      }

      this._fadeInTime += Time.deltaTime;
      float scale = Math.Min(this._fadeInTime, 1);
      this.gameObject.transform.localScale = new Vector3(scale, scale, 1);
      if(this._fadeInTime >= 1) {
        this._fadeIn = false;
        this._fadeInTime = 0;
      }
    }
	}
}
