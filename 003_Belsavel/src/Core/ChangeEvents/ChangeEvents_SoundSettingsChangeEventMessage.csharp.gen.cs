/*
 * Change event wrapping a SoundSettingsMessage. Both constructors end up with a fresh
 * ChangeEventMessage header because the overloaded one chains to the parameterless one.
 */
using System;
using Belsavel.Core.Protobuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using ProtoBuf;

namespace Belsavel.Core.ChangeEvents
{

	[Serializable]
	[ProtoContract]
	public class SoundSettingsChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }

		[ProtoMember(2)]
		public SoundSettingsMessage settingsMessage;
		#endregion

        /// <summary>
        /// Stores the given settings object by reference, so later edits to it show in this event;
        /// null is accepted and leaves tag 2 unwritten.
        /// </summary>
        public SoundSettingsChangeEventMessage(SoundSettingsMessage inputSettingsMessage) : this()
        {
            settingsMessage = inputSettingsMessage;
        }

        public SoundSettingsChangeEventMessage()
		{
			this.ChangeEventMessage = new ChangeEventMessage();
		}
	}
}
