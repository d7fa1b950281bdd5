/*
 * Names a bundle by id and lists its item ids; itemIds stays null when the payload carries none.
 */
namespace Belsavel.EndGameBundles
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class EndGameBundleInfoMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public int id;
        [ProtoBuf.ProtoMember(2)]
        public string bundleName;
        [ProtoBuf.ProtoMember(3)]
        public int[] itemIds;

        public EndGameBundleInfoMessage() : base()
        {
        }
    }
}
