/*
 * Protobuf record of a world map vignette tied to a level id, listing animation names and timed
 * script entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContract]
    public class WorldMapVignetteMessage : ProtobufMessage
    {
        
#region Members
        
        [ProtoMember(1)]
        public int levelId;
	
        [ProtoMember(2)]
        public List<string> animationNames;
	
        [ProtoMember(3)]
        public List<WorldMapVignetteScriptMessage> scripts;
	
#endregion
        
        
#region Constructors
        
        public WorldMapVignetteMessage()
        {
            // Only animationNames is created here. scripts stays null until it is assigned or
            // deserialized, so callers must check it.
            animationNames = new List<string>();
        }
        
#endregion
        
    }
}
