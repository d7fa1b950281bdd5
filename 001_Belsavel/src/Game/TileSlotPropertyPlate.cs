/*
 * Marks a slot with a plate whose message count chooses the plate's mesh and is matched against
 * requested plate types. CreateGameObject loads the "plate" prefab. Its callback caches the mesh
 * filter, applies the plate material through Renderer and sets the mesh for the current count.
 * Nothing in this class removes the plate, and it takes part in matching, falling, swapping and
 * every targeting effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class TileSlotPropertyPlate: TileSlotProperty
	{
    /// <summary>
    /// Used for its numeric value: PlayRemovalParticles compares message.count with
    /// PlateTypeSilver, which is 1.
    /// </summary>
    public enum PlateType {
      PlateTypeNormal,
      PlateTypeSilver,
      PlateTypeGold,
      PlateTypeHoliday,
    }
    public TileSlotPropertyPlateMessage message;
    #region Private Properties
    MeshFilter _meshFilter;
		List<string> _meshNames;
		#endregion
		#region Public Properties
		/// <summary>
		/// Mesh names in count order, built once. Count 1 picks index 0, so counts 1 to 4 map to a
		/// mesh.
		/// </summary>
		public virtual List<string> MeshNames {
			get {
				if(this._meshNames == null) {
					this._meshNames = new List<string> {
						"plate_normal_quad_geo",
						"plate_silver_quad_geo",
						"plate_gold_quad_geo",
						"plate_xmas_quad_geo",
					};
				}
				return this._meshNames;
			}
		}
    #endregion
    #region private properties
    /// <summary>
    /// Finds the prefab's renderer on first use and puts it on the "Plate" sorting layer; it stays
    /// null until the prefab is loaded.
    /// </summary>
    MeshRenderer Renderer {
      get {
        if(this._renderer == null && this._prefabGameObject != null) {
          this._renderer = this._prefabGameObject.GetComponentInChildren<MeshRenderer>();
          if(this._renderer != null) {
            this._renderer.sortingLayerName = "Plate";
          }
        }
        return this._renderer;
      }
    }
    #endregion
    MeshRenderer _renderer;

    public override List<TileSlotPropertyType> BlockedTileSlotPropertyTypes {
      get {
        return null;
      }
    }
    
    public override TileSlotPropertyType PropertyType {
      get {
        return TileSlotPropertyType.Plate;
      }
    }
    
    public override void SetupWithMessage (ProtobufMessage msg)
    {
      this.message = new TileSlotPropertyPlateMessage((TileSlotPropertyPlateMessage)msg);
    }
    
    /// <summary>
    /// The callback reads message.count, so SetupWithMessage must already have run.
    /// UpdateMeshForCount swaps meshes on the mesh filter cached here.
    /// </summary>
    public override void CreateGameObject() {
      this.gameObject = GameObjectUtil.GetGameObjectWithName("Plate");
      PrefabLoader.InstantiateOnObject(this.gameObject, "plate",
                                       delegate(GameObject loadedObject) {
                                         this._prefabGameObject = loadedObject;
                                         this._meshFilter = this._prefabGameObject.GetComponentInChildren<MeshFilter>();
                                         MaterialLoader.LoadMaterialOnObjectWithRenderer(this.gameObject, MaterialName(), this.Renderer);
                                         this.UpdateMeshForCount();
                                       });
    }
    
    public override ProtobufMessage MessageCopy () {
      return new TileSlotPropertyPlateMessage(this.message);
    }    
    /// <summary>
    /// Matches never change the plate, and ShouldBeRemoved returns false, so nothing in this class
    /// removes it.
    /// </summary>
    public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match) {
      return false;
    }
    
    public override bool ShouldBeRemoved ()
    {
      return false;
    }
    
    /// <summary>
    /// Releases the prefab, returns the holder to the pool, optionally reports a removal score and
    /// clears gameObject; a second call returns at once.
    /// </summary>
    public override void DestroyGameObject (bool isRecipe, bool shouldScore)
    {
      if(this.gameObject == null) {
        return;
      }
      PrefabLoader.DestroyObject(this._prefabGameObject, "plate", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
      GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
      if(shouldScore) {
        ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
      }
      this.gameObject = null;
    }
    
    public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot) {
      return true;
    }
    
    public override bool TileAffectedByAdjacentMatch ()
    {
      return true;
    }

    public override bool TileAffectedBySpecialSwapType (SpecialSwapType swapType)
    {
      return true;
    }
    
    public override bool TileAffectedBySpecialTileType (SpecialTileType specialTileType)
    {
      return true;
    }

    public override bool TileCanBeUpdatedWithMatch (TileSlot slot, MatchedTiles match)
    {
      return true;
    }
    
    public override bool TileCanFall (Tile tile)
    {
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
    
    /// <summary>
    /// Picks the effect from count and spawns it on parent: 0 gives BAG_CLEAR, and 1, the value of
    /// PlateTypeSilver, gives BAG_CLEAR_FROST.
    /// </summary>
    public override void PlayRemovalParticles (GameObject parent)
    {
      string plateBreakObjectPath = null;
      switch(this.message.count) {
      case 0:
        plateBreakObjectPath = AssetRegistry.Instance.GetAssetName("BAG_CLEAR");
        break;
      case (int)PlateType.PlateTypeSilver:
        plateBreakObjectPath = AssetRegistry.Instance.GetAssetName("BAG_CLEAR_FROST");
        break;
      }
      PrefabLoader.InstantiateOnObject(parent, plateBreakObjectPath, null);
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
      return true;
    }
    public override Tile.TileType TypeForQuestCounts() {
      return Tile.TileType.TileTypeNone;
    }
    /// <summary>
    /// Compares the requested type with the count directly: plateType 2 matches a plate whose count
    /// is 2.
    /// </summary>
    public override bool FulfillsPlateType(int plateType) {
      return this.message.count == plateType;
    }

    private IEnumerator TriggerUpdateAfterDelay(float delay, bool shouldUpdateMaterial, bool shouldPlayParticle) {
      yield return new WaitForSeconds(delay);
      TriggerUpdate(shouldUpdateMaterial, shouldPlayParticle);
    }
    /// <summary>
    /// Refreshes the mesh and the effect when asked, then plays the plate sound.
    /// </summary>
    private void TriggerUpdate(bool shouldUpdateMaterial, bool shouldPlayParticle) {
      if(shouldUpdateMaterial) {
        this.UpdateMeshForCount();
      }
      if(shouldPlayParticle) {
        this.PlayRemovalParticles(gameObject);
      }
      Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_board_obstacle_goop.wav", 10, 1.0f);
    }
    /// <summary>
    /// Returns early until the prefab's renderer is found. Count 0 keeps the current mesh, while
    /// count 3 loads MeshNames[2], "plate_gold_quad_geo".
    /// </summary>
    public void UpdateMeshForCount() {
      if(this.Renderer == null) {
        return;
      }
      if(this.message.count > 0) {
        MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, this.MeshNames[this.message.count-1], this._meshFilter);
      }
    }
    public string MaterialName() {
      return "plate_textures_material";
    }
    
  }
}
