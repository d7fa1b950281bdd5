/*
 * Describes an intro screen: an image, text, a mandatory flag, a float delay, and whether to move
 * back to the origin.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


[ProtoContract()]
[Serializable]
public class IntroViewMessage : ProtobufMessage
{

    [ProtoMember(1)]
    public string image;

    [ProtoMember(2)]
    public string text;

    [ProtoMember(3)]
    public bool mandatory;

    [ProtoMember(4)]
    public float delay;

    [ProtoMember(5)]
    public bool moveBackToOrigin;
}
