/*
 * Response listing processed ids and processed product ids.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;
using System;
using System.Collections.Generic;

namespace Belsavel.Shop
{

	[ProtoContract]
	public class StoreTransactionResponseMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public List<string> processedIds;
		[ProtoMember(2)]
		public List<string> processedProductIds;
		#endregion
		
		/// <summary>
		/// Starts both lists empty rather than null, so code reading a new instance can iterate or
		/// add without a null check.
		/// </summary>
		public StoreTransactionResponseMessage()
		{
			processedIds = new List<String>();
			processedProductIds = new List<String>();
		}
	}
}
