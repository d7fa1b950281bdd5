namespace Belsavel.Game {

	public interface ITileSecondaryProperty : ITileProperty {

		/// <summary>
		/// Type of the secondary property.
		/// </summary>
		TileSecondaryPropertyType PropertyType();

	} // end ITileSecondaryProperty
} // end namespace Belsavel.Game
