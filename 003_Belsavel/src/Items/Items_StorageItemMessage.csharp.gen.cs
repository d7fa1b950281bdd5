/*
 * Item data holding one value, capacity, as tag 1; it is 0 until set.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Items
{

	[Serializable]
	[ProtoContract]
	public class StorageItemMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public int capacity;
		#endregion
	}
}
