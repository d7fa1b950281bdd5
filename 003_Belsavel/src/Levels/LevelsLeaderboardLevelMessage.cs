/*
 * Per-level leaderboard entry holding a string-to-int map of scores. LevelMessage returns the
 * instance itself.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Levels
{
	[ProtoContract()]
	public class LevelsLeaderboardLevelMessage : ProtobufMessage, ILevelsLeaderboardLevelMessage
	{
        [ProtoMember(1)]
        public StringToIntDictionaryMessage scores;
        
        public LevelsLeaderboardLevelMessage LevelMessage
        {
            get { return this; }
        }
	}
}
