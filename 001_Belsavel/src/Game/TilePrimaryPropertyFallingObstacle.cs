/*
 * Makes a tile a falling obstacle that ignores boosts, special tiles and special swaps, cannot
 * match, and counts only toward TileTypeFallingObstacle quests and the thirsty recipe.
 * SetupGameObject creates a fresh container and loads the prefab named under the FallingObstacle
 * key of the property-tile map. It keeps that name so DestroyGameObject can hand the loaded prefab
 * back to PrefabLoader with the pool limits. Unlike deadweight, the container is destroyed
 * outright instead of being pooled, and removal produces no score and no sound.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
	public class TilePrimaryPropertyFallingObstacle : ITilePrimaryProperty
	{
		public GameObject gameObject;
		private GameObject _prefabGameObject;
		private string _prefabName;
		
		private int _currentValue;
		
		private MeshRenderer _renderer;
		/// <summary>
		/// Looked up lazily among the container's children and cached once found; it is null while
		/// no container exists.
		/// </summary>
		private MeshRenderer Renderer
		{
			get
			{
				if (_renderer == null && gameObject != null)
				{
					_renderer = gameObject.GetComponentInChildren<MeshRenderer>();
				}
				return _renderer;
			}
		}
		
		private List<ParticleDescriptor> _removalParticles;
		private IRecipeIngredient _recipeIngredient;
		
		public string LandingSFXName
		{
			get
			{
				return "sfx_board_obstacle_water_fall.wav";
			}
		}
		
		public TilePrimaryPropertyType PropertyType()
		{
			return TilePrimaryPropertyType.FallingObstacle;
		}
		
		/// <summary>
		/// No removal particles are provided, so callers receive null rather than an empty list.
		/// </summary>
		public List<ParticleDescriptor> RemovalParticles
		{
			get
			{
				return null;
			}
		}
		
		private string _DamageParticleName
		{
			get
			{
				return null;
			}
		}
		
		public IRecipeIngredient RecipeIngredient
		{
			get
			{
				if (_recipeIngredient == null)
				{
					_recipeIngredient = new RecipeIngredientFallingObstacle();
				}
				
				return _recipeIngredient;
			}
		}
		
		public void SetupWithMessage(ProtobufMessage msg)
		{
		}
		
		public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
		{
			DestroyGameObject();
			
			// Uses a new GameObject rather than a pooled one, to pair with the GameObject.Destroy
			// call in DestroyGameObject.
			gameObject = new GameObject();
			parent.tileBehaviour.AddChild(gameObject.transform, false);
			
			TileToPrefabMapMessage propertyMap__ = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
			_prefabName = propertyMap__.propertyTiles.data[(int)TilePrimaryPropertyType.FallingObstacle];
			
			// The previous property's objects stay until this prefab has loaded. Only then is the
			// loaded object stored so it can be released later.
			PrefabLoader.InstantiateOnObject(gameObject, _prefabName, delegate(UnityEngine.GameObject loadedObject)
			{
				if (previousPrimaryProperty != null)
				{
					previousPrimaryProperty.DestroyGameObject(false, false, false);
				}
				
				_prefabGameObject = loadedObject;
			});
		}
		
		public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
		{
			if (gameObject == null)
			{
				return;
			}
			
			// _prefabName from the most recent setup identifies where the loaded prefab is
			// returned.
			PrefabLoader.DestroyObject(_prefabGameObject, _prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
			_prefabGameObject = null;
			
			GameObject.Destroy(gameObject);
			gameObject = null;
		}
		
		public ProtobufMessage MessageCopy()
		{
			return null;
		}
		
		public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
		{
			return true;
		}
		
		public void UpdateWithAdjacentMatch(Tile removedTile, float delay)
		{
		}
		
		public bool CanBeRemoved()
		{
			return true;
		}
		
		public bool CanFall()
		{
			return true;
		}
		
		public bool CanBeSwapped()
		{
			return true;
		}
		
		public bool CanMatchWith(Tile t)
		{
			return false;
		}
		
		/// <summary>
		/// Boosts, special tiles and special swaps all leave this obstacle untouched.
		/// </summary>
		public bool AffectedByBoost(BonusType bonusType)
		{
			return false;
		}
		
		public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
		{
			return false;
		}
		
		public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType)
		{
			return false;
		}
		
		public bool Reshufflable()
		{
			return false;
		}
		
		public bool AffectedByAdjacentMatch(TileSlot slot = null)
		{
			return false;
		}
		
		public bool AffectUnderlyingSlotOnMatch()
		{
			return true;
		}
		
		public bool FulfillsRecipeByLayer()
		{
			return false;
		}
		
		public int NumberOfLayers()
		{
			return 1;
		}
		
		public bool PreventsScroll()
		{
			return false;
		}
		
		public void StartFall() {}
		public void EndFall() {}

		public int AffectedBySpreadableWithPriority()
		{
			return 0;
		}

		public List<Tile.TileType> TypesForQuestCounts()
		{
			return new List<Tile.TileType>{ Tile.TileType.TileTypeFallingObstacle };
		}
		
		public void TileActivationDidChange(bool active)
		{
			return;
		}
		
		private class RecipeIngredientFallingObstacle : IRecipeIngredient
		{
			public Recipe.RecipeType VortexRecipeType
			{
				get
				{
					return Recipe.RecipeType.RecipeTypeThirstyRecipe;
				}
			}
			
			/// <summary>
			/// Satisfies only the thirsty recipe, reports that same type for vortex use, and has no
			/// flying image.
			/// </summary>
			public bool FulfillsRecipe(Recipe.RecipeType recipeType)
			{
				return (recipeType == Recipe.RecipeType.RecipeTypeThirstyRecipe);
			}
			
			public string FlyingIngredientImage
			{
				get
				{
					return null;
				}
			}
	    }
	}
}
