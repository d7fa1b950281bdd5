using System.Collections.Generic;
using System;

namespace Belsavel.Core.Protobuf
{
	/// <summary>
	/// Extension methods for pairs of IDictionary objects and KeyValuePairs.
	/// These make it a bit easier to work with dictionaries in protobuf messages.
	/// </summary>
    public static class S8DictionaryExtensions
    {
        /// <summary>
        /// Adds the specified key/value pair to the dictionary
        /// </summary>
        public static void Add<K, V>(this IDictionary<K, V> dictionary, KeyValuePair<K, V> keyValuePair)
        {
            // Throws if the key is already present, as IDictionary.Add does; use Update to
            // overwrite instead.
            dictionary.Add(keyValuePair.Key, keyValuePair.Value);
        }

        /// <summary>
		/// Adds or updates an element in the dictionary with the specified key/value
        /// </summary>
        public static void Update<K, V>(this IDictionary<K, V> dictionary, K key, V value)
        {
            // Remove then Add replaces an existing entry, so a repeated key ends with the last
            // value written.
            if (dictionary.ContainsKey(key))
            {
                dictionary.Remove(key);
            }
            dictionary.Add(key, value);
        }

        /// <summary>
		/// Adds or updates an element in the dictionary with the specified key/value
        /// </summary>
        public static void Update<K, V>(this IDictionary<K, V> dictionary, KeyValuePair<K, V> keyValuePair)
        {
            dictionary.Update(keyValuePair.Key, keyValuePair.Value);
        }

        /// <summary>
        /// Copies the keys/values to the arrays specified in parameters
        /// </summary>
        public static void CopyTo<K, V>(this IDictionary<K, V> dictionary, out K[] keys, out V[] values)
        {
            // Both arrays are sized from the same Count, so keys[i] and values[i] line up only
            // because Keys and Values enumerate in the same order.
            keys = new K[dictionary.Count];
            values = new V[dictionary.Count];

            dictionary.Keys.CopyTo(keys, 0);
            dictionary.Values.CopyTo(values, 0);
        }

        /// <summary>
        /// Copies the keys/values from the arrays to the dictionary
        /// </summary>
        public static void CopyFrom<K, V>(this IDictionary<K, V> dictionary, K[] keys, V[] values)
        {
            // A null array on either side leaves the dictionary unchanged instead of throwing.
            if ((keys != null) && (values != null))
            {
                // Unequal lengths drop the unmatched tail: with 5 keys and 3 values only the first
                // 3 pairs are added.
                int lenUsed = Math.Min(keys.Length, values.Length);
                for (int i = 0; i < lenUsed; ++i)
                {
                    // Update rather than Add, so duplicate keys in the array keep the later value
                    // and never throw.
                    dictionary.Update(keys[i], values[i]);
                }
            }
        }

        /// <summary>
        /// Returns the value corresponding to the key if the key exists, otherwise returns the default value of the parameter type.
		/// For example if the value was an integer and the key didn't exist, this would return 0 (the default value of an integer).
        /// </summary>
        public static V GetValueOrDefault<K, V>(this IDictionary<K, V> dict, K key)
        {
            // TryGetValue sets value to default(V) when the key is missing, so no separate branch
            // is needed.
            V value;
            dict.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
		/// Returns whether or not the dictionary object is empty (has no elements).
        /// </summary>
        public static bool IsEmpty<K, V>(this IDictionary<K, V> dict)
        {
            return dict.Count == 0;
        }
    }
}
