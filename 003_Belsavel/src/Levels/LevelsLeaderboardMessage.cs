/*
 * Top-level leaderboard: an int creation time, a friend map keyed by string and a progress map
 * keyed by int. LeaderboardMessage returns the instance itself.
 */
using ProtoBuf;


namespace Belsavel.Levels
{
	[ProtoContract()]
	public class LevelsLeaderboardMessage : Belsavel.Core.Protobuf.ProtobufMessage, ILevelsLeaderboardMessage
	{
        [ProtoMember(1)]
        public int creationTime;

        [ProtoMember(2)]
        public LevelsLeaderboardFriendMapMessage friends;

        [ProtoMember(3)]
        public LevelsLeaderboardLevelMapMessage progress;
        
        public LevelsLeaderboardMessage LeaderboardMessage
        {
            get { return this; }
        }
	}
}
