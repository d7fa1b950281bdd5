/*
 * Dictionary message keyed by int with QuestProgressMessage values; it adds no members of its own.
 */
using System;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{

	[Serializable]
	[ProtoContractTemplate]
	public class SharedQuestProgressMapMessage : ProtobufDictionary<int, QuestProgressMessage>
	{
		#region ProtoBuf Variables
		#endregion
		
	}
}
