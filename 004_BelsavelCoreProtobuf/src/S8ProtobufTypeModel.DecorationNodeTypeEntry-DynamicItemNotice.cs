/*
 * Converts a group of message classes to and from the protobuf wire format by driving
 * protobuf-net's ProtoWriter and ProtoReader directly, with one static Write and one static Read
 * overload per message type in the partial S8ProtobufTypeModel. Each Write rejects subclasses,
 * then emits field headers and values in ascending field-number order. Child messages are nested
 * as length-prefixed sub-items by calling the matching Write overload between StartSubItem and
 * EndSubItem. Each Read loops over field headers until the reader reports the end of the current
 * message, creates its target instance on first need, registers it with NoteObject and skips
 * unknown field numbers. Nested reads use the same StartSubItem, Read and EndSubItem sequence, so
 * a child read cannot run past its length prefix.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf {
  public sealed partial class S8ProtobufTypeModel : TypeModel {
    /// <summary>
    /// Writes an entry as two varint fields: nodeId as field 1 and weight as field 2. The
    /// exact-type check rejects subclasses, so any fields added by a subclass can never be silently
    /// dropped from the output.
    /// </summary>
    private static void Write(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage value, ProtoBuf.ProtoWriter writer) {
      // DecorationNodes.DecorationNodeTypeEntryMessage
      if((object)((object)value).GetType() != (object)typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage), ((object)value).GetType());
      // Value-type fields are written without a default check, so a zero nodeId still costs two
      // bytes. For example, nodeId 5 becomes header byte 0x08 (field 1 shifted left three bits,
      // wire type 0) followed by 0x05. A negative int32 is sign-extended and takes ten varint
      // bytes.
      int nodeId = value.nodeId;
      ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(nodeId, writer);
      // weight goes through the unsigned writer, so values above int.MaxValue encode without a
      // sign. For example, 300 becomes header 0x10 followed by 0xAC 0x02.
      uint weight = value.weight;
      ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteUInt32(weight, writer);
    }

    /// <summary>
    /// Merges fields into the passed instance, or into a new one if it is null, and always returns
    /// a non-null entry. A field that appears more than once in the stream leaves its last value in
    /// place.
    /// </summary>
    private static global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage Read(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which is the
      // only exit from this loop.
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            // The instance is created lazily on the first field and registered with NoteObject
            // before it is filled in. This lets reference-tracking readers map it to its position
            // in the stream before any nested data is read.
            if((object)value == null) {
              global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage nodeTypeEntryMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
              ProtoBuf.ProtoReader.NoteObject((object)nodeTypeEntryMessage, reader);
              value = nodeTypeEntryMessage;
            }
            int nodeId = reader.ReadInt32();
            value.nodeId = nodeId;
            break;
          case 2:
            if((object)value == null) {
              global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage nodeTypeEntryMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
              ProtoBuf.ProtoReader.NoteObject((object)nodeTypeEntryMessage, reader);
              value = nodeTypeEntryMessage;
            }
            uint weight = reader.ReadUInt32();
            value.weight = weight;
            break;
          // Unknown field numbers still cause an instance to exist, so an input made only of
          // unknown fields produces an empty entry rather than null.
          default:
            if((object)value == null) {
              global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage nodeTypeEntryMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
              ProtoBuf.ProtoReader.NoteObject((object)nodeTypeEntryMessage, reader);
              value = nodeTypeEntryMessage;
            }
            // SkipField consumes the unknown field's payload according to its wire type, which
            // keeps the reader aligned on the next header.
            reader.SkipField();
            break;
        }
      // Covers a zero-length message, which never enters the loop, so callers always get an object
      // back.
      if((object)value == null) {
        global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage nodeTypeEntryMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
        ProtoBuf.ProtoReader.NoteObject((object)nodeTypeEntryMessage, reader);
        value = nodeTypeEntryMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes each list element as its own repeated field-1 record holding a nested entry message.
    /// A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
    /// </summary>
    private static void Write(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage value, ProtoBuf.ProtoWriter writer) {
      // DecorationNodes.DecorationNodeTypeMessage
      if((object)((object)value).GetType() != (object)typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage), ((object)value).GetType());

      List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> nodeTypeEntryMessageList;
      if((nodeTypeEntryMessageList = value._decorationNodeTypeEntries) == null)
        return;
      foreach(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage entryMessage in nodeTypeEntryMessageList) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // StartSubItem reserves the length prefix that EndSubItem later fills in. Every element
        // needs its own token pair, because each element is a separate length-delimited record.
        ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem((object)entryMessage, writer);
        // Overload resolution sends this call to the DecorationNodeTypeEntryMessage Write above,
        // which re-checks the exact type of each element.
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(entryMessage, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Reads repeated field 1 into the message's entry list. Entries are appended to any list the
    /// message already has, so reading into an existing instance accumulates entries rather than
    /// replacing them.
    /// </summary>
    private static global::Belsavel.DecorationNodes.DecorationNodeTypeMessage Read(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            if((object)value == null) {
              global::Belsavel.DecorationNodes.DecorationNodeTypeMessage nodeTypeMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)nodeTypeMessage, reader);
              value = nodeTypeMessage;
            }
            // An existing list is reused, and new entries go after the ones already present. A new
            // list is created only when the field is null.
            List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> existingEntries = value._decorationNodeTypeEntries;
            List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> entries = existingEntries ?? new List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage>();
            // The current field number is kept so the loop below can keep consuming adjacent
            // records that carry the same number without going back through the outer switch.
            int fieldNumber = reader.FieldNumber;
            // Each pass reads exactly one length-delimited entry. The do-while guarantees that the
            // header already consumed by the outer loop is matched by one element.
            do {
              List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> entryMessageList = entries;
              ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
              // Passing null makes every element a fresh instance, so entries never share state
              // with each other or with earlier contents of the list.
              global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage nodeTypeEntryMessage = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read((global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage)null, reader);
              ProtoBuf.ProtoReader.EndSubItem(token, reader);
              entryMessageList.Add(nodeTypeEntryMessage);
            } while(reader.TryReadFieldHeader(fieldNumber));
            // If the list read into is the one already on the message, there is nothing to assign.
            // Only a newly created list is stored back on the message.
            existingEntries = (object)existingEntries == (object)entries ? (List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage>)null : entries;
            if(existingEntries != null) {
              value._decorationNodeTypeEntries = existingEntries;
              break;
            }
            break;
          default:
            if((object)value == null) {
              global::Belsavel.DecorationNodes.DecorationNodeTypeMessage nodeTypeMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)nodeTypeMessage, reader);
              value = nodeTypeMessage;
            }
            reader.SkipField();
            break;
        }
      if((object)value == null) {
        global::Belsavel.DecorationNodes.DecorationNodeTypeMessage nodeTypeMessage = new global::Belsavel.DecorationNodes.DecorationNodeTypeMessage();
        ProtoBuf.ProtoReader.NoteObject((object)nodeTypeMessage, reader);
        value = nodeTypeMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes text as field 1 and image as field 2, each only when non-null. An empty string is
    /// still written, as its header followed by a zero length.
    /// </summary>
    private static void Write(global::DetailsViewMessage value, ProtoBuf.ProtoWriter writer) {
      // DetailsViewMessage
      if(((object)value).GetType() != typeof(global::DetailsViewMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::DetailsViewMessage), ((object)value).GetType());
      string text;
      if((text = value.text) != null) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(text, writer);
      }
      string image;
      if((image = value.image) != null) {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(image, writer);
      }
    }

    /// <summary>
    /// Reads the two string fields into the given or a newly created instance and returns a
    /// non-null object even for empty input.
    /// </summary>
    private static global::DetailsViewMessage Read(global::DetailsViewMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            if(((object)value) == null) {
              global::DetailsViewMessage detailsViewMessage = new global::DetailsViewMessage();
              ProtoBuf.ProtoReader.NoteObject((object)detailsViewMessage, reader);
              value = detailsViewMessage;
            }
            // Only a non-null result replaces the current value. Otherwise whatever the instance
            // already held for this field is kept.
            string text = reader.ReadString();
            if((object)text != null) {
              value.text = text;
              break;
            }
            break;
          case 2:
            if(((object)value) == null) {
              global::DetailsViewMessage detailsViewMessage = new global::DetailsViewMessage();
              ProtoBuf.ProtoReader.NoteObject((object)detailsViewMessage, reader);
              value = detailsViewMessage;
            }
            string image = reader.ReadString();
            if((object)image != null) {
              value.image = image;
              break;
            }
            break;
          default:
            if(((object)value) == null) {
              global::DetailsViewMessage detailsViewMessage = new global::DetailsViewMessage();
              ProtoBuf.ProtoReader.NoteObject((object)detailsViewMessage, reader);
              value = detailsViewMessage;
            }
            reader.SkipField();
            break;
        }
      if(((object)value) == null) {
        global::DetailsViewMessage detailsViewMessage = new global::DetailsViewMessage();
        ProtoBuf.ProtoReader.NoteObject((object)detailsViewMessage, reader);
        value = detailsViewMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes an optional nested change event as field 1, followed by four int32 varints as fields
    /// 2 to 5. The nested message goes first, in keeping with ascending field order.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage value, ProtoBuf.ProtoWriter writer) {
      // Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage
      if((object)((object)value).GetType() != (object)typeof(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage), ((object)value).GetType());

      global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage;
      // A null ChangeEventMessage is left out entirely. A non-null one is written through the
      // ChangeEventMessage overload of Write inside its own length-prefixed sub-item.
      if((changeEventMessage = value.ChangeEventMessage) != null) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem((object)changeEventMessage, writer);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(changeEventMessage, writer);
        ProtoWriter.EndSubItem(token, writer);
      }

      // The four statistics are written even when zero. Negative values, such as a negative
      // deviation, each take ten bytes on the wire.
      int averageFrameRate = value.averageFrameRate;
      ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(averageFrameRate, writer);
      int frameRateDeviation = value.frameRateDeviation;
      ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(frameRateDeviation, writer);
      int zoomLevel = value.zoomLevel;
      ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(zoomLevel, writer);
      int numberOfSamples = value.numberOfSamples;
      ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(numberOfSamples, writer);
    }

    /// <summary>
    /// Reads the nested change event and four integers in any order, merging into an existing
    /// instance when one is passed in.
    /// </summary>
    private static global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
              value = statsChangeEventMessage;
            }
            // The existing nested event is handed to the nested Read, so fields present in the
            // stream overwrite its fields while absent ones keep their current values.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage currentChangeEvent = value.ChangeEventMessage;
            // StartSubItem limits the nested Read to this field's length prefix. EndSubItem then
            // checks that exactly that many bytes were consumed before the outer loop continues.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(currentChangeEvent, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // The result is assigned back so that a nested event created by the inner Read becomes
            // attached when the message had none before.
            if((object)changeEvent != null) {
              value.ChangeEventMessage = changeEvent;
              break;
            }
            break;
          case 2:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
              value = statsChangeEventMessage;
            }
            int averageFrameRate = reader.ReadInt32();
            value.averageFrameRate = averageFrameRate;
            break;
          case 3:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
              value = statsChangeEventMessage;
            }
            int frameRateDeviation = reader.ReadInt32();
            value.frameRateDeviation = frameRateDeviation;
            break;
          case 4:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
              value = statsChangeEventMessage;
            }
            int zoomLevel = reader.ReadInt32();
            value.zoomLevel = zoomLevel;
            break;
          case 5:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
              value = statsChangeEventMessage;
            }
            int numberOfSamples = reader.ReadInt32();
            value.numberOfSamples = numberOfSamples;
            break;
          default:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
              value = statsChangeEventMessage;
            }
            reader.SkipField();
            break;
        }
      if((object)value == null) {
        global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage statsChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject((object)statsChangeEventMessage, reader);
        value = statsChangeEventMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes an optional nested change event as field 1, then itemId and quantity as int32 varints
    /// in fields 2 and 3. Both integers are written even when zero.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage value, ProtoBuf.ProtoWriter writer) {
      // Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage
      if((object)((object)value).GetType() != (object)typeof(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage), ((object)value).GetType());

      global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage;
      if((changeEventMessage = value.ChangeEventMessage) != null) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem((object)changeEventMessage, writer);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(changeEventMessage, writer);
        ProtoWriter.EndSubItem(token, writer);
      }

      // itemId and quantity follow the nested event because fields are emitted in ascending number
      // order. Their value ranges are not checked here.
      int itemId = value.itemId;
      ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(itemId, writer);
      int quantity = value.quantity;
      ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(quantity, writer);
    }

    /// <summary>
    /// Reads a discard event with the same merge rules as the performance-statistics reader: the
    /// nested event is read into the current one, and integers overwrite.
    /// </summary>
    private static global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage storedItemChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)storedItemChangeEventMessage, reader);
              value = storedItemChangeEventMessage;
            }
            // Reading into the current nested event lets a stream that repeats field 1 merge its
            // parts into one event rather than keep only the last part.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage currentChangeEvent = value.ChangeEventMessage;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(currentChangeEvent, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            if((object)changeEvent != null) {
              value.ChangeEventMessage = changeEvent;
              break;
            }
            break;
          case 2:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage storedItemChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)storedItemChangeEventMessage, reader);
              value = storedItemChangeEventMessage;
            }
            int itemId = reader.ReadInt32();
            value.itemId = itemId;
            break;
          case 3:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage storedItemChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)storedItemChangeEventMessage, reader);
              value = storedItemChangeEventMessage;
            }
            int quantity = reader.ReadInt32();
            value.quantity = quantity;
            break;
          default:
            if((object)value == null) {
              global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage storedItemChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject((object)storedItemChangeEventMessage, reader);
              value = storedItemChangeEventMessage;
            }
            reader.SkipField();
            break;
        }
      if((object)value == null) {
        global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage storedItemChangeEventMessage = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject((object)storedItemChangeEventMessage, reader);
        value = storedItemChangeEventMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes three optional strings as fields 1 to 3 and flags as field 4. This is the same layout
    /// that DynamicItemNoticeMessage nests as its own field 1.
    /// </summary>
    private static void Write(Belsavel.DisplayNotice.DisplayNoticeMessage value, ProtoBuf.ProtoWriter writer) {
      // DisplayNotice.DisplayNoticeMessage
      if((object)((object)value).GetType() != (object)typeof(Belsavel.DisplayNotice.DisplayNoticeMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.DisplayNoticeMessage), ((object)value).GetType());
      string requiredVC;
      if((requiredVC = value.requiredVC) != null) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(requiredVC, writer);
      }
      string action;
      if((action = value.action) != null) {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(action, writer);
      }
      string icon;
      if((icon = value.icon) != null) {
        ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(icon, writer);
      }
      // flags is always written, even when zero. Its bits are copied as a plain int32, so this
      // code gives no meaning to any bit.
      int flags = value.flags;
      ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(flags, writer);
    }

    /// <summary>
    /// Reads a display notice field by field into the given or a new instance. Strings that come
    /// back null leave the current value in place.
    /// </summary>
    private static Belsavel.DisplayNotice.DisplayNoticeMessage Read(Belsavel.DisplayNotice.DisplayNoticeMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = new Belsavel.DisplayNotice.DisplayNoticeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)displayNoticeMessage, reader);
              value = displayNoticeMessage;
            }
            // Each of the three string cases follows the same pattern: assign only when the reader
            // returns a non-null string.
            string requiredVC = reader.ReadString();
            if((object)requiredVC != null) {
              value.requiredVC = requiredVC;
              break;
            }
            break;
          case 2:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = new Belsavel.DisplayNotice.DisplayNoticeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)displayNoticeMessage, reader);
              value = displayNoticeMessage;
            }
            string action = reader.ReadString();
            if((object)action != null) {
              value.action = action;
              break;
            }
            break;
          case 3:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = new Belsavel.DisplayNotice.DisplayNoticeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)displayNoticeMessage, reader);
              value = displayNoticeMessage;
            }
            string icon = reader.ReadString();
            if((object)icon != null) {
              value.icon = icon;
              break;
            }
            break;
          case 4:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = new Belsavel.DisplayNotice.DisplayNoticeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)displayNoticeMessage, reader);
              value = displayNoticeMessage;
            }
            int flags = reader.ReadInt32();
            value.flags = flags;
            break;
          default:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = new Belsavel.DisplayNotice.DisplayNoticeMessage();
              ProtoBuf.ProtoReader.NoteObject((object)displayNoticeMessage, reader);
              value = displayNoticeMessage;
            }
            reader.SkipField();
            break;
        }
      if((object)value == null) {
        Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = new Belsavel.DisplayNotice.DisplayNoticeMessage();
        ProtoBuf.ProtoReader.NoteObject((object)displayNoticeMessage, reader);
        value = displayNoticeMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes each element of the object list as its own field-1 record. A null list writes
    /// nothing.
    /// </summary>
    private static void Write(Belsavel.DisplayNotice.DisplayNoticesMessage value, ProtoBuf.ProtoWriter writer) {
      // DisplayNotice.DisplayNoticesMessage
      if((object)((object)value).GetType() != (object)typeof(Belsavel.DisplayNotice.DisplayNoticesMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.DisplayNoticesMessage), ((object)value).GetType());

      List<object> objectList;
      if((objectList = value.displayNotices) == null)
        return;
      foreach(object obj in objectList) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // DynamicType makes protobuf-net store type information with each object, so the reader
        // can rebuild the concrete type from the stream. The key of -1 means no field number is
        // reserved for that data.
        ProtoBuf.BclHelpers.WriteNetObject(obj, writer, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
      }
    }

    /// <summary>
    /// Reads repeated field 1 back into a list of objects whose concrete types come from the stream
    /// itself.
    /// </summary>
    private static Belsavel.DisplayNotice.DisplayNoticesMessage Read(Belsavel.DisplayNotice.DisplayNoticesMessage value, ProtoBuf.ProtoReader reader) {
      int field;
      while((field = reader.ReadFieldHeader()) > 0)
        switch(field) {
          case 1:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticesMessage noticesMessage = new Belsavel.DisplayNotice.DisplayNoticesMessage();
              ProtoBuf.ProtoReader.NoteObject((object)noticesMessage, reader);
              value = noticesMessage;
            }
            // Because the starting list is fixed to null, every run of field-1 records builds a
            // new list. If the stream has two separate runs, the second run's list replaces the
            // first.
            List<object> existingNotices = (List<object>)null;
            List<object> notices = existingNotices ?? new List<object>();
            int fieldNumber = reader.FieldNumber;
            do {
              // A null type together with DynamicType tells ReadNetObject to resolve each
              // element's type from the data written alongside it. A type the reader cannot
              // resolve is left to the library to handle.
              notices.Add(ProtoBuf.BclHelpers.ReadNetObject((object)null, reader, -1, (System.Type)null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
            } while(reader.TryReadFieldHeader(fieldNumber));
            // readNotices is always the list built just above, so the assignment always happens
            // once at least one field-1 record has been seen.
            List<object> readNotices = notices;
            if(readNotices != null) {
              value.displayNotices = readNotices;
              break;
            }
            break;
          default:
            if((object)value == null) {
              Belsavel.DisplayNotice.DisplayNoticesMessage noticesMessage = new Belsavel.DisplayNotice.DisplayNoticesMessage();
              ProtoBuf.ProtoReader.NoteObject((object)noticesMessage, reader);
              value = noticesMessage;
            }
            reader.SkipField();
            break;
        }
      if((object)value == null) {
        Belsavel.DisplayNotice.DisplayNoticesMessage noticesMessage = new Belsavel.DisplayNotice.DisplayNoticesMessage();
        ProtoBuf.ProtoReader.NoteObject((object)noticesMessage, reader);
        value = noticesMessage;
      }
      return value;
    }

    /// <summary>
    /// Writes a dynamic item notice as 16 fields. Field 1 is a nested DisplayNoticeMessage, strings
    /// are written only when non-null, and the integers timer, the three times and salePrice are
    /// always written.
    /// </summary>
    private static void Write(Belsavel.DisplayNotice.DynamicItemNoticeMessage value, ProtoBuf.ProtoWriter writer) {
      // DisplayNotice.DynamicItemNoticeMessage
      if((object)((object)value).GetType() != (object)typeof(Belsavel.DisplayNotice.DynamicItemNoticeMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.DynamicItemNoticeMessage), ((object)value).GetType());

      Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage;
      // The nested notice uses the DisplayNoticeMessage Write above inside its own length-prefixed
      // sub-item. A null notice omits field 1.
      if((displayNoticeMessage = value.displayNotice) != null) {
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem((object)displayNoticeMessage, writer);
        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(displayNoticeMessage, writer);
        ProtoWriter.EndSubItem(token, writer);
      }

      string dynamicType;
      if((dynamicType = value.dynamicType) != null) {
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(dynamicType, writer);
      }
      // itemId sits between two optional strings, so it is always present at field 3 even when
      // dynamicType is null.
      int itemId = value.itemId;
      ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(itemId, writer);
      string backgroundImageUrl;
      if((backgroundImageUrl = value.backgroundImageUrl) != null) {
        ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(backgroundImageUrl, writer);
      }
      string headerText;
      if((headerText = value.headerText) != null) {
        ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(headerText, writer);
      }
      string subTitle;
      if((subTitle = value.subTitle) != null) {
        ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(subTitle, writer);
      }
      string bodyText;
      if((bodyText = value.bodyText) != null) {
        ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(bodyText, writer);
      }
      string mainAction;
      if((mainAction = value.mainAction) != null) {
        ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(mainAction, writer);
      }
      string mainActionText;
      if((mainActionText = value.mainActionText) != null) {
        ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(mainActionText, writer);
      }
      string secondAction;
      if((secondAction = value.secondAction) != null) {
        ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(secondAction, writer);
      }
      // Fields 11 to 15 are written unconditionally, so zero values still appear on the wire. Each
      // of these headers fits in one byte; for example, field 15 as a varint is 120 (0x78).
      int timer = value.timer;
      ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(timer, writer);
      int expireTime = value.expireTime;
      ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(expireTime, writer);
      int startTime = value.startTime;
      ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(startTime, writer);
      int endTime = value.endTime;
      ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(endTime, writer);
      int salePrice = value.salePrice;
      ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteInt32(salePrice, writer);
      // Field 16 is the first field number whose header needs two bytes. With wire type 2 the tag
      // is 130, encoded as 0x82 0x01.
      string sideImageUrl;
      if((sideImageUrl = value.sideImageUrl) != null) {
        ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(sideImageUrl, writer);
      }
    }
  }
}
