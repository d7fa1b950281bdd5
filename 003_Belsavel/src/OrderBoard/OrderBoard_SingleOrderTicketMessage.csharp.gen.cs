/*
 * One order ticket: a string id, its item requirements, its rewards and a name. The array and
 * reward fields are null when not set.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{
	
	[Serializable]
    [ProtoContract]
	public class SingleOrderTicketMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public string id;

		[ProtoMember(2)]
		public SingleOrderItemRequirementMessage[] itemRequirements;

		[ProtoMember(3)]
		public SingleOrderRewardMessage rewards;

		[ProtoMember(4)]
		public string name;
		#endregion
	}
}
