/*
 * One vignette script entry: a script string, a float delay and an integer character position.
 * Unset fields read as zero or null.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContract]
    public class WorldMapVignetteScriptMessage : ProtobufMessage
    {
        
#region Members
        
        [ProtoMember(1)]
        public int characterPosition;
	
        [ProtoMember(2)]
        public float delay;
	
        [ProtoMember(3)]
        public string script;
	
#endregion
        
    }
}
