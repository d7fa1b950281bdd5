/*
 * Configuration message holding a BuildEnvironment in field 1 and two strings, a custom device
 * identifier and a custom connect URL, in fields 6 and 7.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.Initialization
{
    [ProtoContract]
    public class AppConfigFieldsMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public BuildEnvironment environment;

        [ProtoMember(6)]
        public string customDeviceIdentifier;

        [ProtoMember(7)]
        public string customConnectUrl;
    }
}
