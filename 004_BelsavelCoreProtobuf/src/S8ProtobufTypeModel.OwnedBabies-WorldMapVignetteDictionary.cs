/*
 * Converts several message types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader. Each type is treated as a ProtobufDictionary that holds its
 * contents in two parallel arrays, keys and values. Writing calls BeforeProtbufSerialize, rejects
 * any runtime subtype, then emits every key as repeated field 1 and every non-null value as
 * repeated field 2, handing nested messages to other Write overloads inside length-delimited
 * sub-items. Reading walks field headers to the end of the current scope, builds each array from a
 * run of same-numbered fields, skips unknown fields, always returns an instance, and finishes with
 * AfterProtobufDeserialize. The reader and writer of one type share nothing but this fixed field
 * layout, so the two must change together.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Game;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        /// <summary>
        /// Writes only the fields of an OwnedBabiesMessage; a nested caller brackets the call with
        /// StartSubItem and EndSubItem, as the loops below do for their own items. value must be
        /// non-null, since the cast and GetType dereference it before any check. Keys go out
        /// unpacked, each with its own header: keys [3, 7] become bytes 08 03 08 07, where tag 0x08
        /// is field 1 shifted left three bits combined with wire type 0.
        /// </summary>
        private static void Write(global::Belsavel.Game.OwnedBabiesMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>) value).BeforeProtbufSerialize();
            // Only the exact OwnedBabiesMessage type passes; a derived runtime type makes
            // protobuf-net throw. BeforeProtbufSerialize has already run by this point, so the
            // hook also executes for an instance that is then rejected.
            if ((object) ((object) value).GetType() != (object) typeof (global::Belsavel.Game.OwnedBabiesMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.OwnedBabiesMessage), ((object) value).GetType());
            // keys is read after the hook, so it reflects whatever BeforeProtbufSerialize left in
            // the parallel arrays; a null array writes no field 1 at all.
            int[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>) value).keys;
            if (keys != null) foreach (int key in keys) {
                // Int32 keys follow the standard varint rule: zero or a small positive key costs
                // one byte after the tag, while a negative key is sign-extended to ten bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(key, writer);
            }
            global::Belsavel.Game.UserBabyMessage[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>) value).values;
            if (values != null) foreach (global::Belsavel.Game.UserBabyMessage item in values) {
                // A null entry is passed over and leaves no field 2 on the wire, so a reader
                // receives only the non-null values.
                if (item == null) continue;
                // Wire type 2 makes the tag byte for field 2 equal to 0x12, and each value is
                // framed on its own rather than packed.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // The writer can fill in the length prefix only once the nested Write returns, so
                // this token must be the one handed to EndSubItem right after.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Overload resolution on the static type UserBabyMessage picks the writer for that
                // message, which emits only its own fields.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads an OwnedBabiesMessage body field by field until ReadFieldHeader returns 0 at the
        /// end of the current message or sub-item. value may be null, in which case an instance is
        /// created the first time any field is seen, or at the end if none is. For example, 08 03
        /// 08 07 followed by two 0x12 sub-items yields keys [3, 7] from the field-1 run and a
        /// two-element values array from the field-2 run.
        /// </summary>
        private static global::Belsavel.Game.OwnedBabiesMessage Read(global::Belsavel.Game.OwnedBabiesMessage value, ProtoReader reader) {
            int field;
            // A header of 0 means no further fields in this scope; real field numbers are
            // positive, so the loop ends there.
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field == 1) {
                    // The target exists before any data is stored into it, and NoteObject
                    // registers it with the reader immediately after construction, a step every
                    // branch and the final fallback repeat.
                    if (value == null) {
                        var created = new global::Belsavel.Game.OwnedBabiesMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Keys are gathered into a list because the run length is known only once the
                    // reader stops finding field 1.
                    List<int> list = new List<int>();
                    // Both encodings of a repeated int are accepted. Wire type 0 means one value
                    // per header, wire type 2 means a packed block, so packed 0A 02 03 07 and
                    // unpacked 08 03 08 07 both produce [3, 7].
                    if(reader.WireType != WireType.String) {
                        // The field number is captured so that TryReadFieldHeader continues only
                        // while the next header repeats it; a different header stays unconsumed
                        // for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        // In the packed form the block is a length-prefixed scope, and HasSubValue
                        // stays true until that length is used up, so an empty block gives an
                        // empty list.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            list.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // The copied array replaces keys outright. If field 1 arrives in two separate
                    // runs, the array from the later run is the one kept.
                    int[] array = new int[list.Count];
                    list.CopyTo(array, 0);
                    var result = array;
                    if(result != null) {
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).keys = result;
                    }
                } else {
                    // Any field other than 1 or 2 is skipped, but an instance is still created
                    // first, so a body containing only unknown fields still returns a non-null
                    // object.
                    if(field != 2) {
                        if(value == null) {
                            var created = new global::Belsavel.Game.OwnedBabiesMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // SkipField consumes the payload according to its wire type, which leaves
                        // the reader positioned on the next header.
                        reader.SkipField();
                    } else {
                        if(value == null) {
                            var created = new global::Belsavel.Game.OwnedBabiesMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        // Values are nested messages, so there is no packed form; each occurrence
                        // is its own length-delimited sub-item.
                        List<global::Belsavel.Game.UserBabyMessage> list = new List<global::Belsavel.Game.UserBabyMessage>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            // Each item is read inside its own scope, and the nested Read stops
                            // where that scope ends because ReadFieldHeader returns 0 there.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Passing null gives the nested reader no existing instance to fill.
                            global::Belsavel.Game.UserBabyMessage item = Read((global::Belsavel.Game.UserBabyMessage) null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // Items are added in stream order, which for this file's writer is
                            // their order in the values array with nulls removed.
                            list.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumber));
                        // As with keys, this array replaces values wholesale instead of appending
                        // to any earlier one.
                        global::Belsavel.Game.UserBabyMessage[] array = new global::Belsavel.Game.UserBabyMessage[list.Count];
                        list.CopyTo(array, 0);
                        var result = array;
                        if(result != null) {
                            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).values = result;
                        }
                    }
                }
            }
            // An empty body, where the first header read is already 0, arrives here with value
            // still null; creating it here means callers never get null back.
            if(value == null) {
                var created = new global::Belsavel.Game.OwnedBabiesMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).AfterProtobufDeserialize();
            // AfterProtobufDeserialize has now seen both arrays. The returned object is either the
            // caller's instance filled in place or the one created above.
            return value;
        }

        /// <summary>
        /// Writes an UnlockedBabiesMessage with the same layout as the OwnedBabiesMessage writer,
        /// int keys on field 1 and UserBabyMessage values on field 2. Both types cast to
        /// ProtobufDictionary&lt;Int32, UserBabyMessage&gt;, so the arrays are handled the same
        /// way; only the exact-type check differs.
        /// </summary>
        private static void Write(global::Belsavel.Game.UnlockedBabiesMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).BeforeProtbufSerialize();
            // Runtime types are compared by reference, so a subclass fails even when it adds no
            // fields.
            if((object)((object)value).GetType() != (object)typeof(global::Belsavel.Game.UnlockedBabiesMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.UnlockedBabiesMessage), ((object)value).GetType());
            int[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).keys;
            // Keys 0, 1 and 300 encode as 08 00 08 01 08 AC 02: 300 needs two varint bytes, its
            // low seven bits with the continuation bit set, then the remaining 0x02.
            if(keys != null) foreach(int key in keys) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(key, writer);
            }
            global::Belsavel.Game.UserBabyMessage[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).values;
            if(values != null) foreach(global::Belsavel.Game.UserBabyMessage item in values) {
                // Skipping null here means no empty sub-item is opened for a missing value.
                if(item == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // The token is held across the nested call because the sub-item's length is known
                // only after it.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads an UnlockedBabiesMessage by the same field-1 and field-2 rules as the
        /// OwnedBabiesMessage reader, filling value in place when the caller supplies one. When
        /// value is non-null, an array whose field is absent from the stream keeps its previous
        /// contents, since each array is assigned only inside its own branch.
        /// </summary>
        private static global::Belsavel.Game.UnlockedBabiesMessage Read(global::Belsavel.Game.UnlockedBabiesMessage value, ProtoReader reader) {
            int field;
            // Fields may arrive in any order; a field-2 run that comes before field 1 is handled
            // the same way.
            while((field = reader.ReadFieldHeader()) > 0) {
                if(field == 1) {
                    if(value == null) {
                        var created = new global::Belsavel.Game.UnlockedBabiesMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<int> list = new List<int>();
                    // Keys written in either encoding are read without any change on this side.
                    if(reader.WireType != WireType.String) {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Varints are read one by one until the packed block's declared length is
                        // used up.
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            list.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // An empty packed block still assigns a zero-length keys array, which differs
                    // from an absent field 1, where keys keeps its old value.
                    int[] array = new int[list.Count];
                    list.CopyTo(array, 0);
                    var result = array;
                    if(result != null) {
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).keys = result;
                    }
                } else {
                    // Unknown fields, such as a field 3, are consumed by SkipField so that reading
                    // can continue.
                    if(field != 2) {
                        if(value == null) {
                            var created = new global::Belsavel.Game.UnlockedBabiesMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                    } else {
                        if(value == null) {
                            var created = new global::Belsavel.Game.UnlockedBabiesMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        List<global::Belsavel.Game.UserBabyMessage> list = new List<global::Belsavel.Game.UserBabyMessage>();
                        // The run continues only while the next header is also field 2; a field-1
                        // header after it ends the run and returns control to the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Resolves to the same UserBabyMessage reader used by the
                            // OwnedBabiesMessage overload.
                            global::Belsavel.Game.UserBabyMessage item = Read((global::Belsavel.Game.UserBabyMessage) null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumber));
                        // Three consecutive field-2 sub-items give an array of three elements, in
                        // stream order.
                        global::Belsavel.Game.UserBabyMessage[] array = new global::Belsavel.Game.UserBabyMessage[list.Count];
                        list.CopyTo(array, 0);
                        var result = array;
                        if(result != null) {
                            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).values = result;
                        }
                    }
                }
            }
            // Reached with null only when the stream held no fields for this message.
            if(value == null) {
                var created = new global::Belsavel.Game.UnlockedBabiesMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.UserBabyMessage>)value).AfterProtobufDeserialize();
            // Callers must use the returned reference, since when null was passed in it is a new
            // object.
            return value;
        }
        
        /// <summary>
        /// Writes a WorldsMessage, a ProtobufDictionary from int keys to MetaWorldMessage values.
        /// If BeforeProtbufSerialize leaves keys [10] and one value W, the output is 08 0A, then
        /// 12, the length of W's encoding, and W's bytes.
        /// </summary>
        private static void Write(global::Belsavel.Game.WorldsMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.MetaWorldMessage>)value).BeforeProtbufSerialize();
            // The subtype guard comes after the hook, in the same order as the other writers in
            // this file.
            if ((object) ((object) value).GetType() != (object) typeof (global::Belsavel.Game.WorldsMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.WorldsMessage), ((object) value).GetType());
            int[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.MetaWorldMessage>) value).keys;
            // Every key is written before any value, so on the wire the two fields form two groups
            // instead of alternating key by key.
            if (keys != null) foreach (int key in keys) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(key, writer);
            }
            global::Belsavel.Game.MetaWorldMessage[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.MetaWorldMessage>) value).values;
            if (values != null) foreach (global::Belsavel.Game.MetaWorldMessage item in values) {
                if (item == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The MetaWorldMessage overload is chosen at compile time from the static type of
                // item.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads a WorldsMessage into int keys and MetaWorldMessage values, accepting packed or
        /// unpacked keys and one sub-item per value, with the same lazy creation and final hook as
        /// the readers above.
        /// </summary>
        private static global::Belsavel.Game.WorldsMessage Read(global::Belsavel.Game.WorldsMessage value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field == 1) {
                    if (value == null) {
                        var created = new global::Belsavel.Game.WorldsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<int> list = new List<int>();
                    // A packed key block has tag 0x0A, field 1 with wire type 2, and takes the
                    // else branch.
                    if(reader.WireType != WireType.String) {
                        int fieldNumber = reader.FieldNumber;
                        do {
                            list.Add(reader.ReadInt32());
                        } while(reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            list.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    int[] array = new int[list.Count];
                    list.CopyTo(array, 0);
                    var result = array;
                    if(result != null) {
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.MetaWorldMessage>)value).keys = result;
                    }
                } else {
                    // A non-matching field still triggers creation so that the final fallback is
                    // needed only for an empty body.
                    if(field != 2) {
                        if(value == null) {
                            var created = new global::Belsavel.Game.WorldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                    } else {
                        if(value == null) {
                            var created = new global::Belsavel.Game.WorldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        List<global::Belsavel.Game.MetaWorldMessage> list = new List<global::Belsavel.Game.MetaWorldMessage>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // The nested MetaWorldMessage reader runs inside the scope opened just
                            // above and returns at its end.
                            global::Belsavel.Game.MetaWorldMessage item = Read((global::Belsavel.Game.MetaWorldMessage) null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumber));
                        global::Belsavel.Game.MetaWorldMessage[] array = new global::Belsavel.Game.MetaWorldMessage[list.Count];
                        list.CopyTo(array, 0);
                        var result = array;
                        if(result != null) {
                            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.MetaWorldMessage>)value).values = result;
                        }
                    }
                }
            }
            if(value == null) {
                var created = new global::Belsavel.Game.WorldsMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.MetaWorldMessage>)value).AfterProtobufDeserialize();
            // The hook has already run on the instance returned here.
            return value;
        }
        
        /// <summary>
        /// Writes a dictionary whose keys are GlassDescriptorMessage objects and whose values are
        /// int, so the encodings of the two fields are swapped relative to the writers above. Field
        /// 1 carries length-delimited key sub-items and field 2 carries unpacked int32 varints.
        /// </summary>
        private static void Write(global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.GlassDescriptorMessage, Int32>) value).BeforeProtbufSerialize();
            if ((object) ((object) value).GetType() != (object) typeof (global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage), ((object) value).GetType());
            global::Belsavel.Game.GlassDescriptorMessage[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.GlassDescriptorMessage, Int32>) value).keys;
            if (keys != null) foreach (global::Belsavel.Game.GlassDescriptorMessage key in keys) {
                // A null key is skipped just as null values are elsewhere; int values have no null
                // case and are all written.
                if (key == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(key, writer);
                // The GlassDescriptorMessage overload writes the key's own fields inside the
                // sub-item opened above.
                Write(key, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.GlassDescriptorMessage, Int32>) value).values;
            if (values != null) foreach (int item in values) {
                // Each value gets its own 0x10 tag, field 2 with wire type 0, so value 5 is
                // written as 10 05.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(item, writer);
            }
        }
        
        /// <summary>
        /// Reads the swapped layout: field 1 is always read as nested GlassDescriptorMessage
        /// sub-items, while field 2 accepts packed or unpacked ints.
        /// </summary>
        private static global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage Read(global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field == 1) {
                    if (value == null) {
                        var created = new global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Key messages have no packed form, so field 1 is read only as a run of
                    // sub-items and its wire type is not inspected.
                    List<global::Belsavel.Game.GlassDescriptorMessage> list = new List<global::Belsavel.Game.GlassDescriptorMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each key is built fresh by the GlassDescriptorMessage reader within its
                        // own scope.
                        global::Belsavel.Game.GlassDescriptorMessage item = Read((global::Belsavel.Game.GlassDescriptorMessage) null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    global::Belsavel.Game.GlassDescriptorMessage[] array = new global::Belsavel.Game.GlassDescriptorMessage[list.Count];
                    list.CopyTo(array, 0);
                    var result = array;
                    if(result != null) {
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.GlassDescriptorMessage, Int32>)value).keys = result;
                    }
                } else {
                    if(field != 2) {
                        if(value == null) {
                            var created = new global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                    } else {
                        if(value == null) {
                            var created = new global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        List<int> list = new List<int>();
                        // Packed values 12 02 05 06 and unpacked values 10 05 10 06 both produce
                        // [5, 6].
                        if(reader.WireType != WireType.String) {
                            int fieldNumber = reader.FieldNumber;
                            do {
                                list.Add(reader.ReadInt32());
                            } while(reader.TryReadFieldHeader(fieldNumber));
                        } else {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                list.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        int[] array = new int[list.Count];
                        list.CopyTo(array, 0);
                        var result = array;
                        if(result != null) {
                            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.GlassDescriptorMessage, Int32>)value).values = result;
                        }
                    }
                }
            }
            if(value == null) {
                var created = new global::Belsavel.Game.GlassDescriptorToIntDictionaryMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.GlassDescriptorMessage, Int32>)value).AfterProtobufDeserialize();
            // The keys and values arrays are set independently, each from its own field run.
            return value;
        }
        
        /// <summary>
        /// Writes a dictionary from RecipeAmountMessage keys to int values in the same layout as
        /// the GlassDescriptorMessage writer: key sub-items on field 1, unpacked int32 varints on
        /// field 2.
        /// </summary>
        private static void Write(global::Belsavel.Game.RecipeAmountToIntDictionaryMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.RecipeAmountMessage, Int32>) value).BeforeProtbufSerialize();
            if ((object) ((object) value).GetType() != (object) typeof (global::Belsavel.Game.RecipeAmountToIntDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.RecipeAmountToIntDictionaryMessage), ((object) value).GetType());
            global::Belsavel.Game.RecipeAmountMessage[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.RecipeAmountMessage, Int32>) value).keys;
            if (keys != null) foreach (global::Belsavel.Game.RecipeAmountMessage key in keys) {
                if (key == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(key, writer);
                // Resolves to the RecipeAmountMessage writer, which emits that key's fields inside
                // the sub-item.
                Write(key, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.RecipeAmountMessage, Int32>) value).values;
            if (values != null) foreach (int item in values) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                // Values go out one tag per int, so values [1, 2] become 10 01 10 02.
                ProtoBuf.ProtoWriter.WriteInt32(item, writer);
            }
        }
        
        /// <summary>
        /// Reads RecipeAmountMessage keys from field 1 as sub-items and int values from field 2 in
        /// either encoding, then runs AfterProtobufDeserialize on the instance it returns.
        /// </summary>
        private static global::Belsavel.Game.RecipeAmountToIntDictionaryMessage Read(global::Belsavel.Game.RecipeAmountToIntDictionaryMessage value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field == 1) {
                    if (value == null) {
                        var created = new global::Belsavel.Game.RecipeAmountToIntDictionaryMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<global::Belsavel.Game.RecipeAmountMessage> list = new List<global::Belsavel.Game.RecipeAmountMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each key comes from the RecipeAmountMessage reader, bounded by the scope
                        // opened just before.
                        global::Belsavel.Game.RecipeAmountMessage item = Read((global::Belsavel.Game.RecipeAmountMessage) null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    global::Belsavel.Game.RecipeAmountMessage[] array = new global::Belsavel.Game.RecipeAmountMessage[list.Count];
                    list.CopyTo(array, 0);
                    var result = array;
                    if(result != null) {
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.RecipeAmountMessage, Int32>)value).keys = result;
                    }
                } else {
                    if(field != 2) {
                        if(value == null) {
                            var created = new global::Belsavel.Game.RecipeAmountToIntDictionaryMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                    } else {
                        if(value == null) {
                            var created = new global::Belsavel.Game.RecipeAmountToIntDictionaryMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        List<int> list = new List<int>();
                        // Wire type 0 selects one-value-per-header reading; wire type 2 selects
                        // the packed block below.
                        if(reader.WireType != WireType.String) {
                            int fieldNumber = reader.FieldNumber;
                            do {
                                list.Add(reader.ReadInt32());
                            } while(reader.TryReadFieldHeader(fieldNumber));
                        } else {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while(ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                list.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        int[] array = new int[list.Count];
                        list.CopyTo(array, 0);
                        var result = array;
                        if(result != null) {
                            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.RecipeAmountMessage, Int32>)value).values = result;
                        }
                    }
                }
            }
            if(value == null) {
                var created = new global::Belsavel.Game.RecipeAmountToIntDictionaryMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.RecipeAmountMessage, Int32>)value).AfterProtobufDeserialize();
            // Unknown fields have been skipped, so only fields 1 and 2 affect the result.
            return value;
        }
        
        /// <summary>
        /// Writes a dictionary in which both keys, AppTileMessage, and values,
        /// TileAttributeMessage, are nested messages, so both fields are length-delimited sub-items
        /// and nulls are skipped on both sides.
        /// </summary>
        private static void Write(global::Belsavel.Game.TileAttributeDictionaryMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.AppTileMessage, global::Belsavel.Game.TileAttributeMessage>) value).BeforeProtbufSerialize();
            if ((object) ((object) value).GetType() != (object) typeof (global::Belsavel.Game.TileAttributeDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.TileAttributeDictionaryMessage), ((object) value).GetType());
            global::Belsavel.Game.AppTileMessage[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.AppTileMessage, global::Belsavel.Game.TileAttributeMessage>) value).keys;
            if (keys != null) foreach (global::Belsavel.Game.AppTileMessage key in keys) {
                if (key == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(key, writer);
                // Resolves to the AppTileMessage writer for the key's own fields.
                Write(key, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Belsavel.Game.TileAttributeMessage[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.AppTileMessage, global::Belsavel.Game.TileAttributeMessage>) value).values;
            if (values != null) foreach (global::Belsavel.Game.TileAttributeMessage item in values) {
                if (item == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Resolves to the TileAttributeMessage writer for the value's own fields.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads a dictionary whose keys and values are both nested messages, so neither field has
        /// an int branch or a packed form; each run is a sequence of sub-items.
        /// </summary>
        private static global::Belsavel.Game.TileAttributeDictionaryMessage Read(global::Belsavel.Game.TileAttributeDictionaryMessage value, ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field == 1) {
                    if (value == null) {
                        var created = new global::Belsavel.Game.TileAttributeDictionaryMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    List<global::Belsavel.Game.AppTileMessage> list = new List<global::Belsavel.Game.AppTileMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each key comes from the AppTileMessage reader within its own scope.
                        global::Belsavel.Game.AppTileMessage item = Read((global::Belsavel.Game.AppTileMessage) null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while(reader.TryReadFieldHeader(fieldNumber));
                    global::Belsavel.Game.AppTileMessage[] array = new global::Belsavel.Game.AppTileMessage[list.Count];
                    list.CopyTo(array, 0);
                    var result = array;
                    if(result != null) {
                        ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.AppTileMessage, global::Belsavel.Game.TileAttributeMessage>)value).keys = result;
                    }
                } else {
                    if(field != 2) {
                        if(value == null) {
                            var created = new global::Belsavel.Game.TileAttributeDictionaryMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        reader.SkipField();
                    } else {
                        if(value == null) {
                            var created = new global::Belsavel.Game.TileAttributeDictionaryMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        List<global::Belsavel.Game.TileAttributeMessage> list = new List<global::Belsavel.Game.TileAttributeMessage>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Each value comes from the TileAttributeMessage reader within its own
                            // scope.
                            global::Belsavel.Game.TileAttributeMessage item = Read((global::Belsavel.Game.TileAttributeMessage) null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumber));
                        global::Belsavel.Game.TileAttributeMessage[] array = new global::Belsavel.Game.TileAttributeMessage[list.Count];
                        list.CopyTo(array, 0);
                        var result = array;
                        if(result != null) {
                            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.AppTileMessage, global::Belsavel.Game.TileAttributeMessage>)value).values = result;
                        }
                    }
                }
            }
            if(value == null) {
                var created = new global::Belsavel.Game.TileAttributeDictionaryMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<global::Belsavel.Game.AppTileMessage, global::Belsavel.Game.TileAttributeMessage>)value).AfterProtobufDeserialize();
            // The result holds whatever field 1 and field 2 runs were found, after the hook has
            // run.
            return value;
        }
        
        /// <summary>
        /// Writes a WorldMapVignetteDictionaryMessage with int keys on field 1 and
        /// WorldMapVignetteMessage values on field 2, using the same rules as the int-keyed writers
        /// above.
        /// </summary>
        private static void Write(global::Belsavel.Game.WorldMapVignetteDictionaryMessage value, ProtoWriter writer) {
            ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.WorldMapVignetteMessage>) value).BeforeProtbufSerialize();
            if ((object) ((object) value).GetType() != (object) typeof (global::Belsavel.Game.WorldMapVignetteDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Game.WorldMapVignetteDictionaryMessage), ((object) value).GetType());
            int[] keys = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.WorldMapVignetteMessage>) value).keys;
            if (keys != null) foreach (int key in keys) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                // Keys [2, 4] become 08 02 08 04.
                ProtoBuf.ProtoWriter.WriteInt32(key, writer);
            }
            global::Belsavel.Game.WorldMapVignetteMessage[] values = ((global::Belsavel.Core.Protobuf.ProtobufDictionary<Int32, global::Belsavel.Game.WorldMapVignetteMessage>) value).values;
            if (values != null) foreach (global::Belsavel.Game.WorldMapVignetteMessage item in values) {
                if (item == null) continue;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Resolves to the WorldMapVignetteMessage writer, bracketed by the sub-item token
                // held across the call.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
