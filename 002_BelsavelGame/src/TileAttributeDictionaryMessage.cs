/*
 * Serializable protobuf dictionary from puzzle tiles to tile attribute messages, with only a
 * default constructor.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContractTemplate]
    public class TileAttributeDictionaryMessage : ProtobufDictionary<AppTileMessage,TileAttributeMessage>
    {
        
#region Constructors
        
        public TileAttributeDictionaryMessage()
        {
        }
        
#endregion
    }
}
