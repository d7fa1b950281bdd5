/*
 * Converts a family of tile message objects to and from the protocol buffer wire format, with
 * static Write and Read overloads on the partial S8ProtobufTypeModel. Write emits each scalar
 * member under a fixed field number and wire type, and nests each child message as a
 * length-delimited sub-item by calling the overload for the child's type between StartSubItem and
 * EndSubItem. Read loops over field headers until the reader reports no more, picks the member by
 * field number, recurses the same way for children and skips numbers it does not know. Field
 * numbers must stay identical between the Write and the Read for a type, because the number is the
 * only link between a written value and the member it fills.
 */
using System; using System.Collections.Generic;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
  public sealed partial class S8ProtobufTypeModel : TypeModel
  {
    /// <summary>
    /// Rebuilds a TileAttributeMessage from the current message or sub-item in r, or merges into
    /// the passed instance when it is non-null. Fields 1 and 2 are read as 32-bit floats and fields
    /// 3 to 9 as 32-bit integers. If a field number appears twice, the later value wins, because
    /// each case simply overwrites its member.
    /// </summary>
    private static global::Belsavel.Game.TileAttributeMessage Read(global::Belsavel.Game.TileAttributeMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      // ReadFieldHeader yields the next field number. A result of zero or less ends the loop at
      // the end of the data or of the enclosing sub-item, so fields may arrive in any order.
      while ((num = r.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            // The object is created only when the first field arrives. Every case repeats this
            // check so that whichever field comes first triggers it. NoteObject then registers the
            // new object with the reader before any member is filled.
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            // Only fields 1 and 2 are floats. The sender must encode them as 32-bit floats, not as
            // varints like the integer fields below.
            instance.fillProbability = r.ReadSingle();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.fallProbability = r.ReadSingle();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            // From here through field 9, every member is a plain 32-bit integer read from a
            // varint.
            instance.refillIntervalMin = r.ReadInt32();
            continue;
          case 4:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.refillIntervalMax = r.ReadInt32();
            continue;
          case 5:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.numberToSkip = r.ReadInt32();
            continue;
          case 6:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.numberOnBoardMin = r.ReadInt32();
            continue;
          case 7:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.numberOnBoardMax = r.ReadInt32();
            continue;
          case 8:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.numberOnBoardFillMax = r.ReadInt32();
            continue;
          case 9:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.obstacleValue = r.ReadInt32();
            continue;
          // An unknown field number still creates the instance, and then SkipField discards the
          // value. Data carrying extra fields still loads, and only the members listed above are
          // set.
          default:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TileAttributeMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            r.SkipField();
            continue;
        }
      }
      // When no field was read and no instance was passed in, a default object is created here, so
      // the method never returns null. For example, an empty sub-item yields an object with every
      // member left at its default.
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TileAttributeMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// Writes both members of an alarm message unconditionally, even when they are zero. With value
    /// 3 and maxValue 10, the output bytes are 0x08 0x03 0x10 0x0A. Each tag is the field number
    /// shifted left three bits, combined with the varint wire type 0.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertyAlarmMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      // Only the exact type is accepted. An instance of a derived class throws through
      // ThrowUnexpectedSubtype before anything is written.
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertyAlarmMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertyAlarmMessage), instance.GetType());
      int num;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.value, w);
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.maxValue, w);
    }

    /// <summary>
    /// Fills value from field 1 and maxValue from field 2, the same numbers Write uses, so a round
    /// trip restores both. A field absent from the input leaves that member untouched.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertyAlarmMessage Read(global::Belsavel.Game.TilePrimaryPropertyAlarmMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyAlarmMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.value = r.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyAlarmMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.maxValue = r.ReadInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyAlarmMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            r.SkipField();
            continue;
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertyAlarmMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// Writes count under field 1 and color under field 2 as varint integers. Under the standard
    /// encoding, a negative int32 is sign-extended and takes ten bytes on the wire.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertyBreakableMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertyBreakableMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertyBreakableMessage), instance.GetType());
      int num;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.count, w);
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.color, w);
    }

    /// <summary>
    /// Reads count and color back by the same field numbers as the matching Write. Values may come
    /// in either order, and unrecognised numbers are skipped.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertyBreakableMessage Read(global::Belsavel.Game.TilePrimaryPropertyBreakableMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyBreakableMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.count = r.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyBreakableMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.color = r.ReadInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyBreakableMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            r.SkipField();
            continue;
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertyBreakableMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// A colored message has a single member, written as field 1 with the varint wire type, even
    /// when it is zero.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertyColoredMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertyColoredMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertyColoredMessage), instance.GetType());
      int num;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.color, w);
    }

    /// <summary>
    /// With only one known field, this uses an if/else instead of a switch but follows the same
    /// rules. Field 1 sets color, and any other field is skipped once the object exists.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertyColoredMessage Read(global::Belsavel.Game.TilePrimaryPropertyColoredMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        // A repeated field 1 overwrites color, so the last occurrence in the input is the value
        // kept.
        if (num == 1)
        {
          if (instance == null)
          {
            instance = new global::Belsavel.Game.TilePrimaryPropertyColoredMessage();
            global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
          }
          instance.color = r.ReadInt32();
        }
        else
        {
          if (instance == null)
          {
            instance = new global::Belsavel.Game.TilePrimaryPropertyColoredMessage();
            global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
          }
          r.SkipField();
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertyColoredMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// Writes the type code first, then each present child as its own length-delimited sub-item
    /// under fields 2 to 7. A null child writes nothing, so a message with only type set encodes as
    /// just field 1.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertyMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertyMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertyMessage), instance.GetType());
      int num;
      // type is written even when it is zero, so every encoded primary property carries field 1.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.type, w);
      global::Belsavel.Game.TilePrimaryPropertyColoredMessage tilePrimaryPropertyColoredMessage = instance.colored;
      if (tilePrimaryPropertyColoredMessage != null)
      {
        // WireType.String marks a length-delimited payload, which is how each nested child message
        // is framed.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, w);
        // StartSubItem opens a length-prefixed region and returns a token. EndSubItem must receive
        // that token after the child's fields are written, so the prefix can hold the child's
        // final length. Each Start here is paired with an End in the same block.
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) tilePrimaryPropertyColoredMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(tilePrimaryPropertyColoredMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TilePrimaryPropertySpecialMessage tilePrimaryPropertySpecialMessage = instance.special;
      if (tilePrimaryPropertySpecialMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) tilePrimaryPropertySpecialMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(tilePrimaryPropertySpecialMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TilePrimaryPropertyBreakableMessage primaryPropertyBreakableMessage = instance.breakable;
      if (primaryPropertyBreakableMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) primaryPropertyBreakableMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(primaryPropertyBreakableMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TilePrimaryPropertyAlarmMessage propertyAlarmMessage = instance.alarm;
      if (propertyAlarmMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) propertyAlarmMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(propertyAlarmMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TilePrimaryPropertyVortexMessage propertyVortexMessage = instance.vortex;
      if (propertyVortexMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) propertyVortexMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(propertyVortexMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TilePrimaryPropertyMorphMessage propertyMorphMessage = instance.morph;
      // The last child uses an early return instead of a block. Any field added after morph must
      // go above this return, or it would be left out whenever morph is null.
      if (propertyMorphMessage == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, w);
      global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object) propertyMorphMessage, w);
      global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(propertyMorphMessage, w);
      global::ProtoBuf.ProtoWriter.EndSubItem(token1, w);
    }

    /// <summary>
    /// Decodes a TilePrimaryPropertyMessage whose children arrive as nested sub-items under fields
    /// 2 to 7. Any mix of children may be present, and an absent child keeps whatever the instance
    /// already held.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertyMessage Read(global::Belsavel.Game.TilePrimaryPropertyMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.type = r.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            // The current child is passed into the child's Read, so if field 2 appears twice, the
            // second sub-item merges into the first object instead of replacing it. For example,
            // two field 2 entries carrying color 1 and then color 4 leave one colored object with
            // color 4.
            global::Belsavel.Game.TilePrimaryPropertyColoredMessage propertyColoredMessage1 = instance.colored;
            // StartSubItem bounds the reader to the child's length, so the child's loop stops at
            // the sub-item boundary. EndSubItem then returns the reader to the parent's remaining
            // fields. The two calls must stay paired around the child Read.
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(r);
            global::Belsavel.Game.TilePrimaryPropertyColoredMessage propertyColoredMessage2 = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(propertyColoredMessage1, r);
            global::ProtoBuf.ProtoReader.EndSubItem(token1, r);
            global::Belsavel.Game.TilePrimaryPropertyColoredMessage propertyColoredMessage3 = propertyColoredMessage2;
            if (propertyColoredMessage3 == null)
              continue;
            instance.colored = propertyColoredMessage3;
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            global::Belsavel.Game.TilePrimaryPropertySpecialMessage primaryPropertySpecialMessage1 = instance.special;
            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(r);
            global::Belsavel.Game.TilePrimaryPropertySpecialMessage primaryPropertySpecialMessage2 = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(primaryPropertySpecialMessage1, r);
            global::ProtoBuf.ProtoReader.EndSubItem(token2, r);
            global::Belsavel.Game.TilePrimaryPropertySpecialMessage primaryPropertySpecialMessage3 = primaryPropertySpecialMessage2;
            if (primaryPropertySpecialMessage3 == null)
              continue;
            instance.special = primaryPropertySpecialMessage3;
            continue;
          case 4:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            global::Belsavel.Game.TilePrimaryPropertyBreakableMessage breakableMessage1 = instance.breakable;
            global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(r);
            global::Belsavel.Game.TilePrimaryPropertyBreakableMessage breakableMessage2 = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(breakableMessage1, r);
            global::ProtoBuf.ProtoReader.EndSubItem(token3, r);
            global::Belsavel.Game.TilePrimaryPropertyBreakableMessage breakableMessage3 = breakableMessage2;
            if (breakableMessage3 == null)
              continue;
            instance.breakable = breakableMessage3;
            continue;
          case 5:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            global::Belsavel.Game.TilePrimaryPropertyAlarmMessage propertyAlarmMessage1 = instance.alarm;
            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(r);
            global::Belsavel.Game.TilePrimaryPropertyAlarmMessage propertyAlarmMessage2 = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(propertyAlarmMessage1, r);
            global::ProtoBuf.ProtoReader.EndSubItem(token4, r);
            global::Belsavel.Game.TilePrimaryPropertyAlarmMessage propertyAlarmMessage3 = propertyAlarmMessage2;
            if (propertyAlarmMessage3 == null)
              continue;
            instance.alarm = propertyAlarmMessage3;
            continue;
          case 6:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            global::Belsavel.Game.TilePrimaryPropertyVortexMessage propertyVortexMessage1 = instance.vortex;
            global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(r);
            global::Belsavel.Game.TilePrimaryPropertyVortexMessage propertyVortexMessage2 = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(propertyVortexMessage1, r);
            global::ProtoBuf.ProtoReader.EndSubItem(token5, r);
            global::Belsavel.Game.TilePrimaryPropertyVortexMessage propertyVortexMessage3 = propertyVortexMessage2;
            if (propertyVortexMessage3 == null)
              continue;
            instance.vortex = propertyVortexMessage3;
            continue;
          case 7:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            global::Belsavel.Game.TilePrimaryPropertyMorphMessage propertyMorphMessage1 = instance.morph;
            global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(r);
            global::Belsavel.Game.TilePrimaryPropertyMorphMessage propertyMorphMessage2 = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(propertyMorphMessage1, r);
            global::ProtoBuf.ProtoReader.EndSubItem(token6, r);
            global::Belsavel.Game.TilePrimaryPropertyMorphMessage propertyMorphMessage3 = propertyMorphMessage2;
            if (propertyMorphMessage3 == null)
              continue;
            instance.morph = propertyMorphMessage3;
            continue;
          // An unknown field at this level is skipped whole, including any nested payload, after
          // the parent object exists.
          default:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            r.SkipField();
            continue;
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertyMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// A morph message carries only a color, written as field 1 with the varint wire type.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertyMorphMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertyMorphMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertyMorphMessage), instance.GetType());
      int num;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.color, w);
    }

    /// <summary>
    /// Follows the same single-field pattern as the colored Read. Field 1 fills color, other fields
    /// are skipped, and an empty input still returns a new object.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertyMorphMessage Read(global::Belsavel.Game.TilePrimaryPropertyMorphMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        if (num == 1)
        {
          if (instance == null)
          {
            instance = new global::Belsavel.Game.TilePrimaryPropertyMorphMessage();
            global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
          }
          instance.color = r.ReadInt32();
        }
        else
        {
          if (instance == null)
          {
            instance = new global::Belsavel.Game.TilePrimaryPropertyMorphMessage();
            global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
          }
          r.SkipField();
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertyMorphMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// Writes tileColor as field 1 and specialType as field 2. Both go out even when zero, so
    /// output from this Write always contains both fields.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertySpecialMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertySpecialMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertySpecialMessage), instance.GetType());
      int num;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.tileColor, w);
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.specialType, w);
    }

    /// <summary>
    /// Reads tileColor and specialType back by field number, in whatever order they appear.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertySpecialMessage Read(global::Belsavel.Game.TilePrimaryPropertySpecialMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertySpecialMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.tileColor = r.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertySpecialMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.specialType = r.ReadInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertySpecialMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            r.SkipField();
            continue;
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertySpecialMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// Writes the three vortex integers in field order: count as 1, color as 2,
    /// tileSlotPropertyType as 3.
    /// </summary>
    private static void Write(global::Belsavel.Game.TilePrimaryPropertyVortexMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TilePrimaryPropertyVortexMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TilePrimaryPropertyVortexMessage), instance.GetType());
      int num;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.count, w);
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.color, w);
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, w);
      global::ProtoBuf.ProtoWriter.WriteInt32(num = instance.tileSlotPropertyType, w);
    }

    /// <summary>
    /// Reads the three vortex integers by field number. A payload holding only fields 1 and 2
    /// leaves tileSlotPropertyType untouched.
    /// </summary>
    private static global::Belsavel.Game.TilePrimaryPropertyVortexMessage Read(global::Belsavel.Game.TilePrimaryPropertyVortexMessage instance, global::ProtoBuf.ProtoReader r)
    {
      int num;
      while ((num = r.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyVortexMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.count = r.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyVortexMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.color = r.ReadInt32();
            continue;
          case 3:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyVortexMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            instance.tileSlotPropertyType = r.ReadInt32();
            continue;
          default:
            if (instance == null)
            {
              instance = new global::Belsavel.Game.TilePrimaryPropertyVortexMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
            }
            r.SkipField();
            continue;
        }
      }
      if (instance == null)
      {
        instance = new global::Belsavel.Game.TilePrimaryPropertyVortexMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) instance, r);
      }
      return instance;
    }

    /// <summary>
    /// Writes the slot properties: the types list as repeated field 1, then each present child
    /// message under fields 2 to 7. Fields 3 and 4 both hold a TileSlotPropertyWallMessage, so only
    /// the field number tells wallRight from wallTop on the wire.
    /// </summary>
    private static void Write(global::Belsavel.Game.TileSlotPropertiesMessage instance, global::ProtoBuf.ProtoWriter w)
    {
      if ((object) instance.GetType() != typeof (global::Belsavel.Game.TileSlotPropertiesMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TileSlotPropertiesMessage), instance.GetType());
      // A null list writes nothing, and an empty list also writes nothing, so the two cannot be
      // told apart in the output.
      List<int> intList = instance.types;
      if (intList != null)
      {
        // Each element gets its own field 1 header rather than one packed block, in list order.
        // The list [2, 5] becomes 0x08 0x02 0x08 0x05.
        foreach (int num in intList)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, w);
          global::ProtoBuf.ProtoWriter.WriteInt32(num, w);
        }
      }
      // trapped is written as sub-item field 2 only when present, using the same Start/End token
      // pairing as the other children.
      global::Belsavel.Game.TileSlotPropertyTrappedMessage tileSlotPropertyTrappedMessage = instance.trapped;
      if (tileSlotPropertyTrappedMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) tileSlotPropertyTrappedMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(tileSlotPropertyTrappedMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      // wallRight and wallTop go through the same Write overload; swapping their field numbers
      // here would swap the two walls for any reader expecting 3 and 4.
      global::Belsavel.Game.TileSlotPropertyWallMessage wallMessage1 = instance.wallRight;
      if (wallMessage1 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) wallMessage1, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(wallMessage1, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TileSlotPropertyWallMessage wallMessage2 = instance.wallTop;
      if (wallMessage2 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) wallMessage2, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(wallMessage2, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      // chain and honey follow as fields 5 and 6, each skipped entirely when null.
      global::Belsavel.Game.TileSlotPropertyChainMessage propertyChainMessage = instance.chain;
      if (propertyChainMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) propertyChainMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(propertyChainMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      global::Belsavel.Game.TileSlotPropertyHoneyMessage propertyHoneyMessage = instance.honey;
      if (propertyHoneyMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, w);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) propertyHoneyMessage, w);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(propertyHoneyMessage, w);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, w);
      }
      // plate is last and uses an early return when null, so any new field written after it must
      // go above this check.
      global::Belsavel.Game.TileSlotPropertyPlateMessage propertyPlateMessage = instance.plate;
      if (propertyPlateMessage == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, w);
      global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem((object) propertyPlateMessage, w);
      global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(propertyPlateMessage, w);
      global::ProtoBuf.ProtoWriter.EndSubItem(token1, w);
    }
  }
}
