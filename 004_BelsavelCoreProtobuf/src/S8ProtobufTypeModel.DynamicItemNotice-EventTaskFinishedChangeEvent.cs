/*
 * Reads and writes a set of game message types in the protocol-buffers wire format for a custom
 * protobuf-net TypeModel, with one static Read and one static Write overload per message type.
 * Each Read loops over field headers until the current message or sub-item ends and switches on
 * the field number. It creates the target instance on first need, merges into an instance passed
 * in, and skips unknown fields. Each Write first rejects any runtime subtype and then emits fields
 * in ascending field-number order. Nested ChangeEventMessage and DisplayNoticeMessage values
 * travel as length-delimited sub-items, handled by the matching overloads and bracketed by paired
 * StartSubItem/EndSubItem calls. Repeated fields are appended to any array already on the
 * instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.API;
using System.Runtime.CompilerServices;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Decodes a DynamicItemNoticeMessage from the reader's current position. When value is
        /// non-null the decoded fields are merged into it; otherwise a new instance is created. The
        /// caller always gets a non-null result, even for an empty message.
        /// </summary>
        private static Belsavel.DisplayNotice.DynamicItemNoticeMessage Read(Belsavel.DisplayNotice.DynamicItemNoticeMessage value, ProtoReader proto) {
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing
            // sub-item, so the loop stops exactly at this message's boundary when it is nested.
            while (proto.ReadFieldHeader() > 0)
            switch (proto.FieldNumber)
            {
                case 1:
                    {
                        // Every case creates the instance lazily and registers it with the reader
                        // through NoteObject before any field is stored. This keeps the creation
                        // order the same whichever field arrives first.
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // The existing nested notice is passed in so that a repeated field 1
                        // merges into the earlier value instead of replacing it.
                        Belsavel.DisplayNotice.DisplayNoticeMessage tmp = value.displayNotice;
                        // StartSubItem consumes the length prefix and limits the nested Read to
                        // that many bytes. EndSubItem must be called with the same token
                        // afterwards, or the reader's position and limits stay wrong for the
                        // remaining fields.
                        SubItemToken subToken = ProtoReader.StartSubItem(proto);
                          Belsavel.DisplayNotice.DisplayNoticeMessage newItem = Read(tmp, proto);
                        ProtoReader.EndSubItem(subToken, proto);
                        var currentSubTypeValue = newItem;
                          // A null result leaves any earlier displayNotice in place rather than
                          // clearing it.
                          if (currentSubTypeValue != null){
                              value.displayNotice = currentSubTypeValue;
                          }
                        break;
                    }
                case 2:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // The null guard means a string field only ever overwrites the previous
                        // value; it never resets it to null.
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.dynamicType = x;
                        }
                        break;
                    }
                case 3:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // Scalar int fields take the last occurrence when a field number repeats
                        // in the stream. For example, itemId sent as 3 and then as 9 ends up as 9.
                        value.itemId = proto.ReadInt32();
                        break;
                    }
                case 4:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.backgroundImageUrl = x;
                        }
                        break;
                    }
                case 5:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.headerText = x;
                        }
                        break;
                    }
                case 6:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.subTitle = x;
                        }
                        break;
                    }
                case 7:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.bodyText = x;
                        }
                        break;
                    }
                case 8:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.mainAction = x;
                        }
                        break;
                    }
                case 9:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.mainActionText = x;
                        }
                        break;
                    }
                case 10:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.secondAction = x;
                        }
                        break;
                    }
                case 11:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // The int fields timer, expireTime, startTime, endTime and salePrice are
                        // stored exactly as read, with no range or ordering check between them.
                        value.timer = proto.ReadInt32();
                        break;
                    }
                case 12:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.expireTime = proto.ReadInt32();
                        break;
                    }
                case 13:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.startTime = proto.ReadInt32();
                        break;
                    }
                case 14:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.endTime = proto.ReadInt32();
                        break;
                    }
                case 15:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.salePrice = proto.ReadInt32();
                        break;
                    }
                case 16:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.sideImageUrl = x;
                        }
                        break;
                    }
                // Unknown field numbers are skipped rather than rejected, so a newer sender can
                // add fields without breaking this reader. The instance is still created, so a
                // message made only of unknown fields still returns an object.
                default:
                    {
                        if (value == null) {
                            value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        proto.SkipField();
                        break;
                    }
            }
            // Reached when the message had no fields at all, for example a zero-length sub-item.
            // It guarantees the non-null return.
            if (value == null) {
                value = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                ProtoReader.NoteObject(value, proto);
            }
            return value;
        }
        /// <summary>
        /// Encodes an EndGameBundleInfoMessage. The exact-type check makes any derived class throw
        /// instead of being written silently as the base type.
        /// </summary>
        private static void Write(Belsavel.EndGameBundles.EndGameBundleInfoMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Belsavel.EndGameBundles.EndGameBundleInfoMessage)) { S8ProtobufTypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.EndGameBundles.EndGameBundleInfoMessage), value.GetType()); }
            // id is always written, even when zero. A value of 0 costs two bytes: header 0x08 ((1
            // << 3) | varint) followed by 0x00. A negative id is sign-extended to a ten-byte
            // varint.
            var currentSubTypeValue = value.id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue, writer);
            var currentSubTypeValue_2 = value.bundleName;
            // A null bundleName is omitted entirely, so the reader leaves bundleName at whatever
            // the instance already held.
            if (currentSubTypeValue_2 != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(currentSubTypeValue_2, writer);
            }
            var currentSubTypeValue_3 = value.itemIds;
            if (currentSubTypeValue_3 != null)
            {
                // itemIds is written unpacked, with one header per element. For [5, 7] the output
                // is 0x18 0x05 0x18 0x07, where 0x18 is (3 << 3) | varint. An empty array writes
                // nothing, which the reader cannot tell apart from null.
                for (int i = 0; i < currentSubTypeValue_3.Length; i++)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(currentSubTypeValue_3[i], writer);
                }
            }
        }

        /// <summary>
        /// Decodes an EndGameBundleInfoMessage, merging into value when it is given. It accepts
        /// itemIds in both the unpacked and the packed encoding.
        /// </summary>
        private static Belsavel.EndGameBundles.EndGameBundleInfoMessage Read(Belsavel.EndGameBundles.EndGameBundleInfoMessage value, ProtoReader proto) {
            while (proto.ReadFieldHeader() > 0)
            switch (proto.FieldNumber)
            {
                case 1:
                    {
                        if (value == null) {
                            value = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.id = proto.ReadInt32();
                        break;
                    }
                case 2:
                    {
                        if (value == null) {
                            value = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.bundleName = x;
                        }
                        break;
                    }
                case 3:
                    {
                        if (value == null) {
                            value = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // Repeated ints are appended to the existing array, not put in its place,
                        // so reading into a pre-filled instance extends itemIds.
                        var old = value.itemIds; 
						int[] result; 
						var list = new List<int>(); 
						// Wire type String marks the packed form, which is one length-delimited
						// block of varints. Any other wire type means the entries are unpacked,
						// each carrying its own header.
						if (proto.WireType != WireType.String) 
						{ 
							// TryReadFieldHeader consumes the next header only if it carries the
							// same field number. A run of adjacent entries is therefore collected
							// in one pass. If other fields interleave, each later run comes
							// through this case again and is appended.
							int field = proto.FieldNumber; 
							do 
							{ 
								list.Add(proto.ReadInt32()); 
							} while (proto.TryReadFieldHeader(field)); 
						} 
						else 
						{ 
							// In the packed form the block is treated as a sub-item, and
							// HasSubValue reports whether varints remain before the block's length
							// is used up.
							SubItemToken token = ProtoReader.StartSubItem(proto); 
							while (ProtoReader.HasSubValue(WireType.Variant, proto)) 
							{ 
								list.Add(proto.ReadInt32()); 
							} 
							ProtoReader.EndSubItem(token, proto); 
						} 
						// The merge copies old entries first and new ones after them. For example,
						// old [1, 2] and list [3] give tmp = [1, 2, 3], and a null old gives an
						// array of just the new values.
						int oldLength = old == null ? 0 : old.Length; 
						var tmp = new int[oldLength + list.Count]; 
						if (oldLength != 0) 
							old.CopyTo(tmp, 0); 
						list.CopyTo(tmp, oldLength); 
						result = tmp;
                        // result is always a freshly built array at this point, so the guard never
                        // skips the assignment.
                        if (result!= null) {
                            value.itemIds = result;
                        }
                        break;
                    }
                // Skips unrecognised fields using their wire type.
                default:
                    {
                        if (value == null) {
                            value = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        proto.SkipField();
                        break;
                    }
            }
            // Ensures a non-null return when no field header was read.
            if (value == null) {
                value = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                ProtoReader.NoteObject(value, proto);
            }
            return value;
        }
        /// <summary>
        /// Encodes an EnqueueGlobalCraftChangeEventMessage with its shared ChangeEventMessage part
        /// as field 1.
        /// </summary>
        private static void Write(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage)) { S8ProtobufTypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage), value.GetType()); }
            // The nested ChangeEventMessage is written through its own Write overload.
            // StartSubItem and EndSubItem bracket that call so the length prefix is filled in once
            // the nested bytes are known. A null value omits field 1.
            var currentSubTypeValue = value.ChangeEventMessage;
            if (currentSubTypeValue != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(currentSubTypeValue, writer);
                Write(currentSubTypeValue, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // craftQueueId, craftId and slotIndex are written unconditionally, zeros included, as
            // plain int32 varints.
            var currentSubTypeValue_2 = value.craftQueueId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_2, writer);
            var currentSubTypeValue_3 = value.craftId;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_3, writer);
            var currentSubTypeValue_4 = value.slotIndex;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_4, writer);
        }

        /// <summary>
        /// Decodes an EnqueueGlobalCraftChangeEventMessage, merging into value when it is given.
        /// </summary>
        private static Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage value, ProtoReader proto) {
            while (proto.ReadFieldHeader() > 0)
            switch (proto.FieldNumber)
            {
                case 1:
                    {
                        if (value == null) {
                            value = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // Passing the current ChangeEventMessage lets a repeated field 1 merge
                        // into it. The null check below keeps the old one if the nested read
                        // yields null.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage tmp = value.ChangeEventMessage;
                        SubItemToken subToken = ProtoReader.StartSubItem(proto);
                          Belsavel.Core.ChangeEvents.ChangeEventMessage newItem = Read(tmp, proto);
                        ProtoReader.EndSubItem(subToken, proto);
                        var currentSubTypeValue = newItem;
                          if (currentSubTypeValue != null){
                              value.ChangeEventMessage = currentSubTypeValue;
                          }
                        break;
                    }
                case 2:
                    {
                        if (value == null) {
                            value = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // craftQueueId, craftId and slotIndex each keep the last value read for
                        // their field number.
                        value.craftQueueId = proto.ReadInt32();
                        break;
                    }
                case 3:
                    {
                        if (value == null) {
                            value = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.craftId = proto.ReadInt32();
                        break;
                    }
                case 4:
                    {
                        if (value == null) {
                            value = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.slotIndex = proto.ReadInt32();
                        break;
                    }
                // Unknown fields are skipped, and the instance is still created.
                default:
                    {
                        if (value == null) {
                            value = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        proto.SkipField();
                        break;
                    }
            }
            // Guarantees a non-null result for an empty message.
            if (value == null) {
                value = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                ProtoReader.NoteObject(value, proto);
            }
            return value;
        }
        /// <summary>
        /// Encodes an EntityMessage after the exact-type check.
        /// </summary>
        private static void Write(Belsavel.Items.EntityMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Belsavel.Items.EntityMessage)) { S8ProtobufTypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.EntityMessage), value.GetType()); }
            var currentSubTypeValue = value.entityId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue, writer);
            // A null archetypePrefabName is left out of the output.
            var currentSubTypeValue_2 = value.archetypePrefabName;
            if (currentSubTypeValue_2 != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(currentSubTypeValue_2, writer);
            }
            // Each non-null name becomes its own field-3 entry; strings are never packed.
            var currentSubTypeValue_3 = value.gameObjectNamesToCopy;
            if (currentSubTypeValue_3 != null)
            {
                for (int i = 0; i < currentSubTypeValue_3.Length; i++)
                {
                    var currentValue = currentSubTypeValue_3[i];
                    // Null elements are dropped silently, so element positions shift on a round
                    // trip. For example, ["a", null, "b"] reads back as ["a", "b"].
                    if (currentValue != null)
                    {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        ProtoWriter.WriteString(currentValue, writer);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes an EntityMessage, merging into value when it is given.
        /// </summary>
        private static Belsavel.Items.EntityMessage Read(Belsavel.Items.EntityMessage value, ProtoReader proto) {
            while (proto.ReadFieldHeader() > 0)
            switch (proto.FieldNumber)
            {
                case 1:
                    {
                        if (value == null) {
                            value = new Belsavel.Items.EntityMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.entityId = proto.ReadInt32();
                        break;
                    }
                case 2:
                    {
                        if (value == null) {
                            value = new Belsavel.Items.EntityMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.archetypePrefabName = x;
                        }
                        break;
                    }
                case 3:
                    {
                        if (value == null) {
                            value = new Belsavel.Items.EntityMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // Only the unpacked form is handled here: each run of adjacent field-3
                        // strings is collected and then appended after any names already on the
                        // instance.
                        var old = value.gameObjectNamesToCopy; 
						string[] result;  
						// The field number is captured before the loop because TryReadFieldHeader
						// advances the reader onto the next header.
						int field = proto.FieldNumber; 
						var list = new List<string>(); 
						do 
						{ 
							list.Add(proto.ReadString()); 
						} while (proto.TryReadFieldHeader(field)); 
						// The merge works as for itemIds: old names first, then the newly read
						// ones. For example, old ["x"] and list ["y", "z"] give ["x", "y", "z"].
						int oldLength = old == null ? 0 : old.Length; 
						var tmp = new string[oldLength + list.Count]; 
						if (oldLength != 0) 
							old.CopyTo(tmp, 0); 
						list.CopyTo(tmp, oldLength); 
						result = tmp; 
                        if (result!= null) {
                            value.gameObjectNamesToCopy = result;
                        }
                        break;
                    }
                // Unknown fields are skipped and the instance is still created.
                default:
                    {
                        if (value == null) {
                            value = new Belsavel.Items.EntityMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        proto.SkipField();
                        break;
                    }
            }
            // Returns an empty EntityMessage when no fields were present.
            if (value == null) {
                value = new Belsavel.Items.EntityMessage();
                ProtoReader.NoteObject(value, proto);
            }
            return value;
        }
        /// <summary>
        /// Encodes an ErrorMessage. errorType goes through an explicit mapping instead of a raw
        /// cast.
        /// </summary>
        private static void Write(Belsavel.Core.API.ErrorMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Belsavel.Core.API.ErrorMessage)) { S8ProtobufTypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.ErrorMessage), value.GetType()); }
            // A null message string is omitted.
            var currentSubTypeValue = value.message;
            if (currentSubTypeValue != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(currentSubTypeValue, writer);
            }
            // code is always written. A negative code takes the ten-byte sign-extended varint
            // form.
            var currentSubTypeValue_2 = value.code;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_2, writer);
            var currentSubTypeValue_3 = value.errorType;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // The wire numbers are fixed per member: UnknownResponse is 0, HTTPError is 1, CallResultError is
            // 2 and SyncError is 3. Any other enum value, such as one cast from an int, makes ThrowEnumException
            // raise an error. The field header has already been written by then, but no value has.
            // The Read side must use the same table.
            switch (currentSubTypeValue_3)
            {
                case Belsavel.Core.API.ErrorMessage.ErrorType.UnknownResponse: ProtoWriter.WriteInt32(0, writer); break;
                case Belsavel.Core.API.ErrorMessage.ErrorType.HTTPError: ProtoWriter.WriteInt32(1, writer); break;
                case Belsavel.Core.API.ErrorMessage.ErrorType.CallResultError: ProtoWriter.WriteInt32(2, writer); break;
                case Belsavel.Core.API.ErrorMessage.ErrorType.SyncError: ProtoWriter.WriteInt32(3, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, currentSubTypeValue_3); break;
            }
        }

        /// <summary>
        /// Decodes an ErrorMessage, merging into value when it is given.
        /// </summary>
        private static Belsavel.Core.API.ErrorMessage Read(Belsavel.Core.API.ErrorMessage value, ProtoReader proto) {
            while (proto.ReadFieldHeader() > 0)
            switch (proto.FieldNumber)
            {
                case 1:
                    {
                        if (value == null) {
                            value = new Belsavel.Core.API.ErrorMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        var x = proto.ReadString();
                        if (x!= null) {
                            value.message = x;
                        }
                        break;
                    }
                case 2:
                    {
                        if (value == null) {
                            value = new Belsavel.Core.API.ErrorMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.code = proto.ReadInt32();
                        break;
                    }
                case 3:
                    {
                        if (value == null) {
                            value = new Belsavel.Core.API.ErrorMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // result starts at the enum default only so the variable is definitely
                        // assigned. Every accepted case overwrites it, and an unknown number
                        // throws before the assignment.
                        var result = default(Belsavel.Core.API.ErrorMessage.ErrorType);
                        var rawValue = proto.ReadInt32();
                        // The numbers 0 to 3 map back to the same members the writer uses. A
                        // value such as 5 throws instead of producing an undefined enum value.
                        switch (rawValue)
                        {
                            case 0: result = Belsavel.Core.API.ErrorMessage.ErrorType.UnknownResponse; break;
                            case 1: result = Belsavel.Core.API.ErrorMessage.ErrorType.HTTPError; break;
                            case 2: result = Belsavel.Core.API.ErrorMessage.ErrorType.CallResultError; break;
                            case 3: result = Belsavel.Core.API.ErrorMessage.ErrorType.SyncError; break;
                            default: proto.ThrowEnumException(typeof(Belsavel.Core.API.ErrorMessage.ErrorType), rawValue); break;
                        }
                        value.errorType = result;
                        break;
                    }
                // Unknown fields are skipped and the instance is still created.
                default:
                    {
                        if (value == null) {
                            value = new Belsavel.Core.API.ErrorMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        proto.SkipField();
                        break;
                    }
            }
            // Guarantees a non-null ErrorMessage even for an empty payload.
            if (value == null) {
                value = new Belsavel.Core.API.ErrorMessage();
                ProtoReader.NoteObject(value, proto);
            }
            return value;
        }
        /// <summary>
        /// Encodes an EventStateFinishedChangeEventMessage, with the shared ChangeEventMessage as a
        /// length-delimited field 1.
        /// </summary>
        private static void Write(Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage)) { S8ProtobufTypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage), value.GetType()); }
            // The nested message is written through the ChangeEventMessage Write overload inside a
            // sub-item. A null value omits field 1.
            var currentSubTypeValue = value.ChangeEventMessage;
            if (currentSubTypeValue != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(currentSubTypeValue, writer);
                Write(currentSubTypeValue, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            var currentSubTypeValue_2 = value.eventId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_2, writer);
            // eventState is written as a raw int32 with no mapping or validation, so any integer
            // passes through unchanged. This differs from errorType.
            var currentSubTypeValue_3 = value.eventState;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_3, writer);
        }

        /// <summary>
        /// Decodes an EventStateFinishedChangeEventMessage, merging into value when it is given.
        /// </summary>
        private static Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage Read(Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage value, ProtoReader proto) {
            while (proto.ReadFieldHeader() > 0)
            switch (proto.FieldNumber)
            {
                case 1:
                    {
                        if (value == null) {
                            value = new Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // Passing the existing nested message lets repeats of field 1 merge. A
                        // null result from the nested read keeps the previous value.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage tmp = value.ChangeEventMessage;
                        SubItemToken subToken = ProtoReader.StartSubItem(proto);
                          Belsavel.Core.ChangeEvents.ChangeEventMessage newItem = Read(tmp, proto);
                        ProtoReader.EndSubItem(subToken, proto);
                        var currentSubTypeValue = newItem;
                          if (currentSubTypeValue != null){
                              value.ChangeEventMessage = currentSubTypeValue;
                          }
                        break;
                    }
                case 2:
                    {
                        if (value == null) {
                            value = new Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        // eventId and eventState keep the last occurrence of their field numbers.
                        value.eventId = proto.ReadInt32();
                        break;
                    }
                case 3:
                    {
                        if (value == null) {
                            value = new Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        value.eventState = proto.ReadInt32();
                        break;
                    }
                // Unknown fields are skipped and the instance is still created.
                default:
                    {
                        if (value == null) {
                            value = new Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage();
                            ProtoReader.NoteObject(value, proto);
                        }
                        proto.SkipField();
                        break;
                    }
            }
            // Guarantees a non-null result when the message had no fields.
            if (value == null) {
                value = new Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage();
                ProtoReader.NoteObject(value, proto);
            }
            return value;
        }
        /// <summary>
        /// Encodes an EventTaskFinishedChangeEventMessage in the same layout as the state variant,
        /// with taskIndex in field 3.
        /// </summary>
        private static void Write(Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage value, ProtoWriter writer)
        {
            if (value.GetType() != typeof(Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage)) { S8ProtobufTypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage), value.GetType()); }
            // The nested ChangeEventMessage is bracketed by a sub-item so its length prefix is
            // correct. A null value omits field 1.
            var currentSubTypeValue = value.ChangeEventMessage;
            if (currentSubTypeValue != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(currentSubTypeValue, writer);
                Write(currentSubTypeValue, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // eventId and taskIndex are written unconditionally as int32 varints, zeros included.
            var currentSubTypeValue_2 = value.eventId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_2, writer);
            var currentSubTypeValue_3 = value.taskIndex;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(currentSubTypeValue_3, writer);
        }
    }
}
