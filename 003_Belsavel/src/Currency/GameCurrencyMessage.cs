/*
 * Names a currency and its display image against its id; it holds data only and checks nothing.
 */
namespace Belsavel.Currency
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GameCurrencyMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public int currencyId;
        [ProtoBuf.ProtoMember(2)]
        public string name;
        [ProtoBuf.ProtoMember(3)]
        public string displayImage;
    }
}
