/*
 * Change event reporting a completed quest: field 1 is the required shared ChangeEventMessage and
 * field 2 is the quest id.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents{
   /*
    * Class: QuestCompleteChangeEventMessage
    */
    [ProtoContract]
    public class QuestCompleteChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray{
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]public int questId;

        /// <summary>
        /// Leaves ChangeEventMessage null; it is filled by deserialization or by the int
        /// constructor.
        /// </summary>
        public QuestCompleteChangeEventMessage(){
        
        }

        public QuestCompleteChangeEventMessage(int questId) : this(){
            ChangeEventMessage = new ChangeEventMessage();

            this.questId = questId;
        }
    }
}
