/*
 * Protobuf order holding a hash, a localization key for its name, required and rewarded item
 * quantities, two durations in seconds, and an assigned time.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard
{
    [ProtoContract]
    public class OrderMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string hash;

        [ProtoMember(2)]
        public string nameLocalizationKey;

        /// <summary>
        /// This field is public and serialized directly, so it can be null; read it through
        /// ItemRequirements to get an empty array instead.
        /// </summary>
        [ProtoMember(3)]
        public Belsavel.Items.ItemQuantityMessage[] _itemRequirements;

        /// <summary>
        /// The items the order asks for; an order without requirements reads as an empty array.
        /// </summary>
        public Belsavel.Items.ItemQuantityMessage[] ItemRequirements
        {
            get { return _itemRequirements ?? (_itemRequirements = new Belsavel.Items.ItemQuantityMessage[0]); }
        }

        /// <summary>
        /// This field has no null-safe wrapper, so code that reads it must handle null itself.
        /// </summary>
        [ProtoMember(4)]
        public Belsavel.Items.ItemQuantityMessage[] _itemRewards;

        [ProtoMember(5)]
        public int cooldownDurationSeconds;

        [ProtoMember(6)]
        public int maturityDurationSeconds;

        [ProtoMember(7)]
        public long assignedTime;
    }
}
