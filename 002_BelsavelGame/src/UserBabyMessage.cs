/*
 * Protobuf record of one baby's state for a user: its id, whether it is acquired and unlocked, and
 * which dialog was seen.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContract]
    public class UserBabyMessage : ProtobufMessage
    {
        public enum DialogSeenFlag : int
        {
            DialogSeenFlagNone,
            DialogSeenFlagAcquired,
            DialogSeenFlagUnlocked
        }
        
#region Members
        
        [ProtoMember(1)]
        public int babyId;
	
        [ProtoMember(2)]
        public bool acquired;
	
        [ProtoMember(3)]
        public bool unlocked;
	
        /// <summary>
        /// Stored as a plain int that matches DialogSeenFlag: 0 for none, 1 for acquired, 2 for
        /// unlocked. Nothing here checks the range.
        /// </summary>
        [ProtoMember(4)]
        public int dialogSeenFlag;
	
#endregion
        
        
#region Constructors
        
        public UserBabyMessage ()
        {
        }
        
        public UserBabyMessage (int babyId_)
        {
            babyId = babyId_;
        }
        
#endregion
    }
}
