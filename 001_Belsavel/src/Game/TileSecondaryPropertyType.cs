namespace Belsavel.Game {
	/// <summary>
	/// None is the default value.
	/// </summary>
	public enum TileSecondaryPropertyType {
		None,
		Butterfly
	} // end TileSecondaryPropertyType
} // end namespace Belsavel.Game
