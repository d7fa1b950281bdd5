/*
 * Summaries for one board id, as a list of keyed string-to-int dictionaries.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    [ProtoContract]
    public class BoardItemSummariesMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int boardId;

        [ProtoMember(2)]
        public List<BoardItemSummaryMessage> summaries;
    }
}
