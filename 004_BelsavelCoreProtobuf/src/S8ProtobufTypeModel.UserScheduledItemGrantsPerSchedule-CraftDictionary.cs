/*
 * Reads and writes keyed collections in protocol buffer format, where each message keeps its keys
 * in field 1 and a parallel values array in field 2. Every Write method first runs the message's
 * BeforeProtbufSerialize hook and rejects subclasses. It then emits each non-null element under
 * its own field header. Every Read method loops over field headers, gathers each contiguous run of
 * a repeated field into a list, copies it into a new array and assigns it, then runs
 * AfterProtobufDeserialize once at the end. Nested message values go through the element type's
 * own overload inside a length-delimited sub-item, while object values use protobuf-net's dynamic
 * net-object encoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        /// <summary>
        /// Fills or creates a schedule message: field 1 carries int keys, accepted packed or
        /// unpacked, and field 2 carries threshold messages, each read inside its own sub-item. The
        /// instance argument may be null; it is then created on the first field seen or, for an
        /// empty message, after the loop.
        /// </summary>
        private static  global::Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage Read(global::Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            // ReadFieldHeader returns zero once the current message or sub-item is exhausted,
            // which ends the loop; any unrecognised field number falls to the default case.
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                // Creating the instance lazily and registering it with NoteObject before its field
                // data is consumed means a supplied instance is filled in place and a null one is
                // created only once.
                if(instance == null) {
                    instance = new global::Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    // A list collects the values because the count is unknown until the run of
                    // field 1 ends.
                    var tmp = new List<int>();
                    // Wire type String on an int field marks the packed form, one length-delimited
                    // block of varints; for example, keys 4 and 9 packed arrive as a single field
                    // 1 header, a length of 2, then one byte for each key.
                    if(reader.WireType == WireType.String) {
                        var packedToken = ProtoReader.StartSubItem(reader);
                        // HasSubValue turns false at the end of the packed block, so exactly the
                        // varints inside its length are read.
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            tmp.Add(reader.ReadInt32());
                        }
                        // EndSubItem checks that the block was consumed exactly and restores the
                        // outer message's limit; without it the reader would stay bounded to the
                        // packed block.
                        ProtoReader.EndSubItem(packedToken, reader);
                    } else {
                        // In the unpacked form every key has its own field 1 header with wire type
                        // Variant, which is how the int-key writers in this class emit them.
                        int fieldheader = reader.FieldNumber;
                        // TryReadFieldHeader consumes the next header only when it repeats this
                        // field number, so headers 1,1,1,2 yield three keys and leave field 2 for
                        // the next loop pass.
                        do{
                            tmp.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldheader));
                    }
                    // An exact-length array is made from the list, so the count matches the number
                    // of keys read.
                    var idx = new int[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (int[])idx;
                    // The new array replaces any keys the instance already held, so with headers
                    // 1,2,1 only the second run of keys survives.
                    if(idx != null) instance.keys = (int[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new global::Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    // Each field 2 header introduces one length-delimited threshold message.
                    var tmp = new List<global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage value;
                        // StartSubItem reads the length prefix and limits the reader to it, so the
                        // nested Read's header loop ends at that element's boundary instead of
                        // running into the parent's fields.
                        var token = ProtoReader.StartSubItem(reader);
                        // Passing null asks the threshold overload to create a fresh element for
                        // each entry.
                        value = Read((global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);

                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = 
                        new  global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage[])idx;
                    // Values are replaced by the last run in the same way as keys, and they pair
                    // with keys only by index.
                    if(idx != null) instance.values = (global::Belsavel.Items.UserScheduledItemGrantPerThresholdMessage[])idx;
                }
                continue;
            // Unknown field numbers are skipped by their wire type, so data carrying extra fields
            // still reads; the instance is created first so that seeing any field always produces
            // one.
            default:
                if(instance == null) {
                    instance = new global::Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // Null here means the message had no fields at all; an empty message still yields a
            // new instance whose keys and values stay unassigned.
            if(instance == null) {
                instance = new global::Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // Runs exactly once, after every field has been read, so the hook sees the final keys
            // and values arrays together.
            instance.AfterProtobufDeserialize();
            return instance;
        }
        
        
        
        
        
        /// <summary>
        /// Writes string keys as field 1 and object values as field 2, each element under its own
        /// header; the arrays are written one after the other, not as interleaved pairs.
        /// </summary>
        private static  void Write(global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage instance, global::ProtoBuf.ProtoWriter writer)
        {
            // The hook runs before the arrays are read, so whatever it stores in keys and values
            // is what gets written.
            instance.BeforeProtbufSerialize();
            // Only the exact type is accepted, and a subclass throws here, because this method
            // writes only the fields it knows for this type.
            if(instance.GetType() != typeof(global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage), instance.GetType());
            string[] tmpObjs = instance.keys;
            // A null array writes nothing for its field; the reader then never assigns that field,
            // so it keeps its default.
            if (tmpObjs != null) {
                for(int i = 0; i < tmpObjs.Length; ++i) {
                    string obj = tmpObjs[i];
                    // Null strings are skipped; keys [a, null, b] write two entries, and b comes
                    // back at index 1.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(obj, writer);
                }
            }
            // Pairing on read rests only on position, so keys and values round-trip as the same
            // pairs only when neither array holds nulls.
            object[] tmpObjs2 = instance.values;
            if (tmpObjs2 != null) {
                for(int i = 0; i < tmpObjs2.Length; ++i) {
                    object obj = tmpObjs2[i];
                    // Null values are skipped with no placeholder, so values [x, null, z] read
                    // back as [x, z].
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // DynamicType stores the runtime type with the data, so the matching
                    // ReadNetObject can rebuild the concrete object although the field is typed
                    // object; WriteNetObject handles the length prefix itself.
                    BclHelpers.WriteNetObject(obj, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        
       

        /// <summary>
        /// Reads string keys from field 1 and dynamically typed values from field 2, with the same
        /// lazy creation and single closing hook as the other readers.
        /// </summary>
        private static  global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage Read(global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                if(instance == null) {
                    instance = new global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    // Strings are always length-delimited and cannot be packed, so unlike the
                    // int-key readers there is no packed branch.
                    var tmp = new List<string>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        string value;
                        // ReadString consumes one length prefix and the UTF-8 bytes of a single
                        // key.
                        value = reader.ReadString();
                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new string[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (string[])idx;
                    if(idx != null) instance.keys = (string[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<object>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        object value;
                        // With a null type and DynamicType, the type information stored by
                        // WriteNetObject decides what object is created; the helper reads the
                        // sub-item boundary itself, so no StartSubItem is needed here.
                        value = ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType);
                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new object[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (object[])idx;
                    // A later run of field 2 replaces the earlier values rather than appending to
                    // them.
                    if(idx != null) instance.values = (object[])idx;
                }
                continue;
            default:
                // Skipped fields still cause an instance to be created, keeping the result
                // non-null for any non-empty message.
                if(instance == null) {
                    instance = new global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // Only a message with no fields reaches this point with a null instance.
            if(instance == null) {
                instance = new global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // The hook receives both arrays as read; either may be unassigned if its field never
            // appeared.
            instance.AfterProtobufDeserialize();
            return instance;
        }
        
        
        
        
        
        /// <summary>
        /// Writes string keys as field 1 and asset meta-info messages as field 2, each message
        /// nested in its own length-delimited sub-item.
        /// </summary>
        private static  void Write(AssetMetaInfoDictionaryMessage instance, global::ProtoBuf.ProtoWriter writer)
        {
            instance.BeforeProtbufSerialize();
            // A subclass instance throws instead of being written with only the base fields.
            if(instance.GetType() != typeof(AssetMetaInfoDictionaryMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(AssetMetaInfoDictionaryMessage), instance.GetType());
            string[] tmpObjs = instance.keys;
            if (tmpObjs != null) {
                for(int i = 0; i < tmpObjs.Length; ++i) {
                    string obj = tmpObjs[i];
                    // A null key is skipped, which moves every later key one index earlier on
                    // read.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(obj, writer);
                }
            }
            // Values are written after all keys, so a reader sees every field 1 header before any
            // field 2 header.
            global::Belsavel.Core.AssetMetaInfoMessage[] tmpObjs2 = instance.values;
            if (tmpObjs2 != null) {
                for(int i = 0; i < tmpObjs2.Length; ++i) {
                    global::Belsavel.Core.AssetMetaInfoMessage obj = tmpObjs2[i];
                    // A null element is left out entirely, shortening the values array on read by
                    // one.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // StartSubItem opens a length-delimited frame and EndSubItem closes it once
                    // the nested fields are written, so the element's size need not be known in
                    // advance.
                    var token1 = ProtoWriter.StartSubItem(obj, writer);
                    // Overload resolution on the element type selects the AssetMetaInfoMessage
                    // writer for the nested fields.
                    Write(obj, writer);
                    ProtoWriter.EndSubItem(token1, writer);
                }
            }
        }
        
 

        /// <summary>
        /// Reads string keys and nested asset meta-info messages; keys use the unpacked string
        /// path, values the sub-item path.
        /// </summary>
        private static  AssetMetaInfoDictionaryMessage Read(AssetMetaInfoDictionaryMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                if(instance == null) {
                    instance = new AssetMetaInfoDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<string>();
                    // The current field number is saved so the do-while stops at the first header
                    // for any other field.
                    int fieldheader = reader.FieldNumber;
                    do{
                        string value;
                        value = reader.ReadString();
                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new string[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (string[])idx;
                    if(idx != null) instance.keys = (string[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new AssetMetaInfoDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<global::Belsavel.Core.AssetMetaInfoMessage>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        global::Belsavel.Core.AssetMetaInfoMessage value;
                        // Each asset element is bounded by its own length prefix, so reading one
                        // element never consumes the next header.
                        var token = ProtoReader.StartSubItem(reader);
                        // Passing null makes the element overload create each asset entry rather
                        // than reuse one.
                        value = Read((global::Belsavel.Core.AssetMetaInfoMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);

                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    // The array length equals the number of elements in this contiguous run only.
                    var idx = new  global::Belsavel.Core.AssetMetaInfoMessage[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (global::Belsavel.Core.AssetMetaInfoMessage[])idx;
                    // Assigning replaces any earlier values array on the instance.
                    if(idx != null) instance.values = (global::Belsavel.Core.AssetMetaInfoMessage[])idx;
                }
                continue;
            default:
                // Field numbers other than 1 and 2 are skipped without being stored anywhere.
                if(instance == null) {
                    instance = new AssetMetaInfoDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // A zero-length message still produces an instance, so callers never receive null from
            // this method.
            if(instance == null) {
                instance = new AssetMetaInfoDictionaryMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // The hook runs after both fields, never between them.
            instance.AfterProtobufDeserialize();
            return instance;
        }
        
         
        /// <summary>
        /// Writes int bundle keys as unpacked varints in field 1, then bundle pack messages as
        /// sub-items in field 2.
        /// </summary>
        private static  void Write(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage instance, global::ProtoBuf.ProtoWriter writer)
        {
            instance.BeforeProtbufSerialize();
            // The exact-type check runs after the hook, so the hook is called even for an instance
            // that is then rejected.
            if(instance.GetType() != typeof(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage), instance.GetType());
            int[] tmpObjs = instance.keys;
            if (tmpObjs != null) {
                for(int i = 0; i < tmpObjs.Length; ++i) {
                    // Int keys cannot be null, so every key is written; keys [5, 12] produce two
                    // field 1 headers, each followed by one varint byte, and a negative key takes
                    // ten bytes as a varint.
                    int obj = tmpObjs[i];
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(obj, writer);
                }
            }
            global::Belsavel.BundlePacks.BundlePackMessage[] tmpObjs2 = instance.values;
            if (tmpObjs2 != null) {
                for(int i = 0; i < tmpObjs2.Length; ++i) {
                    global::Belsavel.BundlePacks.BundlePackMessage obj = tmpObjs2[i];
                    // A null pack is skipped while its key is still written, so the keys array can
                    // come back longer than values.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The sub-item frame holds the pack's length prefix, letting a reader bound
                    // the nested read.
                    var token1 = ProtoWriter.StartSubItem(obj, writer);
                    Write(obj, writer);
                    ProtoWriter.EndSubItem(token1, writer);
                }
            }
        }
        
        
        /// <summary>
        /// Reads int bundle keys, packed or unpacked, and nested bundle pack messages, assigning
        /// each as an array.
        /// </summary>
        private static  global::Belsavel.BundlePacks.BundlePacksDictionaryMessage Read(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                if(instance == null) {
                    instance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<int>();
                    // Packed keys arrive as one length-delimited block even though this class's
                    // writer emits them unpacked, so both encodings are read.
                    if(reader.WireType == WireType.String) {
                        var packedToken = ProtoReader.StartSubItem(reader);
                        // Each pass reads one varint until the packed block's length is used up.
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            tmp.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, reader);
                    } else {
                        // Unpacked keys are gathered header by header while the field number
                        // repeats.
                        int fieldheader = reader.FieldNumber;
                        do{
                            tmp.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldheader));
                    }
                    var idx = new int[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (int[])idx;
                    // The keys from this run replace any earlier keys array.
                    if(idx != null) instance.keys = (int[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<global::Belsavel.BundlePacks.BundlePackMessage>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        global::Belsavel.BundlePacks.BundlePackMessage value;
                        // The length prefix limits the nested read to one bundle pack.
                        var token = ProtoReader.StartSubItem(reader);
                        // A null argument gives each pack a fresh instance.
                        value = Read((global::Belsavel.BundlePacks.BundlePackMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);

                        tmp.Add(value);

                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new  global::Belsavel.BundlePacks.BundlePackMessage[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (global::Belsavel.BundlePacks.BundlePackMessage[])idx;
                    // Bundle packs pair with keys by index only.
                    if(idx != null) instance.values = (global::Belsavel.BundlePacks.BundlePackMessage[])idx;
                }
                continue;
            default:
                // Unknown fields are skipped after making sure an instance exists.
                if(instance == null) {
                    instance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // Only reached with null for a message with no fields.
            if(instance == null) {
                instance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // Called once the whole message has been read.
            instance.AfterProtobufDeserialize();
            return instance;
        }
 
        
        /// <summary>
        /// Writes int category keys as unpacked varints in field 1 and dynamically typed slot
        /// values in field 2.
        /// </summary>
        private static  void Write(global::Belsavel.Market.CategorySlotDictionaryMessage instance, global::ProtoBuf.ProtoWriter writer)
        {
            // Anything the hook places in keys and values before this point is what gets
            // serialized.
            instance.BeforeProtbufSerialize();
            if(instance.GetType() != typeof(global::Belsavel.Market.CategorySlotDictionaryMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Market.CategorySlotDictionaryMessage), instance.GetType());
            int[] tmpObjs = instance.keys;
            if (tmpObjs != null) {
                for(int i = 0; i < tmpObjs.Length; ++i) {
                    int obj = tmpObjs[i];
                    // One header per key; keys [0, 3, 7] produce three field 1 entries.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(obj, writer);
                }
            }
            object[] tmpObjs2 = instance.values;
            if (tmpObjs2 != null) {
                for(int i = 0; i < tmpObjs2.Length; ++i) {
                    object obj = tmpObjs2[i];
                    // A null slot is dropped while its key stays, so later slots shift to lower
                    // indices on read.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The object's runtime type is recorded next to its data so the reader can
                    // recreate it.
                    BclHelpers.WriteNetObject(obj, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        
         
        /// <summary>
        /// Reads int category keys, packed or unpacked, and dynamically typed slot values.
        /// </summary>
        private static  global::Belsavel.Market.CategorySlotDictionaryMessage Read(global::Belsavel.Market.CategorySlotDictionaryMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                if(instance == null) {
                    instance = new global::Belsavel.Market.CategorySlotDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<int>();
                    // A String wire type on field 1 selects the packed block reader.
                    if(reader.WireType == WireType.String) {
                        var packedToken = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            tmp.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, reader);
                    } else {
                        // Otherwise each key has its own header and the loop runs while the next
                        // header is field 1 again.
                        int fieldheader = reader.FieldNumber;
                        do{
                            tmp.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldheader));
                    }
                    var idx = new int[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (int[])idx;
                    if(idx != null) instance.keys = (int[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new global::Belsavel.Market.CategorySlotDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<object>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        object value;
                        // The stored type information decides which object ReadNetObject creates
                        // for each slot.
                        value = ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType);
                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new object[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (object[])idx;
                    // Slot values replace any earlier values array and pair with keys by position.
                    if(idx != null) instance.values = (object[])idx;
                }
                continue;
            default:
                // An unrecognised field still creates the instance before being skipped.
                if(instance == null) {
                    instance = new global::Belsavel.Market.CategorySlotDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // An empty message yields a new instance with neither array assigned.
            if(instance == null) {
                instance = new global::Belsavel.Market.CategorySlotDictionaryMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // The hook sees both arrays only after the loop finishes.
            instance.AfterProtobufDeserialize();
            return instance;
        }

        
         
        /// <summary>
        /// Writes int coin package keys in field 1 and dynamically typed package values in field 2.
        /// </summary>
        private static  void Write(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage instance, global::ProtoBuf.ProtoWriter writer)
        {
            instance.BeforeProtbufSerialize();
            // The exact runtime type must match; derived types throw.
            if(instance.GetType() != typeof(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage), instance.GetType());
            int[] tmpObjs = instance.keys;
            if (tmpObjs != null) {
                for(int i = 0; i < tmpObjs.Length; ++i) {
                    int obj = tmpObjs[i];
                    // Keys are written unpacked, one Variant header each, in array order.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(obj, writer);
                }
            }
            object[] tmpObjs2 = instance.values;
            if (tmpObjs2 != null) {
                for(int i = 0; i < tmpObjs2.Length; ++i) {
                    object obj = tmpObjs2[i];
                    // Null packages are skipped, so a keys array of length 3 with one null value
                    // reads back beside a values array of length 2.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The package's concrete type travels with its data through the DynamicType
                    // option.
                    BclHelpers.WriteNetObject(obj, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        
         
        /// <summary>
        /// Reads int coin package keys and dynamically typed package values, then runs the
        /// deserialize hook.
        /// </summary>
        private static  global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage Read(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                if(instance == null) {
                    instance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<int>();
                    // Both packed and unpacked int key encodings are accepted here.
                    if(reader.WireType == WireType.String) {
                        var packedToken = ProtoReader.StartSubItem(reader);
                        // Reads varints until the packed block's declared length is exhausted.
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            tmp.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, reader);
                    } else {
                        // The field number is kept so that only a contiguous run of field 1 is
                        // gathered.
                        int fieldheader = reader.FieldNumber;
                        do{
                            tmp.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldheader));
                    }
                    var idx = new int[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (int[])idx;
                    if(idx != null) instance.keys = (int[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<object>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        object value;
                        // Each value's concrete type is rebuilt from the type information stored
                        // by the writer.
                        value = ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType);
                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new object[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (object[])idx;
                    // The array from this run replaces any previous values.
                    if(idx != null) instance.values = (object[])idx;
                }
                continue;
            default:
                // Skipping unknown fields keeps older readers working against data that has more
                // fields.
                if(instance == null) {
                    instance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // Null only when no field header was read at all.
            if(instance == null) {
                instance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // Runs after both arrays are assigned.
            instance.AfterProtobufDeserialize();
            return instance;
        }

        
         
        /// <summary>
        /// Writes int craft keys in field 1 and dynamically typed craft values in field 2, keys
        /// first.
        /// </summary>
        private static  void Write(global::Belsavel.Crafting.CraftDictionaryMessage instance, global::ProtoBuf.ProtoWriter writer)
        {
            instance.BeforeProtbufSerialize();
            // A subclass instance is rejected after the hook has already run.
            if(instance.GetType() != typeof(global::Belsavel.Crafting.CraftDictionaryMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Crafting.CraftDictionaryMessage), instance.GetType());
            int[] tmpObjs = instance.keys;
            if (tmpObjs != null) {
                for(int i = 0; i < tmpObjs.Length; ++i) {
                    int obj = tmpObjs[i];
                    // Each key is written as its own Variant field; keys [2, 8] give two field 1
                    // entries.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(obj, writer);
                }
            }
            object[] tmpObjs2 = instance.values;
            if (tmpObjs2 != null) {
                for(int i = 0; i < tmpObjs2.Length; ++i) {
                    object obj = tmpObjs2[i];
                    // Null craft values are left out, which shifts later values one index earlier
                    // relative to their keys.
                    if(obj == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // DynamicType writes the value's runtime type so it can be recreated on read.
                    BclHelpers.WriteNetObject(obj, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        
         
        /// <summary>
        /// Reads int craft keys, packed or unpacked, and dynamically typed craft values into the
        /// instance.
        /// </summary>
        private static  global::Belsavel.Crafting.CraftDictionaryMessage Read(global::Belsavel.Crafting.CraftDictionaryMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
            case 1:
                if(instance == null) {
                    instance = new global::Belsavel.Crafting.CraftDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<int>();
                    // The packed branch handles keys that arrive as one length-delimited block of
                    // varints.
                    if(reader.WireType == WireType.String) {
                        var packedToken = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            tmp.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, reader);
                    } else {
                        // The unpacked branch reads keys one header at a time while the field
                        // number repeats.
                        int fieldheader = reader.FieldNumber;
                        do{
                            tmp.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldheader));
                    }
                    var idx = new int[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (int[])idx;
                    if(idx != null) instance.keys = (int[])idx;
                }
                continue;
            case 2:
                if(instance == null) {
                    instance = new global::Belsavel.Crafting.CraftDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                {
                    var tmp = new List<object>();
                    int fieldheader = reader.FieldNumber;
                    do{
                        object value;
                        // The reader builds each craft value from the type information saved with
                        // it.
                        value = ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType);
                        tmp.Add(value);
                        
                        
                    } while(reader.TryReadFieldHeader(fieldheader));
                    var idx = new object[tmp.Count];
                    tmp.CopyTo(idx, 0);
                    idx = (object[])idx;
                    // Assigning replaces any earlier values array; pairing with keys is by index.
                    if(idx != null) instance.values = (object[])idx;
                }
                continue;
            default:
                // Unknown fields are skipped once the instance exists.
                if(instance == null) {
                    instance = new global::Belsavel.Crafting.CraftDictionaryMessage();
                    ProtoReader.NoteObject(instance, reader);
                }
                reader.SkipField();
                continue;
            }
            } // end of read loop

            // A message without fields still returns a fresh instance.
            if(instance == null) {
                instance = new global::Belsavel.Crafting.CraftDictionaryMessage();
                ProtoReader.NoteObject(instance, reader);
            }
            // The closing hook runs once, after all fields have been read.
            instance.AfterProtobufDeserialize();
            return instance;
        }
    }
}
