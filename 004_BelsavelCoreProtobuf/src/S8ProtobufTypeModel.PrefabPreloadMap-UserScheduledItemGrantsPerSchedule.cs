/*
 * Converts six map-style messages to and from protobuf wire bytes. Each map is held as two
 * parallel arrays: keys under field 1 and nested value messages under field 2. Each Write calls
 * BeforeProtbufSerialize, rejects any subclass, then emits every key and every non-null value in
 * array order. Each Read consumes fields until the reader reports none left, builds both arrays,
 * and only then calls AfterProtobufDeserialize on the base ProtobufDictionary. Nested values go
 * through the Write and Read overloads for their own types inside sub-item tokens, so a map of
 * maps recurses through this same class.
 */
namespace Belsavel.Core.Protobuf {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    public sealed partial class S8ProtobufTypeModel : TypeModel {

        /// <summary>
        /// Fills message from the reader, or a new PrefabPreloadMapMessage when message is null,
        /// and never returns null. An instance passed in is filled in place; a new one is made only
        /// when none was given.
        /// </summary>
        private static Belsavel.Core.Initialization.PrefabPreloadMapMessage Read(Belsavel.Core.Initialization.PrefabPreloadMapMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends
            // the loop; any positive value is the field number of the next field.
            while (((num = reader.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default:
                        // Unknown field numbers still create the message, so a payload made only
                        // of unknown fields yields an empty instance rather than null.
                        if ((message == null)) {
                            Belsavel.Core.Initialization.PrefabPreloadMapMessage newMessage = new Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                            // NoteObject hands the new instance to the reader as the object now
                            // being built, before any of its fields are read.
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        // SkipField consumes the unknown field whatever its wire type, so fields
                        // this code does not know are dropped without error.
                        reader.SkipField();
                        break;
                    case 1:
                        if ((message == null)) {
                            Belsavel.Core.Initialization.PrefabPreloadMapMessage newMessage = new Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        // Repeated string keys arrive as one field-1 entry per key, so they are
                        // gathered into a list because the count is not known in advance.
                        List<string> localList = new List<string>();
                        int listField = reader.FieldNumber;
                        do {
                            localList.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(listField));
                        string[] array = new string[localList.Count];
                        localList.CopyTo(array, 0);
                        string[] localArray = array;
                        if ((localArray != null)) {
                            // Assigning replaces any earlier keys array, so if field 1 reappears
                            // after another field, only the last run is kept.
                            message.keys = localArray;
                        }
                        break;
                    case 2:
                        if ((message == null)) {
                            Belsavel.Core.Initialization.PrefabPreloadMapMessage newMessage = new Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        // Each value is a length-delimited sub-message. StartSubItem reads its
                        // length and limits the reader to those bytes, so the nested Read's own
                        // ReadFieldHeader loop stops at the entry's end.
                        List<Belsavel.Core.Initialization.PrefabPreloadInfoMessage> localList2 = new List<Belsavel.Core.Initialization.PrefabPreloadInfoMessage>();
                        // listField was declared in the case 1 section, but a switch body is one
                        // scope, so it is reused here after being assigned.
                        listField = reader.FieldNumber;
                        do {
                            object obj;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
                                // Passing null makes the nested Read create a fresh
                                // PrefabPreloadInfoMessage for every entry instead of filling a
                                // shared one.
                                Belsavel.Core.Initialization.PrefabPreloadInfoMessage newMessage = null;
                                obj = Read(newMessage, reader);
                            }
                            // EndSubItem checks that the nested read ended exactly at the
                            // sub-message length, throwing if it did not, and restores the outer
                            // limit.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            localList2.Add(((Belsavel.Core.Initialization.PrefabPreloadInfoMessage)(obj)));
                        }
                        while (reader.TryReadFieldHeader(listField));
                        // Values are copied into an exact-size array in wire order. Keys are built
                        // the same way, so index i of each array comes from the i-th entry of its
                        // field.
                        Belsavel.Core.Initialization.PrefabPreloadInfoMessage[] array2 = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage[localList2.Count];
                        localList2.CopyTo(array2, 0);
                        Belsavel.Core.Initialization.PrefabPreloadInfoMessage[] localArray2 = array2;
                        if ((localArray2 != null)) {
                            message.values = localArray2;
                        }
                        break;
                }
            }
            // Reached when the payload had no fields at all, for example a zero-length
            // sub-message; the caller still gets an instance.
            if ((message == null)) {
                Belsavel.Core.Initialization.PrefabPreloadMapMessage newMessage = new Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                message = newMessage;
            }
            ((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)(message)).AfterProtobufDeserialize();
            // By now AfterProtobufDeserialize has run once, after every field was consumed. It
            // sees both arrays complete, or as the constructor left them when a field was absent.
            return message;
        }

        private static void Write(global::Belsavel.Core.Initialization.PrefabPreloadMapMessage obj, global::ProtoBuf.ProtoWriter dest) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)(obj)).BeforeProtbufSerialize();
            if ((obj.GetType() != typeof(global::Belsavel.Core.Initialization.PrefabPreloadMapMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Initialization.PrefabPreloadMapMessage), obj.GetType());
            }
            string[] local1 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)(obj)).keys;
            if ((local1 != null)) {
                foreach (string item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(item2, dest);
                    }
                }
            }
            global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage[] local3 = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)(obj)).values;
            if ((local3 != null)) {
                foreach (global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage item4 in local3) {
                    if ((item4 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(item4, dest);
                        Write(item4, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes a SharedQuestProgressMapMessage as int keys under field 1 and
        /// QuestProgressMessage values under field 2. BeforeProtbufSerialize is called on the base
        /// ProtobufDictionary before the arrays are read, so whatever it leaves in keys and values
        /// is what gets written.
        /// </summary>
        private static void Write(Belsavel.Core.GameContext.SharedQuestProgressMapMessage message, global::ProtoBuf.ProtoWriter writer) {
            ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)(message)).BeforeProtbufSerialize();
            // Only the exact type passes. A subclass, whose extra fields this method does not
            // write, makes ThrowUnexpectedSubtype throw. message must not be null, since GetType
            // dereferences it.
            if ((message.GetType() != typeof(Belsavel.Core.GameContext.SharedQuestProgressMapMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.SharedQuestProgressMapMessage), message.GetType());
            }
            int[] keys = message.keys;
            if ((keys != null)) {
                foreach (int key in keys) {
                    // Keys are written unpacked, with one field-1 header per key. Header byte 08
                    // is field 1 with the varint wire type, and key 300 follows as AC 02, so that
                    // key takes three bytes.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    // WriteInt32 writes a negative key as a ten-byte varint, so negative keys cost
                    // far more than small positive ones.
                    global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
                }
            }
            Belsavel.Core.GameContext.QuestProgressMessage[] values = message.values;
            if ((values != null)) {
                foreach (Belsavel.Core.GameContext.QuestProgressMessage value in values) {
                    if ((value == null)) {
                        continue;
                    }
                    // Header byte 12 is field 2 with the length-delimited wire type; the value's
                    // bytes follow a length prefix.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested write so the byte length of
                    // the value can be recorded as its prefix. Every StartSubItem must be matched
                    // by its own EndSubItem, in order.
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    // Overload resolution by static type picks the QuestProgressMessage Write, so
                    // each nested message is written with its own field layout.
                    Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads a SharedQuestProgressMapMessage with the same lazy creation and field loop as the
        /// string-keyed reads, but accepts int keys in either packed or unpacked encoding.
        /// </summary>
        private static Belsavel.Core.GameContext.SharedQuestProgressMapMessage Read(Belsavel.Core.GameContext.SharedQuestProgressMapMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default:
                        if ((message == null)) {
                            Belsavel.Core.GameContext.SharedQuestProgressMapMessage newMessage = new Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        reader.SkipField();
                        break;
                    case 1:
                        if ((message == null)) {
                            Belsavel.Core.GameContext.SharedQuestProgressMapMessage newMessage = new Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<int> localList = new List<int>();
                        int listField;
                        // A packed run arrives with the length-delimited wire type; any other wire
                        // type means one varint per header. Accepting both lets packed data be
                        // read, while the Write methods here always emit the unpacked form.
                        if ((reader.WireType != WireType.String)) {
                            listField = reader.FieldNumber;
                            do {
                                localList.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(listField));
                        }
                        else {
                            // For packed keys 1 and 300 the bytes are 0A 03 01 AC 02: header 0A,
                            // length 3, then the two varints. StartSubItem limits reading to those
                            // three bytes.
                            SubItemToken packedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // HasSubValue is true while bytes remain inside the packed block, so
                            // the loop stops exactly at its end; a zero-length block yields an
                            // empty keys array.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                localList.Add(reader.ReadInt32());
                            }
                            // Closes the packed block and restores the outer limit, so the next
                            // ReadFieldHeader resumes right after it.
                            global::ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        int[] array = new int[localList.Count];
                        localList.CopyTo(array, 0);
                        int[] localArray = array;
                        if ((localArray != null)) {
                            message.keys = localArray;
                        }
                        break;
                    case 2:
                        if ((message == null)) {
                            Belsavel.Core.GameContext.SharedQuestProgressMapMessage newMessage = new Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<Belsavel.Core.GameContext.QuestProgressMessage> localList2 = new List<Belsavel.Core.GameContext.QuestProgressMessage>();
                        // listField is declared without a value in the case 1 section. Because a
                        // switch body is one scope, it is visible here, and this assignment gives
                        // it a value before use, as the compiler requires.
                        listField = reader.FieldNumber;
                        do {
                            object obj;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
                                Belsavel.Core.GameContext.QuestProgressMessage newMessage = null;
                                // The QuestProgressMessage Read overload builds and returns a new
                                // instance for this entry, which is then cast and stored.
                                obj = Read(newMessage, reader);
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            localList2.Add(((Belsavel.Core.GameContext.QuestProgressMessage)(obj)));
                        }
                        while (reader.TryReadFieldHeader(listField));
                        Belsavel.Core.GameContext.QuestProgressMessage[] array2 = new Belsavel.Core.GameContext.QuestProgressMessage[localList2.Count];
                        localList2.CopyTo(array2, 0);
                        Belsavel.Core.GameContext.QuestProgressMessage[] localArray2 = array2;
                        if ((localArray2 != null)) {
                            message.values = localArray2;
                        }
                        break;
                }
            }
            // If the stream held no fields, an empty instance is still built and registered, so
            // AfterProtobufDeserialize always has a target.
            if ((message == null)) {
                Belsavel.Core.GameContext.SharedQuestProgressMapMessage newMessage = new Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                message = newMessage;
            }
            ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)(message)).AfterProtobufDeserialize();
            return message;
        }
        
        /// <summary>
        /// Writes a StoreProductTypeToMapMessage: int keys as unpacked varints in field 1 and each
        /// StringToStringDictionaryMessage value as a nested message in field 2. The whole map is a
        /// map of string maps, written by recursion.
        /// </summary>
        private static void Write(Belsavel.Shop.StoreProductTypeToMapMessage message, global::ProtoBuf.ProtoWriter writer) {
            ((ProtobufDictionary<int, StringToStringDictionaryMessage>)(message)).BeforeProtbufSerialize();
            // The same exact-type rule applies: a derived instance throws before any byte is
            // written.
            if ((message.GetType() != typeof(Belsavel.Shop.StoreProductTypeToMapMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.StoreProductTypeToMapMessage), message.GetType());
            }
            int[] keys = message.keys;
            if ((keys != null)) {
                // Every key is written, including zero and duplicates. Int keys cannot be null, so
                // unlike string keys there is nothing to skip.
                foreach (int key in keys) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
                }
            }
            StringToStringDictionaryMessage[] values = message.values;
            if ((values != null)) {
                foreach (StringToStringDictionaryMessage value in values) {
                    // A null value produces no bytes, so a reader sees only the values that were
                    // present.
                    if ((value == null)) {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    // The StringToStringDictionaryMessage overload writes the inner map, and its
                    // bytes become the payload of this field-2 entry.
                    Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads a StoreProductTypeToMapMessage. Each field-2 entry is read in full by the
        /// StringToStringDictionaryMessage overload before the next header is examined.
        /// </summary>
        private static Belsavel.Shop.StoreProductTypeToMapMessage Read(Belsavel.Shop.StoreProductTypeToMapMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default:
                        if ((message == null)) {
                            Belsavel.Shop.StoreProductTypeToMapMessage newMessage = new Belsavel.Shop.StoreProductTypeToMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        reader.SkipField();
                        break;
                    case 1:
                        if ((message == null)) {
                            Belsavel.Shop.StoreProductTypeToMapMessage newMessage = new Belsavel.Shop.StoreProductTypeToMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<int> localList = new List<int>();
                        int listField;
                        // The wire type of the header just read decides the key encoding. It is
                        // checked once per run, so a packed run and an unpacked run of field 1
                        // each get their own pass through this case.
                        if ((reader.WireType != WireType.String)) {
                            listField = reader.FieldNumber;
                            do {
                                localList.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(listField));
                        }
                        else {
                            SubItemToken packedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                localList.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        // Zero keys is possible only from an empty packed block; the unpacked path
                        // always reads at least one key because its header already announced one.
                        int[] array = new int[localList.Count];
                        localList.CopyTo(array, 0);
                        int[] localArray = array;
                        if ((localArray != null)) {
                            message.keys = localArray;
                        }
                        break;
                    case 2:
                        if ((message == null)) {
                            Belsavel.Shop.StoreProductTypeToMapMessage newMessage = new Belsavel.Shop.StoreProductTypeToMapMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<StringToStringDictionaryMessage> localList2 = new List<StringToStringDictionaryMessage>();
                        listField = reader.FieldNumber;
                        do {
                            object obj;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
                                StringToStringDictionaryMessage newMessage = null;
                                // A null instance is passed so each entry gets its own
                                // StringToStringDictionaryMessage.
                                obj = Read(newMessage, reader);
                            }
                            // If the inner read stops short of or past the length in the prefix,
                            // EndSubItem throws, so a corrupt nested map fails the whole read.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            localList2.Add(((StringToStringDictionaryMessage)(obj)));
                        }
                        while (reader.TryReadFieldHeader(listField));
                        StringToStringDictionaryMessage[] array2 = new StringToStringDictionaryMessage[localList2.Count];
                        localList2.CopyTo(array2, 0);
                        StringToStringDictionaryMessage[] localArray2 = array2;
                        if ((localArray2 != null)) {
                            message.values = localArray2;
                        }
                        break;
                }
            }
            // An input with no fields still yields a registered, empty instance.
            if ((message == null)) {
                Belsavel.Shop.StoreProductTypeToMapMessage newMessage = new Belsavel.Shop.StoreProductTypeToMapMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                message = newMessage;
            }
            ((ProtobufDictionary<int, StringToStringDictionaryMessage>)(message)).AfterProtobufDeserialize();
            return message;
        }
        
        /// <summary>
        /// Writes a TrackingPreferenceMessage whose keys are strings. Null keys and null values are
        /// left out, and everything else is written in array order.
        /// </summary>
        private static void Write(Belsavel.Core.AppConstants.TrackingPreferenceMessage message, global::ProtoBuf.ProtoWriter writer) {
            ((ProtobufDictionary<string, Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>)(message)).BeforeProtbufSerialize();
            if ((message.GetType() != typeof(Belsavel.Core.AppConstants.TrackingPreferenceMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.AppConstants.TrackingPreferenceMessage), message.GetType());
            }
            string[] keys = message.keys;
            if ((keys != null)) {
                foreach (string key in keys) {
                    // A null string has no encoding here, so it is skipped and nothing is written
                    // for it.
                    if ((key == null)) {
                        continue;
                    }
                    // String keys use the length-delimited wire type: key "ab" is written as 0A 02
                    // 61 62, that is the header, the byte length of the UTF-8 text, then the text.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(key, writer);
                }
            }
            Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage[] values = message.values;
            if ((values != null)) {
                foreach (Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage value in values) {
                    if ((value == null)) {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    // Each TrackingPreferenceDetailsMessage is written by its own overload inside
                    // the sub-item, so the value's size need not be known before it is written.
                    Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads a TrackingPreferenceMessage with string keys. Strings are only ever
        /// length-delimited, so unlike the int-key reads there is no packed branch.
        /// </summary>
        private static Belsavel.Core.AppConstants.TrackingPreferenceMessage Read(Belsavel.Core.AppConstants.TrackingPreferenceMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default:
                        if ((message == null)) {
                            Belsavel.Core.AppConstants.TrackingPreferenceMessage newMessage = new Belsavel.Core.AppConstants.TrackingPreferenceMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        reader.SkipField();
                        break;
                    case 1:
                        if ((message == null)) {
                            Belsavel.Core.AppConstants.TrackingPreferenceMessage newMessage = new Belsavel.Core.AppConstants.TrackingPreferenceMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<string> localList = new List<string>();
                        int listField = reader.FieldNumber;
                        do {
                            // ReadString decodes the length-prefixed UTF-8 bytes of one key.
                            localList.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(listField));
                        string[] array = new string[localList.Count];
                        localList.CopyTo(array, 0);
                        string[] localArray = array;
                        if ((localArray != null)) {
                            message.keys = localArray;
                        }
                        break;
                    case 2:
                        if ((message == null)) {
                            Belsavel.Core.AppConstants.TrackingPreferenceMessage newMessage = new Belsavel.Core.AppConstants.TrackingPreferenceMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage> localList2 = new List<Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>();
                        listField = reader.FieldNumber;
                        do {
                            object obj;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
                                Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage newMessage = null;
                                // Each details entry comes back from the nested Read as object and
                                // is cast to its type when added to the list.
                                obj = Read(newMessage, reader);
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            localList2.Add(((Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage)(obj)));
                        }
                        while (reader.TryReadFieldHeader(listField));
                        Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage[] array2 = new Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage[localList2.Count];
                        localList2.CopyTo(array2, 0);
                        Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage[] localArray2 = array2;
                        if ((localArray2 != null)) {
                            message.values = localArray2;
                        }
                        break;
                }
            }
            // Covers a payload with no fields, such as an empty nested entry, so the method never
            // returns null.
            if ((message == null)) {
                Belsavel.Core.AppConstants.TrackingPreferenceMessage newMessage = new Belsavel.Core.AppConstants.TrackingPreferenceMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                message = newMessage;
            }
            ((ProtobufDictionary<string, Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>)(message)).AfterProtobufDeserialize();
            return message;
        }
        
        /// <summary>
        /// Writes a UserDefinedNodesMessage: int keys as field-1 varints and UserDefinedNodeMessage
        /// values as field-2 sub-messages, after BeforeProtbufSerialize and the exact-type check.
        /// </summary>
        private static void Write(Belsavel.DecorationNodes.UserDefinedNodesMessage message, global::ProtoBuf.ProtoWriter writer) {
            ((ProtobufDictionary<int, Belsavel.DecorationNodes.UserDefinedNodeMessage>)(message)).BeforeProtbufSerialize();
            if ((message.GetType() != typeof(Belsavel.DecorationNodes.UserDefinedNodesMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.UserDefinedNodesMessage), message.GetType());
            }
            int[] keys = message.keys;
            if ((keys != null)) {
                foreach (int key in keys) {
                    // All keys are written before any value, which keeps each field contiguous, so
                    // the reader's TryReadFieldHeader loop gathers every key in one pass.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
                }
            }
            Belsavel.DecorationNodes.UserDefinedNodeMessage[] values = message.values;
            if ((values != null)) {
                foreach (Belsavel.DecorationNodes.UserDefinedNodeMessage value in values) {
                    if ((value == null)) {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    // The UserDefinedNodeMessage overload writes one node; its bytes become the
                    // length-prefixed payload of this entry.
                    Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads a UserDefinedNodesMessage, filling keys and values from fields 1 and 2 and
        /// skipping any other field number.
        /// </summary>
        private static Belsavel.DecorationNodes.UserDefinedNodesMessage Read(Belsavel.DecorationNodes.UserDefinedNodesMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default:
                        if ((message == null)) {
                            Belsavel.DecorationNodes.UserDefinedNodesMessage newMessage = new Belsavel.DecorationNodes.UserDefinedNodesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        reader.SkipField();
                        break;
                    case 1:
                        if ((message == null)) {
                            Belsavel.DecorationNodes.UserDefinedNodesMessage newMessage = new Belsavel.DecorationNodes.UserDefinedNodesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<int> localList = new List<int>();
                        int listField;
                        // On the unpacked path, keys 5 and 7 arrive as 08 05 08 07. The do-while
                        // reads 5, then TryReadFieldHeader consumes the second 08 and the loop
                        // reads 7.
                        if ((reader.WireType != WireType.String)) {
                            listField = reader.FieldNumber;
                            do {
                                localList.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(listField));
                        }
                        else {
                            // The packed path reads every varint inside one length-prefixed block
                            // instead of one header per key.
                            SubItemToken packedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                localList.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        int[] array = new int[localList.Count];
                        localList.CopyTo(array, 0);
                        int[] localArray = array;
                        if ((localArray != null)) {
                            message.keys = localArray;
                        }
                        break;
                    case 2:
                        if ((message == null)) {
                            Belsavel.DecorationNodes.UserDefinedNodesMessage newMessage = new Belsavel.DecorationNodes.UserDefinedNodesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<Belsavel.DecorationNodes.UserDefinedNodeMessage> localList2 = new List<Belsavel.DecorationNodes.UserDefinedNodeMessage>();
                        listField = reader.FieldNumber;
                        do {
                            object obj;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
                                Belsavel.DecorationNodes.UserDefinedNodeMessage newMessage = null;
                                // Each node is read into a new UserDefinedNodeMessage created by
                                // its own Read overload.
                                obj = Read(newMessage, reader);
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            localList2.Add(((Belsavel.DecorationNodes.UserDefinedNodeMessage)(obj)));
                        }
                        while (reader.TryReadFieldHeader(listField));
                        Belsavel.DecorationNodes.UserDefinedNodeMessage[] array2 = new Belsavel.DecorationNodes.UserDefinedNodeMessage[localList2.Count];
                        localList2.CopyTo(array2, 0);
                        Belsavel.DecorationNodes.UserDefinedNodeMessage[] localArray2 = array2;
                        // values is assigned only after the whole run is read, so an exception in
                        // a nested read leaves the message's earlier values array in place.
                        if ((localArray2 != null)) {
                            message.values = localArray2;
                        }
                        break;
                }
            }
            if ((message == null)) {
                Belsavel.DecorationNodes.UserDefinedNodesMessage newMessage = new Belsavel.DecorationNodes.UserDefinedNodesMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                message = newMessage;
            }
            ((ProtobufDictionary<int, Belsavel.DecorationNodes.UserDefinedNodeMessage>)(message)).AfterProtobufDeserialize();
            // Returns the message after AfterProtobufDeserialize has seen the final keys and
            // values arrays.
            return message;
        }
        
        /// <summary>
        /// Writes a UserScheduledItemGrantsMessage, a string-keyed map whose values are int-keyed
        /// maps. Each value is written by the UserScheduledItemGrantsPerScheduleMessage Write, so
        /// both levels use the same key and value field layout.
        /// </summary>
        private static void Write(Belsavel.Items.UserScheduledItemGrantsMessage message, global::ProtoBuf.ProtoWriter writer) {
            ((ProtobufDictionary<string, Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage>)(message)).BeforeProtbufSerialize();
            if ((message.GetType() != typeof(Belsavel.Items.UserScheduledItemGrantsMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.UserScheduledItemGrantsMessage), message.GetType());
            }
            string[] keys = message.keys;
            if ((keys != null)) {
                foreach (string key in keys) {
                    // Null keys are skipped just like null values; each array is filtered on its
                    // own.
                    if ((key == null)) {
                        continue;
                    }
                    // Each non-null key becomes one field-1 entry: header 0A, its byte length,
                    // then its UTF-8 bytes.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    global::ProtoBuf.ProtoWriter.WriteString(key, writer);
                }
            }
            Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage[] values = message.values;
            if ((values != null)) {
                foreach (Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage value in values) {
                    if ((value == null)) {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    // The nested per-schedule map runs its own BeforeProtbufSerialize and type
                    // check inside this sub-item before writing its keys and values.
                    Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        
        /// <summary>
        /// Reads a UserScheduledItemGrantsMessage. Each schedule entry is read by its own Read
        /// overload, which receives null and returns a fresh per-schedule map.
        /// </summary>
        private static Belsavel.Items.UserScheduledItemGrantsMessage Read(Belsavel.Items.UserScheduledItemGrantsMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default:
                        if ((message == null)) {
                            Belsavel.Items.UserScheduledItemGrantsMessage newMessage = new Belsavel.Items.UserScheduledItemGrantsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        reader.SkipField();
                        break;
                    case 1:
                        if ((message == null)) {
                            Belsavel.Items.UserScheduledItemGrantsMessage newMessage = new Belsavel.Items.UserScheduledItemGrantsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<string> localList = new List<string>();
                        // Only consecutive field-1 entries are collected in this pass; a header
                        // for another field ends the run and returns to the outer switch.
                        int listField = reader.FieldNumber;
                        do {
                            localList.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(listField));
                        string[] array = new string[localList.Count];
                        localList.CopyTo(array, 0);
                        string[] localArray = array;
                        if ((localArray != null)) {
                            message.keys = localArray;
                        }
                        break;
                    case 2:
                        if ((message == null)) {
                            Belsavel.Items.UserScheduledItemGrantsMessage newMessage = new Belsavel.Items.UserScheduledItemGrantsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                            message = newMessage;
                        }
                        List<Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage> localList2 = new List<Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage>();
                        // listField from the case 1 section is reassigned to the current field
                        // number before it bounds the run of value entries.
                        listField = reader.FieldNumber;
                        do {
                            object obj;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            {
                                Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage newMessage = null;
                                // The nested Read reads up to the sub-item limit and returns the
                                // completed per-schedule map.
                                obj = Read(newMessage, reader);
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            localList2.Add(((Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage)(obj)));
                        }
                        while (reader.TryReadFieldHeader(listField));
                        Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage[] array2 = new Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage[localList2.Count];
                        localList2.CopyTo(array2, 0);
                        Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage[] localArray2 = array2;
                        if ((localArray2 != null)) {
                            message.values = localArray2;
                        }
                        break;
                }
            }
            // Creates an empty instance when the payload had no fields, so
            // AfterProtobufDeserialize always runs on a real object.
            if ((message == null)) {
                Belsavel.Items.UserScheduledItemGrantsMessage newMessage = new Belsavel.Items.UserScheduledItemGrantsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newMessage, reader);
                message = newMessage;
            }
            ((ProtobufDictionary<string, Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage>)(message)).AfterProtobufDeserialize();
            return message;
        }
        
        /// <summary>
        /// Writes one UserScheduledItemGrantsPerScheduleMessage as an int-keyed map of
        /// UserScheduledItemGrantPerThresholdMessage values. Called from the
        /// UserScheduledItemGrantsMessage Write, it runs inside that caller's sub-item, so its
        /// output becomes one field-2 entry of the outer map.
        /// </summary>
        private static void Write(Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage message, global::ProtoBuf.ProtoWriter writer) {
            ((ProtobufDictionary<int, Belsavel.Items.UserScheduledItemGrantPerThresholdMessage>)(message)).BeforeProtbufSerialize();
            // An exact-type mismatch throws here, which also aborts the enclosing outer write.
            if ((message.GetType() != typeof(Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage), message.GetType());
            }
            int[] keys = message.keys;
            if ((keys != null)) {
                foreach (int key in keys) {
                    // Each threshold key is one varint after header 08; for example key 1 is the
                    // two bytes 08 01.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
                }
            }
            Belsavel.Items.UserScheduledItemGrantPerThresholdMessage[] values = message.values;
            if ((values != null)) {
                foreach (Belsavel.Items.UserScheduledItemGrantPerThresholdMessage value in values) {
                    // A null threshold value is skipped without a header, so only present values
                    // reach the output.
                    if ((value == null)) {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                    // The UserScheduledItemGrantPerThresholdMessage overload writes this threshold
                    // entry, the deepest level of the nested map.
                    Write(value, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
}
