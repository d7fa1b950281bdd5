/*
 * Exposes the leaderboard ids held in the Data message. WorldLeaderboardIds returns null when the
 * message has no world map, and otherwise returns the inner dictionary keyed by int.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class SocialPlatform : GameContextModel<SocialPlatformMessage, SocialPlatform>
	{
		public SocialPlatform ()
		{

		}

		public string GlobalLeaderboardId {
			get {
				return Data.globalLeaderboardId;
			}
		}

		public Dictionary<int, string> WorldLeaderboardIds {
			get {
				if (Data.worldLeaderboardIds == null) {
					return null;
				}
				return Data.worldLeaderboardIds.data;
			}
		}
	}
}
