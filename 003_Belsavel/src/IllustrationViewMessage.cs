/*
 * Describes one illustration screen: its text, left and right images each with a highlight flag
 * and an animation type name, a background image with its animation, an object image, a mandatory
 * flag, and int ids of an item and an expansion to highlight.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


[ProtoContract()]
[Serializable]
public class IllustrationViewMessage : ProtobufMessage
{

    [ProtoMember(1)]
    public string text;

    [ProtoMember(2)]
    public string leftImage;

    [ProtoMember(3)]
    public bool leftImageHighlighted;

    [ProtoMember(4)]
    public string leftImageAnimationType;

    [ProtoMember(5)]
    public string rightImage;

    [ProtoMember(6)]
    public bool rightImageHighlighted;

    [ProtoMember(7)]
    public string rightImageAnimationType;

    [ProtoMember(8)]
    public string backgroundImage;

    [ProtoMember(9)]
    public string backgroundImageAnimationType;

    [ProtoMember(10)]
    public string objectImage;

    [ProtoMember(11)]
    public bool mandatory;

    [ProtoMember(12)]
    public int highlightItem;

    [ProtoMember(13)]
    public int highlightExpansion;
}
