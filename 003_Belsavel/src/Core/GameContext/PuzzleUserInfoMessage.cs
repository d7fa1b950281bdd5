/*
 * Puzzle state for a user: level progress, the hints flag, an int-to-int inventory dictionary, and
 * three int time values for infinite energy and the last purchase, each 0 by default.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{
    [ProtoContract]
    public class PuzzleUserInfoMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public Belsavel.Levels.LevelProgressDictionaryMessage levelProgress;

        [ProtoMember(2)]
        public bool isHintsEnabled;

        [ProtoMember(3)]
        public IntToIntDictionaryMessage inventory;

        [ProtoMember(4)]
        public int timeForInfiniteEnergy;

        [ProtoMember(5)]
        public int infiniteEnergyLastCheckPoint;

        [ProtoMember(6)]
        public int lastPurchaseTime;
    }
}
