/*
 * Gives a ProtobufList of exchange-rate messages its own concrete type; it declares nothing
 * further.
 */
namespace Belsavel.Currency
{
    [Belsavel.Core.Protobuf.ProtoContractTemplate]
    public class GameCurrencyExchangeRateList : Belsavel.Core.Protobuf.ProtobufList<GameCurrencyExchangeRateMessage>
    {
        public GameCurrencyExchangeRateList()
        {
        }
    }
}
