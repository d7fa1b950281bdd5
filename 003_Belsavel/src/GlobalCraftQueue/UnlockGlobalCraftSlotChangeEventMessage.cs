/*
 * Change event asking to unlock one slot of a craft queue, identified by queue id and slot index.
 * It also carries the favor cost the client computed.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.GlobalCraftQueue
{
    [ProtoContract]
    public class UnlockGlobalCraftSlotChangeEventMessage : ProtobufMessage, IChangeEvent
    {
        /// <summary>
        /// The header stays null on this path; it is set only by the other constructor or from
        /// serialized data.
        /// </summary>
        public UnlockGlobalCraftSlotChangeEventMessage() : base() { }  // for protobuf

        public UnlockGlobalCraftSlotChangeEventMessage(int craftQueueId,
                                                       int slotIndex,
                                                       int clientFavorCost) : this()
        {
            // Only this constructor allocates the header, and it does so after chaining to the
            // parameterless one.
            ChangeEventMessage = new ChangeEventMessage();

            this.craftQueueId = craftQueueId;
            this.slotIndex = slotIndex;
            this.clientFavorCost = clientFavorCost;
        }

        [ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
        public ChangeEventMessage ChangeEventMessage
        {
            get;
            set;
        }

        [ProtoMember(2)]
        public int craftQueueId;

        [ProtoMember(3)]
        public int slotIndex;

        [ProtoMember(4)]
        public int clientFavorCost;
    }
}
