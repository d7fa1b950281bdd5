/*
 * A stored store transaction, identified by product and transaction id, that carries its API
 * request message. It can be processed and then marked as handled.
 */
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;


namespace Belsavel.CurrencyShop {
    public interface ICachedTransaction {

        string ProductId { get; }

        string TransactionId { get; }

        SelfDescribingProtobufMessage ApiRequestMessage { get; }

        /// <summary>
        /// The result arrives through the observer's success or error callback.
        /// </summary>
        void Process(IAPIRequestObserver observer);

        void HandleTransactionProcessed();
    }
}
