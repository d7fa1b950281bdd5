/*
 * Serializable expansion record whose integer state field is exposed through a typed enum view,
 * with a constructor that sets only the expansion id and mature time.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    [ProtoContract]
    [Serializable]
    public class UserExpansionMessage : ProtobufMessage
    {
        public enum UserExpansionState
        {
            /// <summary>
            /// Zero is the int default, so a fresh message reads as Complete until state is set,
            /// including one built by the two-argument constructor.
            /// </summary>
            Complete = 0,
            NeedClick = 100
        }
        
        public UserExpansionMessage() : base() { }
        public UserExpansionMessage(int _expansionId, long _matureTime)
        {
            expansionId = _expansionId;
            matureTime = _matureTime;
        }

        public UserExpansionState ExpansionState
        {
            get { return (UserExpansionState)state;    }
            set { state = (int)value; }
        }
        
        [ProtoMember(1)]
        public int expansionId;

        [ProtoMember(2)]
        public long matureTime;

        [ProtoMember(3)]
        public int state;
            }
}
