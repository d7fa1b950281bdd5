namespace Belsavel.CellBoard {
	/// <summary>
	/// Interface for listening to events from GroundManager
	/// </summary>
	public interface IGroundListener {

		/// <summary>
		/// Called after a ground block has been put into storage.
		/// </summary>
		void StoredGroundBlock(GroundBlock block);

		/// <summary>
		/// Called when the tile of a ground block has been switched.
		/// </summary>
		void GroundTileSwitched(GroundBlock block);
	}
}
