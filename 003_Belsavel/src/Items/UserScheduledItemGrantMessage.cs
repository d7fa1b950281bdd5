/*
 * Two-level dictionary of scheduled item grants. String keys map to per-schedule dictionaries,
 * whose int keys map to a record holding a list of item quantities.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using System;

namespace Belsavel.Items
{
    [Serializable]
    [ProtoContractTemplate]
    public class UserScheduledItemGrantsMessage : ProtobufDictionary<string, UserScheduledItemGrantsPerScheduleMessage>
    {
        public UserScheduledItemGrantsMessage() {}
    }

    [Serializable]
    [ProtoContractTemplate]
    public class UserScheduledItemGrantsPerScheduleMessage : ProtobufDictionary<int, UserScheduledItemGrantPerThresholdMessage>
    {
        public UserScheduledItemGrantsPerScheduleMessage() {}
    }

    [Serializable]
    [ProtoContract]
    public class UserScheduledItemGrantPerThresholdMessage : ProtobufMessage
    {
        /// <summary>
        /// There is no initializer or constructor, so the list is null until it is filled.
        /// </summary>
        [ProtoMember(1)]
        public List<ItemQuantityMessage> itemQuantities;
    }

}
