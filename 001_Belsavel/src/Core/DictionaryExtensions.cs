using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Dictionary helpers the app calls on its models' dictionaries. The Dictionary overloads are
    /// picked before the framework's IReadOnlyDictionary.GetValueOrDefault; IDictionary receivers use
    /// the message layer's S8DictionaryExtensions (Belsavel.Core.Protobuf).
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the pair, or replaces the value of a key already present.
        /// </summary>
        public static void Update<K, V>(this Dictionary<K, V> dictionary, K key, V value)
        {
            dictionary[key] = value;
        }

        public static V GetValueOrDefault<K, V>(this Dictionary<K, V> dictionary, K key)
        {
            V value;
            return key != null && dictionary.TryGetValue(key, out value) ? value : default(V);
        }

        /// <summary>
        /// Returns the value of the key, adding a new one first when the key is missing.
        /// </summary>
        public static V GetValueOrCreateNew<K, V>(this IDictionary<K, V> dictionary, K key) where V : new()
        {
            V value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = new V();
                dictionary.Add(key, value);
            }
            return value;
        }

        public static bool IsEmpty<K, V>(this Dictionary<K, V> dictionary)
        {
            return dictionary == null || dictionary.Count == 0;
        }
    }
}
