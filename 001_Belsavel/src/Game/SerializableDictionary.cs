using System;
using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// A dictionary that can stand as a serialized field (e.g. tile counts by colour).
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
