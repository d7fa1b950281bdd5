/*
 * One order board slot: an id, its ticket requirements, rewards and name, and its start and ready
 * times.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{

	[Serializable]
    [ProtoContract]
	public class SingleOrderSlotMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		/// <summary>
		/// IsRequired makes protobuf-net write id even when it is 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int id;

		[ProtoMember(2)]
		public SingleOrderItemRequirementMessage[] ticketInfos;

		[ProtoMember(3)]
		public SingleOrderRewardMessage rewards;

		[ProtoMember(4)]
		public long readyTime;
        
		[ProtoMember(5)]
		public string name;

		[ProtoMember(6)]
		public long startTime;
		#endregion
	}
}
