/*
 * Converts order board events, ticket update requests, order tickets with their item requirement
 * and reward lists, a discard flag and an energy promotion offer to and from protobuf wire format,
 * using static Write and Read overloads on a shared type model. Each Write method checks that the
 * runtime type is exact, then emits field headers and values in ascending field number. A nested
 * message is wrapped between a start and an end sub-item token, and the call inside is routed to
 * the overload that matches the nested type. Each Read method loops over field headers until its
 * sub-item ends, creating the target only when needed, skipping unknown numbers and appending
 * repeated fields to arrays already present.
 */
using Belsavel.Core;

namespace Belsavel.Core.Protobuf {
    #pragma warning disable CS1591, CS0612, CS3021
    
    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {

		/// <summary>
		/// Fills a partial-order completion event from the reader and returns it. The caller may
		/// pass null, in which case a new event is created when the first field arrives. Fields 1
		/// to 6 map to the base change event, slot id, next ticket id, favor amount, loot drop map
		/// and hash. Fields can arrive in any order and may repeat, and a later scalar value
		/// overwrites an earlier one.
		/// </summary>
		private static global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage Read(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
        {
            // Holds the field number from the latest header; the wire type is kept inside the
            // reader for the typed read calls below.
            int num;
            // ReadFieldHeader returns zero or less once the bytes of the current sub-item or the
            // stream run out, so this loop consumes exactly one message body.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        // The object is built only when a field is actually seen, and NoteObject
                        // registers it with the reader so that reference tracking sees it before
                        // its children are read.
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The current base event is handed to the nested Read so that a repeated
                        // field 1 merges into the same object instead of replacing it.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage variable = instance.ChangeEventMessage;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read stops at the end of the embedded message;
                        // EndSubItem must follow it with the same token.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        variable = Read(variable, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        {
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value = variable;
                            // A null result keeps whatever base event the instance already held.
                            if (value != null) instance.ChangeEventMessage = value;
                        }
                        break;
                    }
                    case 2: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Read as a varint int32; a repeated field 2 simply leaves the last value
                        // in place.
                        instance.slotId = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            string value = source.ReadString();
                            // A value is stored only when the reader returns one, so an absent
                            // field keeps the instance's existing next ticket id.
                            if (value != null) instance.nextTicketId = value;
                        }
                        break;
                    }
                    case 4: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Favor amount is also a plain varint int32 with last-value-wins behavior.
                        instance.favorAmount = source.ReadInt32();
                        break;
                    }
                    case 5: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The loot drop map is merged the same way as the base event, by passing
                        // the existing map to the nested Read between sub-item tokens.
                        IntToIntDictionaryMessage variable = instance.lootDropIds;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        variable = Read(variable, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        {
                            IntToIntDictionaryMessage value = variable;
                            if (value != null) instance.lootDropIds = value;
                        }
                        break;
                    }
                    case 6: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            string value = source.ReadString();
                            if (value != null) instance.hash = value;
                        }
                        break;
                    }
                    // Unknown field numbers are consumed through SkipField so that messages
                    // carrying newer fields can still be read; the instance is still created
                    // first, so any non-empty body yields an object.
                    default: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
			// An empty body with no fields still produces a fresh, default-valued event instead of
			// null, matching a protobuf message whose fields are all absent.
			if (instance == null) {
				instance = new global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
				global::ProtoBuf.ProtoReader.NoteObject(instance, source);
			}
            return instance;
        }

		private static void Write(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
			if ((obj.GetType() != typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage), obj.GetType());
			}
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
			if ((local1 != null)) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
				Write(local1, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
			}
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.slotId, dest);
			string local3 = obj.nextTicketId;
			if ((local3 != null)) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(local3, dest);
			}
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.favorAmount, dest);
			global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage local4 = obj.lootDropIds;
			if ((local4 != null)) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(local4, dest);
				Write(local4, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
			}
			string local6 = obj.hash;
			if ((local6 != null)) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(local6, dest);
			}
		}


		/// <summary>
		/// Writes a discard-ticket event as field 1 for the base change event, field 2 for the slot
		/// id and field 3 for the next ticket id, matching the numbering used by the Read overload
		/// for the same type.
		/// </summary>
		private static void Write(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
			// Only the exact type is accepted; a subclass instance is rejected because this writer
			// would silently drop any fields the subclass adds.
			if (instance.GetType() != typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage), instance.GetType());
			}
            {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessage value = instance.ChangeEventMessage;
                if (value != null) {
                    // The header for field 1 with the length-delimited wire type encodes as (1 <<
                    // 3) | 2 = 10, followed by the length of the embedded base event.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem reserves the length prefix; EndSubItem fills it in once the
                    // nested Write has finished, so the two calls must always be paired around it.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
                    Write(value, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // The slot id is always written, even when zero, as header (2 << 3) | 0 = 16
                // followed by the varint; a negative slot id takes ten bytes under the standard
                // int32 varint rule.
                int value = instance.slotId;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            {
                // A null next ticket id writes nothing, so on reading the target keeps its
                // previous value instead of being set to null.
                string value = instance.nextTicketId;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
        }


        /// <summary>
        /// Reads a discard-ticket event into a caller-supplied instance. Unlike the partial-order
        /// event, this type is never constructed here, so the caller must pass a non-null object
        /// whenever the body could hold fields, or an empty body will be read.
        /// </summary>
        private static global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage Read(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						// No object is created for this type; the library's cannot-create error is
						// raised instead, and the default assignment afterwards leaves the
						// reference null.
						global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
						instance = default(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage);
					}
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage variable = instance.ChangeEventMessage;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// The base event is merged into the instance's existing value, and a null
					// result leaves that value unchanged.
					variable = Read(variable, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					{
						global::Belsavel.Core.ChangeEvents.ChangeEventMessage value = variable;
						if (value != null) instance.ChangeEventMessage = value;
					}
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
						instance = default(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage);
					}
					// The slot id is overwritten with the last varint read for field 2.
					instance.slotId = source.ReadInt32();
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
						instance = default(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage);
					}
					{
						string value = source.ReadString();
						// The next ticket id is replaced only when a string value is returned.
						if (value != null) instance.nextTicketId = value;
					}
					break;
				}
				default:
				{
					if (instance == null)
					{
						global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
						instance = default(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage);
					}
					// Fields other than 1 to 3 are skipped, as long as the instance exists.
					source.SkipField();
					break;
				}
				}
			}
			// Even a body with no fields requires an instance, so passing null here always ends in
			// the cannot-create error.
			if (instance == null)
			{
				global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
				instance = default(global::Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage);
			}
			return instance;
		}

        /// <summary>
        /// Writes a ticket update request that holds a single embedded request message at field 1;
        /// nothing is emitted when that request is null, so the result can be a zero-length body.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
			if (instance.GetType() != typeof(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage))
			{
				// Derived types are rejected so that no subtype data is lost without notice.
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage), instance.GetType());
			}
            {
                global::Belsavel.Core.API.RequestMessage value = instance.RequestMessage;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // The request is framed as a length-prefixed sub-item, and its own overload
                    // writes its fields inside that frame.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
                    Write(value, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }


        /// <summary>
        /// Reads a ticket update request into a caller-supplied object; this type, too, is never
        /// constructed here.
        /// </summary>
        private static global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage Read(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage instance, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage));
						instance = default(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage);
					}
					// The existing request object is passed down so that its values are merged
					// instead of rebuilt, and it is replaced only if the nested Read returns a
					// non-null result.
					global::Belsavel.Core.API.RequestMessage variable = instance.RequestMessage;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					variable = Read(variable, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					{
						global::Belsavel.Core.API.RequestMessage value = variable;
						if (value != null) instance.RequestMessage = value;
					}
					break;
				}
				default:
				{
					if (instance == null)
					{
						global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage));
						instance = default(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage);
					}
					// Any field number other than 1 is skipped.
					source.SkipField();
					break;
				}
				}
			}
			if (instance == null)
			{
				global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage));
				instance = default(global::Belsavel.Core.API.OrderBoardUpdateTicketsMessage);
			}
			return instance;
		}

        /// <summary>
        /// Writes the discard component as one boolean at field 1.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.OrderDiscardComponentMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
			if (instance.GetType() != typeof(global::Belsavel.OrderBoard.OrderDiscardComponentMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.OrderDiscardComponentMessage), instance.GetType());
			}
            {
                // The flag is always written, so false still costs two bytes: header 8, that is (1
                // << 3) | 0, then a varint 0.
                bool value = instance.previousOrderWasDiscarded;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(value, dest);
            }
        }


        /// <summary>
        /// Reads the discard component, creating it on demand; with no fields present it returns a
        /// new object whose flag is left at its default.
        /// </summary>
        private static global::Belsavel.OrderBoard.OrderDiscardComponentMessage Read(global::Belsavel.OrderBoard.OrderDiscardComponentMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderDiscardComponentMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // A repeated field 1 leaves the last boolean read.
                        instance.previousOrderWasDiscarded = source.ReadBoolean();
                        break;
                    }
                    default: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderDiscardComponentMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
			if (instance == null) {
				instance = new global::Belsavel.OrderBoard.OrderDiscardComponentMessage();
				global::ProtoBuf.ProtoReader.NoteObject(instance, source);
			}
            return instance;
        }


        /// <summary>
        /// Writes the reward list as a repeated field 1, one length-prefixed item per element
        /// instead of a packed block.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
			if (instance.GetType() != typeof(global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage), instance.GetType());
			}
            {
                global::Belsavel.Items.ItemQuantityMessage[] value = instance.itemRewards;
                // A null array writes nothing, and so does an empty array; the reader cannot tell
                // these two cases apart.
                if (value != null) {
                    for (int i = 0; i < value.Length; i++) {
                        // Null elements are dropped, so an array of [a, null, b] arrives as two
                        // items and the length and indexes change on the round trip.
                        if (value[i] != null) {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value[i], dest);
                            Write(value[i], dest);
                            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reads the reward list, creating the component on demand, and appends every item for
        /// field 1 to any rewards the instance already holds.
        /// </summary>
        private static global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage Read(global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The current array is captured first so that newly read items are
                        // appended to it and do not replace it.
                        global::Belsavel.Items.ItemQuantityMessage[] oldArray = instance.itemRewards;
						global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> newArray = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
						// The current field number is kept so that the loop below reads only
						// further headers with this same number.
						int field = source.FieldNumber;
						// A do-while runs at least once because the header for the first item has
						// already been consumed by the outer loop.
						do
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Each element is read into a fresh object, since null is passed as
							// the target, and each one is framed by its own sub-item tokens.
							global::Belsavel.Items.ItemQuantityMessage item = Read((global::Belsavel.Items.ItemQuantityMessage)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							newArray.Add(item);
						} while (source.TryReadFieldHeader(field)); {
							global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> value = newArray;
							// Because the do-while always adds at least one item, this branch is
							// always taken in practice.
							if (value.Count != 0)
							{
								int oldCount = oldArray == null ? 0 : oldArray.Length;
								// The field variable is no longer needed as a field number and is
								// reused here as the copy offset, which is the old array length.
								field = oldCount;
								// Example: two existing rewards and three newly read ones resize
								// the array to five, and the new items are copied into indexes 2
								// to 4, after the old ones.
								global::System.Array.Resize(ref oldArray, oldCount + value.Count);
								value.CopyTo(oldArray, field);
								value = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>(oldArray);
							}
							// The merged list is turned back into a new array and stored, so the
							// instance never shares the list's internal buffer.
							if (value != null) instance.itemRewards = value.ToArray();
						}
                        break;
                    }
                    default: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
			if (instance == null) {
				instance = new global::Belsavel.OrderBoard.OrderItemRewardsComponentMessage();
				global::ProtoBuf.ProtoReader.NoteObject(instance, source);
			}
            return instance;
        }


        /// <summary>
        /// Writes an order ticket in field order: hash, name localization key, item requirements,
        /// item rewards, cooldown, maturity and assigned time, numbered 1 to 7.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.OrderMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
			if (instance.GetType() != typeof(global::Belsavel.OrderBoard.OrderMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.OrderMessage), instance.GetType());
			}
            {
                // Strings are emitted only when non-null; an empty string is still written, as a
                // header with length zero.
                string value = instance.hash;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                string value = instance.nameLocalizationKey;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                // Requirements are written as repeated field 3, one length-prefixed item per
                // element; null elements are skipped, as in the reward component.
                global::Belsavel.Items.ItemQuantityMessage[] value = instance._itemRequirements;
                if (value != null) {
                    for (int i = 0; i < value.Length; i++) {
                        if (value[i] != null) {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value[i], dest);
                            Write(value[i], dest);
                            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
            {
                // Rewards use repeated field 4, so the reader keeps the two lists apart even
                // though both hold the same item type.
                global::Belsavel.Items.ItemQuantityMessage[] value = instance._itemRewards;
                if (value != null) {
                    for (int i = 0; i < value.Length; i++) {
                        if (value[i] != null) {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value[i], dest);
                            Write(value[i], dest);
                            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
            {
                // Both durations are always written as varint int32 values, including zero; only
                // the names show that the unit is seconds.
                int value = instance.cooldownDurationSeconds;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            {
                int value = instance.maturityDurationSeconds;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            {
                // The assigned time is written as a 64-bit varint, so it keeps its full range; a
                // zero value still takes header 56, that is (7 << 3) | 0, plus one byte.
                long value = instance.assignedTime;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
            }
        }


        /// <summary>
        /// Reads an order ticket, creating it on demand and merging repeated fields into any arrays
        /// the instance already holds.
        /// </summary>
        private static global::Belsavel.OrderBoard.OrderMessage Read(global::Belsavel.OrderBoard.OrderMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            string value = source.ReadString();
                            if (value != null) instance.hash = value;
                        }
                        break;
                    }
                    case 2: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            string value = source.ReadString();
                            if (value != null) instance.nameLocalizationKey = value;
                        }
                        break;
                    }
                    case 3: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Requirement items are collected the same way as reward lists:
                        // consecutive field 3 entries go into a list, which is then appended after
                        // the existing requirements.
                        global::Belsavel.Items.ItemQuantityMessage[] oldArray = instance._itemRequirements;
						global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> newArray = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
						int field = source.FieldNumber;
						do
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::Belsavel.Items.ItemQuantityMessage item = Read((global::Belsavel.Items.ItemQuantityMessage)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							newArray.Add(item);
						} while (source.TryReadFieldHeader(field)); {
							global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> value = newArray;
							if (value.Count != 0)
							{
								int oldCount = oldArray == null ? 0 : oldArray.Length;
								// The old length becomes the copy offset, so with one existing
								// requirement and two new ones the result has three entries with
								// the new items at indexes 1 and 2.
								field = oldCount;
								global::System.Array.Resize(ref oldArray, oldCount + value.Count);
								value.CopyTo(oldArray, field);
								value = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>(oldArray);
							}
							if (value != null) instance._itemRequirements = value.ToArray();
						}
                        break;
                    }
                    case 4: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Field 4 fills the rewards array by the same append rule, so requirements
                        // and rewards interleaved on the wire still end up in their own arrays.
                        global::Belsavel.Items.ItemQuantityMessage[] oldArray = instance._itemRewards;
						global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> newArray = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
						int field = source.FieldNumber;
						do
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::Belsavel.Items.ItemQuantityMessage item = Read((global::Belsavel.Items.ItemQuantityMessage)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							newArray.Add(item);
						} while (source.TryReadFieldHeader(field)); {
							global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> value = newArray;
							if (value.Count != 0)
							{
								int oldCount = oldArray == null ? 0 : oldArray.Length;
								// The offset is again the previous reward count, which is zero
								// when the array was null.
								field = oldCount;
								global::System.Array.Resize(ref oldArray, oldCount + value.Count);
								value.CopyTo(oldArray, field);
								value = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>(oldArray);
							}
							if (value != null) instance._itemRewards = value.ToArray();
						}
                        break;
                    }
                    case 5: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The durations are plain int32 reads where the last value wins.
                        instance.cooldownDurationSeconds = source.ReadInt32();
                        break;
                    }
                    case 6: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.maturityDurationSeconds = source.ReadInt32();
                        break;
                    }
                    case 7: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The assigned time is read as int64, matching the 64-bit varint written
                        // for field 7.
                        instance.assignedTime = source.ReadInt64();
                        break;
                    }
                    default: {
                        if (instance == null) {
                            instance = new global::Belsavel.OrderBoard.OrderMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Unknown fields are skipped, so an order written with extra fields still
                        // reads its known values.
                        source.SkipField();
                        break;
                    }
                }
            }
			// A ticket with no fields still yields a new default instance.
			if (instance == null) {
				instance = new global::Belsavel.OrderBoard.OrderMessage();
				global::ProtoBuf.ProtoReader.NoteObject(instance, source);
			}
            return instance;
        }


        /// <summary>
        /// Writes an energy promotion offer with ten fields: priority, image path, icon image,
        /// title image, game name, short name, points, install URL, app id and app handler.
        /// </summary>
        private static void Write(global::Belsavel.Energy.OutOfEnergyPromotionMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
			if (instance.GetType() != typeof(global::Belsavel.Energy.OutOfEnergyPromotionMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Energy.OutOfEnergyPromotionMessage), instance.GetType());
			}
            {
                // Priority is always written as varint field 1, even when it is zero.
                int value = instance.priority;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            {
                // Each string field that follows is written only when non-null, so missing text
                // simply does not appear on the wire.
                string value = instance.imagePath;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                string value = instance.iconImage;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                string value = instance.titleImage;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                string value = instance.gameName;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                string value = instance.shortName;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                // Points sits between the string fields at number 7 and, like priority, is always
                // written.
                int value = instance.points;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
            {
                // The install URL, app id and app handler take fields 8 to 10; field order on the
                // wire follows the numbers, not the order in which the members are declared.
                string value = instance.installUrl;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                string value = instance.appId;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
            {
                // The header for field 10 with the length-delimited type is (10 << 3) | 2 = 82,
                // which still fits in a single varint byte because it is below 128.
                string value = instance.appHandler;
                if (value != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
        }

	}
    
    #pragma warning restore CS1591, CS0612, CS3021
}
