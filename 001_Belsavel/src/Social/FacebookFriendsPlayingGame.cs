using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.Social
{
	/// <summary>
	/// The player's Facebook friends who play the game, by Facebook id.
	/// </summary>
	public class FacebookFriendsPlayingGame : GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>
	{
		/// <summary>
		/// Time.time of the last update, to throttle polling.
		/// </summary>
		public float lastUpdatedTime;

		public FacebookFriendPlayingGameDictionaryMessage FriendsPlayingGame
		{
			get { return Data; }
		}

		public FacebookFriendPlayingGameMessage FriendForFbuid(string fbuid)
		{
			return Data == null || fbuid == null ? null : Data.data.GetValueOrDefault(fbuid);
		}

		public FacebookFriendPlayingGameMessage FriendForProfileId(string profileId)
		{
			if (Data == null || string.IsNullOrEmpty(profileId))
			{
				return null;
			}

			foreach (FacebookFriendPlayingGameMessage friend in Data.data.Values)
			{
				if (friend.profileId == profileId)
				{
					return friend;
				}
			}
			return null;
		}

		/// <summary>
		/// Up to max friends the player may ask for a request now.
		/// </summary>
		public List<FacebookFriendPlayingGameMessage> RequestableFriends(int max, Func<FacebookFriendPlayingGameMessage, bool> canSendRequest)
		{
			var friends = new List<FacebookFriendPlayingGameMessage>();
			if (Data == null)
			{
				return friends;
			}

			foreach (FacebookFriendPlayingGameMessage friend in Data.data.Values)
			{
				if (friends.Count >= max)
				{
					break;
				}
				if (!friend.cantSendRequest && canSendRequest(friend))
				{
					friends.Add(friend);
				}
			}
			return friends;
		}

		protected override void HandleDataUpdated(FacebookFriendPlayingGameDictionaryMessage data)
		{
			lastUpdatedTime = Time.time;
		}
	}
}
