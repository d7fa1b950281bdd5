/*
 * Serializable protobuf dictionary from integer keys to world map vignette messages, with only a
 * default constructor.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContractTemplate]
    public class WorldMapVignetteDictionaryMessage : ProtobufDictionary<int,WorldMapVignetteMessage>
    {
        
#region Constructors
        
        public WorldMapVignetteDictionaryMessage()
        {
        }
        
#endregion
    }
}
