/*
 * Serializable protobuf dictionary from glass descriptors to integers, with a copy constructor.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContractTemplate]
    public class GlassDescriptorToIntDictionaryMessage : ProtobufDictionary<GlassDescriptorMessage,int>
    {
        
#region Constructors
        
        public GlassDescriptorToIntDictionaryMessage()
        {
        }
        
        public GlassDescriptorToIntDictionaryMessage(GlassDescriptorToIntDictionaryMessage other)
        {
            // Entries are copied into a new dictionary, so adding or removing keys in one map does
            // not show up in the other.
            data = new Dictionary<GlassDescriptorMessage, int>(other.data);
        }
        
#endregion
    }
}
