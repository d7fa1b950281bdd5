/*
 * Holds leaderboard data from the game context and derives, on demand, a map from a furthest-level
 * number to the Facebook ids of friends who reached it. The map is built on first read and cached;
 * a "Leaderboard" update nulls it, so the next read rebuilds it from the fresh Data. Each Facebook
 * friend outcome, whether success or either failure, sends a new leaderboard request.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Social;

namespace Belsavel.Levels
{
	public class LevelsLeaderboard : GameContextModel<ILevelsLeaderboardMessage, LevelsLeaderboard>
	{
		private Dictionary<int, List<string>> _friendFurthestLevelProgress;

		/// <summary>
		/// Returns null while Facebook is disconnected, and also while Data is null, in which case
		/// nothing is cached and a later read tries again. Once built, even an empty map stays
		/// cached until it is invalidated.
		/// </summary>
		public Dictionary<int, List<string>> FriendFurthestLevelProgress
		{
			set	{ _friendFurthestLevelProgress = value;	}
			get
			{
				if (!FacebookManager.Instance.IsConnected()) {
					return null;
				}

				if ((_friendFurthestLevelProgress == null) && (Data != null))
				{
					_friendFurthestLevelProgress = new Dictionary<int, List<string>>();
					var friendMapMessage = Data.LeaderboardMessage.friends;
					if (friendMapMessage != null)
					{
						foreach (KeyValuePair<string,object> pair in friendMapMessage.data)
						{
							var friendsLeaderboardMessage = pair.Value as ILevelsLeaderboardFriendMessage;
							if (friendsLeaderboardMessage == null)
							{ //garbage in dictionary? no biggie, still continue
								continue;
							}
							// Friends are grouped by furthestLevel: the first friend at a level
							// creates the list and later ones append to it. For example, two
							// friends at level 7 give 7 → [idA, idB].
							List<string> fbuidArray = _friendFurthestLevelProgress.GetValueOrDefault(friendsLeaderboardMessage.FriendMessage.furthestLevel);
							if (fbuidArray == null)
							{
								fbuidArray = new List<string>();
								_friendFurthestLevelProgress.Add(friendsLeaderboardMessage.FriendMessage.furthestLevel, fbuidArray);
							}
							fbuidArray.Add(pair.Key);	// pair.Key is the facebook id of the friend

						}
					}
				}
				return _friendFurthestLevelProgress;
			}
		}


		private void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			FBFriendUpdater.OnFBGetFriendsFailed += OnFBGetFriendsFailed;
			FBFriendUpdater.OnServerFBFriendsUpdatedSuccess += OnFBFriendsUpdatedSuccess;
			FBFriendUpdater.OnServerFBFriendsUpdatedFailed += OnServerFBFriendsUpdatedFailed;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			Belsavel.Core.FBFriendUpdater.OnFBGetFriendsFailed -= OnFBGetFriendsFailed;
			Belsavel.Core.FBFriendUpdater.OnServerFBFriendsUpdatedSuccess -= OnFBFriendsUpdatedSuccess;
			Belsavel.Core.FBFriendUpdater.OnServerFBFriendsUpdatedFailed -= OnServerFBFriendsUpdatedFailed;
		}

		private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("Leaderboard"))
			{
				_friendFurthestLevelProgress = null;
			}
		}

		void OnFBGetFriendsFailed(string message)
		{
			GetLeaderboard();
		}

		void OnServerFBFriendsUpdatedFailed(ErrorMessage message)
		{
			GetLeaderboard();
		}

		void OnFBFriendsUpdatedSuccess()
		{
			GetLeaderboard();
		}

		private void GetLeaderboard()
		{
			var request = new GetLeaderboardMessage(FacebookManager.Instance.GetMyAccessToken());
			// No callback is passed, so the response is not handled here.
			StormAPI.Instance.PerformRequest(request, null);
		}

		/// <summary>
		/// Returns null when Data, the progress map or its data is missing, when level has no
		/// entry, or when the entry is not an ILevelsLeaderboardLevelMessage.
		/// </summary>
		public ILevelsLeaderboardLevelMessage LeaderboardForLevel(int level)
		{
			if(Data == null) {
				return null;
			}

			var levelMapMessage = Data.LeaderboardMessage.progress;
			if(levelMapMessage == null || levelMapMessage.data == null) {
				return null;
			}

			return levelMapMessage.data.GetValueOrDefault(level) as ILevelsLeaderboardLevelMessage;
		}

		/// <summary>
		/// Returns null both when Facebook is disconnected and when no friend's furthest level
		/// equals level.
		/// </summary>
		public List<string> FbuidsForFurthestLevel(int level)
		{
			var progressMap = FriendFurthestLevelProgress;
			if (progressMap == null)
			{
				return null;
			}

			return FriendFurthestLevelProgress.GetValueOrDefault(level);
		}
	}
}
