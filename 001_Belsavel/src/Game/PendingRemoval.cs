using Belsavel.Core.Protobuf;

namespace Belsavel.Game {
	
	/// <summary>
	///     An object to store some information about a tile that needs to be added
	///     to our removal list. We need to add the index of the tile in the
	///     TileSlot list to maintain the correct ordering.
	/// </summary>
	public struct PendingRemoval {

		// Reference to the tile slot.
		public TileSlot slot;
		// Reference to the underlying recipe ingredient if the removed tile
		// is also a recipe tile. This one's tricky because we have both
		// Tile and RecipeIngredient... now it looks like we have to keep
		// track of everything.
		public IRecipeIngredient recipeIngredient;
		// The match object the tile is associated with.
		public MatchedTiles	match;	
		// Index in TileSlot list to maintain ordering of removed spell components.
		public int index;
		// Flag to denote if the removed tile was emitted from a vortex or not.
		// There is special behaviors for those tiles.
		public bool emittedFromVortex;
	}
}
