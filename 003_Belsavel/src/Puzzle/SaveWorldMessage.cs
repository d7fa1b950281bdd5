/*
 * API request that saves a world. The envelope's method is preset to "saveWorld", followed by the
 * world id, size, name, minimap icon, position and an int list of levels.
 */
using System.Collections.Generic;

using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Puzzle{
    [ProtoContract]
    public class SaveWorldMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray{
        [ProtoMember(1, IsRequired=true, Name="requestMessage")]
        public RequestMessage RequestMessage { get; set; }
        
        [ProtoMember(2)]public int id;
        [ProtoMember(3)]public float width;
        [ProtoMember(4)]public float height;

        [ProtoMember(5)]public string worldName;
        [ProtoMember(6)]public string minimapIcon;
        [ProtoMember(7)]public float positionX;
        [ProtoMember(8)]public float positionY;

        /// <summary>
        /// Field number 9 is skipped, so the field numbers do not run consecutively; levels starts
        /// null.
        /// </summary>
        [ProtoMember(10)]public List<int> levels;
        
        public SaveWorldMessage(){
            RequestMessage = new RequestMessage("saveWorld");
        }
    }
}
