/*
 * Pairs a currency id with a 64-bit amount.
 */
namespace Belsavel.Currency
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GameCurrencyAmountMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public int currencyId;
        
        [ProtoBuf.ProtoMember(2)]
        public long amount;

        public GameCurrencyAmountMessage()
        {
        }
        
        /// <summary>
        /// amount defaults to 0, so new GameCurrencyAmountMessage(3) yields currencyId 3 and amount
        /// 0.
        /// </summary>
        public GameCurrencyAmountMessage(int currencyId, long amount = 0) : this()
        {
            this.currencyId = currencyId;
            this.amount = amount;
        }
    }
}
