/*
 * Change event that sends one gift item, by id, to a list of recipient profile ids.
 */
using System.Collections.Generic;

using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

using Belsavel.Core.Protobuf;

namespace Belsavel.Social.ChangeEvents{
   /*
    * Class: SendGiftChangeEventMessage
    */
    [ProtoContract]
    public class SendGiftChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray{
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]public List<string> toProfileIds;
        [ProtoMember(3)]public int giftItemId;

        /// <summary>
        /// Leaves ChangeEventMessage null until deserialization or the list constructor fills it.
        /// </summary>
        public SendGiftChangeEventMessage(){
        
        }

        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy, so changes made to that list
        /// before serialization show up in the event.
        /// </summary>
        public SendGiftChangeEventMessage(List<string> toProfileIds, int giftItemId) : this(){
            ChangeEventMessage = new ChangeEventMessage();

            this.toProfileIds = toProfileIds;
            this.giftItemId = giftItemId;
        }
    }
}
