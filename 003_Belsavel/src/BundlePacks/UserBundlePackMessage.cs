/*
 * Protobuf record of one user's bundle pack, holding the bundle id, an end time stored as a 64-bit
 * long and an integer flags field.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    [Serializable]
    [ProtoContract]
    public class UserBundlePackMessage : ProtobufMessage
    {
        // For ProtoBuf serialization
        public UserBundlePackMessage() : base() { }

        [ProtoMember(1)]
        public int bundleId;
        
        [ProtoMember(2)]
        public long endTime;
        
        [ProtoMember(3)]
        public int bundleFlags;
    }
}
