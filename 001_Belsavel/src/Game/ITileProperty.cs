using System.Collections.Generic;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game {
	public interface ITileProperty {

		// Associated IRecipeIngredient
		IRecipeIngredient RecipeIngredient { get; }

		// View Protocol
		void SetupWithMessage (ProtobufMessage msg);
		/// <summary>
		/// previousPrimaryProperty is the property being replaced, if there is one.
		/// </summary>
		void SetupGameObject (Tile parent, ITileProperty previousPrimaryProperty);
		/// <summary>
		/// Every flag defaults to false. Set them to match the kind of removal.
		/// </summary>
		void DestroyGameObject (bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false);
		/// <summary>
		/// Returns the property's state as a protobuf message.
		/// </summary>
		ProtobufMessage MessageCopy ();

		// Controller Protocol
		bool UpdateWithMatch (Tile t, MatchedTiles match, float delay);
		/// <summary>
		/// Reacts to a match next to the tile, after a delay.
		/// </summary>
		void UpdateWithAdjacentMatch (Tile t, float delay);

		// Override these to indicate to the controller when to allow 
		// interactions with tiles.
		bool CanBeRemoved ();
		bool CanFall ();
		bool CanBeSwapped ();
		/// <summary>
		/// Decides whether this tile can match with the given one.
		/// </summary>
		bool CanMatchWith (Tile t);

		// Override these for querying tile properties/state for special tile
		// behaviors.
		bool AffectedByBoost (BonusType bonusType);
		/// <summary>
		/// These queries decide which effects reach the tile.
		/// </summary>
		bool AffectedBySpecialTileType (SpecialTileType specialTileType);
		bool AffectedBySpecialSwapType (SpecialSwapType swapType);
		bool Reshufflable ();
		/// <summary>
		/// The slot defaults to null when no slot context is available.
		/// </summary>
		bool AffectedByAdjacentMatch (TileSlot slot = null);

		// Override these to protect from interactions when game is paused, scrolling, etc.
		bool PreventsScroll ();
		/// <summary>
		/// Count of layers on the tile.
		/// </summary>
		int NumberOfLayers ();
		/// <summary>
		/// Priority that applies when a spreadable reaches the tile.
		/// </summary>
		int AffectedBySpreadableWithPriority ();
		bool FulfillsRecipeByLayer ();
		/// <summary>
		/// Marks the start and end of a fall. Call them as a pair.
		/// </summary>
		void StartFall();
		void EndFall();

		// Override this to demonstrate what types this property should count towards
		// quest counts.
		List <Tile.TileType> TypesForQuestCounts ();

	} // end ITileProperty
} // end namespace Belsavel.Game
