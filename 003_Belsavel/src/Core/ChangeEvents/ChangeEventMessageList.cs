/*
 * Batches change events into one protobuf message by wrapping each event in a
 * SelfDescribingProtobufMessage, so one array field can carry events of different types.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class ChangeEventMessageList : ProtobufMessage
    {
        [ProtoMember(1)]
        public SelfDescribingProtobufMessage[] changeEvents;

        public ChangeEventMessageList()
        {
        }

        public ChangeEventMessageList(IChangeEvent[] changeEvents) : this()
        {
            // The wrapper array is sized to the input, so an empty array gives an empty list; a
            // null argument throws here on Length.
            this.changeEvents = new SelfDescribingProtobufMessage[changeEvents.Length];
            for (int i = 0; i < changeEvents.Length; i++)
            {
                this.changeEvents[i] = new SelfDescribingProtobufMessage(changeEvents[i]);
            }
        }
    }
}
