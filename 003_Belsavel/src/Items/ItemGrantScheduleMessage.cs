/*
 * Models item grants by threshold. Each ItemGrantsAtThresholdMessage holds a threshold value and
 * the items to grant there. ItemGrantScheduleMessage maps int keys to those entries, and
 * ItemGrantSchedulesMessage maps string keys to whole schedules. SortedThresholdMessages copies a
 * schedule's pairs once and orders them by thresholdValue, not by the int key.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;



namespace Belsavel.Items
{
	[Serializable]
    [ProtoContract()]
    public  class ItemGrantsAtThresholdMessage : ProtobufMessage, IComparable<ItemGrantsAtThresholdMessage>
    {
        [ProtoMember(1)]
        public int thresholdValue;

        [ProtoMember(2)]
        public List<ItemQuantityMessage> itemsToGrant;
        
        #region IComparable implementation
        
        /// <summary>
        /// Compares by thresholdValue only. A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo (ItemGrantsAtThresholdMessage other)
        {
            return thresholdValue.CompareTo(other.thresholdValue);
        }
        
        #endregion
    }

    [Serializable]
    [ProtoContractTemplate]
    public class ItemGrantScheduleMessage : ProtobufDictionary<int, ItemGrantsAtThresholdMessage>
    {
        /// <summary>
        /// Built on the first read and never rebuilt, so entries added to data afterwards do not
        /// appear in the sorted list.
        /// </summary>
        private List<KeyValuePair<int, ItemGrantsAtThresholdMessage>> _cachedSortedThresholdMessages;
        public List<KeyValuePair<int, ItemGrantsAtThresholdMessage>> SortedThresholdMessages
        {
            get
            {
                if (_cachedSortedThresholdMessages == null)
                {
                    _cachedSortedThresholdMessages = new List<KeyValuePair<int, ItemGrantsAtThresholdMessage>>();

                    var enumerator = data.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        var item = enumerator.Current;

                        _cachedSortedThresholdMessages.Add(item);
                    }
                    
                    // List.Sort is not stable, so entries with equal thresholdValue can come out
                    // in any order. For example, thresholds 30, 10 and 20 under keys 1, 2 and 3
                    // sort to keys 2, 3, 1.
                    _cachedSortedThresholdMessages.Sort(CompareThresholds);
                }
                
                return _cachedSortedThresholdMessages;
            }   
        }
        
        private int CompareThresholds(KeyValuePair<int, ItemGrantsAtThresholdMessage> a, KeyValuePair<int, ItemGrantsAtThresholdMessage> b)
        {
            return a.Value.CompareTo(b.Value);
        }
    }

    [Serializable]
    [ProtoContractTemplate]
    public class ItemGrantSchedulesMessage 
        : ProtobufDictionary<string, ItemGrantScheduleMessage>
    {
    }
}
