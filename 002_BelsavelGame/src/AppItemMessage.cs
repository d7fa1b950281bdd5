/*
 * Extends a shared ItemMessage with an app-level bonus type and amount, a cost, a favor cost and a
 * description, and exposes the wrapped item through BaseItem for IItemMessage users.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Items;
using ProtoBuf;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppItemMessage:ProtobufMessage, IItemMessage
    {
        [ProtoMember(1)]
        public ItemMessage baseItem;

        [ProtoMember(2)]
        public BonusType bonusType;

        [ProtoMember(3)]
        public float bonusAmount;
        
        [ProtoMember(4)]
        public int cost;

        [ProtoMember(5)]
        public int favorCost;

        [ProtoMember(6)]
        public string description;

        /// <summary>
        /// baseItem is never allocated in this class, so BaseItem returns null until it is set.
        /// </summary>
        public ItemMessage BaseItem
        {
            get
            {
                return baseItem;
            }
        }
        
    }
}
