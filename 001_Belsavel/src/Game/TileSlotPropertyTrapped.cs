/*
 * A slot property that traps a tile under a layer count, which matches wear down until the
 * property is removed at zero. SetupWithMessage builds the state. CreateGameObject loads the
 * prefab asynchronously, and its callback applies the material for the current count.
 * DecrementCount lowers the count at once but defers the visual, particle and sound work to a
 * coroutine. DestroyGameObject releases the objects and stops any pending coroutine. While
 * trapped, the tile cannot fall, swap or be reshuffled.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
	public class TileSlotPropertyTrapped : TileSlotProperty
	{
		/// <summary>
		/// Built from the incoming message in SetupWithMessage; its count is the remaining layer
		/// count read by every other method.
		/// </summary>
		public TileSlotPropertyTrappedMessage message = null;

		/// <summary>
		/// Non-null while a delayed update is pending, which keeps DecrementCount from scheduling a
		/// second one.
		/// </summary>
		CoroutineHelper _updateHelper = null;

		MeshRenderer _renderer = null;
		/// <summary>
		/// Stays null until the prefab has loaded; the first successful lookup caches the renderer
		/// and puts it on the "Trapped" sorting layer.
		/// </summary>
		MeshRenderer Renderer {
			get {
				if(_renderer == null && _prefabGameObject != null) {
					_renderer = _prefabGameObject.GetComponentInChildren<MeshRenderer>();

					if(_renderer != null) {
						_renderer.sortingLayerName = "Trapped";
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
				return TileSlotPropertyType.Trapped;
			}
		}

		// --------------------------------------------------------------------------------

		public override void SetupWithMessage(ProtobufMessage msg) {
			message = new TileSlotPropertyTrappedMessage((TileSlotPropertyTrappedMessage)msg);
		}

		public override void CreateGameObject() {
			this.gameObject = GameObjectUtil.GetGameObjectWithName("Trapped");

			// The prefab arrives later, so the material can only be applied in this callback once
			// _prefabGameObject is set.
			PrefabLoader.InstantiateOnObject(this.gameObject, "trapped", (loadedObject) => {
				_prefabGameObject = loadedObject;

				UpdateMaterialForCount();
			});
		}

		public override ProtobufMessage MessageCopy() {
			return new TileSlotPropertyTrappedMessage(this.message);
		}

		/// <summary>
		/// Example: at PROPERTY_COUNT_2 a tile remover sets count to 1 and the decrement makes it
		/// 0. No damage score is given, since count is no longer above 0. Only the sound plays,
		/// because both flags are false, and ShouldBeRemoved then returns true.
		/// </summary>
		public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match) {
			// A property already at zero is not damaged again, and false tells the caller nothing
			// changed.
			if(this.message.count == 0) {
				return false;
			}

			bool shouldUpdateMaterial = true;
			bool shouldPlayParticle = true;

			if(match.activatingSpecial != null && match.activatingSpecial.bonusType == BonusType.BonusTypeTileRemover) {
				message.count = 1;

				shouldPlayParticle = false;
				shouldUpdateMaterial = false;
			}

			DecrementCount(slot, 0.0f, shouldUpdateMaterial, shouldPlayParticle);

			return true;
		}

		public override bool ShouldBeRemoved() {
			return this.message.count == 0;
		}

		public override void DestroyGameObject(bool isRecipe, bool shouldScore) {
			if(this.gameObject == null) {
				return;
			}

			PrefabLoader.DestroyObject(_prefabGameObject, "trapped", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);

			GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);

			if(shouldScore) {
				ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
			}

			// Stopping the pending coroutine keeps TriggerUpdate from running against objects that
			// were just released.
			if(_updateHelper != null) {
				_updateHelper.Stop();
			}

			this.gameObject = null;
		}

		// --------------------------------------------------------------------------------

		public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot) {
			return false;
		}

		public override bool TileAffectedByAdjacentMatch() {
			return false;
		}

		public override bool TileAffectedBySpecialSwapType(SpecialSwapType swapType) {
			return true;
		}

		public override bool TileAffectedBySpecialTileType(SpecialTileType specialTileType) {
			return true;
		}

		/// <summary>
		/// Only a tile remover special may update this property through a match.
		/// </summary>
		public override bool TileCanBeUpdatedWithMatch(TileSlot slot, MatchedTiles match) {
			return match.activatingSpecial != null && match.activatingSpecial.bonusType == BonusType.BonusTypeTileRemover;
		}

		public override bool TileCanFall(Tile tile) {
			return false;
		}

		public override bool TilesCanBeSwapped(Tile tile, Tile otherTile) {
			return false;
		}

		public override bool CanMatch() {
			return true;
		}

		public override bool TileReshufflable() {
			return false;
		}

		/// <summary>
		/// Called from TriggerUpdate after the decrement, so the count here is the value left after
		/// the hit; for any other count the asset name stays null.
		/// </summary>
		public override void PlayRemovalParticles(GameObject parent) {
			string asset = null;

			switch(message.count) {
				case TileSlotPropertyTrappedMessageExtensions.PROPERTY_COUNT_0:
					asset = AssetRegistry.Instance.GetAssetName("BAG_CLEAR");
					break;
				case TileSlotPropertyTrappedMessageExtensions.PROPERTY_COUNT_1:
					asset = AssetRegistry.Instance.GetAssetName("BAG_CLEAR_FROST");
					break;
			}

			PrefabLoader.InstantiateOnObject(parent, asset);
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
			return Tile.TileType.TileTypeNone;
		}

		public override bool FulfillsPlateType(int plateType) {
			return false;
		}

		// --------------------------------------------------------------------------------

		public void IncrementCount() {
			// Counts above PROPERTY_COUNT_2 wrap back to PROPERTY_COUNT_1, so an increment from
			// PROPERTY_COUNT_2 lands on PROPERTY_COUNT_1.
			message.count++;

			if(message.count > TileSlotPropertyTrappedMessageExtensions.PROPERTY_COUNT_2) {
				message.count = TileSlotPropertyTrappedMessageExtensions.PROPERTY_COUNT_1;
			}

			UpdateMaterialForCount();
		}

		public void DecrementCount(TileSlot slot, float delay, bool shouldUpdateMaterial = true, bool shouldPlayParticle = true) {
			// The damage score is triggered only when the count is still above zero after the
			// decrement; the final hit scores through DestroyGameObject instead.
			message.count--;

			if(message.count > 0) {
				ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyDamage);
			}

			// If an update is already pending, this call changes the count but its flags and delay
			// are ignored. The pending update reads the latest count when it runs.
			if(_updateHelper == null) {
				_updateHelper = CoroutineHelper.StartCoroutine(this.TriggerUpdateAfterDelay(delay, shouldUpdateMaterial, shouldPlayParticle));
			}
		}

		IEnumerator TriggerUpdateAfterDelay(float delay, bool shouldUpdateMaterial, bool shouldPlayParticle) {
			yield return new WaitForSeconds(delay);

			this.TriggerUpdate(shouldUpdateMaterial, shouldPlayParticle);
		}

		void TriggerUpdate(bool shouldUpdateMaterial, bool shouldPlayParticle) {
			if(shouldUpdateMaterial) {
				UpdateMaterialForCount();
			}

			if(shouldPlayParticle) {
				this.PlayRemovalParticles(this.gameObject);
			}

			AudioController.Instance.PlaySFXNoOverlap("sfx_board_obstacle_goop.wav");

			// Clearing the helper lets the next decrement schedule a fresh update.
			_updateHelper = null;
		}

		public void UpdateMaterialForCount() {
			// Returns early until the prefab has loaded; the CreateGameObject callback calls this
			// again afterwards.
			if(this.Renderer == null) {
				return;
			}

			// Counts other than PROPERTY_COUNT_1 and PROPERTY_COUNT_2 leave the current material
			// in place.
			switch(message.count) {
				case TileSlotPropertyTrappedMessageExtensions.PROPERTY_COUNT_1:
					MaterialLoader.LoadMaterialOnObjectWithRenderer(this.gameObject, "trapped1_material", this.Renderer);
					break;
				case TileSlotPropertyTrappedMessageExtensions.PROPERTY_COUNT_2:
					MaterialLoader.LoadMaterialOnObjectWithRenderer(this.gameObject, "trapped2_material", this.Renderer);
					break;
			}
		}
	}
}
