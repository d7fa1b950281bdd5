/*
 * Protobuf dictionary from recipe amounts to integer counts that keeps only positive counts across
 * serialization. Before writing, it removes non-positive entries from the live map. After reading,
 * it rebuilds the map from the parallel key and value arrays, skipping those entries. Both hooks
 * end by rewriting the arrays from the map, so the arrays and the map agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContractTemplate]
    public class RecipeAmountToIntDictionaryMessage : ProtobufDictionary<RecipeAmountMessage,int>
    {
        
#region Constructors
        
        public RecipeAmountToIntDictionaryMessage()
        {
        }
        
        public RecipeAmountToIntDictionaryMessage(RecipeAmountToIntDictionaryMessage other)
        {
            data = new Dictionary<RecipeAmountMessage, int>(other.data);
        }
        
#endregion
        
#region IS8ProtobufSerializable
        
        public void AfterProtobufDeserialize()
        {
            data.Clear();
            if (keys == null || values == null)
            {
                return;
            }
            // Arrays of different lengths are read only up to the shorter one. For example, 3 keys
            // and 2 values keep just the first two pairs.
            int count = Math.Min(keys.Length, values.Length);
            for (int i = 0; i < count; i++)
            {
                int value = values[i];
                if (value <= 0)
                {
                    continue;
                }
                data.Update(keys[i], value);
            }
            data.CopyTo(out keys, out values);
        }
        
        public void BeforeProtbufSerialize()
        {
            // Keys are collected first because removing from the dictionary while enumerating it
            // would throw.
            List<RecipeAmountMessage> removeKeys = new List<RecipeAmountMessage>();
            foreach (var kv in data)
            {
                if (kv.Value > 0)
                {
                    continue;
                }
                removeKeys.Add(kv.Key);
            }
            foreach (var removeKey in removeKeys)
            {
                data.Remove(removeKey);
            }
            data.CopyTo(out keys, out values);
        }
        
#endregion
    }
}
