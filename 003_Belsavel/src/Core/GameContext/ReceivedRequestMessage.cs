/*
 * Serializable record of a request received from another player. It holds the sender's account,
 * profile and display identities, the requested item and quantity, the time it was received and
 * whether it has been accepted.
 */
using System;

using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

using ProtoBuf;

/*
 * Class: ReceivedRequestMessage
 */
namespace Belsavel.Core.GameContext{
    [System.Serializable]

    [ProtoContract]
    public class ReceivedRequestMessage : ProtobufMessage {
        [ProtoMember(1)]public string requestId;
        [ProtoMember(2)]public bool hasAcceptedRequest;
        [ProtoMember(3)]public string senderAccountId;
        [ProtoMember(4)]public string senderProfileId;
        [ProtoMember(5)]public string senderName;
        [ProtoMember(6)]public int itemId;
        [ProtoMember(7)]public int itemQuantity;
        /// <summary>
        /// receivedTime is a 32-bit int, unlike the long time fields in QuestMessage.
        /// </summary>
        [ProtoMember(8)]public int receivedTime;
        [ProtoMember(9)]public string senderFbuid;
        [ProtoMember(10)]public string facebookName;
        [ProtoMember(11)]public int senderLevel;
    }
}
