/*
 * Slot-level butterfly marker. It carries no message, restricts nothing and reports itself ready
 * for removal whenever asked. It takes a named object from GameObjectUtil when created and returns
 * it to the pool when destroyed. Every tile rule query answers true, and it counts toward no quest
 * or plate. Its delayed update path runs through two methods with empty bodies.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TileSlotPropertyButterfly : TileSlotProperty
    {
        public override List<TileSlotPropertyType> BlockedTileSlotPropertyTypes
        {
            get
            {
                // Null rather than an empty list: the butterfly blocks no other slot property
                // type.
                return null;
            }
        }

        public override TileSlotPropertyType PropertyType 
        { 
            get { return TileSlotPropertyType.Butterfly; } 
        }

        public override void SetupWithMessage(ProtobufMessage msg) {}

        public override void CreateGameObject()
        {
            // Takes an object named "Butterfly" from GameObjectUtil; no prefab is loaded.
            gameObject = GameObjectUtil.GetGameObjectWithName("Butterfly");
        }

        public override ProtobufMessage MessageCopy()
        {
            return null;
        }

        public override bool UpdateWithMatch(TileSlot slot, MatchedTiles match)
        {
            return true;
        }

        public override bool ShouldBeRemoved()
        {
            // Always true, so the property goes at the first removal check.
            return true;
        }

        public override void DestroyGameObject(bool isRecipe, bool shouldScore)
        {    
            // Returns early when already destroyed. The reference is cleared after pooling, so a
            // second call exits here.
            if (gameObject == null)
            {
                return;
            }
            GameObjectUtil.DestroyOrAddToObjectPool(gameObject);
            gameObject = null;
        }

        public override bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot) { return true; }
        public override bool TileAffectedByAdjacentMatch() { return true; }
        public override bool TileAffectedBySpecialSwapType(SpecialSwapType swapType) { return true; }
        public override bool TileAffectedBySpecialTileType(SpecialTileType specialTileType) { return true; }
        public override bool TileCanBeUpdatedWithMatch(TileSlot slot, MatchedTiles match) { return true; }
        public override bool TileCanFall(Tile tile) { return true; }
        public override bool TilesCanBeSwapped(Tile tile, Tile otherTile) { return true; }
        public override bool CanMatch() { return true; }
        public override bool TileReshufflable() { return true; }

        public override void PlayRemovalParticles(GameObject parent) { }

        public override bool CanBeTargetedByBoss() { return true; }
        public override bool TileTriggeredByEndGameBonus() { return true; }
        public override bool CanBeTargetedByPinata() { return true; }
        public override bool CanBeTargetedBySplitter() { return true; }
        public override bool CanBeTargetedBySpreadable() { return true; }
        public override bool PrioritizedForFirework() { return true; }

        /// <summary>
        /// Matches no quest tile type and no plate type.
        /// </summary>
        public override Tile.TileType TypeForQuestCounts() { return Tile.TileType.TileTypeNone; }
        public override bool FulfillsPlateType(int plateType) { return false; }

        /// <summary>
        /// A Unity coroutine, so it has to be started through a MonoBehaviour. It waits the given
        /// seconds, then calls TriggerUpdate with the same flags.
        /// </summary>
        IEnumerator<WaitForSeconds> TriggerUpdateAfterDelay(float delay, bool shouldUpdateMaterial, bool shouldPlayParticle)
        {
            yield return new WaitForSeconds(delay);
            TriggerUpdate(shouldUpdateMaterial, shouldPlayParticle);
        }

        void TriggerUpdate(bool shouldUpdateMaterial, bool shouldPlayParticle)
        {
            // The material flag runs UpdateMaterialForCount, and the particle flag runs
            // PlayRemovalParticles on this slot's object. Both have empty bodies in this class.
            if (shouldUpdateMaterial)
            {
                UpdateMaterialForCount();
            }
            if (shouldPlayParticle)
            {
                PlayRemovalParticles(gameObject);
            }
        }

        public void UpdateMaterialForCount()
        {
        }

    }
}
