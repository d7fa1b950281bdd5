/*
 * Serializable view data for a reward: hint, image and text strings as protobuf fields 1 to 3,
 * declared in the global namespace.
 */
using System;

using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

using ProtoBuf;
/*
    Class: RewardViewMessage

*/
[System.Serializable]
[ProtoContract]
public class RewardViewMessage : ProtobufMessage {
    [ProtoMember(1)]public string hint;
    [ProtoMember(2)]public string image;
	[ProtoMember(3)]public string text;
}
