/*
 * Reads and writes the message types registered under keys 0 to 6, one Write and one Read
 * overload per type, in the layout of the pieces beside it: fields in ascending order, null
 * references left out, nested messages framed by StartSubItem and EndSubItem, repeated fields
 * written unpacked and read packed or unpacked.
 */
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Serializes an AppStringsMessage through its ProtobufDictionary&lt;string, string&gt;
        /// view as two string arrays, keys and values. obj must not be null, because the
        /// BeforeProtbufSerialize call dereferences it before anything is written. That hook runs
        /// ahead of the exact-type check, so it has already run if the check then throws. Nothing
        /// here writes a message length; the caller owns any framing around this message.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.AppStringsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).BeforeProtbufSerialize();
            // The check compares exact runtime types, so even a subclass of AppStringsMessage
            // fails here. ThrowUnexpectedSubtype raises an error instead of writing the subclass
            // with this base layout.
            if ((obj.GetType() != typeof(global::Belsavel.Core.GameContext.AppStringsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.AppStringsMessage), obj.GetType());
            }
            // Each key becomes its own field-1 record with a length-delimited string. A null keys
            // array writes nothing, and null entries are skipped. For keys {"a", null, "b"}, two
            // records go out: 0x0A 0x01 'a' and 0x0A 0x01 'b'.
            string[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).keys;
            if ((local1 != null)) {
                foreach (string item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item2, dest);
                    }
                }
            }
            // Values are written only after every key, as separate field-2 records. The stream
            // therefore holds two independent runs, and keys and values are never interleaved pair
            // by pair.
            string[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).values;
            if ((local3 != null)) {
                foreach (string item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item4, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Deserializes into obj, or into a new AppStringsMessage if obj is null, and returns the
        /// instance that was filled. When obj is passed in, its keys or values array is replaced
        /// only if that field appears in the stream. Otherwise the existing array is left as it
        /// was.
        /// </summary>
        private static global::Belsavel.Core.GameContext.AppStringsMessage Read(global::Belsavel.Core.GameContext.AppStringsMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, which
            // ends the loop. Field numbers are always positive, so any real field keeps the loop
            // going.
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        // The target is created lazily, on the first field of any number.
                        // NoteObject registers the new instance with the reader before any data is
                        // stored in it.
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.AppStringsMessage created1 = new global::Belsavel.Core.GameContext.AppStringsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // FieldNumber is captured so that the do/while gathers one whole run of
                        // consecutive field-1 records. TryReadFieldHeader only consumes the next
                        // header when it carries that same number. Otherwise it leaves the header
                        // for the outer loop.
                        global::System.Collections.Generic.List<string> list2 = new global::System.Collections.Generic.List<string>();
                        int field3 = source.FieldNumber;
                        do {
                            string value4 = source.ReadString();
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        // The run is copied into an exact-size array that replaces keys; it is not
                        // appended. If field 1 comes in two separate runs, for example 1, 1, 2, 1,
                        // then keys ends up holding only the single key from the last run.
                        string[] array5 = new string[list2.Count];
                        list2.CopyTo(array5, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).keys = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.AppStringsMessage created6 = new global::Belsavel.Core.GameContext.AppStringsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        global::System.Collections.Generic.List<string> list7 = new global::System.Collections.Generic.List<string>();
                        // Same gathering as for keys, but the run of field-2 strings becomes the
                        // values array. Here too a later, separate run of field 2 replaces the
                        // earlier one.
                        int field8 = source.FieldNumber;
                        do {
                            string value9 = source.ReadString();
                            list7.Add(value9);
                        }
                        while (source.TryReadFieldHeader(field8));
                        string[] array10 = new string[list7.Count];
                        list7.CopyTo(array10, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).values = array10;
                        break;
                    }
                    // Any other field number, including ones added by a newer writer, is skipped
                    // by SkipField according to its wire type. Even a message made only of unknown
                    // fields still yields a created, registered instance.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.GameContext.AppStringsMessage created11 = new global::Belsavel.Core.GameContext.AppStringsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty message never enters the switch, so the instance is created here. This
            // guarantees that AfterProtobufDeserialize runs on a non-null object. In that case
            // neither keys nor values was assigned by this method, so both keep what the
            // constructor left in them.
            if ((obj == null)) {
                global::Belsavel.Core.GameContext.AppStringsMessage created12 = new global::Belsavel.Core.GameContext.AppStringsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                obj = created12;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes CTAInfoMessage in exactly the same layout as AppStringsMessage: string keys as
        /// field 1, then string values as field 2. Bytes written for one of these two types
        /// therefore parse as the other. As with AppStringsMessage, obj must be non-null, and
        /// BeforeProtbufSerialize runs before the exact-type check.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.CTAInfoMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).BeforeProtbufSerialize();
            // Only an object whose runtime type is exactly CTAInfoMessage passes. A derived type
            // is rejected by ThrowUnexpectedSubtype before any field is written.
            if ((obj.GetType() != typeof(global::Belsavel.CellBoard.CTAInfoMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.CTAInfoMessage), obj.GetType());
            }
            // Null arrays and null entries are left out. A key written as an empty string still
            // produces a record: 0x0A 0x00.
            string[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).keys;
            if ((local1 != null)) {
                foreach (string item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item2, dest);
                    }
                }
            }
            string[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).values;
            if ((local3 != null)) {
                foreach (string item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item4, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads CTAInfoMessage with the same rules as the AppStringsMessage reader. Each run of
        /// field 1 or field 2 replaces the matching array, and unknown fields are skipped.
        /// AfterProtobufDeserialize always runs on the returned, non-null instance.
        /// </summary>
        private static global::Belsavel.CellBoard.CTAInfoMessage Read(global::Belsavel.CellBoard.CTAInfoMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.CTAInfoMessage created1 = new global::Belsavel.CellBoard.CTAInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<string> list2 = new global::System.Collections.Generic.List<string>();
                        // TryReadFieldHeader(field3) lets one pass of the do/while take in a whole
                        // run of keys. For the records 1, 1, 1, 2 the loop reads three strings
                        // before stopping at the field-2 header.
                        int field3 = source.FieldNumber;
                        do {
                            string value4 = source.ReadString();
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        string[] array5 = new string[list2.Count];
                        list2.CopyTo(array5, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).keys = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.CTAInfoMessage created6 = new global::Belsavel.CellBoard.CTAInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        global::System.Collections.Generic.List<string> list7 = new global::System.Collections.Generic.List<string>();
                        int field8 = source.FieldNumber;
                        do {
                            string value9 = source.ReadString();
                            list7.Add(value9);
                        }
                        while (source.TryReadFieldHeader(field8));
                        string[] array10 = new string[list7.Count];
                        list7.CopyTo(array10, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).values = array10;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.CTAInfoMessage created11 = new global::Belsavel.CellBoard.CTAInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Reached with obj still null only when the stream held no fields at all.
            if ((obj == null)) {
                global::Belsavel.CellBoard.CTAInfoMessage created12 = new global::Belsavel.CellBoard.CTAInfoMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                obj = created12;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, string>)(obj)).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Serializes a GameCurrencyExchangeRateList as repeated field 1, with one nested message
        /// per element of values. This type is not treated as a ProtobufDictionary, so no before or
        /// after hooks run. The exact-type check still rejects subclasses.
        /// </summary>
        private static void Write(global::Belsavel.Currency.GameCurrencyExchangeRateList obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Currency.GameCurrencyExchangeRateList))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Currency.GameCurrencyExchangeRateList), obj.GetType());
            }
            // A null values array writes nothing. Null elements are skipped, so an array of three
            // with one null emits two nested records.
            global::Belsavel.Currency.GameCurrencyExchangeRateMessage[] local1 = obj.values;
            if ((local1 != null)) {
                foreach (global::Belsavel.Currency.GameCurrencyExchangeRateMessage item2 in local1) {
                    if ((item2 != null)) {
                        // Each element is a length-delimited sub-message. StartSubItem returns a
                        // token that must be handed back to EndSubItem once the element's fields
                        // are written, so that the writer can complete that element's frame. The
                        // nested Write is the overload for GameCurrencyExchangeRateMessage, chosen
                        // by the element's static type.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a GameCurrencyExchangeRateList, building values from each run of field-1
        /// sub-messages. The result is returned without calling any hook. A repeated separate run
        /// of field 1 replaces values instead of extending it.
        /// </summary>
        private static global::Belsavel.Currency.GameCurrencyExchangeRateList Read(global::Belsavel.Currency.GameCurrencyExchangeRateList obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Currency.GameCurrencyExchangeRateList created1 = new global::Belsavel.Currency.GameCurrencyExchangeRateList();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyExchangeRateMessage> list2 = new global::System.Collections.Generic.List<global::Belsavel.Currency.GameCurrencyExchangeRateMessage>();
                        int field3 = source.FieldNumber;
                        do {
                            // StartSubItem bounds reading to this element's length prefix. The
                            // nested Read therefore sees the end of its own fields as
                            // ReadFieldHeader returning 0. EndSubItem then moves back to the outer
                            // message.
                            global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the element reader create a fresh instance for
                            // every entry, so no element reuses an object from the previous array.
                            global::Belsavel.Currency.GameCurrencyExchangeRateMessage value4 = Read(((global::Belsavel.Currency.GameCurrencyExchangeRateMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        // The list is copied into an array of exactly the number of elements read.
                        // For a run of two sub-messages, values becomes a two-element array in
                        // stream order.
                        global::Belsavel.Currency.GameCurrencyExchangeRateMessage[] array6 = new global::Belsavel.Currency.GameCurrencyExchangeRateMessage[list2.Count];
                        list2.CopyTo(array6, 0);
                        obj.values = array6;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Currency.GameCurrencyExchangeRateList created7 = new global::Belsavel.Currency.GameCurrencyExchangeRateList();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty stream still produces a list object, but this method never assigns its
            // values in that case.
            if ((obj == null)) {
                global::Belsavel.Currency.GameCurrencyExchangeRateList created8 = new global::Belsavel.Currency.GameCurrencyExchangeRateList();
                global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                obj = created8;
            }
            return obj;
        }

        /// <summary>
        /// Serializes ItemGrantScheduleMessage through its ProtobufDictionary&lt;int,
        /// ItemGrantsAtThresholdMessage&gt; view. Integer keys go out as field 1, and nested
        /// threshold messages as field 2. BeforeProtbufSerialize runs first, on a non-null obj,
        /// ahead of the exact-type check.
        /// </summary>
        private static void Write(global::Belsavel.Items.ItemGrantScheduleMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Items.ItemGrantsAtThresholdMessage>)(obj)).BeforeProtbufSerialize();
            if ((obj.GetType() != typeof(global::Belsavel.Items.ItemGrantScheduleMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemGrantScheduleMessage), obj.GetType());
            }
            // Int keys cannot be null, so every entry is written and only a null array is skipped.
            // Each key is a varint record with tag 0x08, so key 5 is written as 0x08 0x05.
            // Negative keys use the standard ten-byte varint form of a sign-extended int32.
            int[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Items.ItemGrantsAtThresholdMessage>)(obj)).keys;
            if ((local1 != null)) {
                foreach (int item2 in local1) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item2, dest);
                }
            }
            // Values follow all keys as field-2 sub-messages. A null value is skipped while its
            // key is still written, so the two runs can differ in count.
            global::Belsavel.Items.ItemGrantsAtThresholdMessage[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Items.ItemGrantsAtThresholdMessage>)(obj)).values;
            if ((local3 != null)) {
                foreach (global::Belsavel.Items.ItemGrantsAtThresholdMessage item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        // Each value is framed by its own StartSubItem and EndSubItem pair, and
                        // the nested Write is the ItemGrantsAtThresholdMessage overload.
                        global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(item4, dest);
                        Write(item4, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads ItemGrantScheduleMessage, accepting field-1 keys in either packed or unpacked form
        /// and field-2 values as nested messages. AfterProtobufDeserialize runs once every field
        /// has been consumed. As in the other readers, a later separate run of either field
        /// replaces that array.
        /// </summary>
        private static global::Belsavel.Items.ItemGrantScheduleMessage Read(global::Belsavel.Items.ItemGrantScheduleMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Items.ItemGrantScheduleMessage created1 = new global::Belsavel.Items.ItemGrantScheduleMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<int> list2 = new global::System.Collections.Generic.List<int>();
                        // A String wire type on field 1 means the keys arrive packed in one
                        // length-delimited block. Keys 3 and 300 packed are 0x0A 0x03 0x03 0xAC
                        // 0x02. The loop reads varints until HasSubValue reports that the block's
                        // three bytes are used up.
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list2.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                        }
                        else {
                            // Otherwise each key is its own varint record, and the run is gathered
                            // the same way as strings are elsewhere. The same keys 3 and 300
                            // unpacked are 0x08 0x03 0x08 0xAC 0x02.
                            int field3 = source.FieldNumber;
                            do {
                                list2.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field3));
                        }
                        // Both branches end in the same list, so the keys array looks the same
                        // whichever encoding the writer chose.
                        int[] array5 = new int[list2.Count];
                        list2.CopyTo(array5, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Items.ItemGrantsAtThresholdMessage>)(obj)).keys = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Items.ItemGrantScheduleMessage created6 = new global::Belsavel.Items.ItemGrantScheduleMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        global::System.Collections.Generic.List<global::Belsavel.Items.ItemGrantsAtThresholdMessage> list7 = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemGrantsAtThresholdMessage>();
                        // Each field-2 record is a bounded sub-message, read into a fresh
                        // ItemGrantsAtThresholdMessage by the overload for that type.
                        int field8 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Items.ItemGrantsAtThresholdMessage value9 = Read(((global::Belsavel.Items.ItemGrantsAtThresholdMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token10, source);
                            list7.Add(value9);
                        }
                        while (source.TryReadFieldHeader(field8));
                        global::Belsavel.Items.ItemGrantsAtThresholdMessage[] array11 = new global::Belsavel.Items.ItemGrantsAtThresholdMessage[list7.Count];
                        list7.CopyTo(array11, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Items.ItemGrantsAtThresholdMessage>)(obj)).values = array11;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Items.ItemGrantScheduleMessage created12 = new global::Belsavel.Items.ItemGrantScheduleMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                            obj = created12;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Ensures that the after hook never runs on null, even when the stream is empty.
            if ((obj == null)) {
                global::Belsavel.Items.ItemGrantScheduleMessage created13 = new global::Belsavel.Items.ItemGrantScheduleMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                obj = created13;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Items.ItemGrantsAtThresholdMessage>)(obj)).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Serializes ItemGrantSchedulesMessage through its ProtobufDictionary&lt;string,
        /// ItemGrantScheduleMessage&gt; view. String keys go out as field 1, and whole schedules
        /// nest as field-2 sub-messages. Its own BeforeProtbufSerialize runs before any schedule is
        /// written.
        /// </summary>
        private static void Write(global::Belsavel.Items.ItemGrantSchedulesMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Items.ItemGrantScheduleMessage>)(obj)).BeforeProtbufSerialize();
            if ((obj.GetType() != typeof(global::Belsavel.Items.ItemGrantSchedulesMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemGrantSchedulesMessage), obj.GetType());
            }
            string[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Items.ItemGrantScheduleMessage>)(obj)).keys;
            if ((local1 != null)) {
                foreach (string item2 in local1) {
                    if ((item2 != null)) {
                        // Only non-null keys produce records. The keys array itself is written as
                        // it stands, without sorting or de-duplication.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item2, dest);
                    }
                }
            }
            global::Belsavel.Items.ItemGrantScheduleMessage[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Items.ItemGrantScheduleMessage>)(obj)).values;
            if ((local3 != null)) {
                foreach (global::Belsavel.Items.ItemGrantScheduleMessage item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(item4, dest);
                        // This calls the ItemGrantScheduleMessage writer above, which runs that
                        // schedule's own BeforeProtbufSerialize and exact-type check and nests its
                        // threshold messages one level deeper. The frame therefore holds three
                        // levels: schedules, then schedule, then threshold.
                        Write(item4, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads ItemGrantSchedulesMessage. Each nested schedule is finished, including its own
        /// AfterProtobufDeserialize, before this message's hook runs at the end.
        /// </summary>
        private static global::Belsavel.Items.ItemGrantSchedulesMessage Read(global::Belsavel.Items.ItemGrantSchedulesMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Items.ItemGrantSchedulesMessage created1 = new global::Belsavel.Items.ItemGrantSchedulesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<string> list2 = new global::System.Collections.Generic.List<string>();
                        int field3 = source.FieldNumber;
                        do {
                            string value4 = source.ReadString();
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        string[] array5 = new string[list2.Count];
                        list2.CopyTo(array5, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Items.ItemGrantScheduleMessage>)(obj)).keys = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Items.ItemGrantSchedulesMessage created6 = new global::Belsavel.Items.ItemGrantSchedulesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        global::System.Collections.Generic.List<global::Belsavel.Items.ItemGrantScheduleMessage> list7 = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemGrantScheduleMessage>();
                        int field8 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each nested schedule is read by the ItemGrantScheduleMessage reader
                            // above into a new instance. That reader's after hook has already run
                            // by the time the schedule is added to list7.
                            global::Belsavel.Items.ItemGrantScheduleMessage value9 = Read(((global::Belsavel.Items.ItemGrantScheduleMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token10, source);
                            list7.Add(value9);
                        }
                        while (source.TryReadFieldHeader(field8));
                        // The values array is sized from list7.Count. Three schedule records in
                        // one run give a three-element array.
                        global::Belsavel.Items.ItemGrantScheduleMessage[] array11 = new global::Belsavel.Items.ItemGrantScheduleMessage[list7.Count];
                        list7.CopyTo(array11, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Items.ItemGrantScheduleMessage>)(obj)).values = array11;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Items.ItemGrantSchedulesMessage created12 = new global::Belsavel.Items.ItemGrantSchedulesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                            obj = created12;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // This is the only way an empty stream still produces an instance for the hook to run
            // on.
            if ((obj == null)) {
                global::Belsavel.Items.ItemGrantSchedulesMessage created13 = new global::Belsavel.Items.ItemGrantSchedulesMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created13, source);
                obj = created13;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Items.ItemGrantScheduleMessage>)(obj)).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Serializes LevelsLeaderboardFriendMapMessage through its ProtobufDictionary&lt;string,
        /// object&gt; view. Keys are plain strings in field 1. Values are untyped objects in field
        /// 2, written through BclHelpers rather than a typed Write overload.
        /// </summary>
        private static void Write(global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, object>)(obj)).BeforeProtbufSerialize();
            if ((obj.GetType() != typeof(global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage), obj.GetType());
            }
            string[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, object>)(obj)).keys;
            if ((local1 != null)) {
                foreach (string item2 in local1) {
                    // Null key entries are dropped, as in the other string-keyed maps.
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item2, dest);
                    }
                }
            }
            object[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, object>)(obj)).values;
            if ((local3 != null)) {
                foreach (object item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        // With NetObjectOptions.DynamicType the writer records each value's
                        // runtime type along with its data. That is what lets the reader rebuild
                        // the value without knowing its type in advance. Unlike the typed nested
                        // messages, no StartSubItem and EndSubItem pair surrounds this call,
                        // although the header still declares a String wire type.
                        global::ProtoBuf.BclHelpers.WriteNetObject(item4, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
            }
        }

        /// <summary>
        /// Reads LevelsLeaderboardFriendMapMessage. String keys are gathered from field 1, and each
        /// field-2 record becomes an object whose type comes from the stream. The after hook runs
        /// on the returned instance.
        /// </summary>
        private static global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage Read(global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage created1 = new global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<string> list2 = new global::System.Collections.Generic.List<string>();
                        int field3 = source.FieldNumber;
                        do {
                            string value4 = source.ReadString();
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        string[] array5 = new string[list2.Count];
                        list2.CopyTo(array5, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, object>)(obj)).keys = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage created6 = new global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        global::System.Collections.Generic.List<object> list7 = new global::System.Collections.Generic.List<object>();
                        int field8 = source.FieldNumber;
                        do {
                            // Both the existing value and the expected type are passed as null, so
                            // every value is constructed from the type information stored in the
                            // stream. The options match the writer's, which keeps the two sides in
                            // step.
                            object value9 = global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                            list7.Add(value9);
                        }
                        while (source.TryReadFieldHeader(field8));
                        // The values array is typed object[]. Entries keep whatever runtime types
                        // ReadNetObject produced, and callers must cast them.
                        object[] array10 = new object[list7.Count];
                        list7.CopyTo(array10, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, object>)(obj)).values = array10;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage created11 = new global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // The instance is created here when the stream carried no fields, so the hook always
            // has an object.
            if ((obj == null)) {
                global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage created12 = new global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                obj = created12;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, object>)(obj)).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Serializes LevelsLeaderboardLevelMapMessage through its ProtobufDictionary&lt;int,
        /// object&gt; view. It combines the int-key encoding used for ItemGrantScheduleMessage with
        /// the dynamic-object values used for the friend map. BeforeProtbufSerialize runs first, so
        /// obj must be non-null.
        /// </summary>
        private static void Write(global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, object>)(obj)).BeforeProtbufSerialize();
            if ((obj.GetType() != typeof(global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage), obj.GetType());
            }
            int[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, object>)(obj)).keys;
            if ((local1 != null)) {
                foreach (int item2 in local1) {
                    // Every int key is written as its own varint record, whatever its value,
                    // because ints cannot be null. Level 12 becomes 0x08 0x0C.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item2, dest);
                }
            }
            object[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, object>)(obj)).values;
            if ((local3 != null)) {
                foreach (object item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        // Values are written with the same BclHelpers call and options as in the
                        // friend map. The reader below therefore has to use matching
                        // NetObjectOptions.DynamicType to recover them.
                        global::ProtoBuf.BclHelpers.WriteNetObject(item4, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
            }
        }

        /// <summary>
        /// Reads LevelsLeaderboardLevelMapMessage. Keys are accepted packed or unpacked, and values
        /// are rebuilt from the stream's dynamic type information. The result is returned after
        /// AfterProtobufDeserialize.
        /// </summary>
        private static global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage Read(global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage created1 = new global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<int> list2 = new global::System.Collections.Generic.List<int>();
                        // A packed run of level keys arrives as one length-delimited block. Levels
                        // 1, 2 and 3 packed are 0x0A 0x03 0x01 0x02 0x03 and produce the same
                        // array as three separate 0x08 records.
                        if ((source.WireType == global::ProtoBuf.WireType.String)) {
                            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                list2.Add(source.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                        }
                        else {
                            int field3 = source.FieldNumber;
                            do {
                                list2.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(field3));
                        }
                        int[] array5 = new int[list2.Count];
                        list2.CopyTo(array5, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, object>)(obj)).keys = array5;
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage created6 = new global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        global::System.Collections.Generic.List<object> list7 = new global::System.Collections.Generic.List<object>();
                        int field8 = source.FieldNumber;
                        do {
                            // Each field-2 record gives one object. A run of four field-2 records
                            // produces a four-element values array in stream order.
                            object value9 = global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                            list7.Add(value9);
                        }
                        while (source.TryReadFieldHeader(field8));
                        object[] array10 = new object[list7.Count];
                        list7.CopyTo(array10, 0);
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, object>)(obj)).values = array10;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage created11 = new global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created11, source);
                            obj = created11;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // This covers an empty stream, so the final hook and the return never see null.
            if ((obj == null)) {
                global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage created12 = new global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created12, source);
                obj = created12;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<int, object>)(obj)).AfterProtobufDeserialize();
            return obj;
        }
    }
}
