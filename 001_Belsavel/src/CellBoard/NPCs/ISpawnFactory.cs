using UnityEngine;

namespace Belsavel.CellBoard.NPCs {
    /// <summary>
    /// The object itself handles creation and destruction of an instantiated ISpawnable class.
    /// </summary>
    /// <typeparam name="T">Class to be managed where T: ISpawnable.</typeparam>
    public interface ISpawnFactory<T> where T : ISpawnable {

        // Create the ISpawnable object.
        // Since we need to try loading assets before instantiating, creation is not synchronous.
        void Spawn(Vector3 position, ISpawnHandler<T> handler);

        // Destroy the ISpawnable object.
        void Despawn(T entity);
    }
}
