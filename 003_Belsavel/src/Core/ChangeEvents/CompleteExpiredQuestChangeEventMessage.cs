/*
 * Change event carrying a quest id and a favor cost, with the shared ChangeEventMessage header as
 * required field 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class CompleteExpiredQuestChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int questId;

        [ProtoMember(3)]
        public int rewardFavorCost;

        public CompleteExpiredQuestChangeEventMessage()
        {
            // Creating the header here means every instance, including one built by the
            // two-argument constructor through this(), starts with a non-null ChangeEventMessage.
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        public CompleteExpiredQuestChangeEventMessage(int questId, int rewardFavorCost) : this()
        {
            this.questId = questId;
            this.rewardFavorCost = rewardFavorCost;
        }
    }
}
