/*
 * Reads and writes the message types registered under keys 313 to 326, one Write and one Read
 * overload per type, in the layout of the pieces beside it: fields in ascending order, null
 * references left out, nested messages framed by StartSubItem and EndSubItem, repeated fields
 * written unpacked and read packed or unpacked.
 */
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Each Write turns one object into a protobuf-net field stream and each Read fills or
        /// builds one, with overload resolution on the static type picking the matching pair, so
        /// nested and list fields recurse into sibling overloads, such as UserInfoMessage into
        /// UserProgressMessage and UserSettingsMessage. Write needs a non-null argument of exactly
        /// its declared type, and the nested callers shown here write the field header and open the
        /// length frame first. Read merges into the instance it is given, or creates one lazily on
        /// the first field or at the end, and never returns null. Field numbers a Read does not
        /// know are skipped rather than rejected.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.UserExpansionMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // Only an instance whose runtime type is exactly UserExpansionMessage passes; for a
            // subclass, both types go to ThrowUnexpectedSubtype before any byte is written. The
            // check calls obj.GetType(), so obj must be non-null.
            if ((obj.GetType() != typeof(global::Belsavel.CellBoard.UserExpansionMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.UserExpansionMessage), obj.GetType());
            }
            // Scalar fields go out even when zero: expansionId 0 still costs two bytes, the tag
            // 0x08 (field 1 shifted left by 3, Variant wire type 0) and the value 0x00. A reader
            // therefore always receives, and overwrites, all three numeric fields of this message.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.expansionId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // matureTime uses a 64-bit varint whose size follows its magnitude: 1,000,000 needs 3
            // bytes, a value near 2^40 needs 6, and the tag for field 2 is 0x10.
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.matureTime, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // Under Variant a negative int32 is sign-extended to 64 bits, so state = -1 costs ten
            // value bytes while state = 1 costs one.
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.state, dest);
        }

        /// <summary>
        /// Merges into obj when one is given, and otherwise builds a new UserExpansionMessage;
        /// every path ends with a non-null result. An empty body makes ReadFieldHeader return 0 at
        /// once, so the loop is skipped and the block after it supplies a fresh default instance.
        /// </summary>
        private static global::Belsavel.CellBoard.UserExpansionMessage Read(global::Belsavel.CellBoard.UserExpansionMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader gives the next field number, or 0 at the end of the message or of
            // the enclosing sub-item, and that 0 ends the loop. Fields are applied in stream
            // order, so if field 1 occurs twice, the later value is kept.
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        // Creation waits until a field actually arrives, and each case repeats
                        // this guard because any field may come first. NoteObject is called on the
                        // new instance before any field is assigned, the same order used at every
                        // creation point in this method.
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserExpansionMessage created1 = new global::Belsavel.CellBoard.UserExpansionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // ReadInt32 reads the varint written by WriteInt32, including the ten-byte
                        // form of a negative number, which comes back as the same negative int.
                        obj.expansionId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserExpansionMessage created2 = new global::Belsavel.CellBoard.UserExpansionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        // Read with ReadInt64 to match the 64-bit write, so values beyond the
                        // int32 range survive the round trip.
                        obj.matureTime = source.ReadInt64();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserExpansionMessage created3 = new global::Belsavel.CellBoard.UserExpansionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.state = source.ReadInt32();
                        break;
                    }
                    // Any field number other than 1, 2 or 3 is consumed by SkipField according to
                    // its wire type and discarded. The instance is still created here, so a stream
                    // holding only unknown fields yields a default object, not null.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserExpansionMessage created4 = new global::Belsavel.CellBoard.UserExpansionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Reached only when no field at all arrived and no instance was supplied. This block
            // makes the result non-null, and the list-reading loops in this class rely on that
            // when they Add what a Read returns.
            if ((obj == null)) {
                global::Belsavel.CellBoard.UserExpansionMessage created5 = new global::Belsavel.CellBoard.UserExpansionMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Writes craftQueueId, unlockedSlots, every queued craft as a separate field 3 entry, and
        /// then startTime. The order follows the field numbers; Read's switch matches by number and
        /// accepts the fields in any order.
        /// </summary>
        private static void Write(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.craftQueueId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.unlockedSlots, dest);
            // The list is read once into a local. A null list and an empty list both write no
            // field 3, so a reader cannot tell them apart; in both cases it leaves _queueCrafts as
            // the receiving instance has it.
            global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> local1 = obj._queueCrafts;
            if ((local1 != null)) {
                foreach (global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage item2 in local1) {
                    // Null entries are dropped, so positions shift on a round trip: a list of a,
                    // null, b is written as two entries and read back as the two-item list a, b.
                    if ((item2 != null)) {
                        // Each entry has its own header with wire type String, meaning
                        // length-delimited. StartSubItem opens the length frame and EndSubItem,
                        // given the same token, closes it after the nested Write, so the two calls
                        // must stay paired around that Write and in this order.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        // Overload resolution on the static type picks the
                        // UserGlobalCraftStateMessage Write, which puts craftId and _state inside
                        // the frame just opened.
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
            // startTime comes after the repeated field because its number is 4; like the other
            // scalars it is written even when 0, as the tag 0x20 followed by 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.startTime, dest);
        }

        /// <summary>
        /// Uses the same lazy creation as the other Read methods; fields 1, 2 and 4 overwrite,
        /// while field 3 appends to the queue list.
        /// </summary>
        private static global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage Read(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created1 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // A later field 1 in the same stream overwrites this value; nothing
                        // accumulates for scalar fields.
                        obj.craftQueueId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created2 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.unlockedSlots = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created3 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        // Appends to the list already on obj instead of replacing it: if
                        // _queueCrafts holds 2 crafts and the stream carries 3 field 3 entries,
                        // the result holds 5. A new list is built only when the field is null.
                        global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> list4 = obj._queueCrafts;
                        // existing5 keeps the original reference, so the assignment after the loop
                        // runs only when a new list was built; a list already present is filled in
                        // place and never reassigned.
                        global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> existing5 = list4;
                        if ((list4 == null)) {
                            list4 = new global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage>();
                        }
                        // The current field number, here 3, is kept so the loop below continues
                        // only through adjacent headers with that same number.
                        int field6 = source.FieldNumber;
                        do {
                            // StartSubItem reads the length prefix and bounds the reader to it, so
                            // the nested Read sees ReadFieldHeader return 0 at the entry's end;
                            // EndSubItem with the same token lifts that bound before the next
                            // header is read.
                            global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Null is passed so every entry becomes a new
                            // UserGlobalCraftStateMessage instead of merging into an earlier one;
                            // since that Read never returns null, no null item enters the list.
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage value7 = Read(((global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token8, source);
                            list4.Add(value7);
                        }
                        while (source.TryReadFieldHeader(field6));
                        if ((existing5 != list4)) {
                            obj._queueCrafts = list4;
                        }
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created9 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        // startTime is read as a 64-bit value, matching the WriteInt64 used for
                        // field 4.
                        obj.startTime = source.ReadInt64();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created10 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                            obj = created10;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Final guard for an input with no fields at all; the queue then comes back with the
            // defaults of a new instance.
            if ((obj == null)) {
                global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created11 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                obj = created11;
            }
            return obj;
        }

        /// <summary>
        /// Writes two int32 fields; craftId 7 with _state 0 becomes the four bytes 08 07 10 00, and
        /// that length, 4, is what the enclosing EndSubItem records for the field 3 entry.
        /// </summary>
        private static void Write(global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.craftId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj._state, dest);
        }

        /// <summary>
        /// Called from the queue Read with obj null inside a bounded sub-item, so the loop stops at
        /// the end of one entry; a zero-length entry still yields a default instance from the block
        /// after the loop.
        /// </summary>
        private static global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage Read(global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created1 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // craftId is overwritten by each occurrence of field 1 within this entry,
                        // so the last one in the entry wins.
                        obj.craftId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created2 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        // _state receives whatever int32 the stream holds; nothing here checks its
                        // range.
                        obj._state = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created3 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null craft even for a zero-length entry, so the queue list never
            // gains a null item.
            if ((obj == null)) {
                global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created4 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                obj = created4;
            }
            return obj;
        }

        /// <summary>
        /// Writes the user record in ascending field order: 1 to 23, then 50, 100 and 101. Numbers
        /// above 15 need a two-byte tag; field 16 with Variant gives 16 &lt;&lt; 3 = 128, which is
        /// encoded as 0x80 0x01.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.UserInfoMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.UserInfoMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.UserInfoMessage), obj.GetType());
            }
            // id is always written, as are all numeric and boolean fields here; only the strings,
            // the two nested messages and the id list can be left out.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.id, dest);
            // Each string is read once into a local and written only when non-null; its header
            // goes out together with the value, so a null string leaves no trace and the reader
            // keeps that field as its instance has it.
            string local1 = obj.mobId;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // WriteString emits a varint byte count followed by the UTF-8 bytes; a
                // three-letter ASCII value costs one tag byte, one length byte and three data
                // bytes, five in all.
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
            string local2 = obj.name;
            if ((local2 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local2, dest);
            }
            string local3 = obj.accountName;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local3, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.level, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            // experience_DEPRECATED as field 6 (int32) and experience as field 23 (int64) are both
            // written; neither is computed from the other here, and each goes out with the value
            // the object holds.
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.experience_DEPRECATED, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.energy, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.maxEnergy, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.cash, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.cash2, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.favorAmount, dest);
            string local4 = obj.facebookId;
            if ((local4 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local4, dest);
            }
            string local5 = obj.avatar;
            if ((local5 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local5, dest);
            }
            // Nested messages are written only when non-null. UserProgressMessage's Write emits no
            // fields, so a non-null progress becomes just the tag for field 14 with wire type 2,
            // the single byte 0x72, followed by a length of 0.
            global::Belsavel.Core.GameContext.UserProgressMessage local6 = obj.progress;
            if ((local6 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoWriter.StartSubItem(local6, dest);
                Write(local6, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token7, dest);
            }
            // settings nests further: its Write opens frames for soundSettings and
            // notificationSettings, and the length that EndSubItem records here covers those inner
            // frames as well.
            global::Belsavel.Core.GameContext.UserSettingsMessage local8 = obj.settings;
            if ((local8 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoWriter.StartSubItem(local8, dest);
                Write(local8, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token9, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            // serverTime, energyLastCheckpoint and happiness are 32-bit varints under two-byte
            // tags, written as they stand with no conversion.
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.serverTime, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.energyLastCheckpoint, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.happiness, dest);
            // Each non-null id becomes its own field 19 entry rather than one packed block; a list
            // of "a", null, "b" writes two entries and reads back as a two-item list.
            global::System.Collections.Generic.List<string> local10 = obj.unlockedItemIds;
            if ((local10 != null)) {
                foreach (string item11 in local10) {
                    if ((item11 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item11, dest);
                    }
                }
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            // cashLastCheckpoint and experience are 64-bit, unlike the 32-bit fields around them,
            // and Read pairs each with ReadInt64; a change of width has to be made in both
            // methods.
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.cashLastCheckpoint, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
            // A boolean is one varint byte, 0 or 1, after a two-byte tag, so isPayer costs three
            // bytes whether true or false.
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isPayer, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.source, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.experience, dest);
            // The numbering jumps from 23 to 50 and then to 100 and 101. The gaps cost nothing on
            // the wire, and field 100 still fits a two-byte tag, since 100 << 3 = 800 encodes as
            // 0xA0 0x06.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isTestingUser, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.receivedFbInitialLoginBonus, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.loggedInToFbAtLeastOnce, dest);
        }

        /// <summary>
        /// Every case writes straight into obj, so fields absent from the stream keep the values of
        /// the instance passed in, or of a fresh one when obj is null; reading into an existing
        /// user is a merge, not a replacement.
        /// </summary>
        private static global::Belsavel.Core.GameContext.UserInfoMessage Read(global::Belsavel.Core.GameContext.UserInfoMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created1 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.id = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created2 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        // ReadString decodes the length-prefixed UTF-8 bytes into a new string
                        // that replaces any mobId already held.
                        obj.mobId = source.ReadString();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created3 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.name = source.ReadString();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created4 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.accountName = source.ReadString();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created5 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        // level and the other int32 fields below take the last value seen, so a
                        // stream repeating field 5 with 3 and then 4 leaves level at 4.
                        obj.level = source.ReadInt32();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created6 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.experience_DEPRECATED = source.ReadInt32();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created7 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        obj.energy = source.ReadInt32();
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created8 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        obj.maxEnergy = source.ReadInt32();
                        break;
                    }
                    case 9: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created9 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        obj.cash = source.ReadInt32();
                        break;
                    }
                    case 10: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created10 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                            obj = created10;
                        }
                        obj.cash2 = source.ReadInt32();
                        break;
                    }
                    case 11: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created11 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        obj.favorAmount = source.ReadInt32();
                        break;
                    }
                    case 12: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created12 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                            obj = created12;
                        }
                        obj.facebookId = source.ReadString();
                        break;
                    }
                    case 13: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created13 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                            obj = created13;
                        }
                        obj.avatar = source.ReadString();
                        break;
                    }
                    case 14: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created14 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created14, source);
                            obj = created14;
                        }
                        // StartSubItem consumes the length prefix of field 14 and bounds the
                        // reader to it; EndSubItem with the same token must follow the nested Read
                        // so the outer loop resumes on the next field of the user message.
                        global::ProtoBuf.SubItemToken token16 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested Read fills obj.progress in place when it is already set and
                        // returns that same instance; otherwise it returns a new one, which is
                        // stored below. Every field inside the entry is skipped, so only the
                        // instance itself is kept.
                        global::Belsavel.Core.GameContext.UserProgressMessage value15 = Read(obj.progress, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token16, source);
                        if ((value15 != null)) {
                            obj.progress = value15;
                        }
                        break;
                    }
                    case 15: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created17 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created17, source);
                            obj = created17;
                        }
                        global::ProtoBuf.SubItemToken token19 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Same merge as field 14: an existing settings object is updated in place,
                        // and any of its nested messages absent from this entry keep their
                        // previous values.
                        global::Belsavel.Core.GameContext.UserSettingsMessage value18 = Read(obj.settings, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token19, source);
                        if ((value18 != null)) {
                            obj.settings = value18;
                        }
                        break;
                    }
                    case 16: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created20 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created20, source);
                            obj = created20;
                        }
                        obj.serverTime = source.ReadInt32();
                        break;
                    }
                    case 17: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created21 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created21, source);
                            obj = created21;
                        }
                        obj.energyLastCheckpoint = source.ReadInt32();
                        break;
                    }
                    case 18: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created22 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created22, source);
                            obj = created22;
                        }
                        obj.happiness = source.ReadInt32();
                        break;
                    }
                    case 19: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created23 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created23, source);
                            obj = created23;
                        }
                        // unlockedItemIds is appended to, not cleared: reading ids x and y into a
                        // user whose list already holds x gives x, x, y, and duplicates are kept.
                        global::System.Collections.Generic.List<string> list24 = obj.unlockedItemIds;
                        global::System.Collections.Generic.List<string> existing25 = list24;
                        if ((list24 == null)) {
                            list24 = new global::System.Collections.Generic.List<string>();
                        }
                        // field26 is 19 here. The do-while reads the first string before testing,
                        // because the current header already announced one, and then continues
                        // while the next header is also 19.
                        int field26 = source.FieldNumber;
                        do {
                            string value27 = source.ReadString();
                            list24.Add(value27);
                        }
                        while (source.TryReadFieldHeader(field26));
                        if ((existing25 != list24)) {
                            obj.unlockedItemIds = list24;
                        }
                        break;
                    }
                    case 20: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created28 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created28, source);
                            obj = created28;
                        }
                        obj.cashLastCheckpoint = source.ReadInt64();
                        break;
                    }
                    case 21: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created29 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created29, source);
                            obj = created29;
                        }
                        // ReadBoolean turns the single varint byte back into false for 0 and true
                        // for a non-zero value.
                        obj.isPayer = source.ReadBoolean();
                        break;
                    }
                    case 22: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created30 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created30, source);
                            obj = created30;
                        }
                        // obj.source is the user field numbered 22, while the source on the right
                        // is the ProtoReader parameter; the two share only a name.
                        obj.source = source.ReadInt32();
                        break;
                    }
                    case 23: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created31 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created31, source);
                            obj = created31;
                        }
                        obj.experience = source.ReadInt64();
                        break;
                    }
                    // Cases 50, 100 and 101 are matched by value, so their place in the stream
                    // does not matter; any number between 23 and 50, or between 50 and 100, falls
                    // to the default branch.
                    case 50: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created32 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created32, source);
                            obj = created32;
                        }
                        obj.isTestingUser = source.ReadBoolean();
                        break;
                    }
                    case 100: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created33 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created33, source);
                            obj = created33;
                        }
                        obj.receivedFbInitialLoginBonus = source.ReadBoolean();
                        break;
                    }
                    case 101: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created34 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created34, source);
                            obj = created34;
                        }
                        obj.loggedInToFbAtLeastOnce = source.ReadBoolean();
                        break;
                    }
                    // A number outside the listed cases, such as 24 or 99, is skipped by SkipField
                    // according to its wire type, which keeps the loop aligned on the next header.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserInfoMessage created35 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created35, source);
                            obj = created35;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Covers an empty user body, which yields a new UserInfoMessage with progress and
            // settings as its constructor leaves them.
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.UserInfoMessage created36 = new global::Belsavel.Core.GameContext.UserInfoMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created36, source);
                obj = created36;
            }
            return obj;
        }

        /// <summary>
        /// itemId and count always go out, and lastGiftedName only when it is set; itemId 5 and
        /// count 2 with no name give the four bytes 08 05 10 02.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.UserItemMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.CellBoard.UserItemMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.UserItemMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.count, dest);
            // When lastGiftedName is null no field 3 is written, so reading into an existing
            // UserItemMessage leaves that instance's lastGiftedName unchanged.
            string local1 = obj.lastGiftedName;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
        }

        /// <summary>
        /// Fields 1 to 3 overwrite, and any that are absent keep the values of the instance passed
        /// in.
        /// </summary>
        private static global::Belsavel.CellBoard.UserItemMessage Read(global::Belsavel.CellBoard.UserItemMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserItemMessage created1 = new global::Belsavel.CellBoard.UserItemMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // itemId and count are plain int32 reads; nothing here checks that count
                        // is positive.
                        obj.itemId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserItemMessage created2 = new global::Belsavel.CellBoard.UserItemMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.count = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserItemMessage created3 = new global::Belsavel.CellBoard.UserItemMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.lastGiftedName = source.ReadString();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.UserItemMessage created4 = new global::Belsavel.CellBoard.UserItemMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null item for an empty body.
            if ((obj == null)) {
                global::Belsavel.CellBoard.UserItemMessage created5 = new global::Belsavel.CellBoard.UserItemMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Two int32 varints; dropId 300 takes two bytes, 0xAC 0x02, so dropId 300 with numRolled 1
        /// gives the body 08 AC 02 10 01.
        /// </summary>
        private static void Write(global::Belsavel.Loot.UserLootTrackingMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Loot.UserLootTrackingMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.UserLootTrackingMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.dropId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.numRolled, dest);
        }

        /// <summary>
        /// numRolled comes from the stream as it is; this method neither counts nor increments it.
        /// </summary>
        private static global::Belsavel.Loot.UserLootTrackingMessage Read(global::Belsavel.Loot.UserLootTrackingMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.UserLootTrackingMessage created1 = new global::Belsavel.Loot.UserLootTrackingMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.dropId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.UserLootTrackingMessage created2 = new global::Belsavel.Loot.UserLootTrackingMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.numRolled = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Loot.UserLootTrackingMessage created3 = new global::Belsavel.Loot.UserLootTrackingMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null result for an empty body.
            if ((obj == null)) {
                global::Belsavel.Loot.UserLootTrackingMessage created4 = new global::Belsavel.Loot.UserLootTrackingMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                obj = created4;
            }
            return obj;
        }

        /// <summary>
        /// After the type check nothing is written, so the body is empty and the frame opened by
        /// the caller records a length of 0.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.UserProgressMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.UserProgressMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.UserProgressMessage), obj.GetType());
            }
        }

        /// <summary>
        /// Has only a default branch: every field found inside is skipped, so the result is either
        /// the instance passed in, untouched, or a new default one.
        /// </summary>
        private static global::Belsavel.Core.GameContext.UserProgressMessage Read(global::Belsavel.Core.GameContext.UserProgressMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserProgressMessage created1 = new global::Belsavel.Core.GameContext.UserProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.UserProgressMessage created2 = new global::Belsavel.Core.GameContext.UserProgressMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                obj = created2;
            }
            return obj;
        }

        /// <summary>
        /// The only field is the repeated ItemQuantityMessage list under field 1; a null list, an
        /// empty one, or one holding only nulls leaves the body empty.
        /// </summary>
        private static void Write(global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage), obj.GetType());
            }
            global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> local1 = obj.itemQuantities;
            if ((local1 != null)) {
                foreach (global::Belsavel.Items.ItemQuantityMessage item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        // Overload resolution on the static type selects the ItemQuantityMessage
                        // Write for each entry, inside its own length frame.
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
        }

        private static global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage Read(global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage created1 = new global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // Appends to an existing itemQuantities: three entries read into a list
                        // that already holds one give four. A new list is assigned only when the
                        // field was null.
                        global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> list2 = obj.itemQuantities;
                        global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> existing3 = list2;
                        if ((list2 == null)) {
                            list2 = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
                        }
                        int field4 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each entry is read with null so it becomes a separate instance; the
                            // loop then continues while the next header is field 1 again.
                            global::Belsavel.Items.ItemQuantityMessage value5 = Read(((global::Belsavel.Items.ItemQuantityMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                            list2.Add(value5);
                        }
                        while (source.TryReadFieldHeader(field4));
                        if ((existing3 != list2)) {
                            obj.itemQuantities = list2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage created7 = new global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // With no field 1 in the stream, the result keeps itemQuantities as a new instance has
            // it.
            if ((obj == null)) {
                global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage created8 = new global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                obj = created8;
            }
            return obj;
        }

        /// <summary>
        /// Field 2 is always written, while fields 1 and 3 appear only when their sub-messages are
        /// set; with both null, the body is just 10 00 or 10 01.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.UserSettingsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.UserSettingsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.UserSettingsMessage), obj.GetType());
            }
            global::Belsavel.Core.GameContext.SoundSettingsMessage local1 = obj.soundSettings;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // soundSettings is framed by StartSubItem and EndSubItem like every nested message
                // here, and its overload is chosen by the static type SoundSettingsMessage.
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isMultiDeviceEnabled, dest);
            global::Belsavel.Core.GameContext.NotificationSettingsMessage local3 = obj.notificationSettings;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(local3, dest);
                Write(local3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
            }
        }

        private static global::Belsavel.Core.GameContext.UserSettingsMessage Read(global::Belsavel.Core.GameContext.UserSettingsMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserSettingsMessage created1 = new global::Belsavel.Core.GameContext.UserSettingsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // When soundSettings already exists, the nested Read fills it in place and
                        // returns it; otherwise it returns a new instance, which is stored on obj
                        // below.
                        global::Belsavel.Core.GameContext.SoundSettingsMessage value2 = Read(obj.soundSettings, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.soundSettings = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserSettingsMessage created4 = new global::Belsavel.Core.GameContext.UserSettingsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        // isMultiDeviceEnabled is always present in a written settings body, so
                        // reading one always overwrites it.
                        obj.isMultiDeviceEnabled = source.ReadBoolean();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserSettingsMessage created5 = new global::Belsavel.Core.GameContext.UserSettingsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // notificationSettings follows the same in-place merge; a settings entry
                        // that lacks field 3 leaves the previous notificationSettings as it is.
                        global::Belsavel.Core.GameContext.NotificationSettingsMessage value6 = Read(obj.notificationSettings, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token7, source);
                        if ((value6 != null)) {
                            obj.notificationSettings = value6;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.UserSettingsMessage created8 = new global::Belsavel.Core.GameContext.UserSettingsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.UserSettingsMessage created9 = new global::Belsavel.Core.GameContext.UserSettingsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                obj = created9;
            }
            return obj;
        }

        /// <summary>
        /// Three int32 fields, always written; tutorialId 2, stepId 3 and _state 1 give 08 02 10 03
        /// 18 01, the last tag being 3 &lt;&lt; 3 = 24.
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.UserTutorialProgressMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Tutorials.UserTutorialProgressMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.UserTutorialProgressMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.tutorialId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.stepId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj._state, dest);
        }

        /// <summary>
        /// Overwrites only the fields present: reading a stream with only field 1 into a record
        /// whose stepId is 4 keeps stepId 4.
        /// </summary>
        private static global::Belsavel.Tutorials.UserTutorialProgressMessage Read(global::Belsavel.Tutorials.UserTutorialProgressMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Tutorials.UserTutorialProgressMessage created1 = new global::Belsavel.Tutorials.UserTutorialProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.tutorialId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Tutorials.UserTutorialProgressMessage created2 = new global::Belsavel.Tutorials.UserTutorialProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.stepId = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Tutorials.UserTutorialProgressMessage created3 = new global::Belsavel.Tutorials.UserTutorialProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj._state = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Tutorials.UserTutorialProgressMessage created4 = new global::Belsavel.Tutorials.UserTutorialProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null tutorial record for an empty body.
            if ((obj == null)) {
                global::Belsavel.Tutorials.UserTutorialProgressMessage created5 = new global::Belsavel.Tutorials.UserTutorialProgressMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// The single field is the nested DisplayNoticeMessage, written by its own overload inside
        /// a length frame; a null displayNotice leaves the body empty.
        /// </summary>
        private static void Write(global::Belsavel.DisplayNotice.ValuePackNoticeMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.DisplayNotice.ValuePackNoticeMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.ValuePackNoticeMessage), obj.GetType());
            }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage local1 = obj.displayNotice;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        private static global::Belsavel.DisplayNotice.ValuePackNoticeMessage Read(global::Belsavel.DisplayNotice.ValuePackNoticeMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.ValuePackNoticeMessage created1 = new global::Belsavel.DisplayNotice.ValuePackNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // An existing displayNotice is filled in place and returned; otherwise the
                        // new instance is stored below.
                        global::Belsavel.DisplayNotice.DisplayNoticeMessage value2 = Read(obj.displayNotice, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.displayNotice = value2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.ValuePackNoticeMessage created4 = new global::Belsavel.DisplayNotice.ValuePackNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.DisplayNotice.ValuePackNoticeMessage created5 = new global::Belsavel.DisplayNotice.ValuePackNoticeMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Floats go out as Fixed32, a one-byte tag plus four little-endian bytes, so every
        /// Vector3Message body is 15 bytes whatever the values, zero included; the tags are 0x0D,
        /// 0x15 and 0x1D.
        /// </summary>
        private static void Write(global::Belsavel.Core.Protobuf.Vector3Message obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.Protobuf.Vector3Message))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.Vector3Message), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
            // WriteSingle writes the float's bit pattern, so x = 1.0f becomes 00 00 80 3F.
            global::ProtoBuf.ProtoWriter.WriteSingle(obj.x, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(obj.y, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(obj.z, dest);
        }

        /// <summary>
        /// ReadSingle takes four bytes per coordinate; a stream holding only field 2 changes y and
        /// leaves x and z as the instance had them, or at their defaults for a new one.
        /// </summary>
        private static global::Belsavel.Core.Protobuf.Vector3Message Read(global::Belsavel.Core.Protobuf.Vector3Message obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.Protobuf.Vector3Message created1 = new global::Belsavel.Core.Protobuf.Vector3Message();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.x = source.ReadSingle();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.Protobuf.Vector3Message created2 = new global::Belsavel.Core.Protobuf.Vector3Message();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.y = source.ReadSingle();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.Protobuf.Vector3Message created3 = new global::Belsavel.Core.Protobuf.Vector3Message();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.z = source.ReadSingle();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.Protobuf.Vector3Message created4 = new global::Belsavel.Core.Protobuf.Vector3Message();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null vector for an empty body.
            if ((obj == null)) {
                global::Belsavel.Core.Protobuf.Vector3Message created5 = new global::Belsavel.Core.Protobuf.Vector3Message();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// itemId and heightIndex are int32 and startTime is int64, and all three are always
        /// written; heightIndex 0 still produces 10 00.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.WallDecorationMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.CellBoard.WallDecorationMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.WallDecorationMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.heightIndex, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.startTime, dest);
        }

        /// <summary>
        /// Same merge scheme: absent fields keep the values of the instance passed in, and field 3
        /// is read with ReadInt64 to match the write.
        /// </summary>
        private static global::Belsavel.CellBoard.WallDecorationMessage Read(global::Belsavel.CellBoard.WallDecorationMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.WallDecorationMessage created1 = new global::Belsavel.CellBoard.WallDecorationMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.itemId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.WallDecorationMessage created2 = new global::Belsavel.CellBoard.WallDecorationMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.heightIndex = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.WallDecorationMessage created3 = new global::Belsavel.CellBoard.WallDecorationMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.startTime = source.ReadInt64();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.WallDecorationMessage created4 = new global::Belsavel.CellBoard.WallDecorationMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null decoration for an empty body.
            if ((obj == null)) {
                global::Belsavel.CellBoard.WallDecorationMessage created5 = new global::Belsavel.CellBoard.WallDecorationMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Each non-null WallMessage becomes its own field 1 entry; null entries are dropped, so a
        /// list of three with one null reads back as two walls.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.WallFeatureMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.CellBoard.WallFeatureMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.WallFeatureMessage), obj.GetType());
            }
            global::System.Collections.Generic.List<global::Belsavel.CellBoard.WallMessage> local1 = obj.walls;
            if ((local1 != null)) {
                foreach (global::Belsavel.CellBoard.WallMessage item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        // Overload resolution on the static type picks the WallMessage Write for
                        // the frame just opened.
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
        }

        private static global::Belsavel.CellBoard.WallFeatureMessage Read(global::Belsavel.CellBoard.WallFeatureMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.WallFeatureMessage created1 = new global::Belsavel.CellBoard.WallFeatureMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // Unlike the other repeated fields in this class, this case starts a new
                        // list every time and assigns it to walls, so a list already on obj is
                        // replaced rather than appended to. If field 1 arrives in runs split by
                        // another field, as in 1, 1, 5, 1, walls ends up holding only the last
                        // run's single wall.
                        global::System.Collections.Generic.List<global::Belsavel.CellBoard.WallMessage> list2 = new global::System.Collections.Generic.List<global::Belsavel.CellBoard.WallMessage>();
                        int field3 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Null is passed so each wall becomes a new instance read within its
                            // own length frame.
                            global::Belsavel.CellBoard.WallMessage value4 = Read(((global::Belsavel.CellBoard.WallMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        // walls is assigned only after the whole run has been read, so if a nested
                        // Read throws, walls keeps its previous value.
                        obj.walls = list2;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.WallFeatureMessage created6 = new global::Belsavel.CellBoard.WallFeatureMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Guarantees a non-null result for an empty body; walls then stays as a new instance
            // has it.
            if ((obj == null)) {
                global::Belsavel.CellBoard.WallFeatureMessage created7 = new global::Belsavel.CellBoard.WallFeatureMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                obj = created7;
            }
            return obj;
        }
    }
}
