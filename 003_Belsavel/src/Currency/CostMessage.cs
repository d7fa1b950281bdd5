/*
 * A cost made of a coin amount, a favor amount, an array of item parts and a currency amount
 * group; unset parts stay 0 or null.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Currency
{
    [ProtoContract]
    public class CostMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int coinCost;

        [ProtoMember(2)]
        public int favorCost;

        [ProtoMember(3)]
        public Belsavel.Items.ItemPartMessage[] items;

        [ProtoMember(4)]
        public GameCurrencyAmountGroupMessage currencyAmountGroup;
    }
}
