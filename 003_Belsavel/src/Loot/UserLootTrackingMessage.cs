/*
 * Loot tracking record holding a drop id and an integer numRolled, with a constructor that sets
 * both.
 */
using System; 
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;

namespace Belsavel.Loot
{
    [Serializable]
    [ProtoContract]
    public class UserLootTrackingMessage : ProtobufMessage
    {
        public UserLootTrackingMessage() : base() {}

        public UserLootTrackingMessage(int dropId, int numRolled) 
        {
            this.dropId = dropId;
            this.numRolled = numRolled;
        }
        [ProtoMember(1)]
        public int dropId;

        [ProtoMember(2)]
        public int numRolled;
    }
}
