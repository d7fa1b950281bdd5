/*
 * Makes a tile a deadweight block that carries no message and never matches. It is affected by
 * boosts, special swaps and every special tile type except TypeDestroyer. SetupGameObject takes a
 * pooled container, parents it to the tile, and asynchronously loads the prefab listed under the
 * Deadweight key of the property-tile map, destroying the previous property's objects once loading
 * finishes. DestroyGameObject pools the container, reports a property-removal score when asked to,
 * and plays the break sound.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
	public class TilePrimaryPropertyDeadweight : ITilePrimaryProperty
	{
		public GameObject gameObject;
		private List<ParticleDescriptor> _removalParticles;
		private IRecipeIngredient _recipeIngredient;
		
		public static string IngredientImage()
		{
			return "deadweight_texture.png";
		}
		
		public TilePrimaryPropertyType PropertyType()
		{
			return TilePrimaryPropertyType.Deadweight;
		}
		
		/// <summary>
		/// Cached on first read, and always holds the single deadweight_fragments particle.
		/// </summary>
		public List<ParticleDescriptor> RemovalParticles
		{
			get
			{
				if (_removalParticles == null)
				{
					_removalParticles = new List<ParticleDescriptor>();
					_removalParticles.Add(new ParticleDescriptor("deadweight_fragments", SpecialTileType.None));
				}
				return _removalParticles;
			}
		}
		
		public string LandingSFXName
		{
			get
			{
				return "sfx_board_piece_fall.wav";
			}
		}
		
		public IRecipeIngredient RecipeIngredient
		{
			get
			{
				if (_recipeIngredient == null)
				{
					// deadweight ingredient does not match any other tiles
					_recipeIngredient = new RecipeIngredientNoMatch();
				}
				
				return _recipeIngredient;
			}
		}
		
		/// <summary>
		/// No per-tile data is kept, so the message is ignored here and MessageCopy returns null.
		/// </summary>
		public void SetupWithMessage(ProtobufMessage msg)
		{
		}
		
		public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
		{
			DestroyGameObject();
			
			gameObject = GameObjectUtil.GetGameObject();
			parent.tileBehaviour.AddChild(gameObject.transform, false);
			
			TileToPrefabMapMessage propertyMap__ = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
			string prefab__ = propertyMap__.propertyTiles.data[(int)TilePrimaryPropertyType.Deadweight];
			
			// The previous property's display stays in place until this prefab has finished
			// loading.
			PrefabLoader.InstantiateOnObject(gameObject, prefab__, delegate(UnityEngine.GameObject loadedObject)
			{
				if (previousPrimaryProperty != null)
				{
					previousPrimaryProperty.DestroyGameObject(false, false, false);
				}
			});
		}
		
		public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
		{
			// The early return means the break sound plays only when display objects existed; when
			// it does play, it plays whether or not scoring was requested.
			if (gameObject == null)
			{
				return;
			}
			
			GameObjectUtil.DestroyOrAddToObjectPool(gameObject);
			gameObject = null;
			
			if (shouldScore)
			{
				if (isBlastRemoval)
				{
					ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
				}
				ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
			}
			
			AudioController.Instance.PlaySFXNoOverlap("sfx_deadweight_break.wav", 10, 1.0f);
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
		{}
		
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
		
		public bool AffectedByBoost(BonusType bonusType)
		{
			return true;
		}
		
		public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
		{
			// Destroyer special tiles pass over deadweight, while every other special tile type
			// affects it.
			if (specialTileType == SpecialTileType.TypeDestroyer)
			{
				return false;
			}
			return true;
		}
		
		public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType)
		{
			return true;
		}
		
		/// <summary>
		/// Unlike colored tiles, deadweight is not reshufflable.
		/// </summary>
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

		/// <summary>
		/// Returns priority 0, compared with 1 for colored tiles.
		/// </summary>
		public int AffectedBySpreadableWithPriority()
		{
			return 0;
		}

		/// <summary>
		/// Returns null rather than an empty list, since deadweight counts toward no quest type;
		/// callers must handle the null.
		/// </summary>
		public List<Tile.TileType> TypesForQuestCounts()
		{
			return null;
		}
		
		public void TileActivationDidChange(bool active)
		{
			return;
		}
	}
}
