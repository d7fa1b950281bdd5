/*
 * Change event reporting progress on one task of a quest, addressed by quest id and task index,
 * with the task type and a double value.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents{
   /*
    * Class: QuestTaskChangeEventMessage
    */
    [ProtoContract]
    public class QuestTaskChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray{    
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]public int questId;
        /// <summary>
        /// The four-argument constructor writes only the double in field 6, so this float stays 0
        /// for instances built that way.
        /// </summary>
        [ProtoMember(3)]public float valueDeprecated;
        [ProtoMember(4)]public int taskIndex;
        [ProtoMember(5)]public int taskType;
        [ProtoMember(6)]public double value;


        /// <summary>
        /// Leaves ChangeEventMessage null until deserialization or the four-argument constructor
        /// sets it.
        /// </summary>
        public QuestTaskChangeEventMessage(){
        
        }

        public QuestTaskChangeEventMessage(int questId, double value, int taskIndex, int taskType) : this(){
            ChangeEventMessage = new ChangeEventMessage();

            this.questId = questId;
            this.value = value;
            this.taskIndex = taskIndex;
            this.taskType = taskType;
        }
    }
}
