/*
 * Dictionary message mapping string keys to details records, each carrying a single integer
 * priority as protobuf field 1.
 */
using ProtoBuf;
using System;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.AppConstants
{
	[ProtoContractTemplate]
	[Serializable]
	public class TrackingPreferenceMessage : ProtobufDictionary<string, TrackingPreferenceDetailsMessage>
	{
		public TrackingPreferenceMessage() {}
	}

	[ProtoContract]
	[Serializable]
	public class TrackingPreferenceDetailsMessage : ProtobufMessage
	{
		public TrackingPreferenceDetailsMessage() {}

		[ProtoMember(1)]
		public int priority;
	}
}
