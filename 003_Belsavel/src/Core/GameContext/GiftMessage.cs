using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Wire contract for a single gift; fields are matched by tag number, so renumbering or reusing
    /// a tag breaks messages already stored or in flight.
    /// </summary>
    [ProtoContract()]

	[Serializable]
    public class GiftMessage : ProtobufMessage
    {

        /// <summary>
        /// The server assigned id of this gift
        /// </summary>
        [ProtoMember(1)]
        public string giftId;

        /// <summary>
        /// Has the gift been received.
        /// </summary>
        [ProtoMember(2)]
        public bool hasAcceptedGift = false;

        /// <summary>
        /// The sender's account id
        /// </summary>
        [ProtoMember(3)]
        public string senderAccountId;

        /// <summary>
        /// The sender's profile id
        /// </summary>
        [ProtoMember(4)]
        public string senderProfileId;

        /// <summary>
        /// The sender's account name
        /// </summary>
        [ProtoMember(5)]
        public string senderName;

        /// <summary>
        /// The protobufitem id of the item being sent.
        /// </summary>
        [ProtoMember(6)]
        public int itemId;

        /// <summary>
        /// The quantity of the item being sent.
        /// </summary>
        [ProtoMember(7)]
        public int itemQuantity;

        /// <summary>
        /// The time the gift was received in seconds since epoch
        /// </summary>
        [ProtoMember(8)]
        public int receivedTime;

        /// <summary>
        /// The sender's avatar
        /// </summary>
        [ProtoMember(9)]
        public string senderAvatar;

        /// <summary>
        /// True if the player asked for this gift.
        /// </summary>
        [ProtoMember(10)]
        public bool fromRequest;

        /// <summary>
        /// The stripped fbuid of the sender.
        /// </summary>
        [ProtoMember(11)]
        public string senderFbuid;

        /// <summary>
        /// The actual FB name of the passive user
        /// </summary>
        [ProtoMember(12)]
        public string senderFBName;

        /// <summary>
        /// The sender's level of the game at the time the gift was sent.
        /// </summary>
        [ProtoMember(13)]
        public int senderLevel;
    }
}
