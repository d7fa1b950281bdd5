/*
 * Change event for speeding up the cooldown of one order board slot, carrying the slot id and its
 * favor cost.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.OrderBoard.ChangeEvents
{
	/// <summary>
	/// Speed up the order board cooldown
	/// </summary>
	[Serializable]
	[ProtoContract]
	public class SpeedUpOrderBoardCooldownChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{

		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }
		
		[ProtoMember(2)]
		public int slotId;

        [ProtoMember(3)]
        public int favorCost;
		#endregion
		
		
		/// <summary>
		/// This is the only constructor, so every instance must be built with both values; it
		/// creates the header before storing them.
		/// </summary>
		public SpeedUpOrderBoardCooldownChangeEventMessage(int slotId, int favorCost)
		{
			ChangeEventMessage = new ChangeEventMessage();
            this.slotId = slotId;
            this.favorCost = favorCost;
		}
	}
}
