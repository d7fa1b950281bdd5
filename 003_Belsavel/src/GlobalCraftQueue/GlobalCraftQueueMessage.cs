/*
 * Defines a craft queue: its identity and category fields, the craft ids it accepts, the initial
 * and maximum slot counts, and the cost to unlock another slot. CanQueueMakeCraft answers whether
 * a given craft id is accepted.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Currency;


namespace Belsavel.GlobalCraftQueue
{
    [ProtoContract()]
	[Serializable]
    public class GlobalCraftQueueMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int id;

        [ProtoMember(2)]
        public string name;

        [ProtoMember(3)]
        public int category;

        [ProtoMember(4)]
        public int subcategory;

        [ProtoMember(5)]
        public int[] crafts;

        [ProtoMember(6)]
        public int maxQueueSlots;

        [ProtoMember(7)]
        public int initialQueueSlots;

        [ProtoMember(8)]
        public CostMessage queueSlotUnlockCost;


        /// <summary>
        /// Returns false if craftId is not listed, including when crafts was never populated.
        /// </summary>
        public bool CanQueueMakeCraft(int craftId)
        {
            // Array.IndexOf scans the array in order. For example, with crafts {4, 9}, craftId 9
            // gives index 1 and true, while craftId 5 gives -1 and false.
            return crafts != null && Array.IndexOf(crafts, craftId) > -1;
        }
    }
}
