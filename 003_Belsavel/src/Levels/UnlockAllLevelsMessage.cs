/*
 * API request with no payload beyond a RequestMessage named "unlockAllLevels". The constructor
 * builds that message, so the required field 1 is set.
 */
using ProtoBuf;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Levels
{
	[ProtoContract]
	public class UnlockAllLevelsMessage : ProtobufMessage, IAPIRequest
	{
		public UnlockAllLevelsMessage()
		{
			RequestMessage = new RequestMessage("unlockAllLevels");
		}

		[ProtoMember(1, Name="requestMessage", IsRequired = true)]
		public RequestMessage RequestMessage
		{
			get;
			set;
		}
	}
}
