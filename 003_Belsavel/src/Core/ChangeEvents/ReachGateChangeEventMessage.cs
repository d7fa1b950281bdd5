/*
 * Change event recording that a gate was reached, identified by its source id in field 2.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents{
   /*
    * Class: ReachGateChangeEventMessage
    */
    [ProtoContract]
    public class ReachGateChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray{
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage { get; set; }
    
        [ProtoMember(2)]public int sourceId;

        /// <summary>
        /// Both constructors create ChangeEventMessage, so it is non-null after either one.
        /// </summary>
        public ReachGateChangeEventMessage(){
            ChangeEventMessage = new ChangeEventMessage() ;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so it has to create ChangeEventMessage
        /// itself.
        /// </summary>
        public ReachGateChangeEventMessage(int gateSourceId){
            ChangeEventMessage = new ChangeEventMessage() ;
            sourceId = gateSourceId;
        }
    }
}
