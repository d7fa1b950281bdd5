namespace Belsavel.CellBoard {
	/// <summary>
	/// Interface for listening to events originating in WallManager.
	/// </summary>
	public interface IWallListener {

		/// <summary>
		/// Both the old and the new block are passed, so listeners can move their references
		/// across.
		/// </summary>
		void WallTileSwitched(WallBlock oldBlock, WallBlock newBlock);

		/// <summary>
		/// Wall decoration add and remove notices arrive as separate calls.
		/// </summary>
		void WallDecoAdded(IEditableGridItem deco);

		void WallDecoRemoved(IEditableGridItem deco);
	}
} // end namespace Belsavel.CellBoard
