/*
 * API request that carries a Google Play purchase as id, data and signature strings. Unlike
 * LoginMessage, no constructor creates RequestMessage here, so it stays null until the caller sets
 * it.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;


namespace Belsavel.Shop
{
    [ProtoContract()]
    public class GooglePlayTransactionMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        // base class request message, its member id should be 1
        [ProtoMember(1, IsRequired = true, Name="requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        
        [ProtoMember(2)]
        public string id;
        
        [ProtoMember(3)]
        public string data;
        
        [ProtoMember(4)]
        public string signature;
    }
}
