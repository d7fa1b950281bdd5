/*
 * Spawnable entity exposing its visibility bounds, reset and despawn checks, and despawn and
 * destroy calls.
 */
using UnityEngine;

namespace Belsavel.CellBoard.NPCs {

    public interface ISpawnable {

        Bounds VisibilityBounds { get; }

        bool ShouldReset();
        bool CanDespawn();
        void Despawn();
        void Destroy();
    }
}
