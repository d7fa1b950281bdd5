/*
 * API request named orderBoardUpdateTickets; like the other header-only requests, its constructor
 * sets the name and nothing else follows.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API
{
    [ProtoContract]
    public class OrderBoardUpdateTicketsMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        public OrderBoardUpdateTicketsMessage()
        {
            this.RequestMessage = new RequestMessage("orderBoardUpdateTickets");
        }
    }
}
