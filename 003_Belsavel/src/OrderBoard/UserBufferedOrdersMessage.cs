/*
 * Holds a list of buffered orders whose items may be of differing types, serialized with
 * protobuf-net's DynamicType option.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using System.Collections.Generic;

namespace Belsavel.OrderBoard
{
    [Serializable]
    [ProtoContract]
    public class UserBufferedOrdersMessage : ProtobufMessage
    {
        public UserBufferedOrdersMessage() : base() { }

        /// <summary>
        /// Getter only; it creates and stores an empty list on first access, so callers can add
        /// items without a null check.
        /// </summary>
        public List<object> BufferedOrders
        {
            get
            {
                if (_bufferedOrders == null)
                {
                    _bufferedOrders = new List<object>();
                }
                return _bufferedOrders;
            }
        }
        
        /// <summary>
        /// DynamicType makes protobuf-net write type information with each item, so one list can
        /// mix message types.
        /// </summary>
        [ProtoMember(1, DynamicType = true, Name = "bufferedOrders")]
        public List<object> _bufferedOrders;
    }
}
