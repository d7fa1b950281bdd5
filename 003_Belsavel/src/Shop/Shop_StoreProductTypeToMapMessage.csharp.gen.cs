/*
 * Dictionary from int keys to string-to-string maps, with no members of its own.
 */
using System;
using Belsavel.Core.Protobuf;

namespace Belsavel.Shop
{

	[Serializable]
	[ProtoContractTemplate]
	public class StoreProductTypeToMapMessage : ProtobufDictionary<int, StringToStringDictionaryMessage>
	{
	}
}
