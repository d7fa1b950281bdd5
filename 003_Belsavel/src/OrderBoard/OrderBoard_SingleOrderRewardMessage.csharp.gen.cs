/*
 * Reward of an order: coin, experience and favor counts as tags 1 to 3, each 0 unless set.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{

	[Serializable]
    [ProtoContract]
	public class SingleOrderRewardMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
        [S8ServerDefaultValue(0)]
		public int coinCount;
		[ProtoMember(2)]
        [S8ServerDefaultValue(0)]
		public int expCount;
		[ProtoMember(3)]
        [S8ServerDefaultValue(0)]
		public int favorCount;
		#endregion
	}
}
