/*
 * Reads and writes several int-keyed dictionary messages as two parallel repeated protobuf fields:
 * field 1 holds the int keys and field 2 holds the values. Depending on the message, the values
 * are int arrays, ints, strings, nested messages or dynamically typed objects. Each Write first
 * calls the message's BeforeProtbufSerialize hook and rejects subclasses, then emits every key and
 * every non-null value in array order. Each Read loops over field headers until the reader reports
 * the end, creates its target lazily, and gathers each run of a repeated field into a list that is
 * copied into a fresh array on the message, then calls AfterProtobufDeserialize. Nested message
 * values are passed to this partial class's Read and Write overloads for their element type,
 * framed by StartSubItem and EndSubItem, which mark out the length-prefixed payload.
 */
#pragma warning disable 1591                            // no XML warnings
#pragma warning disable 169                             // unused method/fields
#pragma warning disable 1572,1573                       // parameter comments
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Deserializes an IntToIntArrayDictionaryMessage from the current message or sub-item of
        /// b. If a is non-null it is filled in place; otherwise a new instance is built. For nested
        /// values the caller opens the sub-item, as the field 2 cases in this class do.
        /// </summary>
        private static global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage a, ProtoReader b)
        {
            int key;

            // ReadFieldHeader yields the next field number, or 0 at the end of the current message
            // or sub-item, which ends the loop. Any number other than 1 or 2 falls through the
            // switch to the skip below.
            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        // The instance is created on the first field that needs it, and NoteObject
                        // records it with the reader before any of its fields are filled.
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        // Field 1 accepts both int32 repeated encodings. A varint wire type means
                        // one element per header, e.g. keys {3, 5} as bytes 08 03 08 05. A
                        // length-delimited header means one packed block holding every element,
                        // e.g. 0A 02 03 05 for the same keys.
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            // TryReadFieldHeader consumes the next header only when it carries the
                            // same field number, so adjacent elements are read in one pass. A
                            // different field number is left in place for the outer
                            // ReadFieldHeader.
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            // StartSubItem limits reading to the packed block's declared length.
                            // HasSubValue stays true while varints remain inside it, and
                            // EndSubItem hands the reader back to the enclosing message.
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        // The run is copied into a new array that replaces a.keys outright. If
                        // field 1 appears again after another field, for example keys, values,
                        // keys, that later run replaces the earlier array rather than extending
                        // it.
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    // Values here are nested IntArrayMessage items, which are always
                    // length-delimited, so there is no packed branch. Each element gets its own
                    // sub-item and is decoded by the IntArrayMessage Read overload.
                    case 2:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage(), b);
                        var list3 = new System.Collections.Generic.List<IntArrayMessage>();
                        var key5 = b.FieldNumber;
                        do
                        {
                            var list4 = list3;
                            var key6 = ProtoReader.StartSubItem(b);
                            // Passing null makes the element reader build a fresh IntArrayMessage
                            // for each entry instead of merging into an earlier one.
                            list4.Add(Read((IntArrayMessage)null, b));
                            ProtoReader.EndSubItem(key6, b);
                        } while (b.TryReadFieldHeader(key5));
                        // Same replace rule as field 1: values ends up holding only the last
                        // contiguous run of field 2 entries.
                        var val6 = new IntArrayMessage[list3.Count];
                        list3.CopyTo(val6, 0);
                        var val5 = val6;
                        if (val5 != null) a.values = (IntArrayMessage[])val5;
                    }
                        continue;
                }

                // An unknown field, such as a field 3, still forces the instance into existence.
                // It is then discarded by SkipField according to its wire type.
                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage(), b);
                b.SkipField();
            }

            // For empty input the loop never runs, so the instance is created here. The method
            // therefore never returns null, and AfterProtobufDeserialize runs exactly once, after
            // all fields have been applied.
            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage(), b);
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Serializes an IntToIntDictionaryMessage. The argument must be non-null because the hook
        /// call dereferences it first. BeforeProtbufSerialize runs before either array is read.
        /// </summary>
        private static void Write(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            // Exact type check: an instance of a subclass is sent to ThrowUnexpectedSubtype
            // instead of being written with this layout.
            if (a.GetType() != typeof(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage), a.GetType());
            {
                // Keys are written unpacked, with one varint header for field 1 per element. A
                // null array and an empty array both write nothing, so the reader cannot tell them
                // apart.
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                // Values use the same unpacked varint form under field 2. The Read for this type
                // below accepts this form as well as packed blocks.
                var val = a.values;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the writer above. Both fields are read as int32 lists that may arrive unpacked
        /// or packed, and each run of a field replaces that array on the message.
        /// </summary>
        private static global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage a, ProtoReader b)
        {
            int key;

            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        // Wire type String here means a packed block of varints rather than a
                        // string, so it is opened as a sub-item below.
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    // Field 2 uses the identical packed-or-unpacked logic, filling values instead
                    // of keys. The two arrays are decoded independently of each other.
                    case 2:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(), b);
                        var list2 = new System.Collections.Generic.List<int>();
                        // A writer that packs its values, e.g. 12 03 07 08 09 for {7, 8, 9}, takes
                        // the else branch. The unpacked form from the Write above takes this
                        // branch.
                        if (b.WireType != WireType.String)
                        {
                            var key5 = b.FieldNumber;
                            do
                            {
                                list2.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key5));
                        }
                        else
                        {
                            var key6 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list2.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key6, b);
                        }
                        var val6 = new int[list2.Count];
                        list2.CopyTo(val6, 0);
                        var val5 = val6;
                        // As with keys, a later run of field 2 replaces the array instead of
                        // appending to it.
                        if (val5 != null) a.values = (int[])val5;
                    }
                        continue;
                }

                // Fields other than 1 and 2 are skipped, so data written with extra fields still
                // reads into this type.
                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(), b);
                b.SkipField();
            }

            // Guarantees a non-null result and a single AfterProtobufDeserialize call, even when
            // the sub-item or stream holds no fields.
            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage(), b);
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Writes keys as field 1 varints and each StringArrayMessage value as a length-delimited
        /// field 2 item.
        /// </summary>
        private static void Write(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            if (a.GetType() != typeof(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage), a.GetType());
            {
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                var val = a.values;
                if (val != null)
                {
                    foreach (var val2 in (StringArrayMessage[])val)
                    {
                        // A null element is skipped without a header. A value array {x, null, y}
                        // therefore produces two field 2 items and reads back with length 2.
                        if (val2 == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                        // StartSubItem opens a length-prefixed item for val2. The
                        // StringArrayMessage Write overload fills it, and EndSubItem closes it and
                        // settles the length prefix.
                        var token1 = ProtoWriter.StartSubItem(val2, b);
                        Write(val2, b);
                        ProtoWriter.EndSubItem(token1, b);
                    }
                }
            }
        }

        /// <summary>
        /// Reads keys as int32, packed or unpacked, and values as nested StringArrayMessage items,
        /// the layout produced by the writer above.
        /// </summary>
        private static global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage a, ProtoReader b)
        {
            int key;

            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    case 2:
                    {
                        // Field 2 items are always length-delimited messages, so, unlike field 1,
                        // no wire-type test is made before opening the sub-item.
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage(), b);
                        var list3 = new System.Collections.Generic.List<StringArrayMessage>();
                        var key5 = b.FieldNumber;
                        do
                        {
                            var list4 = list3;
                            var key6 = ProtoReader.StartSubItem(b);
                            // A null argument makes the StringArrayMessage Read overload create a
                            // new element for every entry.
                            list4.Add(Read((StringArrayMessage)null, b));
                            ProtoReader.EndSubItem(key6, b);
                        } while (b.TryReadFieldHeader(key5));
                        // The list is copied into an exact-length array, so values.Length equals
                        // the number of field 2 items in the last contiguous run.
                        var val6 = new StringArrayMessage[list3.Count];
                        list3.CopyTo(val6, 0);
                        var val5 = val6;
                        if (val5 != null) a.values = (StringArrayMessage[])val5;
                    }
                        continue;
                }

                // Unknown fields are dropped here, and the instance is created first if they come
                // before any known field.
                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage(), b);
                b.SkipField();
            }

            // Empty input still yields a new instance whose post-deserialize hook has run.
            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage(), b);
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Writes each string value as its own length-delimited field 2 entry. Null strings are
        /// skipped, so a null never reaches WriteString.
        /// </summary>
        private static void Write(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            if (a.GetType() != typeof(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage), a.GetType());
            {
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                var val = a.values;
                if (val != null)
                {
                    // Strings cannot be packed, so each one gets its own field 2 header, e.g. "a"
                    // becomes bytes 12 01 61.
                    foreach (var val2 in (string[])val)
                    {
                        if (val2 == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                        ProtoWriter.WriteString(val2, b);
                    }
                }
            }
        }

        /// <summary>
        /// Reads int32 keys in either encoding and string values one per field 2 header, matching
        /// the writer above.
        /// </summary>
        private static global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage a, ProtoReader b)
        {
            int key;

            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    case 2:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage(), b);
                        var list5 = new System.Collections.Generic.List<string>();
                        // Only the repeated-header path exists for field 2, because
                        // length-delimited strings are never packed.
                        var key5 = b.FieldNumber;
                        do
                        {
                            // ReadString decodes the length-prefixed payload as UTF-8 text.
                            list5.Add(b.ReadString());
                        } while (b.TryReadFieldHeader(key5));
                        var val6 = new string[list5.Count];
                        list5.CopyTo(val6, 0);
                        var val5 = val6;
                        if (val5 != null) a.values = (string[])val5;
                    }
                        continue;
                }

                // Unrecognised fields are consumed by SkipField so the loop can carry on with the
                // next header.
                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage(), b);
                b.SkipField();
            }

            // Runs the post-deserialize hook once, on an instance that exists even when no field
            // was read.
            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage(), b);
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Values are an object array whose elements can be of any type, so they are written
        /// through the BclHelpers net-object encoding instead of a fixed element serializer.
        /// </summary>
        private static void Write(global::Belsavel.Items.ItemDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            if (a.GetType() != typeof(global::Belsavel.Items.ItemDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemDictionaryMessage), a.GetType());
            {
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                var val = a.values;
                if (val != null)
                {
                    foreach (var val2 in (object[])val)
                    {
                        // Null elements produce no field 2 entry, so the value array read back
                        // contains only the non-null objects.
                        if (val2 == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                        // DynamicType stores type information with each value so that
                        // ReadNetObject, called with the same option, can recreate that type. A
                        // key of -1 means no model key is fixed for the element type.
                        BclHelpers.WriteNetObject(val2, b, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
            }
        }

        /// <summary>
        /// Same shape as the other readers, with values rebuilt as objects from the net-object
        /// encoding the writer above produces.
        /// </summary>
        private static global::Belsavel.Items.ItemDictionaryMessage Read(global::Belsavel.Items.ItemDictionaryMessage a, ProtoReader b)
        {
            int key;

            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Items.ItemDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    case 2:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Items.ItemDictionaryMessage(), b);
                        var list5 = new System.Collections.Generic.List<object>();
                        var key5 = b.FieldNumber;
                        do
                        {
                            // ReadNetObject gets null as the existing value and a null type,
                            // leaving the concrete type to the information stored by the writer's
                            // DynamicType option.
                            list5.Add(BclHelpers.ReadNetObject(null, b, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
                        } while (b.TryReadFieldHeader(key5));
                        var val6 = new object[list5.Count];
                        list5.CopyTo(val6, 0);
                        var val5 = val6;
                        if (val5 != null) a.values = (object[])val5;
                    }
                        continue;
                }

                // Unknown fields are skipped after making sure the instance exists.
                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Items.ItemDictionaryMessage(), b);
                b.SkipField();
            }

            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Items.ItemDictionaryMessage(), b);
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Writes int keys as field 1 varints and each non-null ItemLootMessage value as a nested
        /// field 2 item, encoded by the ItemLootMessage Write overload.
        /// </summary>
        private static void Write(global::Belsavel.Loot.ItemLootDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            if (a.GetType() != typeof(global::Belsavel.Loot.ItemLootDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.ItemLootDictionaryMessage), a.GetType());
            {
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                var val = a.values;
                if (val != null)
                {
                    foreach (var val2 in (global::Belsavel.Loot.ItemLootMessage[])val)
                    {
                        // Skipping nulls means a null loot entry is not written at all, rather
                        // than written as an empty item.
                        if (val2 == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                        // The sub-item token returned here must go back to EndSubItem after the
                        // nested Write, so that the length prefix of this item is completed.
                        var token1 = ProtoWriter.StartSubItem(val2, b);
                        Write(val2, b);
                        ProtoWriter.EndSubItem(token1, b);
                    }
                }
            }
        }

        /// <summary>
        /// Reads keys in either int32 encoding and values as nested ItemLootMessage items,
        /// following the writer above.
        /// </summary>
        private static global::Belsavel.Loot.ItemLootDictionaryMessage Read(global::Belsavel.Loot.ItemLootDictionaryMessage a, ProtoReader b)
        {
            int key;

            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Loot.ItemLootDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    case 2:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Loot.ItemLootDictionaryMessage(), b);
                        var list3 = new System.Collections.Generic.List<global::Belsavel.Loot.ItemLootMessage>();
                        var key5 = b.FieldNumber;
                        do
                        {
                            var list4 = list3;
                            var key6 = ProtoReader.StartSubItem(b);
                            // Each entry is read inside its own sub-item bracket. The
                            // ItemLootMessage Read overload sees only that item's bytes, and
                            // ReadFieldHeader there returns 0 at the item's end.
                            list4.Add(Read((global::Belsavel.Loot.ItemLootMessage)null, b));
                            ProtoReader.EndSubItem(key6, b);
                        } while (b.TryReadFieldHeader(key5));
                        var val6 = new global::Belsavel.Loot.ItemLootMessage[list3.Count];
                        list3.CopyTo(val6, 0);
                        var val5 = val6;
                        // Replaces values with the collected array, so a caller-supplied instance
                        // loses its previous values only when field 2 is present.
                        if (val5 != null) a.values = (global::Belsavel.Loot.ItemLootMessage[])val5;
                    }
                        continue;
                }

                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Loot.ItemLootDictionaryMessage(), b);
                b.SkipField();
            }

            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Loot.ItemLootDictionaryMessage(), b);
            // Called after all fields are applied, including when none were present.
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Same layout as the ItemDictionaryMessage writer: int keys under field 1 and dynamically
        /// typed object values under field 2.
        /// </summary>
        private static void Write(global::Belsavel.Levels.LevelDataDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            if (a.GetType() != typeof(global::Belsavel.Levels.LevelDataDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.LevelDataDictionaryMessage), a.GetType());
            {
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                var val = a.values;
                if (val != null)
                {
                    foreach (var val2 in (object[])val)
                    {
                        if (val2 == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                        // Each non-null object is written with its runtime type recorded, which
                        // the LevelDataDictionaryMessage Read below relies on to rebuild it.
                        BclHelpers.WriteNetObject(val2, b, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
            }
        }

        /// <summary>
        /// Reads int keys and dynamically typed object values, reversing the writer above.
        /// </summary>
        private static global::Belsavel.Levels.LevelDataDictionaryMessage Read(global::Belsavel.Levels.LevelDataDictionaryMessage a, ProtoReader b)
        {
            int key;

            while ((key = b.ReadFieldHeader()) > 0)
            {
                switch (key)
                {
                    case 1:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Levels.LevelDataDictionaryMessage(), b);
                        var list1 = new System.Collections.Generic.List<int>();
                        if (b.WireType != WireType.String)
                        {
                            var key2 = b.FieldNumber;
                            do
                            {
                                list1.Add(b.ReadInt32());
                            } while (b.TryReadFieldHeader(key2));
                        }
                        else
                        {
                            var key3 = ProtoReader.StartSubItem(b);

                            while (ProtoReader.HasSubValue(WireType.Variant, b))
                            {
                                list1.Add(b.ReadInt32());
                            }

                            ProtoReader.EndSubItem(key3, b);
                        }
                        var val3 = new int[list1.Count];
                        list1.CopyTo(val3, 0);
                        var val2 = val3;
                        if (val2 != null) a.keys = (int[])val2;
                    }
                        continue;
                    case 2:
                    {
                        if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Levels.LevelDataDictionaryMessage(), b);
                        var list5 = new System.Collections.Generic.List<object>();
                        var key5 = b.FieldNumber;
                        do
                        {
                            // The null type argument together with DynamicType means the element
                            // type comes from the stream for every value.
                            list5.Add(BclHelpers.ReadNetObject(null, b, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
                        } while (b.TryReadFieldHeader(key5));
                        var val6 = new object[list5.Count];
                        list5.CopyTo(val6, 0);
                        var val5 = val6;
                        if (val5 != null) a.values = (object[])val5;
                    }
                        continue;
                }

                if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Levels.LevelDataDictionaryMessage(), b);
                // Fields other than 1 and 2 are discarded so the loop can reach the end marker.
                b.SkipField();
            }

            if (a == null) ProtoReader.NoteObject(a = new global::Belsavel.Levels.LevelDataDictionaryMessage(), b);
            // Runs the post-deserialize hook once, on the instance created here if no field was
            // seen.
            a.AfterProtobufDeserialize();

            return a;
        }
        /// <summary>
        /// Serializes a LevelProgressDictionaryMessage with int keys under field 1 and object
        /// values under field 2. As in every writer here, the hook runs first and subclasses are
        /// rejected.
        /// </summary>
        private static void Write(global::Belsavel.Levels.LevelProgressDictionaryMessage a, ProtoWriter b)
        {
            a.BeforeProtbufSerialize();
            if (a.GetType() != typeof(global::Belsavel.Levels.LevelProgressDictionaryMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.LevelProgressDictionaryMessage), a.GetType());
            {
                var val = a.keys;
                if (val != null)
                {
                    foreach (var val2 in (int[])val)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
                        ProtoWriter.WriteInt32(val2, b);
                    }
                }
            }

            {
                var val = a.values;
                if (val != null)
                {
                    foreach (var val2 in (object[])val)
                    {
                        // A null value writes nothing, so the number of field 2 entries can be
                        // smaller than the length of the values array.
                        if (val2 == null) continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                        // Dynamic typing stores each value's runtime type, so values of differing
                        // types in one array can each be rebuilt by ReadNetObject with the same
                        // option.
                        BclHelpers.WriteNetObject(val2, b, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
            }
        }
    }
}
