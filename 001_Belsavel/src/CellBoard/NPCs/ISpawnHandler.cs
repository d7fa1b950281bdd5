namespace Belsavel.CellBoard.NPCs {

    /// <summary>
    /// An observer for entity spawning.
    /// </summary>
    /// <typeparam name="T">Class to be managed where T: ISpawnable.</typeparam>
    public interface ISpawnHandler<T> where T : ISpawnable {

        // Called when the observed entity was spawned.
        void OnSpawned(T entity);

        // Can this handler observer act on the object?
        bool ShouldReset(T entity);
    }
}
