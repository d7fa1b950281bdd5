/*
 * Serializable change event that maps baby ids to dialog-seen flags, with a common change-event
 * header in field 1.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.ChangeEvents
{
    [ProtoContract]
    public class UpdateNewBabiesSeenChangeEventMessage :
        ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        
#region Constructors
        
        public UpdateNewBabiesSeenChangeEventMessage()
        {
            // The header is created here because field 1 is marked required and its setter is
            // private.
            ChangeEventMessage = new ChangeEventMessage();
        }
        
#endregion
        
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage { get; private set; }
        
        [ProtoMember(2)]
        public IntToIntDictionaryMessage babyIdToDialogSeenFlagMap;
    }
}
