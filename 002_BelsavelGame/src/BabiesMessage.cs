/*
 * Maps int keys to MetaBabyMessage values as a protobuf dictionary message.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{	
	[System.Serializable]
	[ProtoContractTemplate]
	public class BabiesMessage : ProtobufDictionary<int,MetaBabyMessage>
	{
	}
}
