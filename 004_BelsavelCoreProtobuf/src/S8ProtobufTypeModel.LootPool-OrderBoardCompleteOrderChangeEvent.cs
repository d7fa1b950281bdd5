/*
 * Reads and writes the message types registered under keys 199 to 208, one Write and one Read
 * overload per type, in the layout of the pieces beside it: fields in ascending order, null
 * references left out, nested messages framed by StartSubItem and EndSubItem, repeated fields
 * written unpacked and read packed or unpacked.
 */
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Writes a loot pool as up to three kinds of field, in this order: the drop key as string
        /// field 1, each non-null element of lootDropsDeprecated as its own field-2 entry, and each
        /// element of lootDropIds as its own varint field-3 entry. obj must be non-null, because
        /// GetType on null throws before any byte reaches dest. That is why every nested caller
        /// tests its member for null before calling an overload like this one.
        /// </summary>
        private static void Write(global::Belsavel.Loot.LootPoolMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // Only the exact class carries on normally. Any other runtime type is passed to
            // ThrowUnexpectedSubtype before the first header is written, because the statements
            // below name only LootPoolMessage's own members and would leave a subclass's extra
            // members out of the output.
            if ((obj.GetType() != typeof(global::Belsavel.Loot.LootPoolMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.LootPoolMessage), obj.GetType());
            }
            // Null and empty differ on the wire: null omits field 1 entirely, while "" emits the
            // tag and a zero length. A key "ab" costs four bytes, 0x0A 0x02 0x61 0x62, since
            // WriteString puts the count of UTF-8 bytes in front of them.
            string local1 = obj.dropKey;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
            // Each non-null element goes through WriteNetObject with key -1 and the DynamicType
            // option, which stores the element's type together with its data so that ReadNetObject
            // can rebuild it without a fixed element type. Null elements are dropped, so [a, null,
            // b] comes back as a two-element array with b in the second slot.
            object[] local2 = obj.lootDropsDeprecated;
            if ((local2 != null)) {
                foreach (object item3 in local2) {
                    if ((item3 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.BclHelpers.WriteNetObject(item3, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
            }
            // int elements can't be null, so every value, zeros included, gets one tag and one
            // varint in unpacked form: [5, 0, 7] becomes 0x18 0x05 0x18 0x00 0x18 0x07, six bytes.
            // A null array and an empty one both write nothing, so Read cannot tell them apart.
            int[] local4 = obj.lootDropIds;
            if ((local4 != null)) {
                foreach (int item5 in local4) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item5, dest);
                }
            }
        }

        /// <summary>
        /// Rebuilds a loot pool from its fields. Each array member is replaced by the run of
        /// entries just read rather than extended, so the result depends on how entries are
        /// grouped. For example, field headers 3, 3, 1, 3 first set a two-element lootDropIds, then
        /// read the key, then replace the array with a one-element one. Members whose fields never
        /// arrive keep what obj already held.
        /// </summary>
        private static global::Belsavel.Loot.LootPoolMessage Read(global::Belsavel.Loot.LootPoolMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.LootPoolMessage created1 = new global::Belsavel.Loot.LootPoolMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // ReadString's result is stored without a null test, so if field 1 appears
                        // more than once only the last key remains.
                        obj.dropKey = source.ReadString();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.LootPoolMessage created2 = new global::Belsavel.Loot.LootPoolMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        // A new list is started for each run. TryReadFieldHeader consumes the next
                        // header only when it carries the same field number, so the do-while
                        // gathers consecutive field-2 entries and leaves any other header for the
                        // outer while loop to dispatch.
                        global::System.Collections.Generic.List<object> list3 = new global::System.Collections.Generic.List<object>();
                        int field4 = source.FieldNumber;
                        do {
                            // Passing null as both the existing value and the type leaves the
                            // element type to what DynamicType stored in the stream. This mirrors
                            // the WriteNetObject call in Write, which uses the same key -1 and
                            // options.
                            object value5 = global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                            list3.Add(value5);
                        }
                        while (source.TryReadFieldHeader(field4));
                        // CopyTo fills an array sized to the exact Count, and that array then
                        // replaces lootDropsDeprecated outright.
                        object[] array6 = new object[list3.Count];
                        list3.CopyTo(array6, 0);
                        obj.lootDropsDeprecated = array6;
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.LootPoolMessage created7 = new global::Belsavel.Loot.LootPoolMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        global::System.Collections.Generic.List<int> list8 = new global::System.Collections.Generic.List<int>();
                        // The wire type chooses the layout. String means a packed block of varints
                        // behind one length prefix, and any other wire type is read as the
                        // unpacked form that Write emits. Packed 0x1A 0x02 0x05 0x07 and unpacked
                        // 0x18 0x05 0x18 0x07 both give [5, 7].
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue reports whether bytes remain inside the packed block and
                            // sets Variant as the wire type the next ReadInt32 expects. The loop
                            // stops at the block's length limit, and EndSubItem then returns the
                            // reader to the pool message. An empty block, 0x1A 0x00, still
                            // produces an empty array that replaces the old one.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list8.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token10, source);
                        }
                        else {
                            // The unpacked branch collects a run of consecutive field-3 varints
                            // the same way field 2 collects its objects.
                            int field9 = source.FieldNumber;
                            do {
                                list8.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field9));
                        }
                        int[] array11 = new int[list8.Count];
                        list8.CopyTo(array11, 0);
                        obj.lootDropIds = array11;
                        break;
                    }
                    // An unrecognized field still creates the object before SkipField moves past
                    // the field's bytes according to its wire type. A payload holding only unknown
                    // fields therefore returns a new instance already registered through
                    // NoteObject.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.LootPoolMessage created12 = new global::Belsavel.Loot.LootPoolMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                            obj = created12;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // obj is still null here only when the caller passed null and no field header arrived,
            // as with a zero-length sub-item. The caller then gets a default instance instead of
            // null.
            if ((obj == null)) {
                global::Belsavel.Loot.LootPoolMessage created13 = new global::Belsavel.Loot.LootPoolMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                obj = created13;
            }
            return obj;
        }

        /// <summary>
        /// Writes a notice: the nested displayNotice in field 1, six optional strings in fields 2
        /// to 5, 8 and 9, and two booleans in fields 6 and 7 that are written every time. The Read
        /// below accepts these fields in any order.
        /// </summary>
        private static void Write(global::Belsavel.DisplayNotice.MandatoryNoticeMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.DisplayNotice.MandatoryNoticeMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.MandatoryNoticeMessage), obj.GetType());
            }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage local1 = obj.displayNotice;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The nested Write resolves to the DisplayNoticeMessage overload from the member's
                // declared type, so a subclass stored in displayNotice meets that overload's own
                // type check. StartSubItem and EndSubItem must be paired on the same dest around
                // it so the nested bytes get their length prefix.
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            string local3 = obj.headerText;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local3, dest);
            }
            string local4 = obj.text;
            if ((local4 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local4, dest);
            }
            string local5 = obj.buttonText;
            if ((local5 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local5, dest);
            }
            string local6 = obj.buttonImage;
            if ((local6 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local6, dest);
            }
            // Both flags are written even when false, as a tag and a one-byte varint each:
            // hasButton false and hideCloseButton true give 0x30 0x00 0x38 0x01. Readers therefore
            // always receive explicit values for these two.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.hasButton, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.hideCloseButton, dest);
            string local7 = obj.headerImage;
            if ((local7 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local7, dest);
            }
            string local8 = obj.backgroundImage;
            if ((local8 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local8, dest);
            }
        }

        /// <summary>
        /// Reads a notice. Field 1 merges into the displayNotice already held, each scalar field
        /// overwrites its member on every occurrence, and members whose fields are absent keep
        /// their earlier or initial values.
        /// </summary>
        private static global::Belsavel.DisplayNotice.MandatoryNoticeMessage Read(global::Belsavel.DisplayNotice.MandatoryNoticeMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created1 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // Passing obj.displayNotice makes a repeated field 1 add to the same
                        // nested object. The sub-item bounds keep the nested Read from running
                        // past its own bytes, and a null result leaves the member unchanged.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.DisplayNotice.DisplayNoticeMessage value2 = Read(obj.displayNotice, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.displayNotice = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created4 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        // Strings are stored straight from ReadString without a null test, so for
                        // each of fields 2 to 5, 8 and 9 the last occurrence wins.
                        obj.headerText = source.ReadString();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created5 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.text = source.ReadString();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created6 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.buttonText = source.ReadString();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created7 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        obj.buttonImage = source.ReadString();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created8 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        // As with the string fields, a repeated flag keeps only its last value. A
                        // notice without field 6 or 7 leaves hasButton and hideCloseButton as they
                        // were.
                        obj.hasButton = source.ReadBoolean();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created9 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        obj.hideCloseButton = source.ReadBoolean();
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created10 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                            obj = created10;
                        }
                        obj.headerImage = source.ReadString();
                        break;
                    }
                    case 9: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created11 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        obj.backgroundImage = source.ReadString();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.MandatoryNoticeMessage created12 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                            obj = created12;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.DisplayNotice.MandatoryNoticeMessage created13 = new global::Belsavel.DisplayNotice.MandatoryNoticeMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                obj = created13;
            }
            return obj;
        }

        /// <summary>
        /// Writes a cell move: the nested cellChangeEventMessage as field 1 when set, then targetX,
        /// targetZ and targetRotation as varint fields 2 to 4. These three are always written, so
        /// zero values still appear in the output.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.CellChangeEventMessage local1 = obj.cellChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // Varints carry seven bits per byte, with the high bit marking that more bytes follow.
            // For example, targetX 300 becomes 0x10 0xAC 0x02: 0xAC is the low seven bits, 44,
            // plus the continuation bit, and 0x02 is 300 >> 7.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.targetX, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.targetZ, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.targetRotation, dest);
        }

        /// <summary>
        /// Reads a cell move. The three ints overwrite their members on each occurrence, and field
        /// 1 merges into the cellChangeEventMessage already present. A stream missing any of these
        /// fields leaves that member as obj had it.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // The nested Read is limited to field 1's length, and its result is stored
                        // only when non-null.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage value2 = Read(obj.cellChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.cellChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.targetX = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage created5 = new global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.targetZ = source.ReadInt32();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage created6 = new global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.targetRotation = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage created7 = new global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage created8 = new global::Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                obj = created8;
            }
            return obj;
        }

        /// <summary>
        /// Writes a wall decoration move: the nested ChangeEventMessage in field 1, x, z and itemId
        /// as varints in fields 2 to 4, orientation in field 5, newX and newZ in fields 6 and 7,
        /// and newOrientation in field 8. Every field except the first is always written.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.x, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.z, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
            // The wire number comes from this switch, not from the enum's underlying value: NONE,
            // X and Z are written as 0, 1 and 2, so renumbering the enum leaves the bytes
            // unchanged. Any other value reaches ThrowEnumException after the field-5 header has
            // already been written.
            global::Belsavel.CellBoard.WallOrientation local3 = obj.orientation;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            switch (local3) {
                case global::Belsavel.CellBoard.WallOrientation.NONE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.X:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.Z:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, local3);
                    break;
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.newX, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.newZ, dest);
            // newOrientation uses the same mapping in field 8. A member added to WallOrientation
            // needs a case in both of these switches and in both switches of Read, or it reaches
            // ThrowEnumException on that side.
            global::Belsavel.CellBoard.WallOrientation local4 = obj.newOrientation;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            switch (local4) {
                case global::Belsavel.CellBoard.WallOrientation.NONE:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.X:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.Z:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, local4);
                    break;
            }
        }

        /// <summary>
        /// Reads a wall decoration move. Ints overwrite on each occurrence, field 1 merges into the
        /// ChangeEventMessage already held, and the two orientation fields accept only the three
        /// wire numbers that Write produces.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // As in the other change events, field 1 is read within its length limit
                        // and merged into the existing ChangeEventMessage.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.x = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created5 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.z = source.ReadInt32();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created6 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.itemId = source.ReadInt32();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created7 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        // The raw varint is matched against the known numbers: 2 sets Z, while a
                        // value such as 3 or -1 goes to ThrowEnumException, with the enum type and
                        // that number, instead of being assigned.
                        int value8 = source.ReadInt32();
                        switch (value8) {
                            case 0:
                                obj.orientation = global::Belsavel.CellBoard.WallOrientation.NONE;
                                break;
                            case 1:
                                obj.orientation = global::Belsavel.CellBoard.WallOrientation.X;
                                break;
                            case 2:
                                obj.orientation = global::Belsavel.CellBoard.WallOrientation.Z;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), value8);
                                break;
                        }
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created9 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        obj.newX = source.ReadInt32();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created10 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                            obj = created10;
                        }
                        obj.newZ = source.ReadInt32();
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created11 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        int value12 = source.ReadInt32();
                        switch (value12) {
                            case 0:
                                obj.newOrientation = global::Belsavel.CellBoard.WallOrientation.NONE;
                                break;
                            case 1:
                                obj.newOrientation = global::Belsavel.CellBoard.WallOrientation.X;
                                break;
                            case 2:
                                obj.newOrientation = global::Belsavel.CellBoard.WallOrientation.Z;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), value12);
                                break;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created13 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                            obj = created13;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage created14 = new global::Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created14, source);
                obj = created14;
            }
            return obj;
        }

        /// <summary>
        /// Writes news as two repeated sub-message fields: every gift as a field-1 entry, followed
        /// by every received request as a field-2 entry. Null lists, empty lists and null entries
        /// add nothing, so a NewsMessage with no gifts and no requests encodes as zero bytes.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.NewsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.NewsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.NewsMessage), obj.GetType());
            }
            global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage> local1 = obj.gifts;
            if ((local1 != null)) {
                // Each gift is framed on its own: a header, then StartSubItem, the GiftMessage
                // overload and EndSubItem. Three gifts therefore give three field-1 entries, each
                // with its own length prefix. A null entry is skipped, so [g1, null, g2] reads
                // back as two gifts, with g2 moved up one place.
                foreach (global::Belsavel.Core.GameContext.GiftMessage item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
            global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage> local4 = obj.requests;
            if ((local4 != null)) {
                // Requests are written the same way under field 2, through the
                // ReceivedRequestMessage overload.
                foreach (global::Belsavel.Core.GameContext.ReceivedRequestMessage item5 in local4) {
                    if ((item5 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(item5, dest);
                        Write(item5, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token6, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads news. Unlike the arrays in LootPoolMessage, these lists grow: each entry is
        /// appended to the list obj already holds. Reading into an object with existing gifts adds
        /// to them, and a second run of field 1 later in the stream extends the same list.
        /// </summary>
        private static global::Belsavel.Core.GameContext.NewsMessage Read(global::Belsavel.Core.GameContext.NewsMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.NewsMessage created1 = new global::Belsavel.Core.GameContext.NewsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // existing3 remembers the list obj held. A new list is made only when
                        // there was none, and the assignment after the loop happens only in that
                        // case. Otherwise entries go into the existing list in place, and any
                        // other holder of that list sees them.
                        global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage> list2 = obj.gifts;
                        global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage> existing3 = list2;
                        if ((list2 == null)) {
                            list2 = new global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.GiftMessage>();
                        }
                        int field4 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // null is passed instead of any existing element, so every field-1
                            // entry becomes a new GiftMessage. Example: with obj.gifts holding [A]
                            // and the stream carrying two gift entries, even with a field-2 run
                            // between them, the result is [A, g1, g2].
                            global::Belsavel.Core.GameContext.GiftMessage value5 = Read(((global::Belsavel.Core.GameContext.GiftMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                            list2.Add(value5);
                        }
                        while (source.TryReadFieldHeader(field4));
                        if ((existing3 != list2)) {
                            obj.gifts = list2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.NewsMessage created7 = new global::Belsavel.Core.GameContext.NewsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        // Requests take the same steps under field 2, with ReceivedRequestMessage
                        // entries appended to obj.requests.
                        global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage> list8 = obj.requests;
                        global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage> existing9 = list8;
                        if ((list8 == null)) {
                            list8 = new global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.ReceivedRequestMessage>();
                        }
                        int field10 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token12 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage value11 = Read(((global::Belsavel.Core.GameContext.ReceivedRequestMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token12, source);
                            list8.Add(value11);
                        }
                        while (source.TryReadFieldHeader(field10));
                        if ((existing9 != list8)) {
                            obj.requests = list8;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.NewsMessage created13 = new global::Belsavel.Core.GameContext.NewsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                            obj = created13;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.NewsMessage created14 = new global::Belsavel.Core.GameContext.NewsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created14, source);
                obj = created14;
            }
            return obj;
        }

        /// <summary>
        /// Writes a notification-settings change: the shared ChangeEventMessage in field 1 and the
        /// NotificationSettingsMessage in field 2. Each is its own sub-message and each is left out
        /// when null, so with both null the message is zero bytes.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            global::Belsavel.Core.GameContext.NotificationSettingsMessage local3 = obj.notificationSettings;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(local3, dest);
                Write(local3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
            }
        }

        /// <summary>
        /// Reads the change. Both fields merge into the nested objects already held, so a field
        /// repeated in the stream updates the same nested instance rather than replacing it. A
        /// missing field leaves its member untouched.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // Passing the current member lets repeated field-1 entries accumulate in
                        // one ChangeEventMessage. EndSubItem must follow the nested Read so the
                        // outer loop resumes right after field 1's bytes.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        // Field 2 is decoded by the NotificationSettingsMessage overload below,
                        // which understands only its single flag and skips anything else inside
                        // the sub-item.
                        global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.GameContext.NotificationSettingsMessage value5 = Read(obj.notificationSettings, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                        if ((value5 != null)) {
                            obj.notificationSettings = value5;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage created7 = new global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage created8 = new global::Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                obj = created8;
            }
            return obj;
        }

        /// <summary>
        /// The one flag is written as field 1 even when false, so this message is never empty:
        /// false gives 0x08 0x00 and true gives 0x08 0x01. Inside the change event above, a set
        /// notificationSettings therefore always appears as 0x12 0x02 followed by those two bytes.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.NotificationSettingsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.NotificationSettingsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.NotificationSettingsMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isAllLocalNotificationEnabled, dest);
        }

        /// <summary>
        /// Reads the flag. A missing field 1, as in a zero-length field 2 of the change event,
        /// leaves the flag as obj held it, or as a freshly created instance starts.
        /// </summary>
        private static global::Belsavel.Core.GameContext.NotificationSettingsMessage Read(global::Belsavel.Core.GameContext.NotificationSettingsMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.NotificationSettingsMessage created1 = new global::Belsavel.Core.GameContext.NotificationSettingsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.isAllLocalNotificationEnabled = source.ReadBoolean();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.NotificationSettingsMessage created2 = new global::Belsavel.Core.GameContext.NotificationSettingsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.NotificationSettingsMessage created3 = new global::Belsavel.Core.GameContext.NotificationSettingsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                obj = created3;
            }
            return obj;
        }

        /// <summary>
        /// Writes only the embedded ChangeEventMessage, in field 1. The add-slot and complete-order
        /// pairs below have the same layout, so for an equal ChangeEventMessage the three types
        /// produce identical bytes. Only the type the caller asks for tells them apart.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Reads field 1 into the ChangeEventMessage already held and skips every other field. An
        /// empty input yields a fresh instance with no field applied.
        /// </summary>
        private static global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage Read(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage created1 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // The nested Read works inside field 1's length prefix, and a null result
                        // leaves the existing member in place.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage created4 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage created5 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Uses the same single-field layout as the add-quantity event: field 1 holds the
        /// ChangeEventMessage, and a null one leaves the output empty.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Mirrors the add-quantity Read: field 1 merges into the member already present, a null
        /// result leaves it alone, and other fields are skipped.
        /// </summary>
        private static global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage Read(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage created1 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage created4 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage created5 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Uses the same single-field layout again, so nothing in these bytes marks a completed
        /// order apart from an added slot or quantity.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Mirrors the other two order-board reads, merging field 1 into the existing
        /// ChangeEventMessage and skipping the rest.
        /// </summary>
        private static global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage Read(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage created1 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage created4 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage created5 = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }
    }
}
