/*
 * Holds one hints flag that defaults to true. IsRequired makes protobuf-net write false as well;
 * otherwise an omitted false would read back as the constructor's true.
 */
namespace Belsavel.Core.GameContext
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GameSettingsMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        [S8ServerDefaultValue(0)]
        public bool isHintsEnabled;
        
        public GameSettingsMessage()
        {
            this.isHintsEnabled = true;
        }
    }
}
