/*
 * Registers the app's game-context models with the controller at startup. The core loader loads
 * its own models first, and the same instance is kept to build the two gate models later. Each app
 * model is then bound to a named data key and a cache category (System, User or SDV). Several
 * models share one key and so read the same payload: "UserInfo" feeds five models, "LevelDatas"
 * two and "Items" two. The gate models are created through the core loader rather than taken from
 * an Instance singleton, and each is set up before it is initialized.
 */
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Energy;
using Belsavel.Gate;
using Belsavel.Game.Gate;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.Quests;
using Belsavel.Levels;
using Belsavel.Items;
using Belsavel.Social;

namespace Belsavel.Game
{
	public class AppGameContextModelLoader : IGameContextModelLoader
	{
		public AppGameContextModelLoader ()
		{
		}

		public void LoadModels(GameContextController	gameContextController)
		{
			// This local instance is reused below to create the gate dictionary and gate progress
			// models, so it must live for the whole method.
			GameContextModelLoaderCore gameContextModelLoaderCore = new GameContextModelLoaderCore();
			gameContextModelLoaderCore.LoadModels(gameContextController);
			
			// System Strings
			// Store only a cached version of the system strings since we're paranoid about alert messages showing up the wrong language.
			// If the app language changes, we only need to set useCachedDataOnLoad to false once.
			AppStrings.Instance.InitGameContextModel(gameContextController,"AppStrings",CacheDataType.System, true);
			
			//Constants
			AppConstants.Instance.InitGameContextModel(gameContextController,"AppConstants",CacheDataType.System);

			// User Info
			AppUserInfo.Instance.InitGameContextModel(gameContextController,"UserInfo",CacheDataType.User);
			// Level Datas
			AppLevelDataDictionary.Instance.InitGameContextModel(gameContextController,"LevelDatas", CacheDataType.SDV);
			// Energy Manager
			EnergyManager.Instance.InitGameContextModel(gameContextController,"UserInfo",CacheDataType.User);
			// AppLevelProgress is typed on the same AppUserInfoMessage as AppUserInfo and binds to
			// the same "UserInfo" key with User caching, so the two models read one payload.
			AppLevelProgress.Instance.InitGameContextModel(gameContextController,"UserInfo",CacheDataType.User);
			PuzzleLevelProgressDictionary.Instance.InitGameContextModel(gameContextController,"UserInfo",CacheDataType.User);
			// Both level-data dictionaries bind to "LevelDatas" under SDV caching.
			PuzzleLevelDataDictionary.Instance.InitGameContextModel(gameContextController,"LevelDatas",CacheDataType.SDV);
			PuzzleUserInfo.Instance.InitGameContextModel(gameContextController,"UserInfo",CacheDataType.User);

			SocialPlatform.Instance.InitGameContextModel(gameContextController,"SocialPlatform",CacheDataType.SDV, true);

			// Items
			AppItemList.Instance.InitGameContextModel(gameContextController,"Items",CacheDataType.SDV);
			// AppItemList and ItemList both read the "Items" payload.
			ItemList.Instance.InitGameContextModel(gameContextController,"Items",CacheDataType.SDV);
			
			// Content Packages
			ContentPackages.Instance.InitGameContextModel(gameContextController,"ContentPackages",CacheDataType.System);
			
			// Levels_Leaderboard
			LevelsLeaderboard.Instance.InitGameContextModel(gameContextController,"Leaderboard",CacheDataType.System, true);  //Server caches leaderboards
			
			//Messages
			FacebookFriendsPlayingGame.Instance.InitGameContextModel(gameContextController,"FacebookFriendsPlayingGame",CacheDataType.User, true);	 // Server timestamps to cache
			
			//News Messages
			News.Instance.InitGameContextModel(gameContextController,"News",CacheDataType.System, true); // Server handles this - don't cache
			
			//Quests
			Quests.Quests.Instance.InitGameContextModel(gameContextController,"Quests",CacheDataType.System);
			// Quest definitions are cached as System data, while each player's quest progress is
			// cached as User data.
			QuestProgressDictionary.Instance.InitGameContextModel(gameContextController,"QuestProgress",CacheDataType.User);
			InstalledBinaryList.Instance.InitGameContextModel(gameContextController,"InstalledBinaryList",CacheDataType.System, true);
			
			//Campaign
			WorldMapVignettes.Instance.InitGameContextModel(gameContextController,"WorldMapVignettes",CacheDataType.System, true);
			BundlePacksInfo.Instance.InitGameContextModel(gameContextController,"BundlePacksInfo", CacheDataType.System, true);
			Babies.Instance.InitGameContextModel(gameContextController,"Babies", CacheDataType.System);
			OwnedBabies.Instance.InitGameContextModel(gameContextController,"OwnedBabies", CacheDataType.User, true);
			UnlockedBabies.Instance.InitGameContextModel(gameContextController,"UnlockedBabies", CacheDataType.User, true);
			
			Worlds.Instance.InitGameContextModel(gameContextController, "Worlds", CacheDataType.System);
			Narratives.Instance.InitGameContextModel(gameContextController, "Narratives", CacheDataType.System);
			
			// EndGameBundles
			Belsavel.EndGameBundles.EndGameBundleDictionary.Instance.InitGameContextModel(gameContextController, "EndGameBundles", CacheDataType.SDV, true);

			// The gate list has no Instance singleton, so the core loader creates and sets up the
			// model under the same key that is then passed to InitGameContextModel.
			AppGateDictionary gateModel = gameContextModelLoaderCore.CreateAndSetupGameContextModel<AppGateDictionary>("AppGateList");
			gateModel.InitGameContextModel(gameContextController, "AppGateList", CacheDataType.System);

			// The gate progress model is built the same way as the gate list, with matching key
			// strings in both calls.
			GateProgressDictionary gateProgressModel = gameContextModelLoaderCore.CreateAndSetupGameContextModel<GateProgressDictionary>("GateProgressList");
			gateProgressModel.InitGameContextModel(gameContextController, "GateProgressList", CacheDataType.System);

			// Limited-time events are split like quests: the event list is System data and each
			// player's progress in it is User data.
			AppLimitedTimeEventList.Instance.InitGameContextModel(gameContextController, "AppLimitedTimeEventList", CacheDataType.System, true);
			LimitedTimeEventProgressDictionary.Instance.InitGameContextModel(gameContextController, "LimitedTimeEventProgressList", CacheDataType.User, true);
			OutOfEnergyPromotions.Instance.InitGameContextModel(gameContextController, "OutOfEnergyPromoGameList", CacheDataType.System, true);
		}
	}
}
