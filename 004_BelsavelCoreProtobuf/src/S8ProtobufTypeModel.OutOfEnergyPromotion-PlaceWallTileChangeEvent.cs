/*
 * Converts several game message types to and from protocol-buffer wire form, with explicit
 * field-by-field code instead of reflection. Each type gets a static Write that emits its fields
 * in field-number order and a Read that loops over incoming field headers and dispatches on the
 * number. Nested messages (the shared change-event header, frame-rate samples, load-time entries)
 * are written between StartSubItem and EndSubItem so they carry a length prefix, and are read back
 * by calling the matching Read overload inside the same bracket. Every Read takes an existing
 * instance to merge into, or null, and never returns null. Unknown field numbers are skipped.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Emits bundles as field 1, name as 2, priority as 3 and minLevel as 4; the field numbers
        /// must stay equal to the cases in the matching Read, or values land in the wrong members
        /// or are skipped as unknown.
        /// </summary>
        private static void Write(global::Belsavel.Core.PackageMessage instance, ProtoBuf.ProtoWriter dest)
        {
            // Requires a non-null instance, since GetType on null throws NullReferenceException.
            // The check is exact type equality, so a subclass instance throws here instead of
            // having its extra members silently dropped.
            if (!((object)((object)instance).GetType() == (object)typeof(global::Belsavel.Core.PackageMessage))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.PackageMessage), ((object)instance).GetType());
            {
                // Each bundle string is written as its own field-1 record, not packed. A null list
                // and an empty list both produce no bytes, so after a round trip the reader cannot
                // tell them apart.
                global::System.Collections.Generic.List<global::System.String> __sgen_value = instance.bundles;
                if (!((object)(__sgen_value) == null)) foreach (global::System.String __sgen_element in __sgen_value)
                    {
                        // The tag is (field << 3) | wire type, so field 1 with String (2) is the
                        // byte 10; then comes the UTF-8 length and bytes, e.g. "ab" becomes 0x0A
                        // 0x02 0x61 0x62.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                        ProtoBuf.ProtoWriter.WriteString(__sgen_element, dest);
                    }
            }
            {
                global::System.String __sgen_value = instance.name;
                // A null name writes nothing; on reading, a missing field 2 leaves whatever name
                // the target instance already had.
                if (!((object)(__sgen_value) == null))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(__sgen_value, dest);
                }
            }
            {
                // Integers are always written, even when zero, so every message carries fields 3
                // and 4. Example: priority 300 gives tag 24 (3 << 3 | 0) then varint 0xAC 0x02; a
                // negative value is sign-extended and takes ten varint bytes.
                global::System.Int32 __sgen_value = instance.priority;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                // minLevel uses the same varint encoding as priority; field 4 gives tag byte 32.
                global::System.Int32 __sgen_value = instance.minLevel;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
        }
        /// <summary>
        /// Fills instance from the current message or sub-item. Passing an existing instance
        /// merges: scalar fields are overwritten by the last value seen and bundles are appended
        /// to.
        /// </summary>
        private static global::Belsavel.Core.PackageMessage Read(global::Belsavel.Core.PackageMessage instance, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing
            // sub-item, which ends the loop; every case uses continue so the switch never falls
            // out early.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        // The object is created lazily by the first field that arrives, whatever
                        // its number, so a caller-supplied instance is never replaced.
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.PackageMessage();
                            // The new object is registered with the reader right after
                            // construction so that reference tracking, if in use, can resolve
                            // back-references to it while its fields are still being read.
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.Collections.Generic.List<global::System.String> __sgen_member = instance.bundles;
                            // A missing list is created and assigned to the member before any
                            // adds; an existing list keeps its items and the new strings go after
                            // them.
                            if (((global::System.Object)(__sgen_member)) == null) instance.bundles = __sgen_member = new global::System.Collections.Generic.List<global::System.String>();
                            {
                                // TryReadFieldHeader only consumes the next header if it has the
                                // same field number, so this do-loop drains a run of adjacent
                                // field-1 records in one pass. A later, non-adjacent field-1
                                // record comes back through case 1 and appends to the same list.
                                int __sgen_field = source.FieldNumber;
                                do
                                {
                                    // The first string is read unconditionally because the header
                                    // for it was already consumed by ReadFieldHeader above.
                                    __sgen_member.Add(source.ReadString());
                                } while (source.TryReadFieldHeader(__sgen_field));
                            }
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.PackageMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            // Only a non-null result is assigned, so a null from the reader never
                            // clears an existing name.
                            if (((global::System.Object)(__sgen_member)) != null) instance.name = __sgen_member;
                        }
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.PackageMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // A repeated field 3 overwrites priority; the last occurrence wins, e.g.
                        // values 5 then 9 leave 9.
                        instance.priority = source.ReadInt32();
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.PackageMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.minLevel = source.ReadInt32();
                        continue;
                    default:
                        // Unknown fields still force creation of the instance, so a message
                        // holding only unrecognised fields yields an empty object instead of null.
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.PackageMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // SkipField uses the wire type from the header to step past the value, so
                        // newer senders can add fields without breaking this reader.
                        source.SkipField();
                        continue;
                }
            // Reached when the message has no fields at all, e.g. a zero-length sub-item; creating
            // the object here is what guarantees a non-null return.
            if (instance == null)
            {
                instance = new global::Belsavel.Core.PackageMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Reads a gate-passing event: field 1 is the shared change-event header as a nested
        /// message, field 2 sourceId and field 3 favorCost.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // The existing header object, possibly null, is handed to the
                            // ChangeEventMessage overload, so a repeated field 1 merges into the
                            // same header instead of replacing it.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_member = instance.ChangeEventMessage;
                            // StartSubItem reads the length prefix and bounds the reader to it,
                            // which is what makes the inner Read loop stop at the end of the
                            // nested message.
                            ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            __sgen_member = Read(__sgen_member, source);
                            // EndSubItem must be called with the token from the matching
                            // StartSubItem, in nesting order, to restore the outer bounds before
                            // the outer loop reads its next header.
                            ProtoBuf.ProtoReader.EndSubItem(__sgen_token, source);
                            {
                                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_val = __sgen_member;
                                // The nested Read returns a non-null object here in practice, but
                                // the assignment is still guarded so a null result leaves the
                                // member untouched.
                                if (((global::System.Object)(__sgen_val)) != null) instance.ChangeEventMessage = __sgen_val;
                            }
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // sourceId and favorCost are plain varints; a repeated field keeps the
                        // last value.
                        instance.sourceId = source.ReadInt32();
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.favorCost = source.ReadInt32();
                        continue;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            if (instance == null)
            {
                instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a gate-passing event as fields 1 to 3 in the same order that Read expects, though
        /// Read itself accepts fields in any order.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            // Exact-type check as in the package writer: subclasses throw and a null instance
            // fails on GetType.
            if (!((object)((object)instance).GetType() == (object)typeof(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage), ((object)instance).GetType());
            {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_value = instance.ChangeEventMessage;
                // A null header omits field 1 entirely; reading such a message leaves
                // ChangeEventMessage at its constructor value.
                if (!((object)(__sgen_value) == null))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // StartSubItem is given the value so the writer can track the object, and it
                    // reserves space for the length prefix that EndSubItem fills in once the
                    // nested bytes are known.
                    ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoWriter.StartSubItem(__sgen_value, dest);
                    Write(__sgen_value, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__sgen_token, dest);
                }
            }
            {
                // Both integers are written unconditionally, zero included, e.g. favorCost 0
                // becomes the two bytes 0x18 0x00.
                global::System.Int32 __sgen_value = instance.sourceId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                global::System.Int32 __sgen_value = instance.favorCost;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
        }
        /// <summary>
        /// Reads a performance event: field 1 the shared header, field 2 one frame-rate sample,
        /// field 3 any number of load-time entries, each as a nested message.
        /// </summary>
        private static global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage Read(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_member = instance.ChangeEventMessage;
                            ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            __sgen_member = Read(__sgen_member, source);
                            ProtoBuf.ProtoReader.EndSubItem(__sgen_token, source);
                            {
                                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_val = __sgen_member;
                                if (((global::System.Object)(__sgen_val)) != null) instance.ChangeEventMessage = __sgen_val;
                            }
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // The frame-rate sample merges into the existing fpsSample object in
                            // the same way as the header in field 1.
                            global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage __sgen_member = instance.fpsSample;
                            ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            __sgen_member = Read(__sgen_member, source);
                            ProtoBuf.ProtoReader.EndSubItem(__sgen_token, source);
                            {
                                global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage __sgen_val = __sgen_member;
                                if (((global::System.Object)(__sgen_val)) != null) instance.fpsSample = __sgen_val;
                            }
                        }
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // loadTimes is an array, which cannot grow, so new elements are first
                            // gathered into a temporary list and then joined with the old array.
                            global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] __sgen_member = instance.loadTimes;
                            global::System.Collections.Generic.List<global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage> __sgen_add = new global::System.Collections.Generic.List<global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage>();
                            {
                                int __sgen_field = source.FieldNumber;
                                do
                                {
                                    {
                                        global::System.Collections.Generic.List<global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage> __sgen_to = __sgen_add;
                                        ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoReader.StartSubItem(source);
                                        {
                                            // Each element is read with a null target, so every
                                            // load-time entry is a fresh object and never merges
                                            // into an existing element.
                                            global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage __sgen_element = Read((global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage)null, source);
                                            ProtoBuf.ProtoReader.EndSubItem(__sgen_token, source);
                                            // The element is added after EndSubItem, so a
                                            // malformed sub-item throws before anything partial is
                                            // stored.
                                            __sgen_to.Add(__sgen_element);
                                        }
                                    }
                                } while (source.TryReadFieldHeader(__sgen_field));
                            }
                            {
                                // The old and new items are joined into a new array with the old
                                // items first. Example: three entries, then field 2, then two more
                                // entries yield an array of 3, then a new array of 5 on the second
                                // visit to case 3.
                                global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] __sgen_oldValues = __sgen_member;
                                int __sgen_oldLength = __sgen_oldValues == null ? 0 : __sgen_oldValues.Length;
                                int __sgen_field = __sgen_oldLength;
                                __sgen_member = new global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[__sgen_oldLength + __sgen_add.Count];
                                // The copy of the old items is skipped when there were none, which
                                // also avoids calling CopyTo on a null array.
                                if (__sgen_field != 0) __sgen_oldValues.CopyTo(__sgen_member, 0);
                                __sgen_add.CopyTo(__sgen_member, __sgen_field);
                            }
                            {
                                global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] __sgen_val = __sgen_member;
                                // The freshly built array is never null, so this always replaces
                                // loadTimes with the combined array.
                                if (((global::System.Object)(__sgen_val)) != null) instance.loadTimes = __sgen_val;
                            }
                        }
                        continue;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            if (instance == null)
            {
                instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a performance event in field order 1, 2, 3, each present member as a
        /// length-prefixed nested message.
        /// </summary>
        private static void Write(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (!((object)((object)instance).GetType() == (object)typeof(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage), ((object)instance).GetType());
            {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_value = instance.ChangeEventMessage;
                if (!((object)(__sgen_value) == null))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoWriter.StartSubItem(__sgen_value, dest);
                    Write(__sgen_value, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__sgen_token, dest);
                }
            }
            {
                // A null fpsSample omits field 2, so no nested message is produced for it.
                global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage __sgen_value = instance.fpsSample;
                if (!((object)(__sgen_value) == null))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoWriter.StartSubItem(__sgen_value, dest);
                    Write(__sgen_value, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__sgen_token, dest);
                }
            }
            {
                // A null array writes nothing for field 3, and so does an empty one; both read
                // back as whatever loadTimes held before.
                global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] __sgen_value = instance.loadTimes;
                if (!((object)(__sgen_value) == null)) foreach (global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage __sgen_element in __sgen_value)
                    {
                        // Null entries are skipped, so the array that is read back is shorter and
                        // has no gaps, e.g. [a, null, b] returns as [a, b].
                        if (((global::System.Object)(__sgen_element)) == null) continue;
                        // Every entry gets its own field-3 header and its own length prefix; the
                        // reader relies on the repeated field number to group them.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoWriter.StartSubItem(__sgen_element, dest);
                        Write(__sgen_element, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(__sgen_token, dest);
                    }
            }
        }
        /// <summary>
        /// Reads a ground-tile placement: field 1 the shared header, then tileId, x and z as varint
        /// fields 2, 3 and 4.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // The shared header is read through the same ChangeEventMessage
                            // overload used by every change event here, merging into any existing
                            // header.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_member = instance.ChangeEventMessage;
                            ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            __sgen_member = Read(__sgen_member, source);
                            ProtoBuf.ProtoReader.EndSubItem(__sgen_token, source);
                            {
                                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_val = __sgen_member;
                                if (((global::System.Object)(__sgen_val)) != null) instance.ChangeEventMessage = __sgen_val;
                            }
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // tileId, x and z are independent overwrites; any missing field keeps the
                        // value the instance already had, or its default on a new object.
                        instance.tileId = source.ReadInt32();
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.x = source.ReadInt32();
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.z = source.ReadInt32();
                        continue;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Unrecognised fields are stepped over, leaving the known members intact.
                        source.SkipField();
                        continue;
                }
            if (instance == null)
            {
                instance = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a ground-tile placement with the same numbering that the matching Read uses.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (!((object)((object)instance).GetType() == (object)typeof(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage), ((object)instance).GetType());
            {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_value = instance.ChangeEventMessage;
                if (!((object)(__sgen_value) == null))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoWriter.StartSubItem(__sgen_value, dest);
                    Write(__sgen_value, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__sgen_token, dest);
                }
            }
            {
                // tileId, x and z are always written, zero included, each costing one tag byte
                // plus one to ten varint bytes.
                global::System.Int32 __sgen_value = instance.tileId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                global::System.Int32 __sgen_value = instance.x;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                global::System.Int32 __sgen_value = instance.z;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
        }
        /// <summary>
        /// Reads a wall-tile placement: the same first four fields as the ground tile plus
        /// orientation as field 5.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // As with the other change events, field 1 is a nested header merged
                            // through the shared overload.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_member = instance.ChangeEventMessage;
                            ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            __sgen_member = Read(__sgen_member, source);
                            ProtoBuf.ProtoReader.EndSubItem(__sgen_token, source);
                            {
                                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_val = __sgen_member;
                                if (((global::System.Object)(__sgen_val)) != null) instance.ChangeEventMessage = __sgen_val;
                            }
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.tileId = source.ReadInt32();
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.x = source.ReadInt32();
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.z = source.ReadInt32();
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // Orientation is mapped from wire numbers 0, 1 and 2 by explicit
                            // cases, not by casting, so the wire form stays fixed even if the
                            // enum's underlying values were renumbered.
                            int __sgen_enumValue = source.ReadInt32();
                            switch (__sgen_enumValue)
                            {
                                case 0:
                                    instance.orientation = global::Belsavel.CellBoard.WallOrientation.NONE;
                                    break;
                                case 1:
                                    instance.orientation = global::Belsavel.CellBoard.WallOrientation.X;
                                    break;
                                case 2:
                                    instance.orientation = global::Belsavel.CellBoard.WallOrientation.Z;
                                    break;
                                default:
                                    // Any other number, e.g. 3, throws instead of storing an
                                    // undefined enum value; orientation is left unchanged before
                                    // the throw.
                                    source.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), __sgen_enumValue);
                                    break;
                            }
                        }
                        continue;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            if (instance == null)
            {
                instance = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a wall-tile placement; orientation goes last as field 5, encoded through the same
        /// explicit mapping Read uses.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (!((object)((object)instance).GetType() == (object)typeof(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage), ((object)instance).GetType());
            {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessage __sgen_value = instance.ChangeEventMessage;
                if (!((object)(__sgen_value) == null))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken __sgen_token = ProtoBuf.ProtoWriter.StartSubItem(__sgen_value, dest);
                    Write(__sgen_value, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(__sgen_token, dest);
                }
            }
            {
                global::System.Int32 __sgen_value = instance.tileId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                global::System.Int32 __sgen_value = instance.x;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                global::System.Int32 __sgen_value = instance.z;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(__sgen_value, dest);
            }
            {
                // The enum is written through a switch instead of its underlying value, so
                // NONE, X and Z always become 0, 1 and 2.
                global::Belsavel.CellBoard.WallOrientation __sgen_value = instance.orientation;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                // The field-5 header is already written before this switch, so when the default
                // case throws, the output already holds a header with no value.
                switch (__sgen_value)
                {
                    case global::Belsavel.CellBoard.WallOrientation.NONE:
                        ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                        break;
                    case global::Belsavel.CellBoard.WallOrientation.X:
                        ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                        break;
                    case global::Belsavel.CellBoard.WallOrientation.Z:
                        ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                        break;
                    default:
                        // An orientation outside the three named members, e.g. a value cast from
                        // 7, throws rather than writing a number the reader would reject.
                        ProtoBuf.ProtoWriter.ThrowEnumException(dest, __sgen_value);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads a cross-promotion offer: field 1 priority and 7 points as varints, fields 2 to 6
        /// and 8 to 10 as strings.
        /// </summary>
        private static global::Belsavel.Energy.OutOfEnergyPromotionMessage Read(global::Belsavel.Energy.OutOfEnergyPromotionMessage instance, ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // A repeated priority overwrites the earlier one, so the last value in the
                        // stream wins.
                        instance.priority = source.ReadInt32();
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            // Each string field is only assigned when non-null, so an offer read
                            // into an existing instance keeps strings the stream does not mention.
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.imagePath = __sgen_member;
                        }
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.iconImage = __sgen_member;
                        }
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.titleImage = __sgen_member;
                        }
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.gameName = __sgen_member;
                        }
                        continue;
                    case 6:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.shortName = __sgen_member;
                        }
                        continue;
                    case 7:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // points sits between the string fields by number; order on the wire does
                        // not matter to this loop, since each header is matched by its number.
                        instance.points = source.ReadInt32();
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            // The install link is taken as an opaque string; no format check
                            // happens here.
                            if (((global::System.Object)(__sgen_member)) != null) instance.installUrl = __sgen_member;
                        }
                        continue;
                    case 9:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.appId = __sgen_member;
                        }
                        continue;
                    case 10:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            global::System.String __sgen_member = source.ReadString();
                            if (((global::System.Object)(__sgen_member)) != null) instance.appHandler = __sgen_member;
                        }
                        continue;
                    // Unknown fields are skipped here as well, so new offer fields do not break
                    // this reader.
                    default:
                        if (instance == null)
                        {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            // An offer with no fields still yields a new object with default members, never null.
            if (instance == null)
            {
                instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
    }
}
