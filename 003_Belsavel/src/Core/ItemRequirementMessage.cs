/*
 * One item requirement: which item, how many are needed and how many have been supplied so far.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core
{
    [ProtoContract()]
	[Serializable]
    public class ItemRequirementMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int requiredCount;

        [ProtoMember(3)]
        public int fulfilledCount;
    }
}
