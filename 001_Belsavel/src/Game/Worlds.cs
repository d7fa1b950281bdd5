using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Levels;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
	/// <summary>
	/// The User's collected worlds and their associated objects.
	/// </summary>
	public class Worlds : GameContextModel<WorldsMessage, Worlds>
	{
		public int WorldIdForLevelId(int levelId)
		{
			if (!HasData() || levelId <= 0)
			{
				return -1;
			}
			
			foreach (var world in Data.data.Values)
			{
				if (!IsValidWorld(world))
				{
					continue;
				}

				if (world.levels != null)
				{
					if (Array.IndexOf(world.levels, levelId) != -1)
					{
						return world.id;
					}
				}
			}
			
			return -1;
		}

		//same as level order in the worlds.
		public int[] LevelIdsInWorld(int worldId)
		{
			if (!HasData())
			{
				return null;
			}
			
			if (Data.data.ContainsKey(worldId))
			{
				var message = Data.data[worldId];
				return message.levels;
			}
			
			return null;
		}

		public int HighestLevelIdInWorlds(bool includeEventWorlds = false)
		{
			int maxLevelId = 1;

			foreach (var world in Data.data.Values)
			{
				if (!IsValidWorld(world))
				{
					continue;
				}

				// Don't count Limited Time Event Worlds towards this calculation, as this method currently relies on level id order 
				// being the unlock order, and these worlds don't comply.
				if (!includeEventWorlds && AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(world.id))
				{
					continue;
				}
				
				if (world.levels != null)
				{
					for (var levelIndex = 0; levelIndex < world.levels.Length; levelIndex++)
					{
						if (world.levels[levelIndex] > maxLevelId)
						{
							maxLevelId = world.levels[levelIndex];
						}
					}
				}
			}

			return maxLevelId;
		}

		public int NumberOfWorlds()
		{
			if (!HasData())
			{
				return -1;
			}

			return Data.data.Count;
		}

		public List<int> SortedWorldIds()
		{
			List<int> sortedWorldId = Data.data.Keys.ToList();
			sortedWorldId.Sort();
			return sortedWorldId;
		}

		public string NameForWorldId(int worldId)
		{
			if (!HasData())
			{
				return null;
			}

			MetaWorldMessage message = null;
			Data.data.TryGetValue(worldId, out message);
			if (message != null)
			{
				return message.worldName;
			}

			return null;
		}

		public string MinimapIconNameForWorldId(int worldId)
		{
			if (!HasData())
			{
				return null;
			}

			MetaWorldMessage message = null;
			Data.data.TryGetValue(worldId, out message);
			if (message != null)
			{
				return message.minimapIcon;
			}

			return null;
		}

		public int TotalStarsPossibleInWorld(int worldId)
		{
			int[] levelIds = LevelIdsInWorld(worldId);
			if (levelIds == null)
			{
				return 0;
			}

			return levelIds.Length * 3;
		}

		public int StarsCompletedInWorld(int worldId)
		{
			int[] levelIds = LevelIdsInWorld(worldId);
			if (levelIds == null)
			{
				return 0;
			}

			// <summary>
			// Assumes that world levels will never repeat. Note that this might not be the case in the future, so this
			// method can't be said to be the canonical to determine the stars in a world simply because they have a
			// the same worldId.
			// </summary>
			int starCount = 0;
			for (int i = 0; i < levelIds.Length; i++)
			{
				starCount += PuzzleLevelProgressDictionary.Instance.StarsForLevel(levelIds[i]);
			}

			return starCount;
		}

		public float CompletionPercentageForWorld(int worldId, int levelId = -1)
		{
			int levelIdToCheck = 1;

			// If a specific level ID has not been specified, we want to use the furthest unlocked level in a normal world.
			if (levelId == -1)
			{
				int furthestNormalLevelId = PuzzleLevelDataDictionary.Instance.FurthestLevelInNormalWorld(PuzzleLevelProgressDictionary.Instance);
				if (furthestNormalLevelId > 0)
				{
					levelIdToCheck = furthestNormalLevelId;
				}
			}
			else 
			{
				levelIdToCheck = levelId;
			}

			// Use the world ID to determine the completion percentage if the level ID couldn't be found
			int worldIdFromLevelId = WorldIdForLevelId(levelIdToCheck);
			if (worldIdFromLevelId < 0)
			{
				return IsComingSoonWorld(worldId) ? 0.0f : 1.0f;
			}

			if (worldIdFromLevelId > worldId)
			{
				return 1.0f;
			}
			else if (worldIdFromLevelId < worldId)
			{
				return 0;
			}

			int[] levelIds = LevelIdsInWorld(worldIdFromLevelId);
			int levelsCompleted = levelIdToCheck - levelIds[0];
			float completionPercent = (float)levelsCompleted / (float)levelIds.Length;
			return completionPercent;
		}

		public bool IsWorldUnlockedAndDownloaded(int worldId)
		{
			return IsWorldUnlocked(worldId) && IsWorldDownloaded(worldId);	
		}

		public bool IsWorldUnlocked(int worldId)
		{
			// world 1 is always unlocked, 
			if (worldId == 1)
			{
				return true;
			}

			int[] levelIdsVector = Worlds.Instance.LevelIdsInWorld(worldId);
			if (levelIdsVector == null || levelIdsVector.IsEmpty())
			{
				return false;
			}

			var firstLevelInWorldId = levelIdsVector[0];

			return PuzzleLevelDataDictionary.Instance.IsUnlocked(firstLevelInWorldId, PuzzleLevelProgressDictionary.Instance);
		}

		public bool IsWorldDownloaded(int worldId)
		{
			// World 1 is always unlocked, and also doesn't have a package.
			if (worldId == 1)
			{
				return true;
			}

			return !PackageNeedsToBeDownloaded(worldId);
		}

		public float PackageDownloadProgress(int worldId)
		{
			return PackageManager.Instance.PackageDownloadProgress(PackageWorldKey(worldId));
		}

		public bool PackageNeedsToBeDownloaded(int worldId)
		{
			string packageKey = PackageWorldKey(worldId);
			return PackageManager.Instance.PackageExists(packageKey) &&
			       !PackageManager.Instance.IsDownloaded(packageKey);
		}

		// If we ever need to add special future-proofing or validification logic, implement it here.
		private bool IsValidWorld(MetaWorldMessage message)
		{
			return true;
		}
		
		/* Static methods related to WorldMap */

		public static bool IsComingSoonWorld(int worldId)
		{
			return worldId > 1000 && worldId < 2000;
		}

		public static string PackageWorldKey(int worldId)
		{
			return string.Format("world_{0}", worldId.ToString("00"));
		}
	}
}
