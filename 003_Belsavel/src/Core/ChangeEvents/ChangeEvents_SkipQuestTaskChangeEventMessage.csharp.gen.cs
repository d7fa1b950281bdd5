/*
 * Change event for skipping one task of a quest, carrying the quest id, task index and skip cost.
 */
using Belsavel.Core.Protobuf; 
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Core.ChangeEvents
{
	[ProtoContract]
	public class SkipQuestTaskChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }
		
		[ProtoMember(2)]
		public int questId;
		[ProtoMember(3)]
		public int taskIndex;
		[ProtoMember(4)]
		public int skipCost;
		#endregion

		/// <summary>
		/// Leaves ChangeEventMessage null, so an instance built this way needs the header assigned
		/// or deserialized before it is sent.
		/// </summary>
		public SkipQuestTaskChangeEventMessage(){}
        /// <summary>
        /// Chains to the empty constructor, then creates the header and copies the three values
        /// unchanged; none of them is range-checked.
        /// </summary>
        public SkipQuestTaskChangeEventMessage(int questId, int taskIndex, int skipCost) : this()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
            this.questId = questId;
            this.taskIndex = taskIndex;
			this.skipCost = skipCost;
        }
	}
}
