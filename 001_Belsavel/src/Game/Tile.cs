/*
 * Models one board tile: a primary property plus at most one secondary property per type, which
 * together decide how the tile behaves. Yes/no queries are combined: "can" questions such as
 * falling, swapping, matching, reshuffling and removal need every property to agree, while
 * "affected by" questions need any one to say yes. TileState drives movement speed, fall callbacks
 * and the activation of the TileBehaviour created by SetupTileObject. Per-cascade flags let a
 * layered primary lose at most one layer per direct match and one per adjacent match until
 * ResetDamageCount clears them. UpdateWithMatches applies matches to every property, picks the
 * match with the earliest removal, and strips removable secondary properties.
 */
using System;
using Belsavel.Puzzle;
using UnityEngine;
using System.Collections.Generic;
namespace Belsavel.Game
{
	[Serializable]
	public class Tile : ITile
	{
		/// <summary>
		/// Colour codes 1 to 6 are the plain colours, and vortex messages compare their int color
		/// against these values.
		/// </summary>
		public enum Color : int
		{
			None = 0,
			Color1 = 1,
			Color2 = 2,
			Color3 = 3,
			Color4 = 4,
			Color5 = 5,
			Color6 = 6,
			Any = 7
		}
		public enum State : int
		{
			Idle = 0,
			Hint = 1,
			Falling = 2,
			Swapping = 3,
			Shuffling = 4,
			ConveyorBelt = 5,
			Touched = 6
		}
		/// <summary>
		/// Min/Max members share values with real types, for example TileTypeRed and
		/// TileTypeColorMin are both 1, so they serve as range bounds. Because of that, ToString on
		/// such a value may give either name.
		/// </summary>
		public enum TileType : int
		{
			TileTypeNone = 0,
			TileTypeMin = 0,
			TileTypeColorMin = 1,
			TileTypeRed = 1,
			TileTypeYellow = 2,
			TileTypeBlue = 3,
			TileTypeOrange = 4,
			TileTypeGreen = 5,
			TileTypePurple = 6,
			TileTypeColorMax = 6,
			TileTypeBreakable = 7,
			TileTypeBreakableMining = 8,
			TileTypeBreakableMiningWithRecipe = 9,
			TileTypeAlarm = 10,
			TileTypeFallingObstacle = 11,
			TileTypeBreakableSpillable = 12,
			TileTypeDoomAny = 13,
			TileTypeDoomMin = 13,
			TileTypeDoomRed = 14,
			TileTypeDoomYellow = 15,
			TileTypeDoomBlue = 16,
			TileTypeDoomOrange = 17,
			TileTypeDoomGreen = 18,
			TileTypeDoomPurple = 19,
			TileTypeDoomMax = 19,
			TileTypeHoney = 20,
			TileTypeFallingRecipe = 21,
			TileTypeGopher = 22,
			TileTypeBreakableVortexMin = 23,
			TileTypeBreakableVortexRed = 23,
			TileTypeBreakableVortexYellow = 24,
			TileTypeBreakableVortexBlue = 25,
			TileTypeBreakableVortexOrange = 26,
			TileTypeBreakableVortexGreen = 27,
			TileTypeBreakableVortexPurple = 28,
			TileTypeBreakableVortexHoney = 29,
			TileTypeBreakableVortexSpreader = 30,
			TileTypeBreakableVortexMax = 30,
			TileTypeMorphMin = 100,
			TileTypeMorphColorMin = 101,
			TileTypeMorphRed = 101,
			TileTypeMorphYellow = 102,
			TileTypeMorphBlue = 103,
			TileTypeMorphOrange = 104,
			TileTypeMorphGreen = 105,
			TileTypeMorphPurple = 106,
			TileTypeMorphColorMax = 106,
			TileTypeMorphColorless = 107,
			TileTypeMorphMax = 107,
			TileTypeSpreader = 108,
			TileTypeSuperLayeredBreakable = 109,
			TileTypeSuperBreakableMining = 110,
			TileTypeSuperBreakableMiningRecipe = 111,
			TileTypeOrangutanBreakable = 112,
			TileTypeMax = 112,
			TileTypeQuestMin = 1000,
			TileType4InRow = 1001,
			TileType4InColumn = 1002,
			TileType4InSquare = 1003,
			TileType5InCross = 1004,
			TileType5InRow = 1005,
			TileTypeQuestWall = 1006,
			TileTypeLevelEditorBase = 8000,
			TileTypeLevelEditor4RowAny = 8010,
			TileTypeLevelEditor4RowType1 = 8011,
			TileTypeLevelEditor4RowType2 = 8012,
			TileTypeLevelEditor4RowType3 = 8013,
			TileTypeLevelEditor4RowType4 = 8014,
			TileTypeLevelEditor4RowType5 = 8015,
			TileTypeLevelEditor4RowType6 = 8016,
			TileTypeLevelEditor4ColumnAny = 8020,
			TileTypeLevelEditor4ColumnType1 = 8021,
			TileTypeLevelEditor4ColumnType2 = 8022,
			TileTypeLevelEditor4ColumnType3 = 8023,
			TileTypeLevelEditor4ColumnType4 = 8024,
			TileTypeLevelEditor4ColumnType5 = 8025,
			TileTypeLevelEditor4ColumnType6 = 8026,
			TileTypeLevelEditor4SquareAny = 8030,
			TileTypeLevelEditor4SquareType1 = 8031,
			TileTypeLevelEditor4SquareType2 = 8032,
			TileTypeLevelEditor4SquareType3 = 8033,
			TileTypeLevelEditor4SquareType4 = 8034,
			TileTypeLevelEditor4SquareType5 = 8035,
			TileTypeLevelEditor4SquareType6 = 8036,
			TileTypeLevelEditor5CrossAny = 8040,
			TileTypeLevelEditor5CrossType1 = 8041,
			TileTypeLevelEditor5CrossType2 = 8042,
			TileTypeLevelEditor5CrossType3 = 8043,
			TileTypeLevelEditor5CrossType4 = 8044,
			TileTypeLevelEditor5CrossType5 = 8045,
			TileTypeLevelEditor5CrossType6 = 8046,
			TileTypeLevelEditor5Row = 8050
		}
		public int SlotX
		{
			get; set;
		}
		public int SlotY
		{
			get; set;
		}
		/// <summary>
		/// Only colored, morph, breakable and special primaries carry a colour; any other primary
		/// kind reports None. The type check before each cast keeps PrimaryPropertyForType from
		/// throwing.
		/// </summary>
		public Tile.Color TileColor
		{
			get
			{
				if (this.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Colored)
				{
					return (Tile.Color)this.PrimaryPropertyForType<TilePrimaryPropertyColored>().message.color;
				}
				if (this.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
				{
					return (Tile.Color)this.PrimaryPropertyForType<TilePrimaryPropertyMorph>().message.color;
				}
				if (this.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Breakable)
				{
					return (Tile.Color)this.PrimaryPropertyForType<TilePrimaryPropertyBreakable>().message.color;
				}
				if (this.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
				{
					return this.PrimaryPropertyForType<TilePrimaryPropertySpecial>().TileColor();
				}
				return Tile.Color.None;
			}
		}
		public Tile.Color AdjacentMatchColor
		{
			get
			{
				return this._adjacentMatchColor;
			}
			set
			{
				this._adjacentMatchColor = value;
			}
		}
		public ITilePrimaryProperty PrimaryProperty
		{
			get
			{
				return this._primaryProperty;
			}
			// Assigning the same instance does nothing. Before a TileBehaviour exists, the value
			// is only stored, and SetupTileObject builds its object later. Otherwise the new
			// property replaces the visuals of the previous one.
			set
			{
				if (this._primaryProperty == value)
				{
					return;
				}
				ITilePrimaryProperty previousPrimaryProperty = this._primaryProperty;
				this._primaryProperty = value;
				if (this.tileBehaviour == null)
				{
					return;
				}
				this._primaryProperty.SetupGameObject(this, previousPrimaryProperty);
			}
		}
		public Tile.State TileState
		{
			get
			{
				return this._state;
			}
			// Every real change resets the scale, which undoes ShowSelected's enlargement. It then
			// sets speeds: swap 6, shuffle 7, conveyor 3, touched 2. Falling keeps the current
			// speed and only notifies the property. Idle notifies the end of a fall only when
			// coming from Falling.
			set
			{
				if (this._state == value)
				{
					return;
				}
				State previousState = this._state;
				this._state = value;
				if (this.tileBehaviour != null)
				{
					this.tileBehaviour.SetTransformScale(Vector3.one);
				}
				switch (this._state)
				{
				case State.Idle:
					if (previousState == State.Falling)
					{
						this.PrimaryProperty.EndFall();
					}
					break;
				case State.Falling:
					this.PrimaryProperty.StartFall();
					break;
				case State.Swapping:
					this.speed = 6f;
					break;
				case State.Shuffling:
					this.speed = 7f;
					break;
				case State.ConveyorBelt:
					this.speed = 3f;
					break;
				case State.Touched:
					this.speed = 2f;
					break;
				}
				if (this.tileBehaviour != null)
				{
					// The activation chosen for the new state is passed on so the primary property
					// can react to it.
					this.tileBehaviour.ResetActivationBasedOnState();
					if (this._primaryProperty != null)
					{
						this._primaryProperty.TileActivationDidChange(this.tileBehaviour.enabled);
					}
				}
			}
		}
		public string LandingSound
		{
			get
			{
				// Falls back to the default fall sound when the property names none.
				if (string.IsNullOrEmpty(this._primaryProperty.LandingSFXName))
				{
					return "sfx_board_piece_fall.wav";
				}
				return this._primaryProperty.LandingSFXName;
			}
		}
		public List<ParticleDescriptor> RemovalParticles
		{
			get
			{
				return this.PrimaryProperty.RemovalParticles;
			}
		}
		public static float TILE_DIAGONAL_ENTRANCE_VELOCITY_SHARE_RATIO = 0.4f;
		public static float TILE_ENTRANCE_VELOCITY_SHARE_RATIO = 0.7f;
		public static float BOUNCE = 0.25f;
		/// <summary>
		/// Acceleration in world units per second squared, pulling down along y; it is used by the
		/// landing prediction.
		/// </summary>
		public static float GRAVITY = -25f;
		public Vector3 destination;
		private Tile.Color _adjacentMatchColor;
		private ITilePrimaryProperty _primaryProperty;
		private bool _primaryPropertyDirectMatchedThisCascade;
		private bool _primaryPropertyAdjacentMatchedThisCascade;
		private GameObject _touchParticle;
		[SerializeField]
		private Tile.State _state;
		public float speed;
		public TileBehaviour tileBehaviour;
		public float landingTime;
		public string landingParticle;
		public Displacement displacement;
		/// <summary>
		/// Secondary properties keyed by type, so a tile holds at most one of each.
		/// </summary>
		public Dictionary<TileSecondaryPropertyType, ITileSecondaryProperty> secondaryProperties = new Dictionary<TileSecondaryPropertyType, ITileSecondaryProperty>();
		/// <summary>
		/// Shared scratch list of keys to remove: a Dictionary cannot be changed while it is
		/// enumerated. It is cleared after each RemoveProperties call.
		/// </summary>
		private static List<TileSecondaryPropertyType> _tempListTypesToRemove = new List<TileSecondaryPropertyType>();
		/// <summary>
		/// The behaviour is created, linked and registered for updates before the properties set up
		/// their objects, because property setup goes through tileBehaviour. The adjacent-match
		/// colour also starts at None here.
		/// </summary>
		public void SetupTileObject(Vector3 position, TileSlot slot, bool createTileSpecificGameObject)
		{
			GameObject gameObjectWithName = Belsavel.Core.Utils.GameObjectUtil.GetGameObjectWithName("Tile");
			if (gameObjectWithName != null)
			{
				gameObjectWithName.transform.SetParent(slot.gameObject.transform, false);
			}
			this.tileBehaviour = new TileBehaviour();
			this.tileBehaviour.SetupWithObject(gameObjectWithName, position);
			this.tileBehaviour.tile = this;
			TileBehaviourManager.Instance.AddUpdateTileBehaviour(this.tileBehaviour);
			this.AdjacentMatchColor = Tile.Color.None;
			this.PrimaryProperty.SetupGameObject(this, null);
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					current.SetupGameObject(this, null);
				}
			}
		}
		/// <summary>
		/// Clears both per-cascade flags, so layered tiles can lose a layer again in the next
		/// cascade.
		/// </summary>
		public void ResetDamageCount()
		{
			this._primaryPropertyDirectMatchedThisCascade = false;
			this._primaryPropertyAdjacentMatchedThisCascade = false;
		}
		public bool CanFall()
		{
			if (!this.PrimaryProperty.CanFall())
			{
				return false;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (!current.CanFall())
					{
						return false;
					}
				}
			}
			return true;
		}
		public bool IsIdle()
		{
			return this.TileState == Tile.State.Idle;
		}
		public bool IsFalling()
		{
			return this.TileState == Tile.State.Falling;
		}
		public void MakeFall()
		{
			this.TileState = Tile.State.Falling;
		}
		public void AssignSlot(TileSlot slot)
		{
			slot.TileObject = this;
			this.destination = slot.WorldPosition();
			this.SlotX = slot.X;
			this.SlotY = slot.Y;
		}
		/// <summary>
		/// Predicts with one semi-implicit Euler step and does not change speed. With speed -5,
		/// deltaTime 0.02, y 1.10 and destination 1.0: next speed = -5.5, step = -0.11, 0.99 &lt;=
		/// 1.0, so the method returns true.
		/// </summary>
		public bool ReachedDestinationAtNextFrame()
		{
			float deltaTime = Time.deltaTime;
			float nextSpeed = this.speed + Tile.GRAVITY * deltaTime;
			return this.tileBehaviour.Position.y + nextSpeed * deltaTime <= this.destination.y;
		}
		public void ResetSpeed()
		{
			this.speed = 0f;
		}
		/// <summary>
		/// A null tile never matches; otherwise every property must allow the match.
		/// </summary>
		public bool CanMatchWith(Tile tile)
		{
			if (tile == null)
			{
				return false;
			}
			if (!this.PrimaryProperty.CanMatchWith(tile))
			{
				return false;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (!current.CanMatchWith(tile))
					{
						return false;
					}
				}
			}
			return true;
		}
		public bool CanBeSwapped()
		{
			if (!this.PrimaryProperty.CanBeSwapped())
			{
				return false;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (!current.CanBeSwapped())
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// True as soon as any property reacts to the special tile type.
		/// </summary>
		public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
		{
			if (this.PrimaryProperty.AffectedBySpecialTileType(specialTileType))
			{
				return true;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (current.AffectedBySpecialTileType(specialTileType))
					{
						return true;
					}
				}
			}
			return false;
		}
		public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType)
		{
			if (this.PrimaryProperty.AffectedBySpecialSwapType(specialSwapType))
			{
				return true;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (current.AffectedBySpecialSwapType(specialSwapType))
					{
						return true;
					}
				}
			}
			return false;
		}
		public bool Reshufflable()
		{
			if (!this.PrimaryProperty.Reshufflable())
			{
				return false;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (!current.Reshufflable())
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Asks each property with a null argument, so the answer does not depend on a particular
		/// match.
		/// </summary>
		public bool AffectedByAdjacentMatch()
		{
			if (this.PrimaryProperty.AffectedByAdjacentMatch(null))
			{
				return true;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (current.AffectedByAdjacentMatch(null))
					{
						return true;
					}
				}
			}
			return false;
		}
		public bool CanBeRemoved()
		{
			if (!this.PrimaryProperty.CanBeRemoved())
			{
				return false;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (!current.CanBeRemoved())
					{
						return false;
					}
				}
			}
			return true;
		}
		public List<Tile.TileType> TypesForQuestCounts()
		{
			return this.PrimaryProperty.TypesForQuestCounts();
		}
		/// <summary>
		/// Registers the behaviour for fixed updates, where the new displacement is presumably
		/// advanced.
		/// </summary>
		public void AddDisplacement()
		{
			this.displacement = new Displacement();
			TileBehaviourManager.Instance.AddFixedUpdateTileBehaviour(this.tileBehaviour);
		}
		public bool HasFallingObstaclePropertyType()
		{
			return this.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.FallingObstacle;
		}
		/// <summary>
		/// An unchecked cast that throws InvalidCastException when T is not the actual primary
		/// type.
		/// </summary>
		public T PrimaryPropertyForType<T>() where T : ITilePrimaryProperty
		{
			return (T)this.PrimaryProperty;
		}
		public bool CanRemoveLayerFromDirectMatch()
		{
			// A layered primary can lose a layer from a direct match only if it has not already
			// been directly matched this cascade.
			return this.PrimaryProperty.FulfillsRecipeByLayer() && !this._primaryPropertyDirectMatchedThisCascade;
		}
		public bool CanRemoveLayerFromAdjacentMatch()
		{
			return this.AffectedByAdjacentMatch() && this.PrimaryProperty.FulfillsRecipeByLayer() && !this._primaryPropertyAdjacentMatchedThisCascade;
		}
		/// <summary>
		/// The primary goes first, then each secondary property. Among the non-null results, the
		/// match with the smallest RemovalDelay wins: with primary 0.3 and a secondary 0.1, the
		/// secondary's match is returned. Afterwards the adjacent colour is cleared, spreadable
		/// removal is recorded for the turn, and removable secondary properties are destroyed.
		/// </summary>
		public MatchedTiles UpdateWithMatches(AppBoardController boardController, List<MatchedTiles> matches)
		{
			MatchedTiles matchedTiles = this.UpdatePropertyWithMatch<TilePrimaryPropertyType>(this.PrimaryProperty, matches);
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					MatchedTiles propertyMatch = this.UpdatePropertyWithMatch<TileSecondaryPropertyType>(current, matches);
					if (propertyMatch != null && (matchedTiles == null || matchedTiles.RemovalDelay > propertyMatch.RemovalDelay))
					{
						matchedTiles = propertyMatch;
					}
				}
			}
			this.AdjacentMatchColor = Tile.Color.None;
			if (this.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Spreadable)
			{
				boardController.levelState.removedSpreadableThisTurn = true;
			}
			this.RemoveProperties(boardController);
			return matchedTiles;
		}
		/// <summary>
		/// Skips matches from a special that this property is immune to. For a layered primary,
		/// once the direct-match flag is set, only matches from an adjacent special on an already
		/// adjacent-matched tile go through. The flag is set during the primary's pass, so the
		/// secondary passes skip those same matches. A match is a candidate only if the whole tile
		/// is removable after the update; the smallest delay wins.
		/// </summary>
		private MatchedTiles UpdatePropertyWithMatch<T>(ITileProperty property, List<MatchedTiles> matches)
		{
			MatchedTiles result = null;
			for (int i = 0; i < matches.Count; i++)
			{
				MatchedTiles matchedTiles = matches[i];
				if (matchedTiles.activatingSpecial != null && matchedTiles.activatingSpecial.specialTileType != SpecialTileType.None && !property.AffectedBySpecialTileType(matchedTiles.activatingSpecial.specialTileType))
				{
					continue;
				}
				if (this.PrimaryProperty.FulfillsRecipeByLayer())
				{
					bool adjacentSpecialMatch = matchedTiles.activatingSpecial != null && matchedTiles.activatingSpecial.adjacentMatch && this._primaryPropertyAdjacentMatchedThisCascade;
					if (!adjacentSpecialMatch && this._primaryPropertyDirectMatchedThisCascade)
					{
						continue;
					}
				}
				// Marked before the update, so a second direct match in this cascade is filtered
				// above.
				this._primaryPropertyDirectMatchedThisCascade = true;
				property.UpdateWithMatch(this, matchedTiles, matchedTiles.RemovalDelay);
				if (this.CanBeRemoved() && (result == null || result.RemovalDelay > matchedTiles.RemovalDelay))
				{
					result = matchedTiles;
				}
			}
			return result;
		}
		/// <summary>
		/// The primary reacts to an adjacent match at most once per cascade. Secondary properties
		/// react on every call because they have no flag.
		/// </summary>
		public void UpdatePropertiesWithAdjacentMatch(AppBoardController boardController, float delay)
		{
			if (this.PrimaryProperty.AffectedByAdjacentMatch(null) && !this._primaryPropertyAdjacentMatchedThisCascade)
			{
				this.PrimaryProperty.UpdateWithAdjacentMatch(this, delay);
				this._primaryPropertyAdjacentMatchedThisCascade = true;
			}
			if (this.secondaryProperties.Count > 0)
			{
				var enumerator = this.secondaryProperties.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					ITileSecondaryProperty current = enumerator.Current;
					if (current.AffectedByAdjacentMatch(null))
					{
						current.UpdateWithAdjacentMatch(this, delay);
					}
				}
			}
		}
		/// <summary>
		/// Destroys only secondary properties that report they can be removed. The second argument
		/// says whether the property's ingredient is a recipe type at this tile's slot.
		/// </summary>
		public void RemoveProperties(AppBoardController boardController)
		{
			Dictionary<TileSecondaryPropertyType, ITileSecondaryProperty>.Enumerator enumerator = this.secondaryProperties.GetEnumerator();
			while (enumerator.MoveNext())
			{
				KeyValuePair<TileSecondaryPropertyType, ITileSecondaryProperty> current = enumerator.Current;
				if (current.Value.CanBeRemoved())
				{
					Tile._tempListTypesToRemove.Add(current.Key);
				}
			}
			for (int i = 0; i < Tile._tempListTypesToRemove.Count; i++)
			{
				TileSecondaryPropertyType key = Tile._tempListTypesToRemove[i];
				ITileProperty tileProperty = this.secondaryProperties[key];
				tileProperty.DestroyGameObject(true, boardController.IsRecipeType(tileProperty.RecipeIngredient, this.SlotX, this.SlotY), false);
				this.secondaryProperties.Remove(key);
			}
			Tile._tempListTypesToRemove.Clear();
		}
		/// <summary>
		/// Enlarges the tile to 1.25 in x and y and plays the tap sound; the next state change or
		/// EndShowSelected restores the scale.
		/// </summary>
		public void ShowSelected()
		{
			this.tileBehaviour.SetTransformScale(new Vector3(1.25f, 1.25f, 1f));
			Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFX("sfx_select_tap.wav", 1f, 0f);
		}
		public void EndShowSelected()
		{
			this.tileBehaviour.SetTransformScale(Vector3.one);
		}
		public bool PreventsScroll()
		{
			return this.PrimaryProperty.PreventsScroll();
		}
	}
}
