/*
 * Wire form of one bundle pack offer: its type, ids and product, start and end times, duration and
 * cooldown, a level range, criteria, two flag sets, display info and the item lines it grants.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    [ProtoContract]
    public class BundlePackMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string type;

        [ProtoMember(2)]
        public int bundleId;

        [ProtoMember(3)]
        public string productId;

        [ProtoMember(4)]
        public long startTime;

        [ProtoMember(5)]
        public long endTime;

        [ProtoMember(6)]
        public BundlePackDisplayInfoMessage displayInfo;

        [ProtoMember(7)]
        public long duration;

        /// <summary>
        /// content is a List rather than an array, and it stays null when the pack sends no lines.
        /// </summary>
        [ProtoMember(8)]
        public List<BundlePackContentMessage> content;

        [ProtoMember(9)]
        public int minLevel;

        [ProtoMember(10)]
        public int maxLevel;

        [ProtoMember(11)]
        public long cooldown;

        [ProtoMember(12)]
        public BundlePackCriteriaMessage criteria;

        [ProtoMember(13)]
        public int flags;

        [ProtoMember(14)]
        public int triggerFlags;
    }
}
