/*
 * Reads and writes the message types registered under keys 234 to 242, one Write and one Read
 * overload per type, in the layout of the pieces beside it: fields in ascending order, null
 * references left out, nested messages framed by StartSubItem and EndSubItem, repeated fields
 * written unpacked and read packed or unpacked.
 */
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {

        private static void Write(global::Belsavel.Core.GameContext.QuestProgressMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // Only an instance whose runtime type is exactly QuestProgressMessage is accepted. A
            // derived instance makes ThrowUnexpectedSubtype throw before any bytes reach dest, so
            // no partial message is left in the output.
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.QuestProgressMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.QuestProgressMessage), obj.GetType());
            }
            // Each element of taskIds goes out as its own field-1 record, with no length-prefixed
            // packed block. A null array and an empty array both put nothing on the wire, so a
            // reader cannot tell them apart. Read then leaves taskIds at whatever the target
            // object already held.
            int[] local1 = obj.taskIds;
            if ((local1 != null)) {
                foreach (int item2 in local1) {
                    // WriteFieldHeader encodes the field number and wire type into one varint tag,
                    // (field << 3) | type. For field 1 with Variant (type 0) this is the single
                    // byte 0x08. The array [3, 300] therefore becomes 08 03 08 AC 02, with a
                    // header in front of every element.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item2, dest);
                }
            }
            // taskProgressDeprecated elements use Fixed32, so every float takes exactly four
            // little-endian bytes after its tag. The tag for field 2 with type 5 is (2 << 3) | 5 =
            // 0x15. A three-element array costs 3 × (1 + 4) = 15 bytes, whatever the values are.
            float[] local3 = obj.taskProgressDeprecated;
            if ((local3 != null)) {
                foreach (float item4 in local3) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
                    global::ProtoBuf.ProtoWriter.WriteSingle(item4, dest);
                }
            }
            // skippedTaskIds is a List<int> rather than an array, but it goes on the wire the same
            // way, one field-3 varint record per element. Read treats this field differently: it
            // appends to an existing list instead of replacing it.
            global::System.Collections.Generic.List<int> local5 = obj.skippedTaskIds;
            if ((local5 != null)) {
                foreach (int item6 in local5) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item6, dest);
                }
            }
            // customTargetTaskIds and customTargetTaskValues are written as two independent runs,
            // fields 4 and 5. This method does not compare their lengths. Read rebuilds each array
            // only from the records carrying its own field number.
            int[] local7 = obj.customTargetTaskIds;
            if ((local7 != null)) {
                foreach (int item8 in local7) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item8, dest);
                }
            }
            // Like field 4, every value is a separate varint record. With WriteInt32 under
            // Variant, a negative value is sign-extended to 64 bits, so for example -1 takes ten
            // bytes after its tag rather than one.
            int[] local9 = obj.customTargetTaskValues;
            if ((local9 != null)) {
                foreach (int item10 in local9) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item10, dest);
                }
            }
            // The scalar fields 6 to 8 are written unconditionally, even when they hold 0 or
            // false. They have no null state to test, so every written message carries them. Their
            // tags appear even for a freshly constructed object.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            // startTime is a long written as a plain varint. Small non-negative values stay short:
            // 1 fits in one byte and 300 in two. Negative values always take ten bytes, because no
            // zigzag encoding is applied.
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.startTime, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            // WriteBoolean emits the varint 1 for true and 0 for false. Each flag therefore costs
            // two bytes including its tag: 0x38 0x01 for isComplete = true, and 0x40 0x00 for
            // isExpired = false.
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isComplete, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isExpired, dest);
            // taskProgress holds doubles, sent as Fixed64 records of eight bytes each under tag (9
            // << 3) | 1 = 0x49. It sits at field 9, after the scalars, because fields are emitted
            // in ascending number order. Read accepts them in any order anyway.
            double[] local11 = obj.taskProgress;
            if ((local11 != null)) {
                foreach (double item12 in local11) {
                    // The wire type passed here must agree with the writer call that follows. A
                    // Fixed64 header followed by WriteDouble keeps the stream parseable, whereas
                    // pairing it with a varint writer would misalign every later field for the
                    // reader.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed64, dest);
                    global::ProtoBuf.ProtoWriter.WriteDouble(item12, dest);
                }
            }
        }

        /// <summary>
        /// The loop pulls one tag at a time until ReadFieldHeader returns 0, which marks the end of
        /// the message or of the enclosing sub-item. The target may arrive null. It is then created
        /// on the first field seen, or after the loop if no field is present. Fields fill the same
        /// instance in stream order, so the returned object is either the passed obj, updated in
        /// place, or a new one.
        /// </summary>
        private static global::Belsavel.Core.GameContext.QuestProgressMessage Read(global::Belsavel.Core.GameContext.QuestProgressMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        // Every case repeats the lazy creation, because any field number may come
                        // first. Without it, the first assignment to obj would dereference null
                        // whenever the caller passed no existing instance.
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created1 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            // NoteObject hands the fresh instance to the reader before any of its
                            // fields are filled, which lets the reader track it as the object
                            // currently being built. It is called once per created instance, never
                            // for an obj supplied by the caller.
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // A new list is started for each occurrence of field 1 and is later copied
                        // into a new array. Existing contents of taskIds are therefore not merged
                        // in; they are overwritten by whatever this run of records holds.
                        global::System.Collections.Generic.List<int> list2 = new global::System.Collections.Generic.List<int>();
                        // The length-delimited (String) wire type signals a packed block: one
                        // length prefix followed by the varints back to back. Example: 0A 03 03 AC
                        // 02 carries [3, 300] in three payload bytes. Any other wire type is taken
                        // as the unpacked form that Write itself produces.
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            // StartSubItem reads the block length and confines the reader to it.
                            // HasSubValue then reports whether bytes remain inside that limit, and
                            // EndSubItem restores the outer limit. The two calls must stay paired,
                            // or the outer loop would read past or stop short of the block.
                            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list2.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                        }
                        else {
                            // In the unpacked form the current header has already been consumed,
                            // so the do-loop reads a value first. TryReadFieldHeader then takes
                            // the next tag only if it carries the same field number. A different
                            // tag is left in place, and the outer ReadFieldHeader picks it up on
                            // its next pass.
                            int field3 = source.FieldNumber;
                            do {
                                list2.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field3));
                        }
                        // The collected values become the new taskIds array. Two separate runs of
                        // field 1 split by another field, say 08 03 08 04, then 30 01, then 08 05,
                        // leave taskIds = [5]. The second run replaces the first rather than
                        // extending it.
                        int[] array5 = new int[list2.Count];
                        list2.CopyTo(array5, 0);
                        obj.taskIds = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created6 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        // Floats use the same two shapes as field 1. In a packed block,
                        // HasSubValue with Fixed32 lets each ReadSingle take four bytes, so a
                        // block length of 8 yields exactly two values. Unpacked records each bring
                        // their own 0x15 tag.
                        global::System.Collections.Generic.List<float> list7 = new global::System.Collections.Generic.List<float>();
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed32, source)) {
                                list7.Add(source.ReadSingle());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token9, source);
                        }
                        else {
                            int field8 = source.FieldNumber;
                            do {
                                list7.Add(source.ReadSingle());
                            }
                            while (source.TryReadFieldHeader(field8));
                        }
                        float[] array10 = new float[list7.Count];
                        list7.CopyTo(array10, 0);
                        // As with taskIds, the array built from this run replaces any
                        // taskProgressDeprecated already present on obj.
                        obj.taskProgressDeprecated = array10;
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created11 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        // Unlike the array fields, skippedTaskIds keeps an existing list and
                        // appends to it. existing13 records which list the object held on entry,
                        // so the code can later tell whether a new list had to be made.
                        global::System.Collections.Generic.List<int> list12 = obj.skippedTaskIds;
                        global::System.Collections.Generic.List<int> existing13 = list12;
                        // A new list is made only when the object has none. When obj came from the
                        // caller with a populated list, the values read here are added after the
                        // existing entries. For example, [1] plus a wire run of 2, 3 yields [1, 2,
                        // 3].
                        if ((list12 == null)) {
                            list12 = new global::System.Collections.Generic.List<int>();
                        }
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token15 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list12.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token15, source);
                        }
                        else {
                            int field14 = source.FieldNumber;
                            do {
                                list12.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field14));
                        }
                        // The setter is reached only when a new list was created. An existing list
                        // has already been filled in place, so assigning it again is skipped. This
                        // also means that several runs of field 3 all accumulate in one list.
                        if ((existing13 != list12)) {
                            obj.skippedTaskIds = list12;
                        }
                        break;
                    }
                    // Field 4 follows the replace-per-run pattern of field 1. It accepts both the
                    // packed and the unpacked form and installs a new int array each time the
                    // field appears.
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created16 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created16, source);
                            obj = created16;
                        }
                        global::System.Collections.Generic.List<int> list17 = new global::System.Collections.Generic.List<int>();
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token19 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list17.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token19, source);
                        }
                        else {
                            int field18 = source.FieldNumber;
                            do {
                                list17.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field18));
                        }
                        int[] array20 = new int[list17.Count];
                        list17.CopyTo(array20, 0);
                        obj.customTargetTaskIds = array20;
                        break;
                    }
                    // Field 5 is handled identically to field 4 and is stored in
                    // customTargetTaskValues. Each array is built only from the records carrying
                    // its own field number.
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created21 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created21, source);
                            obj = created21;
                        }
                        global::System.Collections.Generic.List<int> list22 = new global::System.Collections.Generic.List<int>();
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token24 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list22.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token24, source);
                        }
                        else {
                            int field23 = source.FieldNumber;
                            do {
                                list22.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field23));
                        }
                        int[] array25 = new int[list22.Count];
                        list22.CopyTo(array25, 0);
                        obj.customTargetTaskValues = array25;
                        break;
                    }
                    // Singular scalar fields simply assign the decoded value. If field 6 occurs
                    // more than once, the last occurrence wins.
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created26 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created26, source);
                            obj = created26;
                        }
                        // ReadInt64 decodes the varint written by WriteInt64, including the
                        // ten-byte form that negative values take.
                        obj.startTime = source.ReadInt64();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created27 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created27, source);
                            obj = created27;
                        }
                        // ReadBoolean turns the decoded varint into a bool, with 0 meaning false;
                        // the writer only ever emits 0 or 1.
                        obj.isComplete = source.ReadBoolean();
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created28 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created28, source);
                            obj = created28;
                        }
                        obj.isExpired = source.ReadBoolean();
                        break;
                    }
                    // Doubles at field 9 follow the array pattern. A fresh list is filled from
                    // either a packed block or a run of Fixed64 records, then copied into a new
                    // array that replaces taskProgress.
                    case 9: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created29 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created29, source);
                            obj = created29;
                        }
                        global::System.Collections.Generic.List<double> list30 = new global::System.Collections.Generic.List<double>();
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token32 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Inside a packed block, each HasSubValue check with Fixed64 is
                            // followed by an eight-byte ReadDouble. A block length of 24 therefore
                            // yields three values.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed64, source)) {
                                list30.Add(source.ReadDouble());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token32, source);
                        }
                        else {
                            int field31 = source.FieldNumber;
                            do {
                                list30.Add(source.ReadDouble());
                            }
                            while (source.TryReadFieldHeader(field31));
                        }
                        double[] array33 = new double[list30.Count];
                        list30.CopyTo(array33, 0);
                        obj.taskProgress = array33;
                        break;
                    }
                    // Any field number outside 1 to 9 is skipped according to its wire type, so
                    // data carrying extra fields still reads. The object is still created first,
                    // which means a message holding only unknown fields returns an instance rather
                    // than null.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestProgressMessage created34 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created34, source);
                            obj = created34;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // This covers a message with no fields at all, such as a zero-length sub-item. The
            // loop body never runs, so the instance is created here. A null obj is therefore never
            // returned.
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.QuestProgressMessage created35 = new global::Belsavel.Core.GameContext.QuestProgressMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created35, source);
                obj = created35;
            }
            return obj;
        }

        /// <summary>
        /// QuestRewardsMessage is written with no fields: after the exact-type check nothing
        /// reaches dest. Framed as a nested item, it shows up as a zero-length payload.
        /// </summary>
        private static void Write(global::QuestRewardsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::QuestRewardsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::QuestRewardsMessage), obj.GetType());
            }
        }

        /// <summary>
        /// Every tag falls into the default branch and is skipped, because this type maps no field
        /// numbers. The result is the passed instance unchanged, or a new default one, whatever
        /// bytes the stream held.
        /// </summary>
        private static global::QuestRewardsMessage Read(global::QuestRewardsMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default: {
                        if ((obj == null)) {
                            global::QuestRewardsMessage created1 = new global::QuestRewardsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // With an empty payload the loop never runs, so the default instance is made here. The
            // method therefore returns non-null on every path, including the call made for an
            // empty sub-item.
            if ((obj == null)) {
                global::QuestRewardsMessage created2 = new global::QuestRewardsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                obj = created2;
            }
            return obj;
        }

        /// <summary>
        /// The nested ChangeEventMessage goes first as field 1, followed by the scalar fields 2 to
        /// 6, which are all written unconditionally. Write(local1, dest) binds to the
        /// ChangeEventMessage overload through the static type of local1.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                // A nested message goes out as a length-delimited record: tag (1 << 3) | 2 = 0x0A,
                // then a length, then the payload. StartSubItem opens that frame before the inner
                // Write, and EndSubItem closes it afterwards, once the inner length is known.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                // EndSubItem must receive the token returned by the matching StartSubItem. Closing
                // frames out of order, or skipping the close, would corrupt the length prefix and
                // everything the reader sees after it.
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // questId, taskIndex and taskType are int varints, while valueDeprecated is a
            // four-byte Fixed32 float and value an eight-byte Fixed64 double. The two value fields
            // are written independently, and the code does not derive one from the other.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.questId, dest);
            // The tag for field 3 with Fixed32 is 0x1D, and the four bytes of the float follow it
            // directly.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(obj.valueDeprecated, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.taskIndex, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.taskType, dest);
            // The tag for field 6 with Fixed64 is (6 << 3) | 1 = 0x31, followed by the eight bytes
            // of the double.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed64, dest);
            global::ProtoBuf.ProtoWriter.WriteDouble(obj.value, dest);
        }

        /// <summary>
        /// The decoding loop follows the same pattern as the other Read overloads: lazy creation,
        /// one case per field number, unknown tags skipped, and a default instance when the message
        /// is empty.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // StartSubItem reads the length of the nested record and narrows the
                        // reader to it. The nested Read then stops at that boundary, when its own
                        // ReadFieldHeader returns 0, and EndSubItem widens the limit back to the
                        // outer message.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The current ChangeEventMessage is passed in, so the nested Read works on
                        // it rather than on a blank object. A repeated field 1 is therefore
                        // applied to the object already held.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        // The field is assigned only when the nested Read returns non-null, so a
                        // null result cannot clear a value that is already present.
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        // Each scalar assignment overwrites the previous value. Only the last
                        // occurrence of a field number survives into the object.
                        obj.questId = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created5 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        // valueDeprecated is read back as a four-byte float. It is stored without
                        // touching value, and field 6 sets that separately.
                        obj.valueDeprecated = source.ReadSingle();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created6 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.taskIndex = source.ReadInt32();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created7 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        obj.taskType = source.ReadInt32();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created8 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        // ReadDouble consumes the eight Fixed64 bytes written for field 6.
                        obj.value = source.ReadDouble();
                        break;
                    }
                    // Unknown field numbers are skipped by wire type, so fields beyond 6 do not
                    // stop the read.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created9 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // This is reached when no field was read at all, and it ensures callers still get an
            // object.
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage created10 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                obj = created10;
            }
            return obj;
        }

        /// <summary>
        /// The four int fields and the rating are always written, and the two strings only when
        /// non-null. An empty string is still written, as tag 0x2A (or 0x3A) plus length byte 0x00.
        /// Read then stores "", whereas a null string leaves no record and the field stays as it
        /// was.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.QuestCriterionMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.QuestCriterionMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.QuestCriterionMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.category, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.subcategory, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.level, dest);
            string local1 = obj.name;
            if ((local1 != null)) {
                // Strings are length-delimited UTF-8. The name "ab" becomes 2A 02 61 62: tag, byte
                // count, then the bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
            // rating sits between the two strings, because fields are emitted by ascending number
            // rather than grouped by type.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.rating, dest);
            string local2 = obj.exactTarget;
            if ((local2 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local2, dest);
            }
        }

        /// <summary>
        /// The fields map one-to-one onto cases 1 to 7. Ints are decoded as varints and strings via
        /// ReadString, each assignment replacing the prior value, and the object is created lazily
        /// as in the other overloads.
        /// </summary>
        private static global::Belsavel.Core.GameContext.QuestCriterionMessage Read(global::Belsavel.Core.GameContext.QuestCriterionMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created1 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // A negative itemId arrives as a ten-byte varint, and ReadInt32 maps it
                        // back to the same int value.
                        obj.itemId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created2 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.category = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created3 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.subcategory = source.ReadInt32();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created4 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.level = source.ReadInt32();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created5 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        // ReadString consumes the length prefix and decodes that many bytes. A
                        // record of length 0 produces an empty string, not null.
                        obj.name = source.ReadString();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created6 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.rating = source.ReadInt32();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created7 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        obj.exactTarget = source.ReadString();
                        break;
                    }
                    // Unknown fields are skipped, so data with extra fields beyond 7 still decodes
                    // into the known ones.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestCriterionMessage created8 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty payload yields a default-constructed QuestCriterionMessage here, so the
            // nested call from QuestTaskMessage never receives null.
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.QuestCriterionMessage created9 = new global::Belsavel.Core.GameContext.QuestCriterionMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                obj = created9;
            }
            return obj;
        }

        /// <summary>
        /// Fields 1 to 19 are written in order. Value-type fields are always emitted, while
        /// strings, the criteria array and its individual elements are skipped when null. Each
        /// criterion is written as its own nested record through the QuestCriterionMessage
        /// overload.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.QuestTaskMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.QuestTaskMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.QuestTaskMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.questId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // taskIndex is a short, written with WriteInt16 as a varint under tag 0x10. Read
            // restores it with ReadInt16, so values outside the short range cannot arise from this
            // writer.
            global::ProtoBuf.ProtoWriter.WriteInt16(obj.taskIndex, dest);
            string local1 = obj.text;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
            string local2 = obj.hint;
            if ((local2 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local2, dest);
            }
            string local3 = obj.image;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local3, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.taskType, dest);
            // criteria is written as repeated field 7, one length-delimited record per element.
            global::Belsavel.Core.GameContext.QuestCriterionMessage[] local4 = obj.criteria;
            if ((local4 != null)) {
                foreach (global::Belsavel.Core.GameContext.QuestCriterionMessage item5 in local4) {
                    // Null elements are passed over without any record, so they do not survive a
                    // round trip. An array [a, null, b] reads back as a two-element array [a, b],
                    // and index positions shift.
                    if ((item5 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                        // Each criterion is framed by its own StartSubItem and EndSubItem pair.
                        // That way the reader can tell where one element's fields end and the next
                        // header begins.
                        global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(item5, dest);
                        // This resolves to the QuestCriterionMessage Write overload above, which
                        // repeats the exact-type check for each element.
                        Write(item5, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token6, dest);
                    }
                }
            }
            // consumed and canAskFriends are bools written as 0 or 1. delta, value and skipCost
            // follow as int varints, all emitted even when zero.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.consumed, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.canAskFriends, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.delta, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.value, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.skipCost, dest);
            // action and actionButtonText, fields 13 and 14, are optional strings, left out
            // entirely when null.
            string local7 = obj.action;
            if ((local7 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local7, dest);
            }
            string local8 = obj.actionButtonText;
            if ((local8 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local8, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.skipRewardItemId, dest);
            // Field numbers of 16 and above need a two-byte tag. For field 16 with Variant, (16 <<
            // 3) | 0 = 128 encodes as 80 01, while fields 1 to 15 fit in one byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.skipRewardItemQuantity, dest);
            // The last three fields, 17 to 19, are optional strings whose tags also take two
            // bytes. For example, field 17 as a string is (17 << 3) | 2 = 138, encoded as 8A 01.
            string local9 = obj.appHandler;
            if ((local9 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local9, dest);
            }
            string local10 = obj.engagementUrl;
            if ((local10 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local10, dest);
            }
            string local11 = obj.prefabName;
            if ((local11 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local11, dest);
            }
        }

        /// <summary>
        /// The reader fills a QuestTaskMessage field by field in stream order. Scalars and strings
        /// overwrite, and a run of nested criteria replaces the criteria array. Unknown fields are
        /// skipped, and a default instance is returned when the payload is empty.
        /// </summary>
        private static global::Belsavel.Core.GameContext.QuestTaskMessage Read(global::Belsavel.Core.GameContext.QuestTaskMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created1 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.questId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created2 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        // ReadInt16 decodes the field-2 varint into the short taskIndex.
                        obj.taskIndex = source.ReadInt16();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created3 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.text = source.ReadString();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created4 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.hint = source.ReadString();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created5 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.image = source.ReadString();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created6 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.taskType = source.ReadInt32();
                        break;
                    }
                    // Field 7 has no packed branch: nested messages are always length-delimited,
                    // so every element is its own record with its own header.
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created7 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        // A new list is started for each run of field 7. Consecutive field-7
                        // records are collected by the do-loop, and the first record with another
                        // field number ends the run.
                        global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.QuestCriterionMessage> list8 = new global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.QuestCriterionMessage>();
                        int field9 = source.FieldNumber;
                        do {
                            // Each element is framed separately. StartSubItem narrows the reader
                            // to one criterion, and EndSubItem restores the outer limit before
                            // TryReadFieldHeader looks for the next field-7 tag.
                            global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the criterion Read construct a new instance for
                            // every element, so existing criteria objects are never reused. The
                            // cast picks the QuestCriterionMessage overload out of the set of Read
                            // methods.
                            global::Belsavel.Core.GameContext.QuestCriterionMessage value10 = Read(((global::Belsavel.Core.GameContext.QuestCriterionMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token11, source);
                            // The nested Read never returns null, so every record read adds
                            // exactly one element to the list.
                            list8.Add(value10);
                        }
                        while (source.TryReadFieldHeader(field9));
                        global::Belsavel.Core.GameContext.QuestCriterionMessage[] array12 = new global::Belsavel.Core.GameContext.QuestCriterionMessage[list8.Count];
                        list8.CopyTo(array12, 0);
                        // The array built from this run replaces obj.criteria. Two runs of field 7
                        // separated by another field leave only the elements of the second run.
                        obj.criteria = array12;
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created13 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                            obj = created13;
                        }
                        obj.consumed = source.ReadBoolean();
                        break;
                    }
                    case 9: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created14 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created14, source);
                            obj = created14;
                        }
                        obj.canAskFriends = source.ReadBoolean();
                        break;
                    }
                    // delta, value and skipCost at fields 10 to 12 are plain int varints. Each
                    // assignment replaces the previous value.
                    case 10: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created15 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created15, source);
                            obj = created15;
                        }
                        obj.delta = source.ReadInt32();
                        break;
                    }
                    case 11: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created16 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created16, source);
                            obj = created16;
                        }
                        obj.value = source.ReadInt32();
                        break;
                    }
                    case 12: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created17 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created17, source);
                            obj = created17;
                        }
                        obj.skipCost = source.ReadInt32();
                        break;
                    }
                    case 13: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created18 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created18, source);
                            obj = created18;
                        }
                        obj.action = source.ReadString();
                        break;
                    }
                    case 14: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created19 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created19, source);
                            obj = created19;
                        }
                        obj.actionButtonText = source.ReadString();
                        break;
                    }
                    // The skip-reward item id and quantity at fields 15 and 16 are ints. Their
                    // two-byte tags are handled by ReadFieldHeader like any other tag.
                    case 15: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created20 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created20, source);
                            obj = created20;
                        }
                        obj.skipRewardItemId = source.ReadInt32();
                        break;
                    }
                    case 16: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created21 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created21, source);
                            obj = created21;
                        }
                        obj.skipRewardItemQuantity = source.ReadInt32();
                        break;
                    }
                    case 17: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created22 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created22, source);
                            obj = created22;
                        }
                        obj.appHandler = source.ReadString();
                        break;
                    }
                    case 18: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created23 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created23, source);
                            obj = created23;
                        }
                        obj.engagementUrl = source.ReadString();
                        break;
                    }
                    case 19: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created24 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created24, source);
                            obj = created24;
                        }
                        obj.prefabName = source.ReadString();
                        break;
                    }
                    // Unknown tags, including any beyond 19, are skipped by wire type.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.QuestTaskMessage created25 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created25, source);
                            obj = created25;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // A message with no fields at all yields a default QuestTaskMessage here, so a
            // criteria-less, field-less nested record still produces an object.
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.QuestTaskMessage created26 = new global::Belsavel.Core.GameContext.QuestTaskMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created26, source);
                obj = created26;
            }
            return obj;
        }

        /// <summary>
        /// The only field is the nested ChangeEventMessage at field 1. When it is null, nothing
        /// follows the type check, and the record is empty on the wire.
        /// </summary>
        private static void Write(global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                // As in the other change-event writers, the nested message is framed by a
                // StartSubItem and EndSubItem pair. The inner Write binds to the
                // ChangeEventMessage overload through the static type of local1.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Only field 1 is mapped. Its payload is decoded within the sub-item limits into the
        /// current ChangeEventMessage, and every other tag is skipped.
        /// </summary>
        private static global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage Read(global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage created1 = new global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing ChangeEventMessage is handed to the nested Read, and the
                        // result is stored only when non-null, so a null result never clears what
                        // is already there.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage created4 = new global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty payload yields a new RateThisGameDeclinedChangeEventMessage, so callers
            // never see null.
            if ((obj == null)) {
                global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage created5 = new global::Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// The nested displayNotice goes out first as field 1, followed by seven optional strings
        /// at fields 2 to 8. Each string is left out when null, so a message with only
        /// displayNotice set carries a single record.
        /// </summary>
        private static void Write(global::Belsavel.DisplayNotice.RateThisGameNoticeMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.DisplayNotice.RateThisGameNoticeMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.RateThisGameNoticeMessage), obj.GetType());
            }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage local1 = obj.displayNotice;
            if ((local1 != null)) {
                // The nested DisplayNoticeMessage is framed by a StartSubItem and EndSubItem pair.
                // The inner Write binds to the DisplayNoticeMessage overload through the static
                // type of local1.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // headerText through url, fields 2 to 8, are each a length-delimited UTF-8 string. An
            // empty string is still written with length 0, while null is skipped.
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
            string local6 = obj.image;
            if ((local6 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local6, dest);
            }
            string local7 = obj.buttonImage;
            if ((local7 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local7, dest);
            }
            string local8 = obj.backgroundImage;
            if ((local8 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local8, dest);
            }
            string local9 = obj.url;
            if ((local9 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local9, dest);
            }
        }

        /// <summary>
        /// The reader decodes field 1 into the existing displayNotice, assigns strings for fields 2
        /// to 8 with the last occurrence winning, and skips other tags.
        /// </summary>
        private static global::Belsavel.DisplayNotice.RateThisGameNoticeMessage Read(global::Belsavel.DisplayNotice.RateThisGameNoticeMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created1 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // StartSubItem limits the nested Read to the length of the displayNotice
                        // record. EndSubItem restores the outer limit so the loop resumes at the
                        // next field of this message.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The current displayNotice is passed into the nested Read. The result is
                        // assigned only when non-null, so an existing notice is kept if the read
                        // yields nothing.
                        global::Belsavel.DisplayNotice.DisplayNoticeMessage value2 = Read(obj.displayNotice, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.displayNotice = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created4 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.headerText = source.ReadString();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created5 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.text = source.ReadString();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created6 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.buttonText = source.ReadString();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created7 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        obj.image = source.ReadString();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created8 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        obj.buttonImage = source.ReadString();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created9 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        obj.backgroundImage = source.ReadString();
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created10 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                            obj = created10;
                        }
                        obj.url = source.ReadString();
                        break;
                    }
                    // Unknown field numbers are skipped, so records beyond field 8 do not break
                    // the read.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created11 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // With no fields present, a default RateThisGameNoticeMessage is created, so the
            // method returns non-null on every path.
            if ((obj == null)) {
                global::Belsavel.DisplayNotice.RateThisGameNoticeMessage created12 = new global::Belsavel.DisplayNotice.RateThisGameNoticeMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                obj = created12;
            }
            return obj;
        }

        /// <summary>
        /// The nested ChangeEventMessage goes first as field 1, framed as a sub-item, and the int
        /// sourceId as field 2. sourceId is always written, even when 0.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // The tag for field 2 with Variant is 0x10. sourceId follows as an int varint, one
            // byte for values 0 to 127.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.sourceId, dest);
        }

        /// <summary>
        /// Field 1 is decoded within its sub-item into the existing ChangeEventMessage, and field 2
        /// assigns sourceId. All other tags are skipped.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested Read receives the current ChangeEventMessage. A non-null
                        // result replaces the field, and a null result leaves it unchanged.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.sourceId = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage created5 = new global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty payload produces a default ReachGateChangeEventMessage, so the result is
            // never null.
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage created6 = new global::Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                obj = created6;
            }
            return obj;
        }

        /// <summary>
        /// String fields (requestId, senderAccountId, senderProfileId, senderName, senderFbuid,
        /// facebookName) are written only when non-null. hasAcceptedRequest, itemId, itemQuantity,
        /// receivedTime and senderLevel are always written. Output follows ascending field numbers
        /// 1 to 11.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.ReceivedRequestMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.ReceivedRequestMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.ReceivedRequestMessage), obj.GetType());
            }
            string local1 = obj.requestId;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
            // hasAcceptedRequest is a varint 0 or 1 under tag 0x10. It is present in every written
            // message, so a reader always receives an explicit value for it.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(obj.hasAcceptedRequest, dest);
            string local2 = obj.senderAccountId;
            if ((local2 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local2, dest);
            }
            string local3 = obj.senderProfileId;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local3, dest);
            }
            string local4 = obj.senderName;
            if ((local4 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local4, dest);
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemQuantity, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            // receivedTime is an int, not a long, written as a varint. A value such as 1000 takes
            // two bytes, E8 07. Values above int.MaxValue cannot be held in this field.
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.receivedTime, dest);
            string local5 = obj.senderFbuid;
            if ((local5 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local5, dest);
            }
            string local6 = obj.facebookName;
            if ((local6 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local6, dest);
            }
            // senderLevel is the last field and is always written, so even a message whose strings
            // are all null carries fields 2, 6, 7, 8 and 11.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.senderLevel, dest);
        }

        /// <summary>
        /// Fields 1 to 11 are decoded by number and assigned to the target, with the last
        /// occurrence winning for each. Unknown tags are skipped, and the instance is created on
        /// the first tag or after the loop.
        /// </summary>
        private static global::Belsavel.Core.GameContext.ReceivedRequestMessage Read(global::Belsavel.Core.GameContext.ReceivedRequestMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created1 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.requestId = source.ReadString();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created2 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        obj.hasAcceptedRequest = source.ReadBoolean();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created3 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.senderAccountId = source.ReadString();
                        break;
                    }
                    case 4: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created4 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.senderProfileId = source.ReadString();
                        break;
                    }
                    case 5: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created5 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.senderName = source.ReadString();
                        break;
                    }
                    case 6: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created6 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        obj.itemId = source.ReadInt32();
                        break;
                    }
                    case 7: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created7 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        obj.itemQuantity = source.ReadInt32();
                        break;
                    }
                    case 8: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created8 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                            obj = created8;
                        }
                        // ReadInt32 decodes receivedTime from its varint. A varint that encodes a
                        // value beyond the int range is not representable in this field.
                        obj.receivedTime = source.ReadInt32();
                        break;
                    }
                    case 9: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created9 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created9, source);
                            obj = created9;
                        }
                        obj.senderFbuid = source.ReadString();
                        break;
                    }
                    case 10: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created10 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created10, source);
                            obj = created10;
                        }
                        obj.facebookName = source.ReadString();
                        break;
                    }
                    case 11: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created11 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        obj.senderLevel = source.ReadInt32();
                        break;
                    }
                    // Tags other than 1 to 11 are skipped according to their wire type.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.ReceivedRequestMessage created12 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                            obj = created12;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty ReceivedRequestMessage payload yields a default instance here. The method,
            // like every Read overload, returns non-null.
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.ReceivedRequestMessage created13 = new global::Belsavel.Core.GameContext.ReceivedRequestMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                obj = created13;
            }
            return obj;
        }
    }
}
