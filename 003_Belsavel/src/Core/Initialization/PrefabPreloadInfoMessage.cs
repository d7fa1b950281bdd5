/*
 * Preload settings for prefabs: an array of name-and-amount entries plus two millisecond values,
 * one to amortize over and one delay.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.Initialization
{
    [ProtoContract]
    public class PrefabPreloadInfoMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public PreloadedPrefabEntryMessage[] preloadedPrefabEntries;

        [ProtoMember(2)]
        public int amortizeOverMiliseconds;

        [ProtoMember(3)]
        public int delayMiliseconds;
    }
}
