/*
 * Request for the applyChanges API call. It has no body beyond the request header, which the
 * constructor names and gives a ct of b.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API
{
    [ProtoContract]
    public class ApplyChangesMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        public ApplyChangesMessage()
        {
            this.RequestMessage = new RequestMessage("applyChanges");
            // Blocking, so the queued change events ride on it.
            this.RequestMessage.ct = "b";
        }
    }
}
