/*
 * API request that saves an edited level. The envelope's method is preset to
 * "saveEditedLevelData", and the level id, the raw level JSON bytes, a name and comments follow as
 * fields 2 to 5.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

namespace Belsavel.Puzzle{
    /*
     *  Class: SaveEditedLevelDataMessage
     */
    [ProtoContract]
    public class SaveEditedLevelDataMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray{
        [ProtoMember(1, IsRequired=true, Name="requestMessage")]
        public RequestMessage RequestMessage { get; set; }
        
        [ProtoMember(2)]public int levelId;
        /// <summary>
        /// Carried as bytes, so the caller must encode the JSON text before sending.
        /// </summary>
        [ProtoMember(3)]public byte[] levelJson;

        [ProtoMember(4)]public string name;
        [ProtoMember(5)]public string comments;
        
        public SaveEditedLevelDataMessage(){
            RequestMessage = new RequestMessage("saveEditedLevelData");
        }
    }
}
