/*
 * Gives a board tile its ordinary colored form. It picks the prefab for the tile's color from the
 * app constants' normal-tile map, builds and tears down its display objects, and answers the
 * board's rule queries with mostly permissive values. SetupGameObject has to run before the
 * display and physics calls have any effect, because DestroyGameObject and TileActivationDidChange
 * do nothing until those objects exist. The color stored in message drives matching, quest counts
 * and the nested recipe ingredient. A score is reported through ScoreCalculator only when the tile
 * is destroyed with shouldScore set.
 */
using System.Collections.Generic;


using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
	public class TilePrimaryPropertyColored : ITilePrimaryProperty
	{
		private const string GAMEOBJECT_NAME__ = "Tile Primary Property Colored";
		
		private const int OBJECT_POOL_LIMIT = 50;
		public TilePrimaryPropertyColoredMessage message;
		
		private UnityEngine.GameObject gameObject;
		private UnityEngine.GameObject _tileGameObject;
		private TilePhysics _physics;
		/// <summary>
		/// Kept from setup so DestroyGameObject can return the loaded prefab under the same name it
		/// was loaded with.
		/// </summary>
		private string _fileName;
		private List<ParticleDescriptor> _removalParticles;
		private RecipeIngredientColored _recipeIngredient;
		
		public TilePrimaryPropertyType PropertyType()
		{
			return TilePrimaryPropertyType.Colored;
		}
		
		/// <summary>
		/// Built on first read and cached afterwards: a single particle using the asset registry's
		/// default damage particle, with no special tile type.
		/// </summary>
		public List<ParticleDescriptor> RemovalParticles
		{
			get
			{
				if (_removalParticles == null)
				{
					_removalParticles = new List<ParticleDescriptor>();
					string damageParticlePrefabName__ = AssetRegistry.Instance.GetAssetName("DEFAULT_DAMAGE_PARTICLE");
					_removalParticles.Add(new ParticleDescriptor(damageParticlePrefabName__, SpecialTileType.None));
				}
				
				return _removalParticles;
			}
		}
		
		public string LandingSFXName
		{
			get { return "sfx_board_piece_fall.wav"; }
		}
		
		public IRecipeIngredient RecipeIngredient
		{
			get
			{
				// Created on first access and handed the property's message as it stands at that
				// moment.
				if (_recipeIngredient == null)
				{
					_recipeIngredient = new RecipeIngredientColored();
					_recipeIngredient.message = message;
				}
				
				return _recipeIngredient;
			}
		}
		
		public void SetupWithMessage(ProtobufMessage msg)
		{
			// The cast requires msg to be a TilePrimaryPropertyColoredMessage, and the stored
			// value is a new message built from it rather than msg itself.
			message = new TilePrimaryPropertyColoredMessage((TilePrimaryPropertyColoredMessage)msg);
		}
		
		public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
		{
			// Clears display objects left from an earlier setup, so calling setup again does not
			// leave them behind.
			DestroyGameObject();
			
			_fileName = FileNameForDescriptor(parent.TileColor);
			// A color with no entry in the normal-tile map leaves the tile without display
			// objects, and DestroyGameObject then returns at once.
			if (_fileName == null)
			{
				return;
			}
			
			gameObject = GameObjectUtil.GetGameObjectWithName(GAMEOBJECT_NAME__);
			parent.tileBehaviour.AddChild(gameObject.transform, false);
			parent.AddDisplacement();
			
			// The prefab loads asynchronously. The previous property's objects are destroyed only
			// once the new prefab has arrived, and physics is set up from the loaded object at
			// that same point.
			PrefabLoader.InstantiateOnObject(gameObject, _fileName, delegate(UnityEngine.GameObject loadedObject)
			{
				_tileGameObject = loadedObject;
				
				if (previousPrimaryProperty != null)
				{
					previousPrimaryProperty.DestroyGameObject();
				}
				InitializePhysics();
			});
		}
		
		private string FileNameForDescriptor(Tile.Color type)
		{
			TileToPrefabMapMessage tileToPrefabMap__ = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
			string fileName__ = null;
			tileToPrefabMap__.normalTiles.data.TryGetValue((int)type, out fileName__);
			return fileName__;
		}
		
		
		public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
		{
			if (gameObject == null)
			{
				return;
			}
			
			// The loaded prefab goes back through PrefabLoader under its file name with the
			// configured pool limits, while the named container goes to the generic object pool.
			PrefabLoader.DestroyObject(_tileGameObject, _fileName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
			_tileGameObject = null;
			GameObjectUtil.DestroyOrAddToObjectPool(gameObject);
			gameObject = null;
			
			if (shouldScore)
			{
				if (isBlastRemoval)
				{
					ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.BlastRemoval);
				}
				else
				{
					ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.NormalRemoval);				
				}
			}
		}
		
		public ProtobufMessage MessageCopy()
		{
			return new TilePrimaryPropertyColoredMessage(message);
		}
		
		public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
		{
			return true;
		}
		
		public void UpdateWithAdjacentMatch(Tile t, float delay)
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
		
		/// <summary>
		/// Compares the other tile's color number with this message's color; for example, a tile of
		/// color 3 matches only when message.color is 3.
		/// </summary>
		public bool CanMatchWith(Tile t)
		{
			if ((int)t.TileColor != message.color)
			{
				return false;
			}
			return true;
		}
		
		public bool AffectedByBoost(BonusType bonusType)
		{
			return true;
		}
		
		public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
		{
			return true;
		}
		
		public bool AffectedBySpecialSwapType(SpecialSwapType swapType)
		{
			return true;
		}
		
		public bool Reshufflable()
		{
			return true;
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
			return 1;
		}

		/// <summary>
		/// The color number is reused as a tile type, so color 3 counts toward quests for TileType
		/// 3.
		/// </summary>
		public List<Tile.TileType> TypesForQuestCounts()
		{
			return new List<Tile.TileType> { (Tile.TileType)message.color };
		}
		
		public void TileActivationDidChange(bool active)
		{
			if (_physics != null)
				_physics.ResetActivation(active);
		}
		
		/// <summary>
		/// Searches for a TilePhysics anywhere under the loaded prefab. If none is found, _physics
		/// stays null and activation changes are ignored.
		/// </summary>
		public void InitializePhysics()
		{
			_physics = _tileGameObject.GetComponentInChildren<TilePhysics>();
			if (_physics != null)
				_physics.Initialize();
		}
		
		private class RecipeIngredientColored : IRecipeIngredient
		{
			public TilePrimaryPropertyColoredMessage message;
			
			public Recipe.RecipeType VortexRecipeType
			{
				get
				{
					return (Recipe.RecipeType)message.color;
				}
			}
			
			public bool FulfillsRecipe(Recipe.RecipeType recipeType)
			{
				// Any nonzero color satisfies the colored-any recipe. Otherwise the recipe type
				// must equal the color and lie at or below RecipeTypeNormalTileMax; for example,
				// color 2 fulfils recipe type 2 only when 2 is a normal-tile recipe.
				if (recipeType == Recipe.RecipeType.RecipeTypeColoredAny && message.color != 0)
				{
					return true;
				}
				if ((int)recipeType == message.color && recipeType <= Recipe.RecipeType.RecipeTypeNormalTileMax)
				{
					return true;
				}
				return false;
			}
			
			public string FlyingIngredientImage
			{
				get
				{
					// Colors 0 and Any have no ingredient image, so null is returned. Any other
					// color is shown with the image of the recipe type that has the same number.
					if (message.color == 0 || message.color == (int)Tile.Color.Any)
					{
						return null;
					}
					Recipe.RecipeType recipeType__ = (Recipe.RecipeType)message.color;
					return Recipe.IngredientImage(Recipe.RecipeState.RecipeStateNone, recipeType__);
				}
			}
		}
	}
}
