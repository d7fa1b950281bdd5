/*
 * Records a purchase as a change event carrying item id, quantity, end-game bundle id and level
 * id, with the shared ChangeEventMessage under required tag 1.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using ProtoBuf;

namespace Belsavel.Game.ChangeEvents
{
    [ProtoContract]
    public class AppBuyItemChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
        public ChangeEventMessage ChangeEventMessage { get; private set; }

        [ProtoMember(2)]
        public int itemId;

        [ProtoMember(3)]
        public int quantity;

        [ProtoMember(4)]
        public int endGameBundleId;

		[ProtoMember(5)]
		public int levelId;

        /// <summary>
        /// The constructor creates ChangeEventMessage, so the required tag 1 has a value on every
        /// new instance.
        /// </summary>
        public AppBuyItemChangeEventMessage()
        {
            ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
