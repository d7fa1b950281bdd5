/*
 * Holds the furthest level a leaderboard friend has reached. FriendMessage returns the instance
 * itself for the interface.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Levels
{
	[ProtoContract()]
	public class LevelsLeaderboardFriendMessage : ProtobufMessage, ILevelsLeaderboardFriendMessage
	{
        [ProtoMember(1)]
        public int furthestLevel;
        
        public LevelsLeaderboardFriendMessage FriendMessage
        {
            get { return this; }
        }
	}
}
