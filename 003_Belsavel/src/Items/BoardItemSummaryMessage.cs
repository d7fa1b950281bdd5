/*
 * One named summary: a key string and a string-to-int dictionary message holding its values.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    [ProtoContract]
    public class BoardItemSummaryMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string summaryKey;

        [ProtoMember(2)]
        public StringToIntDictionaryMessage summaryDictionary;
    }
}
