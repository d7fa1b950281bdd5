/*
 * Adds a float gold-per-friend amount to a shared GateMessage for the app.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Gate;

namespace Belsavel.Game.Gate
{
    [System.Serializable]
    [ProtoContract]
    public class AppGateMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public GateMessage gateMessage;

        [ProtoMember(2)]
        public float goldPerFriend;
    }
}
