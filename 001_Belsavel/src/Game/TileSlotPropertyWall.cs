/*
 * A slot property for a wall on either the right or the top edge of a slot, holding a hit count
 * unless it is marked permanent. A match damages it only when it reaches across that edge. With a
 * special, damage comes when the slot's row or column is among those the special affects. Swaps
 * across the wall are refused. CreateGameObject loads the prefab asynchronously, and the callback
 * applies the material and the mesh for the current side and count. DecrementCount lowers the
 * count at once and defers the fragments, mesh change and sound to a coroutine.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
	public class TileSlotPropertyWall : TileSlotProperty
	{
		/// <summary>
		/// Built from the incoming message in SetupWithMessage; its permanent flag freezes the
		/// count, and its property type tells the right side from the top side.
		/// </summary>
		public TileSlotPropertyWallMessage message = null;

		/// <summary>
		/// Non-null while a delayed break is pending, which keeps DecrementCount from scheduling a
		/// second one.
		/// </summary>
		CoroutineHelper _updateHelper = null;

		MeshFilter _meshFilter = null;
		List<string> _meshNames = null;

		/// <summary>
		/// Built lazily on first use. UpdateMeshForCount takes indices 0–2 for a right wall and 3–5
		/// for a top wall, ordered by rising count, so an override must keep six entries in this
		/// order.
		/// </summary>
		public virtual List<string> MeshNames {
			get {
				if(_meshNames == null) {
					_meshNames = new List<string> {
						"wall_right_0_quad_geo",
						"wall_right_1_quad_geo",
						"wall_right_2_quad_geo",

						"wall_top_0_quad_geo",
						"wall_top_1_quad_geo",
						"wall_top_2_quad_geo",
					};
				}

				return _meshNames;
			}
		}

		MeshRenderer _renderer = null;
		/// <summary>
		/// Stays null until the prefab has loaded; the first successful lookup caches the renderer
		/// and puts it on the "Wall" sorting layer.
		/// </summary>
		MeshRenderer Renderer {
			get {
				if(_renderer == null && _prefabGameObject != null) {
					_renderer = _prefabGameObject.GetComponentInChildren<MeshRenderer>();

					if(_renderer != null) {
						_renderer.sortingLayerName = "Wall";
					}
				}

				return _renderer;
			}
		}

		public override List<TileSlotPropertyType> BlockedTileSlotPropertyTypes {
			get {
				return null;
			}
		}

		public override TileSlotPropertyType PropertyType { 
			get { 
				// Unlike a fixed property type, this depends on the message, either WallRight or
				// WallTop.
				return message.GetPropertyType();
			}
		}

		// --------------------------------------------------------------------------------

		public override void SetupWithMessage(ProtobufMessage msg) {
			message = new TileSlotPropertyWallMessage((TileSlotPropertyWallMessage)msg);
		}

		public override void CreateGameObject() {
			this.gameObject = GameObjectUtil.GetGameObjectWithName("Wall");

			// The mesh filter, material and mesh can only be set once the prefab exists, so all
			// three are handled in this callback.
			PrefabLoader.InstantiateOnObject(this.gameObject, "wall", (loadedObject) => {
				_prefabGameObject = loadedObject;

				_meshFilter = _prefabGameObject.GetComponentInChildren<MeshFilter>();

				MaterialLoader.LoadMaterialOnObjectWithRenderer(this.gameObject, MaterialName(), this.Renderer);

				UpdateMeshForCount();
			});
		}

		public override ProtobufMessage MessageCopy() {
			return new TileSlotPropertyWallMessage(this.message);
		}

		public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match) {
			// Permanent walls and walls already at zero ignore matches and report no change.
			if(message.permanent == true) {
				return false;
			}

			if(message.count == 0) {
				return false;
			}

			// Without a special, a matched slot must lie right across the wall. Example: a
			// WallRight at (3,5) is hit by a match containing (4,5) but not by one containing only
			// (2,5). A WallTop at (3,5) is hit by a match containing (3,4).
			if(match.activatingSpecial == null) {
				bool containsAdjacentMatch = false;

				foreach(TileSlot matchSlot in match.TileSlots) {
					if(matchSlot == slot) {
						continue;
					}

					if(message.GetPropertyType() == TileSlotPropertyType.WallRight && matchSlot.X == slot.X + 1 && matchSlot.Y == slot.Y) {
						containsAdjacentMatch = true;
						break;
					} else if(message.GetPropertyType() == TileSlotPropertyType.WallTop && matchSlot.Y == slot.Y - 1 && matchSlot.X == slot.X) {
						containsAdjacentMatch = true;
						break;
					}
				}

				if(containsAdjacentMatch == false) {
					return false;
				}
			} else {
				// With a special, a right wall is hit when its row is among the affected rows, and
				// a top wall when its column is among the affected columns.
				if(message.GetPropertyType() == TileSlotPropertyType.WallRight && !match.activatingSpecial.affectedRows.Contains(slot.Y)) {
					return false;
				} else if(message.GetPropertyType() == TileSlotPropertyType.WallTop && !match.activatingSpecial.affectedColumns.Contains(slot.X)) {
					return false;
				}
			}

			DecrementCount(0.0f);

			return true;
		}

		public override bool ShouldBeRemoved() {
			// A permanent wall is never removed, whatever its count.
			if(message.permanent == true) {
				return false;
			}

			return this.message.count == 0;
		}

		public override void DestroyGameObject(bool isRecipe, bool shouldScore) {
			if(this.gameObject == null) {
				return;
			}

			PrefabLoader.DestroyObject(_prefabGameObject, "wall", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
			GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);

			if(shouldScore) {
				ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
			}

			if(_updateHelper != null) {
				_updateHelper.Stop();
			}

			this.gameObject = null;
		}

		// --------------------------------------------------------------------------------

		public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot) {
			return true;
		}

		public override bool TileAffectedByAdjacentMatch() {
			return true;
		}

		/// <summary>
		/// Destroyer swaps and destroyer tiles leave the wall untouched; every other type affects
		/// it.
		/// </summary>
		public override bool TileAffectedBySpecialSwapType(SpecialSwapType swapType) {
			if(swapType == SpecialSwapType.TypeDestroyer) {
				return false;
			}

			return true;
		}

		public override bool TileAffectedBySpecialTileType(SpecialTileType specialTileType) {
			if(specialTileType == SpecialTileType.TypeDestroyer) {
				return false;
			}

			return true;
		}

		public override bool TileCanBeUpdatedWithMatch(TileSlot slot, MatchedTiles match) {
			return true;
		}

		public override bool TileCanFall(Tile tile) {
			return true;
		}

		/// <summary>
		/// For WallRight, a swap within one row is allowed only when tile's x is greater than
		/// otherTile's; for WallTop, a swap within one column is allowed only when tile's y is less
		/// than otherTile's. Example: WallRight, tile at (2,4) and otherTile at (3,4) returns
		/// false. Swaps that change both row and column, and any other property type, follow the
		/// first checks and the final false.
		/// </summary>
		public override bool TilesCanBeSwapped(Tile tile, Tile otherTile) {
			if(message.GetPropertyType() == Belsavel.Game.TileSlotPropertyType.WallRight) {
				if(tile.SlotY != otherTile.SlotY) {
					return true;
				} else if(tile.SlotX > otherTile.SlotX) {
					return true;
				}
			} else if(message.GetPropertyType() == Belsavel.Game.TileSlotPropertyType.WallTop) {
				if(tile.SlotX != otherTile.SlotX) {
					return true;
				} else if(tile.SlotY < otherTile.SlotY) {
					return true;
				} 
			}

			return false;
		}

		public override bool CanMatch() {
			return true;
		}

		public override bool TileReshufflable() {
			return true;
		}

		public override void PlayRemovalParticles(GameObject parent) {
			// Right walls use the vertical fragment prefab and top walls the horizontal one.
			if(message.GetPropertyType() == Belsavel.Game.TileSlotPropertyType.WallRight) {
				PrefabLoader.InstantiateOnObject(parent, "wall_frag_v");
			} else {
				PrefabLoader.InstantiateOnObject(parent, "wall_frag_h");
			}
		}

		public override bool CanBeTargetedByBoss() {
			return true;
		}

		public override bool TileTriggeredByEndGameBonus() {
			return true;
		}

		public override bool CanBeTargetedByPinata() {
			return true;
		}

		public override bool CanBeTargetedBySplitter() {
			return true;
		}

		public override bool CanBeTargetedBySpreadable() {
			return true;
		}

		public override bool PrioritizedForFirework() {
			return false;
		}

		public override Tile.TileType TypeForQuestCounts() {
			return Tile.TileType.TileTypeQuestWall;
		}

		public override bool FulfillsPlateType(int plateType) {
			return false;
		}

		// --------------------------------------------------------------------------------

		public void IncrementCount() {
			// Permanent walls keep their count. Counts above PROPERTY_COUNT_3 wrap back to
			// PROPERTY_COUNT_1, and the mesh is refreshed immediately instead of after a delay.
			if(message.permanent == true) {
				return;
			}

			message.count++;

			if(message.count > TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_3) {
				message.count = TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_1;
			}

			UpdateMeshForCount();
		}

		void DecrementCount(float delay) {
			if(message.permanent == true) {
				return;
			}

			// The damage score is given when the count was above zero before the decrement, so the
			// final hit also scores here.
			if(message.count > 0) {
				ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyDamage);
			}

			message.count--;

			// If a break is already pending, this call only lowers the count; the pending
			// coroutine shows the latest count when it runs.
			if(_updateHelper == null) {
				_updateHelper = CoroutineHelper.StartCoroutine(this.BreakWallWithDelay(delay));
			}
		}

		IEnumerator BreakWallWithDelay(float delay) {
			yield return new WaitForSeconds(delay);

			if(message.GetPropertyType() == Belsavel.Game.TileSlotPropertyType.WallRight) {
				PrefabLoader.InstantiateOnObject(this.gameObject, "wall_frag_v_1st");
			} else {
				PrefabLoader.InstantiateOnObject(this.gameObject, "wall_frag_h_1st");
			}

			UpdateMeshForCount();

			AudioController.Instance.PlaySFXNoOverlap("sfx_board_obstacle_wall.wav");

			// Clearing the helper lets the next decrement schedule a fresh break.
			_updateHelper = null;
		}
			
		public void UpdateMeshForCount() {
			// Returns early until the prefab has loaded; the CreateGameObject callback calls this
			// again afterwards.
			if(this.Renderer == null) {
				return;
			}
				
			if(message.GetPropertyType() == Belsavel.Game.TileSlotPropertyType.WallRight) {
				// At PROPERTY_COUNT_0 the wall is hidden by disabling the renderer instead of
				// swapping meshes. PROPERTY_COUNT_1 and PROPERTY_COUNT_2 pick the first two meshes
				// for this side, and any other count falls to the third.
				switch(message.count) {
					case TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_0:
						this.Renderer.enabled = false;
						break;
					case TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_1:
						MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, MeshNames[0], _meshFilter);
						break;
					case TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_2:
						MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, MeshNames[1], _meshFilter);
						break;
					default:
						MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, MeshNames[2], _meshFilter);
						break;
				}
			} else {
				switch(message.count) {
					case TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_0:
						this.Renderer.enabled = false;
						break;
					case TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_1:
						MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, MeshNames[3], _meshFilter);
						break;
					case TileSlotPropertyWallMessageExtensions.PROPERTY_COUNT_2:
						MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, MeshNames[4], _meshFilter);
						break;
					default:
						MeshLoader.LoadMeshOnObjectWithMeshFilter(this._prefabGameObject, MeshNames[5], _meshFilter);
						break;
				}
			}
		}

		/// <summary>
		/// The single material name applied in the CreateGameObject callback.
		/// </summary>
		public string MaterialName() {
			return "wall_textures_material";
		}
	}
}
