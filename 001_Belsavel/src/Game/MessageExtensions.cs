/*
 * Adds protobuf-message helpers for tiles, tile slots, tutorials and world-map vignettes. Most
 * helpers cast a raw int field to the matching game enum. SetProperty and Action map between a
 * type code and whichever message field holds that kind's payload. AppTileSlotMessageList gives a
 * slot list element-wise equality and an order-sensitive hash, so two lists with the same messages
 * compare as equal values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Puzzle;
using Belsavel.Game;

namespace Belsavel.Game
{
	public static class TilePrimaryPropertyMessageExtensions
	{
		/// <summary>
		/// Writes the type code first, then stores the payload in the field for that kind. The "as"
		/// casts leave the field null when otherMessage is of another message class. Kinds not
		/// listed in the switch leave every payload field untouched.
		/// </summary>
		public static void SetProperty(this TilePrimaryPropertyMessage message, TilePrimaryPropertyType propertyType, Core.Protobuf.ProtobufMessage otherMessage)
		{
			message.type = (int) propertyType;
			switch ((TilePrimaryPropertyType) message.type)
			{
				case TilePrimaryPropertyType.Colored:
					message.colored = otherMessage as TilePrimaryPropertyColoredMessage;
					break;
				case TilePrimaryPropertyType.Special:
					message.special = otherMessage as TilePrimaryPropertySpecialMessage;
					break;
				case TilePrimaryPropertyType.Breakable:
				case TilePrimaryPropertyType.BreakableMiningRecipe:
				case TilePrimaryPropertyType.BreakableSpillable:
				case TilePrimaryPropertyType.BreakableMining:
				case TilePrimaryPropertyType.Gopher:
				case TilePrimaryPropertyType.SuperBreakableMining:
				case TilePrimaryPropertyType.SuperBreakable:
				case TilePrimaryPropertyType.BreakableOrangutan:
				case TilePrimaryPropertyType.SuperBreakableMiningRecipe:
					// All breakable variants, including the gopher and orangutan kinds, share the
					// single breakable payload field.
					message.breakable = otherMessage as TilePrimaryPropertyBreakableMessage;
					break;
				case TilePrimaryPropertyType.Alarm:
					message.alarm = otherMessage as TilePrimaryPropertyAlarmMessage;
					break;
				case TilePrimaryPropertyType.Vortex:
					message.vortex = otherMessage as TilePrimaryPropertyVortexMessage;
					break;
				case TilePrimaryPropertyType.Morph:
					message.morph = otherMessage as TilePrimaryPropertyMorphMessage;
					break;
			}
		}

	}

	public static class TilePrimaryPropertyVortexMessageExtensions
	{
		public static bool MatchesRecipe(this TilePrimaryPropertyVortexMessage message, Recipe.RecipeType recipeType)
		{
			// Honey recipes are matched by the vortex's slot property type, not by its colour.
			if (recipeType == Recipe.RecipeType.RecipeTypeTileSlotHoney)
			{
				if (message.tileSlotPropertyType == 7) // HONEY
				{
					return true;
				}
			}
			else if (recipeType > 0 && recipeType <= Recipe.RecipeType.RecipeTypeNormalTileMax)
			{
				// Normal recipe types from 1 up to RecipeTypeNormalTileMax match by number: recipe
				// type 3 matches a vortex whose color is 3. Zero, negative and other recipe types
				// never match.
				if ((int) recipeType == message.color)
				{
					return true;
				}
			}
			return false;
		}
		
		public static bool MatchesTileColor(this TilePrimaryPropertyVortexMessage message, Tile.Color color)
		{
			return (message.color == (int) color);
		}
	}

	public static class AppTileSlotMessageExtensions
	{
		public static TileSlot.Type GetSlotType(this AppTileSlotMessage message)
		{
			return (TileSlot.Type)message.type;
		}
	}

	public class AppTileSlotMessageList : List<AppTileSlotMessage>
	{
		public AppTileSlotMessageList (IEnumerable<AppTileSlotMessage> list) : base(list) {}
	
		/// <summary>
		/// Any List&lt;AppTileSlotMessage&gt; can compare equal to this list. Equality requires the
		/// same count and, position by position, equal elements under the messages' own Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			List<AppTileSlotMessage> other = obj as List<AppTileSlotMessage>;
			if (other == null)
			{
				return false;
			}
			if (Count != other.Count)
			{
				return false;
			}
			for (int i = 0; i < Count; i++)
			{
				if (!this[i].Equals(other[i]))
				{
					return false;
				}
			}
			return true;
		}
			
		/// <summary>
		/// Mixes each element hash as (hash * 397) ^ elementHash, so order matters. For element
		/// hashes 5 then 7: 0*397^5 = 5, then 5*397 = 1985, and 1985^7 = 1990. Overflow wraps in
		/// the default unchecked context.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			foreach (AppTileSlotMessage message in this)
			{
				hash = hash * 397 ^ message.GetHashCode();
			}
			return hash;
		}
	}

	public static class TileSlotPropertyWallMessageExtensions
	{
		public const int PROPERTY_COUNT_0 = 0;
		public const int PROPERTY_COUNT_1 = 1;
		public const int PROPERTY_COUNT_2 = 2;
		public const int PROPERTY_COUNT_3 = 3;

		public static TileSlotPropertyType GetPropertyType(this TileSlotPropertyWallMessage message)
		{
			return (TileSlotPropertyType)message.type;
		}
	}

	public static class TileSlotPropertyTrappedMessageExtensions
	{
		public const int PROPERTY_COUNT_0 = 0;
		public const int PROPERTY_COUNT_1 = 1;
		public const int PROPERTY_COUNT_2 = 2;
	}

	public static class TutorialActionMessageExtensions
	{
		public static TutorialActionType GetActionType(this TutorialActionMessage message)
		{
			return (TutorialActionType) message.actionType;
		}

		/// <summary>
		/// Returns the payload for swap and use-on-slot actions. Every other action type yields
		/// null, so callers must check for it.
		/// </summary>
		public static Core.Protobuf.ProtobufMessage Action(this TutorialActionMessage message)
		{
			switch ((TutorialActionType) message.actionType)
			{
				case TutorialActionType.TutorialActionTypeSwapTiles:
					return message.swap;
				case TutorialActionType.TutorialActionTypeUseSlotPowerUp:
					return message.useBoostOnSlot;
				default:
					return null;
			}
		}
	}

	public static class TutorialComponentArrowMessageExtensions
	{
		public static TutorialPointerAction GetPointerAction(this TutorialComponentArrowMessage message)
		{
			return (TutorialPointerAction) message.pointerAction;
		}
	}
		
	/// <summary>
	/// Vignette messages keyed by int, read straight from the loaded data.
	/// </summary>
	public class WorldMapVignettes
		: Core.GameContextModel<WorldMapVignetteDictionaryMessage, WorldMapVignettes>
	{
		public Dictionary<int, WorldMapVignetteMessage> Vignettes
		{ 
			get
			{
				return Data.data;
			}
		}
	}
}
