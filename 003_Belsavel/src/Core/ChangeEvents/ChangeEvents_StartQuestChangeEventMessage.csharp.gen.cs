/*
 * Change event that starts the quest given by questId.
 */
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{

	[ProtoContract]
	public class StartQuestChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }

		[ProtoMember(2)]
		public int questId;
		#endregion

        /// <summary>
        /// Leaves ChangeEventMessage null; only the questId constructor creates the header.
        /// </summary>
        public StartQuestChangeEventMessage(){}
        public StartQuestChangeEventMessage(int questId) : this()
		{
			this.ChangeEventMessage = new ChangeEventMessage();
			this.questId = questId;
		}
	}
}
