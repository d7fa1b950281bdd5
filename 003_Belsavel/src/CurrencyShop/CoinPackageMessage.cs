/*
 * Coin package message whose read-only properties expose its three fields for ICoinPackageMessage.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.CurrencyShop
{
    [ProtoContract]
    public class CoinPackageMessage : ProtobufMessage, ICoinPackageMessage
    {
        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public string name;

        [ProtoMember(3)]
        public int favorCost;

        /// <summary>
        /// BaseCoinPackage returns this same instance, not a copy, so changes made through it
        /// change this message.
        /// </summary>
        public CoinPackageMessage BaseCoinPackage { get { return this; } }
        public int ItemId { get { return itemId; } }
        public string Name { get { return name; } }
        public int FavorCost { get { return favorCost; } }
    }
}
