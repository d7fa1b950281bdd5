using System;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Base of the dictionary messages. Callers use data; on the wire the model writes keys
    /// (field 1) and values (field 2) as two parallel arrays, filled from data by
    /// BeforeProtbufSerialize and copied back into data by AfterProtobufDeserialize.
    /// </summary>
    [Serializable]
    public class ProtobufDictionary<K, V> : ProtobufMessage
    {
        public Dictionary<K, V> data = new Dictionary<K, V>();
        public K[] keys;
        public V[] values;

        public void BeforeProtbufSerialize()
        {
            keys = new K[data.Count];
            values = new V[data.Count];
            data.Keys.CopyTo(keys, 0);
            data.Values.CopyTo(values, 0);
        }

        /// <summary>
        /// Adds or replaces the received pairs in data, so a message read into an existing
        /// dictionary merges; unmatched array tails are dropped.
        /// </summary>
        public void AfterProtobufDeserialize()
        {
            if (keys == null || values == null)
            {
                return;
            }
            int count = Math.Min(keys.Length, values.Length);
            for (int i = 0; i < count; i++)
            {
                data[keys[i]] = values[i];
            }
        }

        protected override void Patch(ProtobufMessage patchMessage)
        {
            foreach (KeyValuePair<K, V> pair in ((ProtobufDictionary<K, V>)patchMessage).data)
            {
                data[pair.Key] = pair.Value;
            }
        }
    }
}
