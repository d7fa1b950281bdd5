/*
 * Answers questions about the level map from a shared table of level data keyed by level id: which
 * levels exist, how they group into pages and regions, where the player's progress frontier is and
 * whether a level is unlocked. Level data is read on every call, while two derived results, the
 * frontier levels and the furthest level per side path, are cached in fields. Those caches are
 * emptied whenever the level data, the "UserInfo" context key or any level progress changes, so
 * the next query recomputes them from the current progress dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;
using Belsavel.Gate;

namespace Belsavel.Puzzle
{
	// Access to levels are sparse, so its more convenient to expose access as a dictionary
	public class PuzzleLevelDataDictionary : GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>, IPuzzleLevelDataDictionary
	{
		/// <summary>
		/// Cache for FurthestLevels; an empty list means "not computed yet".
		/// </summary>
		List<int> _furthestLevels = new List<int>();
		/// <summary>
		/// Cache for SidePathIdToFurthestLevelDictionary, keyed by side path id, with 0 meaning the
		/// main path.
		/// </summary>
		Dictionary<int, int> _sidePathToFurthestLevelIdDictionary = new Dictionary<int, int>();

		Dictionary<int, object> _LevelDataDictionary
		{
			get
			{
				return Data.LevelDataDictionary.data;
			}
		}

		public PuzzleLevelDataDictionary( ) :
			base( )
		{
		}

		/// <summary>
		/// The handlers are attached to static events, so OnDestroy must detach them or the events
		/// keep calling this object after it is destroyed.
		/// </summary>
		void Awake()
		{
			PuzzleLevelProgressDictionary.OnLevelProgressUpdated += LevelProgressUpdatedCallback;
			GameContextController.OnGameContextUpdated += OnGameContextUpdated;
		}

		protected override void OnDestroy()
		{
			PuzzleLevelProgressDictionary.OnLevelProgressUpdated -= LevelProgressUpdatedCallback;	
			GameContextController.OnGameContextUpdated -= OnGameContextUpdated;
		}

		protected override void HandleDataUpdated( ILevelDataDictionaryMessage data )
		{
			ResetFurthestLevels();
		}

		void OnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("UserInfo"))
			{
				ResetFurthestLevels();
			}
		}

		void LevelProgressUpdatedCallback( int progressId )
		{
			ResetFurthestLevels();
		}

		/// <summary>
		/// Both caches are derived from level data and progress, so any change to either must clear
		/// them here.
		/// </summary>
		void ResetFurthestLevels()
		{
			_furthestLevels.Clear();
			_sidePathToFurthestLevelIdDictionary.Clear();
		}

		public List<int> AllLevelIds()
		{
			if( _LevelDataDictionary == null )
			{
				return new List<int>();
			}

			// Sorted ascending, which HighestLevelId and HighestRegularLevelId rely on.
			List<int> levelIds = new List<int>( _LevelDataDictionary.Keys );
			levelIds.Sort();

			return levelIds;
		}

		public bool LevelDataExists( int levelId )
		{
			return this[ levelId ] != null;
		}
		
		public bool LevelHasChild( int levelId )
		{
			ILevelDataMessage levelData = this[ levelId ];
			
			if( levelData == null || 
			    levelData.LevelData == null || 
			    levelData.LevelData.childIds == null ||
			    levelData.LevelData.childIds.Count == 0 )
			{
				return false;
			}
			
			// ok, it has a child, but does that child really exist?
			return this[ levelData.LevelData.childIds[ 0 ] ] != null;
		}

		public int HighestLevelId()
		{
			List<int> levelIdList = AllLevelIds();
			return levelIdList[ levelIdList.Count - 1 ];
		}

		/// <summary>
		/// Walks the sorted ids and returns the last id before the first gap in numbering; for ids
		/// 1, 2, 3, 10 the gap is found at 10 and 3 is returned; without a gap, the highest id.
		/// </summary>
		public int HighestRegularLevelId()
		{
			List<int> levelIdList = AllLevelIds();
			int padpos = 0;

			for (int i = 1; i < levelIdList.Count; i++)
			{
				if (levelIdList[padpos] + 1 != levelIdList[i])
				{
					return levelIdList[padpos];
				}
				padpos++;
			}
			return levelIdList.Count > 0 ? levelIdList[padpos] : 1;
		}

		public void LevelHierarchy( out Dictionary<int, List<int>> pageRegionIds, out Dictionary<int, List<int>> regionLevelIds )
		{
			pageRegionIds = new Dictionary<int, List<int>>();
			regionLevelIds = new Dictionary<int, List<int>>();

			HashSet<int> doneRegionIds = new HashSet<int>();
			// A region is filed under the page of the first level met for it, and doneRegionIds
			// stops it from being listed twice, even under a different page. Levels with null
			// childIds are left out of both maps.
			foreach ( KeyValuePair<int, object> pair in _LevelDataDictionary )
			{
				int levelId = pair.Key;
				ILevelDataMessage levelData = pair.Value as ILevelDataMessage;

				if ( levelData == null || levelData.LevelData == null || levelData.LevelData.childIds == null )
				{
					continue;
				}

				int pageId = levelData.LevelData.pageId;
				int regionId = levelData.LevelData.regionId;

				if ( !pageRegionIds.ContainsKey( pageId ) )
				{
					pageRegionIds[ pageId ] = new List<int>();
				}

				if ( !doneRegionIds.Contains( regionId ) )
				{
					doneRegionIds.Add( regionId );
					pageRegionIds[ pageId ].Add( regionId );
				}

				if ( !regionLevelIds.ContainsKey( regionId ) )
				{
					regionLevelIds[ regionId ] = new List<int>();
				}

				regionLevelIds[ regionId ].Add( levelId );
			}
		}

		public Dictionary<int, int> SidePathIdToFurthestLevelDictionary( IPuzzleLevelProgressDictionary levelProgress )
		{
			// A non-empty cache is reused. When no level has progress the map stays empty, so it
			// is rebuilt on every call.
			if ( _sidePathToFurthestLevelIdDictionary.Count > 0 )
			{
				return _sidePathToFurthestLevelIdDictionary;
			}

			_sidePathToFurthestLevelIdDictionary = new Dictionary<int, int>();
			
			foreach ( KeyValuePair<int, object> pair in _LevelDataDictionary )
			{
				int levelId = pair.Key;
				ILevelDataMessage levelData = pair.Value as ILevelDataMessage;

				if ( levelData == null || levelData.LevelData == null )
				{
					continue;
				}

				if ( levelProgress.LevelProgressForLevel( levelId ) == null )
				{
					continue;
				}

				// Main-path levels all share key 0; side path levels are keyed by their pageId, so
				// each page of a side path is its own entry.
				int sidePathId = 0;
				if ( levelData.LevelData.sidePathLevel )
				{
					sidePathId = levelData.LevelData.pageId;
				}
				
				if ( _sidePathToFurthestLevelIdDictionary.ContainsKey( sidePathId ) )
				{
					_sidePathToFurthestLevelIdDictionary[ sidePathId ] = Mathf.Max( _sidePathToFurthestLevelIdDictionary[ sidePathId ], levelId );
				}
				else
				{
					_sidePathToFurthestLevelIdDictionary[ sidePathId ] = levelId;
				}
			}

			return _sidePathToFurthestLevelIdDictionary;
		}

		public List<int> FurthestLevels( IPuzzleLevelProgressDictionary levelProgress )
		{
			if ( _furthestLevels.Count > 0 )
			{
				return _furthestLevels;
			}

			// Fallback result when no frontier level is found; it stays 1 if no level has
			// progress.
			int furthestLevel = 1;

			foreach ( KeyValuePair<int, object> pair in _LevelDataDictionary )
			{
				int levelId = pair.Key;
				ILevelDataMessage levelData = pair.Value as ILevelDataMessage;

				if ( levelData == null || levelData.LevelData == null || levelData.LevelData.childIds == null )
				{
					continue;
				}

				if ( levelProgress.LevelProgressForLevel( levelId ) == null )
				{
					continue;
				}

				furthestLevel = Mathf.Max( levelId, furthestLevel );
				
				// A level with progress is a frontier level when none of its children has
				// progress; for progress on 1, 2 and 3 where 3's child 4 has none, only 3 is
				// added.
				bool isFurthestLevel = false;
				foreach ( int childId in levelData.LevelData.childIds )
				{
					if ( !levelProgress.HasProgress( childId ) )
					{
						continue;
					}

					isFurthestLevel = true;
					break;
				}
				
				if ( !isFurthestLevel )
				{
					_furthestLevels.Add( levelId );
				}
			}

			if( _furthestLevels.Count == 0 )
			{
				_furthestLevels.Add( furthestLevel );
			}

			// The cached list itself is returned, so a caller that changes it changes the cache.
			return _furthestLevels;
		}

		public int FurthestLevelInNormalWorld( IPuzzleLevelProgressDictionary levelProgress )
		{
			return FurthestLevelInSidePath( levelProgress, 0 );
        }

		public int FurthestLevelInSidePath( IPuzzleLevelProgressDictionary levelProgress, int worldId )
		{
			Dictionary<int, int> sidePathToFurthestId = SidePathIdToFurthestLevelDictionary( levelProgress );
			return sidePathToFurthestId.GetValueOrDefault(worldId);
		}

		public bool IsUnlocked( int levelId, IPuzzleLevelProgressDictionary levelProgress )
		{
			// Any progress on the level counts as unlocked, even without its parents beaten.
			if ( levelProgress.HasProgress( levelId ) )
			{
				return true;
			}

			object dataObj;
			_LevelDataDictionary.TryGetValue(levelId, out dataObj);
			if ( dataObj == null )
			{
				return false;
			}

			ILevelDataMessage levelData = dataObj as ILevelDataMessage;

			if ( levelData.LevelData.parentIds == null )
			{
				return false;
			}

			// Parents are checked in order: a level listed as its own parent is unlocked at once,
			// before later parents are checked, while the first unbeaten parent locks it.
			foreach ( int parentId in levelData.LevelData.parentIds )
			{
				if ( parentId == levelId )
				{
					return true;
				}

				if ( !levelProgress.HasBeatenLevel( parentId ))
				{
					return false;
				}
			}
			
            // The gate check only runs once all parents are beaten.
            if (GateManager.Instance.IsLockedByGate(levelId))
			{
				return false;
			}

			return true;
		}

		public ILevelDataMessage this[ int levelId ]
		{
			get
			{
				object dataObj;
				_LevelDataDictionary.TryGetValue(levelId, out dataObj);
				// Missing ids give null; a stored value of any other type makes this cast throw.
				return (ILevelDataMessage) dataObj;
			}
			set
			{
				_LevelDataDictionary.Update( levelId, value );
			}
		}

		public bool ContainsKey(int levelId)
		{
			return _LevelDataDictionary.ContainsKey(levelId);
		}
	}
}
