/*
 * Groups currency amounts with a requireAll flag; the array stays null when a payload holds no
 * amounts.
 */
namespace Belsavel.Currency
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GameCurrencyAmountGroupMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public GameCurrencyAmountMessage[] currencyAmounts;
        
        [ProtoBuf.ProtoMember(2)]
        public bool requireAll;
    }
}
