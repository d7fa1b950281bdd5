/*
 * Change event with no payload of its own, recording that the rate-this-game prompt was declined;
 * the constructor creates the shared ChangeEventMessage carried as required field 1.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;


namespace Belsavel.DisplayNotice{
    [ProtoContract]
        public class RateThisGameDeclinedChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray {
               
        public RateThisGameDeclinedChangeEventMessage() {
            ChangeEventMessage = new ChangeEventMessage();
        }
           
       [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
       public ChangeEventMessage ChangeEventMessage { get; set; }
    }
}
