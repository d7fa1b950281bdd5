/*
 * Request message that sends a device token. The constructor attaches a RequestMessage named
 * "setDeviceToken", and callers then fill deviceToken before serializing.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Core.API;

namespace Belsavel.Core.API
{
    [ProtoContract]
    public class SetDeviceTokenMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        #region ProtoBuf Variables
        [ProtoMember(1, Name = "requestMessage", IsRequired = true)]
        public RequestMessage RequestMessage { get; set; }
        [ProtoMember(2)]
        public string deviceToken;

        #endregion
        public SetDeviceTokenMessage() {
            this.RequestMessage = new RequestMessage("setDeviceToken");
        }
    }
}
