/*
 * Wraps one int array in a protobuf message as member 1.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.Protobuf
{
    [ProtoContract()]
	[Serializable]
    public class IntArrayMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int[] data;
    }
}
