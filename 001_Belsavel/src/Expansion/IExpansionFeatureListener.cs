namespace Belsavel.Expansion {
    /// <summary>
    /// Interface exposing functions for building up or tearing down the expansion logic
    /// </summary>
    public interface IExpansionFeatureListener {

        /// <summary>
        /// Returns false when the expansion did not start.
        /// </summary>
        bool StartUserExpansion(int expansionId);

        /// <summary>
        /// Finishing an expansion also takes the id of a ground tile.
        /// </summary>
        void FinishUserExpansion(int expansionId, int groundTileId);

    }

}
