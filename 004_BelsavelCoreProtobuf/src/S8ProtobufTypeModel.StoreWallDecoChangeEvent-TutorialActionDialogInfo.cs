/*
 * Turns several game message types into protobuf wire format with protobuf-net's ProtoWriter and
 * ProtoReader, and reads them back, through one static Write/Read overload pair per type inside a
 * partial TypeModel. Each Write refuses subclasses, then emits every field as a numbered header
 * followed by its value, and puts nested messages inside length-prefixed sub-items written by the
 * matching overload. Each Read loops over field headers until the current message or sub-item ends
 * and creates the target object only when it must, so an instance passed in by the caller is
 * filled in place. Field numbers a Read does not know are skipped. Enum values are mapped one by
 * one in both directions, and any value outside the map throws.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel 
    {
        /// <summary>
        /// Writes fields 1 to 5 in ascending order. Scalar fields are written even when zero, so x
        /// = 0 still costs two bytes: header byte 16 (field 2 shifted left three bits, with varint
        /// wire type 0) and then value byte 0.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage obj, ProtoWriter dest) {
            // Only an exact type match passes; a subclass instance throws, because this method
            // knows only the fields listed here and would drop any others without notice.
            if (((object) (obj.GetType())) != typeof(Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage), obj.GetType());
            {
                // The nested message is optional: when it is null, field 1 is left out entirely
                // and a reader keeps whatever ChangeEventMessage its target already holds.
                Belsavel.Core.ChangeEvents.ChangeEventMessage tmp = obj.ChangeEventMessage;
                if (tmp != null) {
                    // Wire type String marks a length-delimited field, so the header byte here is
                    // 10 ((1 << 3) | 2).
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // StartSubItem and EndSubItem bracket the nested write so the writer can place
                    // the nested byte length in front of its contents; the token must go back to
                    // the same EndSubItem, and each Start must be closed before the next field
                    // header.
                    SubItemToken sub = ProtoWriter.StartSubItem(tmp, dest);
                    // Overload resolution picks the Write for ChangeEventMessage from the static
                    // type of tmp.
                    Write(tmp, dest);
                    ProtoWriter.EndSubItem(sub, dest);
                }
            }
            {
                int val = obj.x;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                // WriteInt32 writes a varint: 0 to 127 take one byte, but a negative value such as
                // -1 is sign-extended and takes ten bytes.
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                int val = obj.z;
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                int val = obj.itemId;
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                // The orientation is mapped case by case rather than cast, so the wire numbers 0,
                // 1 and 2 are fixed by this switch; they equal the enum's underlying values.
                Belsavel.CellBoard.WallOrientation val = obj.orientation;
                // The header goes out before the value is checked, so an unknown orientation
                // throws after field 5's header is already in the output. For Z
                // the bytes are header 40 (5 << 3) and value 2.
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                switch (val) {
                    case Belsavel.CellBoard.WallOrientation.NONE:
                        ProtoWriter.WriteInt32(((int)0), dest);
                        break;
                    case Belsavel.CellBoard.WallOrientation.X:
                        ProtoWriter.WriteInt32(((int)1), dest);
                        break;
                    case Belsavel.CellBoard.WallOrientation.Z:
                        ProtoWriter.WriteInt32(((int)2), dest);
                        break;
                    default:
                        // The exception ends the whole serialization of this message and of every
                        // message that contains it.
                        ProtoWriter.ThrowEnumException(dest, val);
                        break;
                }
            }
        }
        /// <summary>
        /// Merges into obj when the caller passes one, and otherwise builds a new instance. Fields
        /// may arrive in any order and may repeat; for scalars the last occurrence wins, so x = 3
        /// followed by x = 7 leaves x = 7.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage Read(Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage obj, ProtoReader source) {
            // Holds the decoded orientation. It is declared outside the loop and starts at the
            // enum default, and only the three valid cases assign it, because every other value
            // throws first.
            Belsavel.CellBoard.WallOrientation tmp2 = default(Belsavel.CellBoard.WallOrientation);
            int num;
            // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
            // is what stops this loop.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        // Each case creates the object only when the first field arrives, so an
                        // instance supplied by the caller is kept and only the fields present in
                        // the data overwrite it.
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            // NoteObject hands the fresh instance to the reader straight after
                            // construction, before any of its own content is read.
                            ProtoReader.NoteObject(obj, source);
                        }
                        // The existing nested message is passed in so the nested bytes merge into
                        // it instead of replacing it wholesale.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage tmp= obj.ChangeEventMessage;
                        // StartSubItem reads the length prefix and limits the reader to those
                        // bytes, so the nested Read stops at the sub-item's end; EndSubItem then
                        // returns to the outer message. The order Start, Read, End is required.
                        SubItemToken sub = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage tmp1 = Read(tmp, source);
                        ProtoReader.EndSubItem(sub, source);
                        tmp= tmp1;
                        // A null result keeps the nested message the object already had.
                        if (tmp!= null) {
                            obj.ChangeEventMessage = tmp;
                        }
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.x = val;
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.z = val;
                        continue;
                    }
                    case 4: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.itemId = val;
                        continue;
                    }
                    case 5: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        // Only 0, 1 and 2 are accepted; any other number, such as 3, throws
                        // instead of being stored.
                        switch (val) {
                            case 0: tmp2 = Belsavel.CellBoard.WallOrientation.NONE; break;
                            case 1: tmp2 = Belsavel.CellBoard.WallOrientation.X; break;
                            case 2: tmp2 = Belsavel.CellBoard.WallOrientation.Z; break;
                            default: source.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), val); break;
                        }
                        Belsavel.CellBoard.WallOrientation tmp3 = tmp2;
                        obj.orientation = tmp3;
                        continue;
                    }
                    // Unknown field numbers are skipped using the wire type in their header, so
                    // data carrying extra fields still reads; the object is created even when only
                    // unknown fields arrive.
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            // With no fields at all, such as an empty sub-item, a new noted instance is still
            // returned, so this method never returns null.
            if (obj == null) {
                obj = new Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes each non-null element as its own field-1 entry with its own header, not as one
        /// packed block. A null or empty array writes nothing, so on the wire both look the same as
        /// an absent field.
        /// </summary>
        private static void Write(StringArrayMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(StringArrayMessage)) ThrowUnexpectedSubtype(typeof(StringArrayMessage), obj.GetType());
            {
                string[] arr = obj.data;
                if (arr != null) {
                    for (int i = 0; i < arr.Length; i++) {
                        string val = arr[i];
                        // Null elements are dropped, which shifts later positions: ["a", null,
                        // "b"] writes two entries and reads back as ["a", "b"].
                        if (val == null) continue;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        // WriteString writes the UTF-8 byte length as a varint and then the bytes.
                        ProtoWriter.WriteString(val, dest);

                    }

                }
            }
        }
        /// <summary>
        /// Rebuilds the string array from every field-1 entry, appending to any array the object
        /// already holds.
        /// </summary>
        private static StringArrayMessage Read(StringArrayMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new StringArrayMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // The array already on the object is kept and the newly read strings go
                        // after it.
                        string[] tmp = obj.data;
                        string[] tmp1;
                        List<string> newItems = new List<string>();
                        // Remembers the field number so the inner loop goes on only while the next
                        // header repeats it.
                        int fieldNumber = source.FieldNumber;
                        // A do-while is needed because the outer loop has already consumed the
                        // header of the first string; TryReadFieldHeader consumes the next header
                        // only when it matches and otherwise leaves it for the outer loop.
                        do {
                            newItems.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(fieldNumber));
                        int oldLen;
                        int newLen = newItems.Count;
                        // The result has room for old and new entries. Example: data is ["x"] and
                        // the stream holds "a" and "b" as field 1, so oldLen 1, newLen 2, and the
                        // result is ["x", "a", "b"].
                        oldLen = tmp!= null ? tmp.Length : 0;
                        tmp1 = new string[oldLen + newLen];
                        // Old entries are copied first so their order is kept; when field-1 runs
                        // are split by other fields, each run appends in turn.
                        if (oldLen != 0) tmp.CopyTo(tmp1, 0);
                        newItems.CopyTo(tmp1, oldLen);
                        tmp1 = tmp1;
                        // The combined array replaces data with a new array instance every time a
                        // run of field 1 is read.
                        if (tmp1!= null) {
                            obj.data = tmp1;
                        }
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new StringArrayMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new StringArrayMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes only the nested CellChangeEventMessage as field 1; when it is null the message
        /// has no bytes at all.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage), obj.GetType());
            {
                Belsavel.Core.ChangeEvents.CellChangeEventMessage tmp = obj.cellChangeEventMessage;
                if (tmp != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken sub = ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    ProtoWriter.EndSubItem(sub, dest);
                }
            }
        }
        /// <summary>
        /// Reads field 1 into the existing nested cell message, so repeated occurrences merge into
        /// one object rather than replacing it.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        Belsavel.Core.ChangeEvents.CellChangeEventMessage tmp= obj.cellChangeEventMessage;
                        SubItemToken sub = ProtoReader.StartSubItem(source);
                        // Overload resolution picks the Read for CellChangeEventMessage; the
                        // sub-item bounds around it keep that call from reading past the nested
                        // bytes.
                        Belsavel.Core.ChangeEvents.CellChangeEventMessage tmp1 = Read(tmp, source);
                        ProtoReader.EndSubItem(sub, source);
                        tmp= tmp1;
                        if (tmp!= null) {
                            obj.cellChangeEventMessage = tmp;
                        }
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes the single int type as field 1, always, so a zero type still produces header 8
        /// and value 0.
        /// </summary>
        private static void Write(Belsavel.Puzzle.TileMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Puzzle.TileMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Puzzle.TileMessage), obj.GetType());
            {
                int val = obj.type;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        /// <summary>
        /// Reads field 1 into type; with no field 1 the object keeps its existing type value.
        /// </summary>
        private static Belsavel.Puzzle.TileMessage Read(Belsavel.Puzzle.TileMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Puzzle.TileMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.type = val;
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Puzzle.TileMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Puzzle.TileMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes the slot coordinates x and y as fields 1 and 2 and the tile, held as a plain
        /// object, as field 3.
        /// </summary>
        private static void Write(Belsavel.Puzzle.TileSlotMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Puzzle.TileSlotMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Puzzle.TileSlotMessage), obj.GetType());
            {
                int val = obj.x;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                int val = obj.y;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                // The tile is typed as object, so its concrete type is only known at run time and
                // cannot be written through a typed overload.
                object tmp = obj.tile;
                if (tmp != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    // DynamicType makes WriteNetObject store type information alongside the value
                    // so a reader can rebuild the runtime type; -1 passes no fixed type key. A
                    // null tile writes no field 3.
                    BclHelpers.WriteNetObject(tmp, dest, -1, BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        /// <summary>
        /// Reads x, y and the dynamically typed tile; any field absent from the data keeps its
        /// current value on the object.
        /// </summary>
        private static Belsavel.Puzzle.TileSlotMessage Read(Belsavel.Puzzle.TileSlotMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Puzzle.TileSlotMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.x = val;
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            obj = new Belsavel.Puzzle.TileSlotMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.y = val;
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            obj = new Belsavel.Puzzle.TileSlotMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // The current tile is handed to ReadNetObject as the existing value for
                        // the read to start from.
                        object tmp= obj.tile;
                        // A null type together with DynamicType makes the reader take the type
                        // from the data, so this field can only be read from bytes written by the
                        // WriteNetObject call above.
                        object tmp1 = BclHelpers.ReadNetObject(tmp, source, -1, null, BclHelpers.NetObjectOptions.DynamicType);
                        // A null result keeps the tile already on the object.
                        if (tmp1!= null) {
                            obj.tile = tmp1;
                        }
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Puzzle.TileSlotMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Puzzle.TileSlotMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes the nested base change event as field 1, then key and value as strings 2 and 3;
        /// any of the three that is null is left out.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.TrackerChangeEventMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Core.ChangeEvents.TrackerChangeEventMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.TrackerChangeEventMessage), obj.GetType());
            {
                Belsavel.Core.ChangeEvents.ChangeEventMessage tmp = obj.ChangeEventMessage;
                if (tmp != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken sub = ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    ProtoWriter.EndSubItem(sub, dest);
                }
            }
            {
                // Only null is skipped: an empty key is still written as a header and a zero
                // length, so on reading "" is stored while an absent field leaves the existing
                // key.
                string val = obj.key;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = obj.value;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    ProtoWriter.WriteString(val, dest);
                }
            }
        }
        /// <summary>
        /// Reads the nested base event and the key/value strings; the strings follow the last-wins
        /// rule when a field repeats.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.TrackerChangeEventMessage Read(Belsavel.Core.ChangeEvents.TrackerChangeEventMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // As in the other change events, the existing base message is passed to
                        // the nested Read so it is filled in place.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage tmp= obj.ChangeEventMessage;
                        SubItemToken sub = ProtoReader.StartSubItem(source);
                        // The sub-item bounds keep this nested Read from reaching the key and
                        // value fields that follow.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage tmp1 = Read(tmp, source);
                        ProtoReader.EndSubItem(sub, source);
                        tmp= tmp1;
                        if (tmp!= null) {
                            obj.ChangeEventMessage = tmp;
                        }
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // The null check keeps the existing key if the reader returns no string.
                        string tmp= source.ReadString();
                        if (tmp!= null) {
                            obj.key = tmp;
                        }
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // Same rule as the key: a null read leaves the current value untouched.
                        string tmp= source.ReadString();
                        if (tmp!= null) {
                            obj.value = tmp;
                        }
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes the single priority as field 1, even when it is 0.
        /// </summary>
        private static void Write(Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage), obj.GetType());
            {
                int val = obj.priority;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        /// <summary>
        /// Reads priority from field 1; without it the object's priority is unchanged.
        /// </summary>
        private static Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage Read(Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.priority = val;
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes the cell id as an unsigned 64-bit varint, then item id, category and subcategory
        /// as int varints.
        /// </summary>
        private static void Write(Belsavel.Tutorials.TutorialActionCellInfoMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Tutorials.TutorialActionCellInfoMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionCellInfoMessage), obj.GetType());
            {
                // An unsigned varint uses seven bits per byte, so 300 becomes two bytes, 0xAC then
                // 0x02, and ulong.MaxValue takes ten.
                ulong val = obj.cellId;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteUInt64(val, dest);
            }
            {
                int val = obj.itemId;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                int val = obj.category;
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                int val = obj.subcategory;
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        /// <summary>
        /// Reads the four cell-info fields; the cell id must be read as UInt64 to match the
        /// unsigned write above.
        /// </summary>
        private static Belsavel.Tutorials.TutorialActionCellInfoMessage Read(Belsavel.Tutorials.TutorialActionCellInfoMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCellInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // ReadUInt64 keeps the full unsigned range, so ids above long.MaxValue
                        // come back unchanged.
                        ulong val = source.ReadUInt64();
                        obj.cellId = val;
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCellInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.itemId = val;
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCellInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.category = val;
                        continue;
                    }
                    case 4: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCellInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.subcategory = val;
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCellInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Tutorials.TutorialActionCellInfoMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes craft id, the fertilize flag, item id and quantity as fields 1 to 4, all always
        /// present.
        /// </summary>
        private static void Write(Belsavel.Tutorials.TutorialActionCraftInfoMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Tutorials.TutorialActionCraftInfoMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionCraftInfoMessage), obj.GetType());
            {
                int val = obj.craftId;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                bool val = obj.fertilize;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                // WriteBoolean writes 1 for true and 0 for false as a one-byte varint.
                ProtoWriter.WriteBoolean(val, dest);
            }
            {
                int val = obj.itemId;
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                int val = obj.quantity;
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
        /// <summary>
        /// Reads the craft fields in any order; any field that is absent keeps the object's current
        /// value.
        /// </summary>
        private static Belsavel.Tutorials.TutorialActionCraftInfoMessage Read(Belsavel.Tutorials.TutorialActionCraftInfoMessage obj, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCraftInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.craftId = val;
                        continue;
                    }
                    case 2: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCraftInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // The flag is decoded from the varint written by WriteBoolean.
                        bool val = source.ReadBoolean();
                        obj.fertilize = val;
                        continue;
                    }
                    case 3: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCraftInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        int val = source.ReadInt32();
                        obj.itemId = val;
                        continue;
                    }
                    case 4: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCraftInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        // A negative quantity arrives as a ten-byte varint and still reads back as
                        // the same int.
                        int val = source.ReadInt32();
                        obj.quantity = val;
                        continue;
                    }
                    default: {
                        if (obj == null) {
                            obj = new Belsavel.Tutorials.TutorialActionCraftInfoMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        continue;
                    }
                    
                }
            }
            if (obj == null) {
                obj = new Belsavel.Tutorials.TutorialActionCraftInfoMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }
        /// <summary>
        /// Writes four optional strings as fields 1 to 4, skipping nulls, then the two flags and
        /// the delay as fields 5 to 7, which are always written.
        /// </summary>
        private static void Write(Belsavel.Tutorials.TutorialActionDialogInfoMessage obj, ProtoWriter dest) {
            if (((object) (obj.GetType())) != typeof(Belsavel.Tutorials.TutorialActionDialogInfoMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionDialogInfoMessage), obj.GetType());
            {
                string val = obj.header;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = obj.body;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = obj.characterImage;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // Like the other strings, prefabName is left out only when null; an empty name is
                // still written.
                string val = obj.prefabName;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    ProtoWriter.WriteString(val, dest);
                }
            }
            {
                bool val = obj.requireDismiss;
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
            {
                // Written even when 0; a negative delay is sign-extended into a ten-byte varint.
                int val = obj.dismissAfterMs;
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
            {
                bool val = obj.backButtonDismissable;
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(val, dest);
            }
        }
    }
}
