using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{
	/// <summary>
	/// Currently, ticket and order use the same data structure: SingleOrderItemRequirementMessage
	/// </summary>

	[Serializable]
    [ProtoContract]
	public class SingleOrderItemRequirementMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		/// <summary>
		/// Fields default to 0 on the server when absent.
		/// </summary>
		[ProtoMember(1)]
        [S8ServerDefaultValue(0)]
		public int itemId;
		[ProtoMember(2)]
        [S8ServerDefaultValue(0)]
		public int fulfilledCount;
		[ProtoMember(3)]
        [S8ServerDefaultValue(0)]
		public int requiredCount;
		#endregion
	}
}
