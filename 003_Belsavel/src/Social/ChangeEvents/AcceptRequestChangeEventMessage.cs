/*
 * Change event for accepting requests, carrying a list of request ids and a list of profile ids,
 * with its header created in the constructor.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Social.ChangeEvents
{
    [ProtoContract]
    public class AcceptRequestChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        /// <summary>
        /// Both lists start out null, because the constructor does not allocate them.
        /// </summary>
        [ProtoMember(2)]
        public List<string> requestIds;

        [ProtoMember(3)]
        public List<string> profileIds;

        public AcceptRequestChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
