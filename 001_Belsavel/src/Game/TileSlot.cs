/*
 * Models one board cell. It holds at most one Tile, a set of slot properties keyed by type, and
 * per-cascade damage state. Match resolution calls ResetDamageCount at the start of a cascade.
 * UpdateWithMatches then damages properties, removes the consumed ones, forwards qualifying
 * matches to the tile, and schedules the tile's delayed destruction, which also updates quest
 * counters in the board controller's level state. Most permission checks (falling, swapping,
 * matching, reshuffling) pass only when every slot property and the tile agree. Two static scratch
 * collections are shared by all slots and rebuilt on each use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


using UnityEngine.SceneManagement;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine.UI;

namespace Belsavel.Game
{
	public class TileSlot : MonoBehaviour, IComparable, Belsavel.Puzzle.ITileSlot
	{
		/// <summary>
		/// Slot kinds. IsNormalType counts Normal and Gopher as normal, and CanContainTile rejects
		/// only Blocked and Spawn, so a Hole can still contain a tile.
		/// </summary>
		public enum Type
		{
			Normal,			
			Blocked,
			Hole,
			Spawn,
			Gopher
		}
		
		/// <summary>
		/// Neighbors hands out this same list instance, so callers that modify it change this
		/// slot's neighbor set.
		/// </summary>
		private List<Belsavel.Puzzle.ITileSlot> _neighbors = new List<Belsavel.Puzzle.ITileSlot>();
		
		/// <summary>
		/// These flags let a direct match and an adjacent match each reach the tile at most once
		/// per cascade. UpdateWithMatches sets them and ResetDamageCount clears them.
		/// </summary>
		private bool _tileSlotDirectMatchedThisCascade = false;
		private bool _tileSlotAdjacentMatchedThisCascade = false;
		
		[SerializeField] protected Type _slotType;

		public int X {get; set;}
		public int Y {get; set;}

		public List<Belsavel.Puzzle.ITileSlot> Neighbors
		{
			get
			{
				return _neighbors;
			}
		}
		
		private Tile _tileObject;

		/// <summary>
		/// Holds one entry per property type, and AddProperty stores into it. An entry holding a
		/// Chain property shields the slot from special effects, some boosts and drop-target
		/// collection.
		/// </summary>
		public Dictionary<TileSlotPropertyType, TileSlotProperty> properties = new Dictionary<TileSlotPropertyType, TileSlotProperty>(new TileSlotPropertyTypeComparer());

		/// <summary>
		/// Counts successful UpdateWithMatch hits per property type in the current cascade. It is
		/// compared against _maxDamagePerProperty.
		/// </summary>
		private Dictionary<TileSlotPropertyType, int> _propertyDamage = new Dictionary<TileSlotPropertyType, int>();

		/// <summary>
		/// Static scratch set that FilteredProperties rebuilds on every call. It is shared by all
		/// slots.
		/// </summary>
		private static HashSet<TileSlotPropertyType> _blockedProperties = new HashSet<TileSlotPropertyType>();
		/// <summary>
		/// Static map from property type to removal delay. It is cleared at the start of
		/// UpdateWithMatches and then passed to RemoveProperties; types missing from it get a delay
		/// of 0.
		/// </summary>
		private static Dictionary<TileSlotPropertyType, float> _removalDelays = new Dictionary<TileSlotPropertyType, float>();

		/// <summary>
		/// With the value 1, a property that has already been damaged once this cascade is skipped
		/// for later matches. A value of 0 or less turns the cap off because of the &gt; 0 test.
		/// </summary>
		private static int _maxDamagePerProperty = 1;

		/// <summary>
		/// Reused buffer that FilteredProperties returns when some type is blocked. Its contents
		/// are overwritten by the next call.
		/// </summary>
		private List<TileSlotProperty> _filteredProperties = new List<TileSlotProperty>();

		private List<MatchedTiles> _matchesThatAffectTile = new List<MatchedTiles>();

		private bool _isBossTossTargeted = false;

		public MeshRenderer boardBackground;
		public Material[] boardBackgroundMaterials;
		
		[SerializeField] private MeshRenderer _tutorialOverlay;

		private GameObject _targetingHighlight;

		/// <summary>
		/// Any positive value keeps TileCanFall false.
		/// </summary>
		public float postTileFallOutDelay = 0;

		/// <summary>
		/// Setting the type also shows the background only for Normal and Gopher slots.
		/// </summary>
		public virtual Type SlotType
		{
			get
			{
				return _slotType;
			}
			set 
			{
				_slotType = value;
				if (boardBackground != null)
				{
					boardBackground.enabled = IsNormalType();
				}
			}
		}
		
		/// <summary>
		/// The old tile is unparented only while it is still a child of this slot, so a tile
		/// already moved under another slot keeps its parent. The new tile is parented here with
		/// its world position kept. SetTileObjectPointer changes the reference without touching
		/// parenting.
		/// </summary>
		public Tile TileObject 
		{
			set
			{
				if ((_tileObject != null) && (_tileObject.tileBehaviour != null) && (_tileObject.tileBehaviour.IsParent(gameObject.transform)))
				{	
					_tileObject.tileBehaviour.SetParent(null, true);
				}
				_tileObject = value;
				if ((_tileObject != null) && (_tileObject.tileBehaviour != null))
				{
					_tileObject.tileBehaviour.SetParent(gameObject.transform, true);
				}
			}
			get
			{
				return _tileObject;
			}
		}

		public LevelType LevelType { get; set; }

		/// <summary>
		/// When true, AffectedBySpreadableWithPriority returns 0 before any other check.
		/// </summary>
		public virtual bool DontSpread { get; set; }
		
		public bool HasTile()
		{
			return TileObject != null;
		}
		
		/// <summary>
		/// Call at the start of each cascade. It resets the slot's flags and damage counts and the
		/// tile's own damage count.
		/// </summary>
		public void ResetDamageCount()
		{
			_tileSlotAdjacentMatchedThisCascade = false;
			_tileSlotDirectMatchedThisCascade = false;
			_propertyDamage.Clear();
			
			if (TileObject != null)
			{
				TileObject.ResetDamageCount();
			}
		}
		
		/// <summary>
		/// Disabling the object runs a full Reset, so properties, tile and child objects are
		/// discarded.
		/// </summary>
		void OnDisable()
		{
			Reset();
		}
		
		public void Initialize()
		{
			Reset();
			if (_tutorialOverlay != null)
			{
				_tutorialOverlay.enabled = false;
			}
			UpdateBackground();
		}
			
		/// <summary>
		/// Destroys the property objects but leaves their entries in the dictionary.
		/// </summary>
		public void DestroyProperties()
		{
			foreach (TileSlotProperty slotProperty in properties.Values)
			{
				slotProperty.DestroyGameObject(false, false);
			}
		}
		
		/// <summary>
		/// The dictionary is emptied without destroying each property individually; their objects
		/// are removed afterward by DestroyChildren, along with other children. _tileObject is
		/// cleared directly, bypassing the setter's reparenting, after the tile has already been
		/// pooled or destroyed.
		/// </summary>
		public void Reset()
		{
			if (properties == null)
			{
				properties = new Dictionary<TileSlotPropertyType, TileSlotProperty>();
			}
			else
			{
				properties.Clear();
			}

			if (_tileObject != null)
			{
				if (_tileObject.PrimaryProperty != null)
				{
					_tileObject.PrimaryProperty.DestroyGameObject(false, false, false);
				}

				_tileObject.tileBehaviour.DestroyOrAddToObjectPool();
			}
			DestroyChildren();
			SlotType = Type.Normal;
			_tileObject = null;
		}
		
		/// <summary>
		/// Walks the children from last to first and destroys everything except the background and
		/// tutorial overlay objects.
		/// </summary>
		public void DestroyChildren()
		{
			int count = transform.childCount;
			for (var i = count - 1; i >= 0; i--)
			{
				var child = transform.GetChild(i);
				var childObject = child.gameObject;
				if (boardBackground != null && 
					childObject == boardBackground.gameObject)
				{
					continue;
				}
				
				if (_tutorialOverlay != null &&
					childObject == _tutorialOverlay.gameObject)
				{
					continue;
				}
				
				Destroy(childObject);
			}
		}
		
		/// <summary>
		/// The slot is emptied right away through the setter, while the captured tile stays in
		/// tilesMarkedForDestruction until the coroutine ends. Particles are passed to it only when
		/// playParticles is set.
		/// </summary>
		public void DestroyTile(float delay, bool playParticles, bool isRecipe, bool isBlastRemoval, AppBoardController boardController)
		{
			if (TileObject == null)
			{
				return;
			}
		
			StartCoroutine(DestroyTileAfterDelay(delay, TileObject, playParticles ? TileObject.RemovalParticles : null, isRecipe, isBlastRemoval, boardController));
			boardController.levelState.tilesMarkedForDestruction.Add(TileObject);	
			
			TileObject = null;
		}
		
		/// <summary>
		/// After the delay, it deforms nearby tiles around the tile's grid position, destroys the
		/// primary property object, and pools the tile unless it is a Vortex. It then clears this
		/// slot's highlight, plays the removal effects, unmarks the tile and counts its quest
		/// types.
		/// </summary>
		public IEnumerator DestroyTileAfterDelay(float delay, Tile tile, List<ParticleDescriptor> removalParticles, bool isRecipe, bool isBlastRemoval, AppBoardController boardController)
		{
			yield return new WaitForSeconds(delay);
		
			AppPuzzleBoard board = boardController.Board as AppPuzzleBoard;
			board.DisplaceTiles(
				new Vector2(tile.SlotX, tile.SlotY),
				GameContextModel<AppConstantsMessage, AppConstants>.Instance.DefaultDeformRadius,
				GameContextModel<AppConstantsMessage, AppConstants>.Instance.DefaultDeformMagnitude);
			
			tile.PrimaryProperty.DestroyGameObject(true, isRecipe, isBlastRemoval);
			if (tile.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Vortex)
			{	
				tile.tileBehaviour.DestroyOrAddToObjectPool();
			}

			SetTargetingHighlight(false);
			
			if (removalParticles != null && removalParticles.Count > 0)
			{
				int numParticles = removalParticles.Count;
				for (int particleIndex = 0; particleIndex < numParticles; particleIndex++)
				{
					var descriptor = removalParticles[particleIndex];
					PlaySpecificEffect(descriptor.fileName, descriptor.specialTileType);
				}
			}
			
			boardController.levelState.tilesMarkedForDestruction.Remove(tile);
		
			// Each listed type adds 1 to both the per-move and per-game counters. For example, a
			// list of [A, A] adds 2 to type A.
			List<Tile.TileType> types = tile.TypesForQuestCounts();
			if (types != null)
			{
				for (int i = 0; i < types.Count; ++i)
				{
					int count = boardController.levelState.tileCounterCurrentMove.GetValueOrDefault(types[i]);
					boardController.levelState.tileCounterCurrentMove[types[i]] = count + 1;

					count = boardController.levelState.tileCounterGame.GetValueOrDefault(types[i]);
					boardController.levelState.tileCounterGame[types[i]] = count + 1;
				}
			}
		}
		
		/// <summary>
		/// Orders slots by X, then by Y. For example, (1,5) sorts before (2,0), and (2,0) before
		/// (2,3). Null sorts first, and a non-TileSlot argument throws.
		/// </summary>
		public int CompareTo(object other)
		{
			if (other == null)
			{
				return 1;
			}
			
			var otherSlot = other as TileSlot;
			if (otherSlot == null)
			{
				throw new ArgumentException();
			}
			
			if (this.X < otherSlot.X)
			{
				return -1;
			}
			
			if (this.X > otherSlot.X)
			{
				return 1;
			}
			
			if (this.Y < otherSlot.Y)
			{
				return -1;
			}
			
			if (this.Y > otherSlot.Y)
			{
				return 1;
			}
			
			return 0;
		}
		
		/// <summary>
		/// True for orthogonal neighbors and also for identical coordinates. (3,4)/(3,5) is true;
		/// (3,4)/(4,5) fails the first test; (3,4)/(3,6) fails the distance test.
		/// </summary>
		public static bool AreAdjacent(int x, int y, int otherX, int otherY)
		{
			if (otherX != x && otherY != y)
			{
				return false;
			}
			
			if (Math.Abs(otherX - x) > 1 || Math.Abs(otherY - y) > 1)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// The prefab is configured in the load callback as a pooled one-shot effect, with a limit
		/// of 20 and its own prefab name for pooling.
		/// </summary>
		private void PlaySpecificEffect(string prefabName, SpecialTileType specialType)
		{
			PrefabLoader.InstantiateOnObject(
				gameObject,
				prefabName,
				(loadedObject) =>
				{
					OneShotParticle oneShotParticle = loadedObject.GetComponent<OneShotParticle>();
					if (oneShotParticle != null)
					{
						oneShotParticle.shouldPool = true;
						oneShotParticle.limit = 20;
						oneShotParticle.prefabName = prefabName;
					}
				},
				string.Empty);
		}
		
		#region TileSlot public methods
		public Vector3 WorldPosition()
		{
			return transform.position;
		}

		public bool IsNormalType()
		{
			if (this.SlotType == Type.Normal || this.SlotType == Type.Gopher)
			{
				return true;
			}

			return false;
		}
		
		public bool CanContainTile()
		{
			if (this.SlotType == global::Belsavel.Game.TileSlot.Type.Blocked || 
				this.SlotType == global::Belsavel.Game.TileSlot.Type.Spawn)
			{
				return false;
			}
			
			return true;
		}
		
		
		/// <summary>
		/// A falling update is due only when the tile may fall and will reach its destination on
		/// the next frame.
		/// </summary>
		public bool ShouldUpdateFalling()
		{
			if (!TileCanFall())
			{
				return false;
			}

			if (!TileObject.ReachedDestinationAtNextFrame())
			{
				return false;
			}
						
			return true;
		}
		
		/// <summary>
		/// The tile must allow falling and every property must allow it for this tile. A pending
		/// postTileFallOutDelay also blocks it.
		/// </summary>
		public bool TileCanFall()
		{
			if (TileObject == null)
			{
				return false;
			}
			
			if (!TileObject.CanFall())
			{
				return false;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.TileCanFall(TileObject))
					{
						return false;
					}
				}
			}

			if (postTileFallOutDelay > 0)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Hands the tile to newSlot and starts its fall, then empties this slot through the
		/// setter, which unparents the tile if it is still a child here.
		/// </summary>
		public void FallTileToSlot(TileSlot newSlot)
		{
			if (TileObject == null)
			{
				return;
			}
			
			TileObject.AssignSlot(newSlot);
			TileObject.MakeFall();
			TileObject = null;
		}
		
		/// <summary>
		/// Each wall is stored on one side only. A wall between rows y and y-1 is WallTop on the
		/// slot at row y; for (2,4) and (2,5), slot (2,5) is checked. A wall between columns x and
		/// x+1 is WallRight on column x. Slots that are not adjacent always return false.
		/// </summary>
		public static bool HasWallBetweenAdjacentSlots(TileSlot slot1, TileSlot slot2)
		{
			if (slot1.X == slot2.X)
			{
				int yDiff = slot2.Y - slot1.Y;
				if (yDiff == -1)
				{
					return slot1.properties.ContainsKey(TileSlotPropertyType.WallTop);
				}
				else if (yDiff == 1)
				{
					return slot2.properties.ContainsKey(TileSlotPropertyType.WallTop);
				}
			}
			else if (slot1.Y == slot2.Y)
			{
				int xDiff = slot2.X - slot1.X;
				if (xDiff == -1)
				{
					return slot2.properties.ContainsKey(TileSlotPropertyType.WallRight);
				}
				else if (xDiff == 1)
				{
					return slot1.properties.ContainsKey(TileSlotPropertyType.WallRight);
				}
			}
			
			return false;
		}
				
		/// <summary>
		/// TileObject must be non-null, since it is read after the property loop. Every property
		/// must allow swapping this tile with otherTile.
		/// </summary>
		public bool CanBeSwapped(Tile otherTile)
		{
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.TilesCanBeSwapped(TileObject, otherTile))
					{
						return false;
					}
				}
			}
			
			return TileObject.CanBeSwapped();
		}

		/// <summary>
		/// Only this slot's properties can veto the match; the other slot's properties are not
		/// consulted here.
		/// </summary>
		public bool CanMatchWith(TileSlot otherSlot)
		{
			if ((otherSlot == null) ||
				(otherSlot.TileObject == null))
			{
				return false;
			}

			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.CanMatch())
					{
						return false;
					}
				}
			}
			
			return TileObject.CanMatchWith(otherSlot.TileObject);
		}
		
		/// <summary>
		/// Exchanges tile references only. No reparenting or slot reassignment happens here.
		/// </summary>
		public void SwapTilesWithSlot(TileSlot otherSlot)
		{
			Tile otherTile = otherSlot.TileObject;

			otherSlot.SetTileObjectPointer(TileObject);
			SetTileObjectPointer(otherTile);
		}
		
		public bool Reshufflable()
		{
			if (TileObject == null)
			{
				return false;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.TileReshufflable())
					{
						return false;
					}
				}
			}
			if (!TileObject.Reshufflable())
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Both tiles must be Colored, Special, or a Morph whose primary property can be removed.
		/// Otherwise no special swap is attempted.
		/// </summary>
		public SpecialSwapType SwapSpecialEffectWithSlot(TileSlot otherSlot)
		{
			if (TileObject == null)
			{
				return SpecialSwapType.None;
			}
			
			if (otherSlot.TileObject == null)
			{
				return SpecialSwapType.None;
			}
			
			var primaryType = TileObject.PrimaryProperty.PropertyType();
			var otherPrimaryType = otherSlot.TileObject.PrimaryProperty.PropertyType();

			if (primaryType != TilePrimaryPropertyType.Colored &&
				!(primaryType == TilePrimaryPropertyType.Morph && TileObject.PrimaryProperty.CanBeRemoved()) &&
				primaryType != TilePrimaryPropertyType.Special)
			{
				return SpecialSwapType.None;
			}
			
			if (otherPrimaryType != TilePrimaryPropertyType.Colored &&
				!(otherPrimaryType == TilePrimaryPropertyType.Morph && otherSlot.TileObject.PrimaryProperty.CanBeRemoved()) &&
				otherPrimaryType != TilePrimaryPropertyType.Special)
			{
				return SpecialSwapType.None;
			}
			
			return SpecialSwapFactory.SwapSpecialEffectForTiles(TileObject, otherSlot.TileObject);
		}
		
		/// <summary>
		/// Every property must accept updating this slot's tile with the given match.
		/// </summary>
		public bool TileCanBeUpdatedAfterMatch(MatchedTiles match)
		{
			if (TileObject == null)
			{
				return false;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.TileCanBeUpdatedWithMatch(this, match))
					{
						return false;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// A Chain property shields everything, so the result is left empty. Otherwise the result
		/// collects the unblocked properties the special affects, plus the tile's primary property
		/// if the tile is affected.
		/// </summary>
		public AffectedProperties PropertiesAffectedBySpecialTileType(SpecialTileType specialTileType)
		{
			AffectedProperties affectedProperties = new AffectedProperties();

			if (properties.ContainsKey(TileSlotPropertyType.Chain))
			{
				return affectedProperties;
			}
			
			foreach (var property in FilteredProperties())
			{
				if (!property.TileAffectedBySpecialTileType(specialTileType))
				{
					continue;
				}
				
				affectedProperties.AddSlotProperty(property);
			}
			
			if (TileObject != null && TileObject.AffectedBySpecialTileType(specialTileType))
			{
				affectedProperties.tilePrimaryProperty = TileObject.PrimaryProperty;
			}
			
			return affectedProperties;
		}

		/// <summary>
		/// Same rules as the special-tile variant, applied to a swap type.
		/// </summary>
		public AffectedProperties PropertiesAffectedBySpecialSwapType(SpecialSwapType swapType)
		{
			AffectedProperties affectedProperties = new AffectedProperties();
			
			
			if (properties.ContainsKey(TileSlotPropertyType.Chain))
			{
				return affectedProperties;
			}
			
			foreach (var property in FilteredProperties())
			{
				if (!property.TileAffectedBySpecialSwapType(swapType))
				{
					continue;
				}
				
				affectedProperties.AddSlotProperty(property);
			}
			
			if (TileObject != null && TileObject.AffectedBySpecialSwapType(swapType))
			{
				affectedProperties.tilePrimaryProperty = TileObject.PrimaryProperty;
			}
			
			return affectedProperties;
		}
		
		/// <summary>
		/// Only Special tiles qualify, and every property must allow the trigger.
		/// </summary>
		public bool TileTriggeredByEndGameBonus()
		{
			if (TileObject == null)
			{
				return false;
			}
			
			if (!(TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special))
			{
				return false;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.TileTriggeredByEndGameBonus())
					{
						return false;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// The adjacent tile's primary property can veto first. During the property loop, reaching
		/// a Trapped property while this tile is Morph returns true at once, without checking the
		/// remaining properties.
		/// </summary>
		public bool AffectsAdjacentMatch(TileSlot adjacentSlot)
		{
			if (TileObject == null)
			{
				return false;
			}

			if (adjacentSlot.TileObject != null &&
				adjacentSlot.TileObject.PrimaryProperty != null &&
				!adjacentSlot.TileObject.PrimaryProperty.AffectedByAdjacentMatch(this))
			{
				return false;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (pair.Value.PropertyType == TileSlotPropertyType.Trapped &&
						TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
					{
						return true;
					}
					
					if (!pair.Value.TileAffectsAdjacentMatch(adjacentSlot))
					{
						return false;
					}
				}
			}

			return true;
		}
		
		/// <summary>
		/// Returns false once an adjacent match has reached this slot in the current cascade. For a
		/// Morph tile every property is skipped. For other tiles, each property must report
		/// affected, and any Trapped property makes the result false.
		/// </summary>
		public bool AffectedByAdjacentMatch()
		{
			if (TileObject == null)
			{
				return false;
			}

			if (_tileSlotAdjacentMatchedThisCascade)
			{
				return false;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
					{
						continue;
					}
					
					if (pair.Value.TileAffectedByAdjacentMatch() && pair.Key != TileSlotPropertyType.Trapped)
					{
						continue;
					}
				
					return false;
				}
			}
			
			return TileObject.AffectedByAdjacentMatch();
		}
		
		/// <summary>
		/// Zero means the slot cannot be targeted. Any secondary or primary property reporting zero
		/// returns zero; otherwise the highest priority wins. For example, secondaries 2 and 5 with
		/// primary 3 give 5.
		/// </summary>
		public int AffectedBySpreadableWithPriority()
		{
			if (DontSpread)
			{
				return 0;
			}

			if (TileObject == null)
			{
				return 0;
			}
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (!pair.Value.CanBeTargetedBySpreadable())
					{
						return 0;
					}
				}
			}
			
			int propertiesPriority = 0;
			foreach (var pair in TileObject.secondaryProperties)
			{
				int propertyPriority = pair.Value.AffectedBySpreadableWithPriority();

				if (propertyPriority == 0)
				{
					return 0;
				}

				propertiesPriority = Math.Max(propertyPriority, propertiesPriority);
			}
			
			int primaryPriority = TileObject.PrimaryProperty.AffectedBySpreadableWithPriority();
			if (primaryPriority == 0)
			{
				return 0;
			}

			propertiesPriority = Math.Max(primaryPriority, propertiesPriority);
			return propertiesPriority;
		}
		
		/// <summary>
		/// Gathers every type that some property blocks and leaves those types out. For example, if
		/// property A lists B as blocked, B is excluded even though present. With nothing blocked,
		/// it returns the live properties.Values.
		/// </summary>
		private IEnumerable<TileSlotProperty> FilteredProperties()
		{
			_blockedProperties.Clear();
			
			if (properties.Count > 0)
			{
				foreach (var pair in properties)
				{
					if (pair.Value.BlockedTileSlotPropertyTypes == null)
					{
						continue;
					}

					foreach (var blockedType in pair.Value.BlockedTileSlotPropertyTypes)
					{
						_blockedProperties.Add(blockedType);
					}
				}
			}

			if (_blockedProperties.Count == 0)
			{
				return properties.Values;
			}
			
			_filteredProperties.Clear();
			foreach (var pair in properties)
			{
				if (_blockedProperties.Contains(pair.Key))
				{
					continue;
				}

				_filteredProperties.Add(pair.Value);
			}
			
			return _filteredProperties;
		}
		
		/// <summary>
		/// Returns null when the type is absent or the stored property is not a T.
		/// </summary>
		public T Property<T>(TileSlotPropertyType type) where T : TileSlotProperty
		{
			TileSlotProperty prop;
			properties.TryGetValue(type, out prop);
			return prop as T;
		}
		
		/// <summary>
		/// First it damages slot properties for each match and schedules their removal, then it
		/// removes them. Next it forwards the qualifying matches to the tile, reports removals,
		/// applies Special or Vortex effects, and destroys the tile.
		/// </summary>
		public void UpdateWithMatches(AppBoardController boardController, List<MatchedTiles> matches)
		{
			_matchesThatAffectTile.Clear();
			_removalDelays.Clear();
			
			bool createdSpecialTileOnSlot = false;
			foreach (var match in matches)
			{
				// A match counts as direct only when it has an activating special that is not an
				// adjacent match. A match with no activating special counts as adjacent.
				bool matchedDirectly = ((match.activatingSpecial != null) && !match.activatingSpecial.adjacentMatch);
				// True when this match's kind (direct or adjacent) has not yet reached the tile
				// this cascade.
				bool matchHasNotForBeenApplied =
					(matchedDirectly && !_tileSlotDirectMatchedThisCascade) ||
					(!matchedDirectly && !_tileSlotAdjacentMatchedThisCascade);
				
				AffectedProperties affectedProperties = null;
				// By default all properties are updated. If the match lists this slot, only the
				// listed properties are updated.
				IEnumerable<TileSlotProperty> propertiesToUpdate = properties.Values;
				if (match.affectedProperties.ContainsKey(this))
				{
					affectedProperties = match.affectedProperties[this];
					propertiesToUpdate = affectedProperties.slotProperties;
				}

				if (propertiesToUpdate != null)
				{
					foreach (var prop in propertiesToUpdate)
					{
						int currentDamageOnProp = _propertyDamage.GetValueOrDefault(prop.PropertyType);
						// Properties already at the per-cascade cap skip this match.
						if (currentDamageOnProp == _maxDamagePerProperty && _maxDamagePerProperty > 0)
						{
							continue;
						}
						
						if (prop.UpdateWithMatch(this, match))
						{
							_propertyDamage.Update(prop.PropertyType, currentDamageOnProp + 1);
						}
						
						// willBeRemoved ensures the board controller hears about a removal only
						// once, even if later matches hit the same property.
						if (prop.ShouldBeRemoved() && !prop.willBeRemoved)
						{
							_removalDelays.Update(prop.PropertyType, 0f);
							prop.willBeRemoved = true;
							boardController.UpdateGameWithPropertyRemovalAtSlot(this, prop);
						}
					}
				}
				
				if (matchHasNotForBeenApplied)
				{
					if (TileCanBeUpdatedAfterMatch(match))
					{
						// The tile receives the match unless this slot's listed affected
						// properties omit the primary property.
						if (affectedProperties == null || affectedProperties.tilePrimaryProperty != null)
						{
							_matchesThatAffectTile.Add(match);
							
							if (matchedDirectly)
							{
								_tileSlotDirectMatchedThisCascade = true;
							}
							else
							{
								_tileSlotAdjacentMatchedThisCascade = true;
							}
						}
					}
					
					// Notes that this match creates a special at this slot's coordinates.
					if (match.specialToCreate != null &&
						match.specialToCreate.slot != null &&
						match.specialToCreate.slot.Y == this.Y &&
						match.specialToCreate.slot.X == this.X)
					{
						createdSpecialTileOnSlot = true;
					}
				}
			}
			
			// Consume all matched properties
			RemoveProperties(boardController, _removalDelays);
			
			// When no match reaches the tile but a special is created here, the current tile is
			// destroyed immediately with particles.
			if (_matchesThatAffectTile.Count == 0)
			{
				if (createdSpecialTileOnSlot)
				{
					DestroyTile(
						0,
						true,
						boardController.IsRecipeType(TileObject.PrimaryProperty.RecipeIngredient, this),
						false,
						boardController);
				}
				
				return;
			}

			if (TileObject == null)
			{
				return;
			}

			// A FallingObstacle tile ignores matches except on the top row. For example, with
			// Height 9 only Y == 8 continues.
			if (TileObject.PrimaryProperty != null &&
				TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.FallingObstacle &&
			    Y < boardController.Board.Height - 1)
			{
				return;
			}
			
			// The removable flag and layer count are read before the tile's update, because that
			// update can change them.
			bool tileCanRemoveLayer = TileObject.CanRemoveLayerFromDirectMatch();
			int layersInPrimaryStart = TileObject.PrimaryProperty.NumberOfLayers();
			MatchedTiles resultOfUpdateWithmatch = TileObject.UpdateWithMatches(boardController, _matchesThatAffectTile);

			if (TileObject.PrimaryProperty != null &&
				TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Gopher)
			{
				boardController.levelState.stunnedGopherThisTurn = true;
			}
			
			// A null result means the tile survives. One removal is still reported if it could
			// lose a layer and had at least one.
			if (resultOfUpdateWithmatch == null)
			{
				if (tileCanRemoveLayer && layersInPrimaryStart > 0)
				{
					boardController.UpdateGameWithTileRemovalAtSlot(this, resultOfUpdateWithmatch, TileObject.PrimaryProperty);
				}
				return;
			}

			// One removal is reported per starting layer. For example, a tile with 3 layers
			// produces 3 calls.
			for (var i = 0; i < layersInPrimaryStart; ++i)
			{
				boardController.UpdateGameWithTileRemovalAtSlot(this, resultOfUpdateWithmatch, TileObject.PrimaryProperty);
			}

			switch(TileObject.PrimaryProperty.PropertyType())
			{
				case TilePrimaryPropertyType.Special:
					TilePrimaryPropertySpecial specialProperty = TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
					// The special is applied here unless it is flagged not to apply or it
					// auto-activates.
					if (!specialProperty.specialTile.shouldNotApply && !specialProperty.specialTile.AutoActivate())
					{
						specialProperty.specialTile.Apply(this, boardController, resultOfUpdateWithmatch.activatingSpecial);
					}
					break;
				case TilePrimaryPropertyType.Vortex:
					TilePrimaryPropertyVortex vortexProperty = TileObject.PrimaryPropertyForType<TilePrimaryPropertyVortex>();
					// Queues one pending removal per collected ingredient. Each removal's index is
					// the queue length at insertion, so the indices run consecutively.
					for (var i = 0; i < vortexProperty.recipeIngredientsCollected.Count; ++i)
					{
						PendingRemoval removal = new PendingRemoval();
						removal.slot = this;
						removal.recipeIngredient = vortexProperty.recipeIngredientsCollected[i];
						removal.index = boardController.levelState.pendingRemovals.Count;
						removal.emittedFromVortex = true;
				
						boardController.levelState.pendingRemovals.Add(removal);
					}
					boardController.HandleVortexRemoval(vortexProperty);
					break;
			}
			
			float delay = 0;
			bool destroyedByBlaster = false;
			// Blaster-driven removals are staggered by distance from the origin. For example, an
			// origin at (0,0) and this slot at (3,4) give 5 × animationDistanceDelay.
			if (resultOfUpdateWithmatch.activatingSpecial != null)
			{
				if (resultOfUpdateWithmatch.activatingSpecial.origin != null)
				{
					if (resultOfUpdateWithmatch.activatingSpecial.ActivatedByBlaster())
					{
						delay = Distance(resultOfUpdateWithmatch.activatingSpecial.origin) * BoardAnimationBlaster.animationDistanceDelay;
						destroyedByBlaster = true;
					}
				}
			}
			
			DestroyTile(delay, true, boardController.IsRecipeType(TileObject.PrimaryProperty.RecipeIngredient, this), destroyedByBlaster, boardController);
		}
		
		#endregion
		
		#region TileSlot property management
		
		/// <summary>
		/// The property object becomes a child of this slot with its local transform kept, so it is
		/// positioned relative to the slot.
		/// </summary>
		public void AddProperty(TileSlotPropertyType type, TileSlotProperty property)
		{
			property.gameObject.transform.SetParent(transform, worldPositionStays:false);
			properties.Update(type, property);
		}
		
		/// <summary>
		/// Matching types are collected first and removed afterward, because the dictionary cannot
		/// be modified while it is enumerated.
		/// </summary>
		public void RemoveProperties(AppBoardController boardController, Dictionary<TileSlotPropertyType, float> removalDelays)
		{
			List<TileSlotPropertyType> typesToBeRemoved = new List<TileSlotPropertyType>();
			foreach (KeyValuePair<TileSlotPropertyType, TileSlotProperty> pair in properties)
			{
				if (pair.Value.ShouldBeRemoved())
				{
					typesToBeRemoved.Add(pair.Key);
				}
			}
			
			foreach (var type in typesToBeRemoved)
			{
				RemoveProperty(type, boardController, removalDelays.GetValueOrDefault(type));
			}
		}
		
		/// <summary>
		/// The entry is removed and its quest type counted immediately, while the visual
		/// destruction waits for the delay in a coroutine.
		/// </summary>
		public void RemoveProperty(TileSlotPropertyType typeToRemove, AppBoardController boardController, float delay = 0)
		{
			if (!properties.ContainsKey(typeToRemove))
			{
				return;
			}
			
			TileSlotProperty property = properties[typeToRemove];
			bool isRecipe = false;
			
			StartCoroutine(DestroyPropertyAfterDelay(property, isRecipe, delay));
			
			Tile.TileType tileType = property.TypeForQuestCounts();
			if (tileType != Tile.TileType.TileTypeNone)
			{
				int count = boardController.levelState.tileCounterCurrentMove.GetValueOrDefault(tileType);
				boardController.levelState.tileCounterCurrentMove[tileType] = count + 1;

				count = boardController.levelState.tileCounterGame.GetValueOrDefault(tileType);
				boardController.levelState.tileCounterGame[tileType] = count + 1;
			}
			
			properties.Remove(typeToRemove);
		}
		
		private IEnumerator DestroyPropertyAfterDelay(TileSlotProperty property, bool isRecipe, float delay)
		{
			yield return new WaitForSeconds(delay);
			property.PlayRemovalParticles(gameObject);
			property.DestroyGameObject(isRecipe, true);
		}
		
		/// <summary>
		/// The flag is set first, and the asynchronous load callback checks it again. A highlight
		/// that finishes loading after being switched off is therefore destroyed instead of kept.
		/// Because Unity treats destroyed objects as null, a later switch-on loads a new highlight.
		/// </summary>
		public void SetTargetingHighlight(bool turnOn)
		{
			_isBossTossTargeted = turnOn;
			
			if (_targetingHighlight == null)
			{
				if (turnOn)
				{
					string prefabName = AssetRegistry.Instance.GetAssetName("BOSS_TARGET");

					PrefabLoader.InstantiateOnObject(
						gameObject,
						prefabName,
						(loadedObject) =>
						{
							if (!_isBossTossTargeted)
							{
								Destroy(loadedObject);
								return;
							}
							
							_targetingHighlight = loadedObject;
						},
						string.Empty);
				}
			}
			else
			{
				if (!_isBossTossTargeted)
				{
					Destroy(_targetingHighlight);
				}
			}
		}
		
		public bool IsTargeted()
		{
			return _isBossTossTargeted;
		}
		
		public void HideBackground()
		{
			if (boardBackground != null)
			{
				boardBackground.enabled = false;
			}
		}

		/// <summary>
		/// Alternates two materials in a checkerboard and needs at least two. For example, (2,3)
		/// uses index 1 and (2,2) uses index 0.
		/// </summary>
		public void UpdateBackground()
		{
			int baseIndex = 0;
			if (boardBackgroundMaterials == null || boardBackgroundMaterials.Length < (baseIndex + 2))
			{
				return;
			}

			int materialIndex = baseIndex + ((X + Y) % 2);
			boardBackground.material = boardBackgroundMaterials[materialIndex];
		}
		
		/// <summary>
		/// The overlay is only toggled on Normal slots, so Gopher slots are excluded as well.
		/// </summary>
		public void SetTutorialOverlayEnabled(bool enabled)
		{
			if (SlotType != Type.Normal)
			{
				return;
			}

			if (_tutorialOverlay != null)
			{
				_tutorialOverlay.enabled = enabled;
			}
		}
		
		/// <summary>
		/// TileRemover rejects Blocked, Hole and Spawn slots and slots with Chain. It accepts Honey
		/// or Trapped even without a tile; otherwise the tile must accept the boost. TypeDestroyer
		/// needs a tile that accepts the boost and the TypeDestroyer special, has a color, and sits
		/// in a slot without Chain. Other bonus types always return true.
		/// </summary>
		public bool AffectedByBoost(BonusType bonusType)
		{
			switch (bonusType)
			{
				case BonusType.BonusTypeTileRemover:
					if (SlotType == TileSlot.Type.Blocked || 
						SlotType == TileSlot.Type.Hole || 
						SlotType == TileSlot.Type.Spawn)
					{
						return false;
					}
					if (properties.ContainsKey(TileSlotPropertyType.Chain))
					{
						return false;
					}
					if (properties.ContainsKey(TileSlotPropertyType.Honey) ||
						properties.ContainsKey(TileSlotPropertyType.Trapped))
					{
						return true;
					}
					if (TileObject == null)
					{
						return false;
					}
					if (!TileObject.PrimaryProperty.AffectedByBoost(bonusType))
					{
						return false;
					}
					break;
				case BonusType.BonusTypeTypeDestroyer:
					if (TileObject == null)
					{
						return false;
					}
					if (!TileObject.PrimaryProperty.AffectedByBoost(bonusType))
					{
						return false;
					}
					if (properties.ContainsKey(TileSlotPropertyType.Chain))
					{
						return false;
					}
					if (!TileObject.PrimaryProperty.AffectedBySpecialTileType(SpecialTileType.TypeDestroyer))
					{
						return false;
					}
					if (TileObject.TileColor == Tile.Color.None)
					{
						return false;
					}
					break;
			}
			
			return true;
		}

		public void SetTileObjectPointer(Tile newTile)
		{
			_tileObject = newTile;
		}
		
		/// <summary>
		/// Euclidean distance in grid cells.
		/// </summary>
		public float Distance(TileSlot other)
		{
			return Mathf.Sqrt(Mathf.Pow(X-other.X, 2) + Mathf.Pow(Y - other.Y, 2));
		}
		
		public bool PreventsScroll()
		{
			if (TileObject == null)
			{
				return false;
			}
			
			return TileObject.PreventsScroll();
		}
		
		/// <summary>
		/// Chain overrides everything. Otherwise it requires a DropTarget property and a tile
		/// carrying a falling-obstacle property.
		/// </summary>
		public bool HasCollectibleFallingObstacle()
		{
			if (properties.ContainsKey(TileSlotPropertyType.Chain))
			{
				return false;
			}
			if (properties.ContainsKey(TileSlotPropertyType.DropTarget) && TileObject != null && TileObject.HasFallingObstaclePropertyType())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Plate type 0 is always fulfilled. Otherwise any unblocked property that fulfills the
		/// type is enough.
		/// </summary>
		public bool FulfillsPlateType(int plateType)
		{
			if (plateType == 0)
			{
				return true;
			}
			
			foreach(var prop in FilteredProperties())
			{
				if (prop.FulfillsPlateType(plateType))
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Requires a tile; only Colored and Special tiles qualify.
		/// </summary>
		public bool CanSpawnGopher()
		{
			if (TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Colored ||
				TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
			{
				return true;
			}

			return false;
		}
		#endregion
	}
}
