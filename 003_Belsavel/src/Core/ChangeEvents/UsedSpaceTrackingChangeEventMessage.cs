/*
 * Change event reporting one integer, assetBundleUsedDiskSpace, behind a ChangeEventMessage header
 * that the constructor allocates.
 */
using ProtoBuf;
using UnityEngine;
using SimpleJSON;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
	[ProtoContract]
	public class UsedSpaceTrackingChangeEventMessage : ProtobufMessage, IChangeEvent
	{
		public UsedSpaceTrackingChangeEventMessage()
		{
			this.ChangeEventMessage = new ChangeEventMessage();
		}
		
		/// <summary>
		/// Name gives the required header the schema name changeEventMessage, separate from the C#
		/// property name.
		/// </summary>
		[ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage
		{
			get;
			set;
		}
		
		[ProtoMember(2)]
		public int assetBundleUsedDiskSpace;
	}
}
