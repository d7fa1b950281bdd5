/*
 * Weighted list of decoration node entries; TotalWeight sums the entries' weights anew on every
 * read and keeps no cached total.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    [ProtoContract]
    public class DecorationNodeTypeMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<DecorationNodeTypeEntryMessage> _decorationNodeTypeEntries;

        /// <summary>
        /// Returns the underlying list itself, so it is null when no entries were set, and changes
        /// to it change this message.
        /// </summary>
        public List<DecorationNodeTypeEntryMessage> DecorationNodeTypeEntries { get { return _decorationNodeTypeEntries; } }

        /// <summary>
        /// Sum of the entries' weights; 0 when there are none.
        /// </summary>
        public uint TotalWeight
        {
            get
            {
                uint total = 0;
                if (_decorationNodeTypeEntries != null)
                {
                    foreach (DecorationNodeTypeEntryMessage entry in _decorationNodeTypeEntries)
                    {
                        // For example, entries with weights 3, 5 and 2 give a total of 10.
                        total += entry.weight;
                    }
                }
                return total;
            }
        }
    }
}
