/*
 * Change event that reports infinite-energy timing. The constructor creates an empty
 * ChangeEventMessage so that required member 1 exists from the start, and two int fields carry the
 * last checkpoint and the time value.
 */
using System;
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract()]
	[Serializable]
    public class InfiniteEnergyChangeEventMessage: ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        public InfiniteEnergyChangeEventMessage()
        {
            ChangeEventMessage = new ChangeEventMessage();
        }

        [ProtoMember(1, IsRequired = true, Name="changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }
        
        [ProtoMember(2)]
		public int infiniteEnergyLastCheckPoint;
		
        [ProtoMember(3)]
        public int timeForInfiniteEnergy;
    }
}
