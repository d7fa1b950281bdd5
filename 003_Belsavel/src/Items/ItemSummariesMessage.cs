/*
 * Holds a list of per-board item summaries. The list stays null until it is set or deserialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Items
{
    [ProtoContract()]
	[Serializable]
    public class ItemSummariesMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public List<BoardItemSummariesMessage> boardSummaries;
    }
}
