/*
 * One favor exchange rate for a currency at a given level, stored as three integer fields with no
 * logic.
 */
namespace Belsavel.Currency
{
    [ProtoBuf.ProtoContract]
    public class GameCurrencyExchangeRateMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public int currencyId;
        [ProtoBuf.ProtoMember(2)]
        public int level;
        [ProtoBuf.ProtoMember(3)]
        public int favorExchangeRate;
    }
}
