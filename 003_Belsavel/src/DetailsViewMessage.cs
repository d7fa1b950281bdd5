/*
 * Message with a text string and an image string, declared outside any namespace.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

[ProtoContract]
public class DetailsViewMessage : ProtobufMessage
{
    [ProtoMember(1)]
    public string text;

    [ProtoMember(2)]
    public string image;
}
