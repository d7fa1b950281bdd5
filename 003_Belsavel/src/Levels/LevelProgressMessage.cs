/*
 * Per-level progress: high score, stars and attempts to win. LevelProgress returns the same
 * instance for callers working through ILevelProgressMessage.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Levels
{
    [ProtoContract()]
	[Serializable]
    public class LevelProgressMessage : ProtobufMessage, ILevelProgressMessage
    {
        [ProtoMember(1)]
        public int highScore;

        [ProtoMember(2)]
        public int stars;

        [ProtoMember(3)]
        public int attemptsToWin;
        
        public LevelProgressMessage LevelProgress
        {
            get { return this; }
        }
    }
}
