/*
 * Converts six game message types to and from the protocol-buffer wire format, with one static
 * Write and one static Read overload per type; overload resolution on the argument type picks the
 * right pair. Write emits fields in ascending field-number order. Numbers and booleans are always
 * written, while null strings, null nested messages and null array entries are left out. Read
 * loops over field headers until the current message or sub-item ends and creates its target
 * lazily. The slot and ticket overloads call the requirement and reward overloads for nested
 * fields, so each Write/Read pair must use identical field numbers.
 */
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel {
    
            /// <summary>
            /// Writes itemId, fulfilledCount and requiredCount as varint fields 1, 2 and 3, with no
            /// length prefix of its own; a caller nesting it must wrap the call in
            /// StartSubItem/EndSubItem, as the slot and ticket writers do.
            /// </summary>
            private static void Write (Belsavel.OrderBoard.SingleOrderItemRequirementMessage instance, ProtoBuf.ProtoWriter writer_) { 
                // Exact type comparison: a subclass instance throws here instead of being written
                // as the base type with its extra data silently dropped.
                if ((object) instance.GetType () != (object) typeof (Belsavel.OrderBoard.SingleOrderItemRequirementMessage)) { 
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.OrderBoard.SingleOrderItemRequirementMessage), instance.GetType ()); 
                } 
                {int num = instance.itemId;
                // Scalars are written even when zero, so a default value still costs a header and
                // one byte; a negative Int32 is sign-extended on the wire and takes ten bytes, so
                // for example -1 is much larger than 1.
                ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                {int num = instance.fulfilledCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                {int num = instance.requiredCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
            } 
            /// <summary>
            /// Fills the instance passed in, or a new one when it is null, and always returns a
            /// non-null object, because the final check creates an empty instance when the message
            /// carries no fields.
            /// </summary>
            private static Belsavel.OrderBoard.SingleOrderItemRequirementMessage Read (Belsavel.OrderBoard.SingleOrderItemRequirementMessage instance, ProtoBuf.ProtoReader reader_) { 
                int num_;
                // ReadFieldHeader returns zero at the end of the stream or of the enclosing
                // sub-item, which is what stops this loop from reading into a parent's fields.
                while ((num_ = reader_.ReadFieldHeader ()) > 0) { switch (num_) { default: 
                    if (instance == null) { 
                        // Unknown field numbers are skipped rather than rejected, so data written
                        // with extra fields still reads; the instance is created first so that
                        // even a message holding only unknown fields yields an object.
                        instance = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                    } reader_.SkipField (); 
                    break; 
                    case 1: 
                        if (instance == null) { 
                            // Lazy creation is repeated in every case because the first field to
                            // arrive may be any of them; NoteObject registers the new object with
                            // the reader as soon as it exists.
                            instance = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.itemId = reader_.ReadInt32 (); 
                        break; 
                    case 2: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.fulfilledCount = reader_.ReadInt32 (); 
                        break; 
                    case 3: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.requiredCount = reader_.ReadInt32 (); 
                        break; 
                } }
                // An empty payload (zero-length sub-item) reaches here with instance still null
                // and returns a default object whose counts are all zero.
                if (instance == null) { 
                    instance = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                } return instance; } 
            
            /// <summary>
            /// Writes coinCount, expCount and favorCount as varint fields 1 to 3; like the
            /// requirement writer, it relies on the caller for the length prefix.
            /// </summary>
            private static void Write (Belsavel.OrderBoard.SingleOrderRewardMessage instance, ProtoBuf.ProtoWriter writer_) { 
                if ((object) instance.GetType () != (object) typeof (Belsavel.OrderBoard.SingleOrderRewardMessage)) { 
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.OrderBoard.SingleOrderRewardMessage), instance.GetType ()); 
                } 
                {int num = instance.coinCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                {int num = instance.expCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                {int num = instance.favorCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
            } 
            /// <summary>
            /// Same lazy-create and skip-unknown loop as the requirement reader; when a parent
            /// passes its existing rewards object, the fields read here overwrite that object's
            /// values in place instead of replacing it.
            /// </summary>
            private static Belsavel.OrderBoard.SingleOrderRewardMessage Read (Belsavel.OrderBoard.SingleOrderRewardMessage instance, ProtoBuf.ProtoReader reader_) { 
                int num_;
                while ((num_ = reader_.ReadFieldHeader ()) > 0) { switch (num_) { default: 
                    if (instance == null) { 
                        instance = new Belsavel.OrderBoard.SingleOrderRewardMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                    } reader_.SkipField (); 
                    break; 
                    case 1: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderRewardMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.coinCount = reader_.ReadInt32 (); 
                        break; 
                    case 2: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderRewardMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.expCount = reader_.ReadInt32 (); 
                        break; 
                    case 3: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderRewardMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.favorCount = reader_.ReadInt32 (); 
                        break; 
                } }
                if (instance == null) { 
                    instance = new Belsavel.OrderBoard.SingleOrderRewardMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                } return instance; } 
            
            /// <summary>
            /// Writes a slot as field 1 id, repeated field 2 requirements, nested field 3 rewards,
            /// and fields 4 to 6 readyTime, name and startTime; the requirement and reward
            /// overloads supply the nested bodies.
            /// </summary>
            private static void Write (Belsavel.OrderBoard.SingleOrderSlotMessage instance, ProtoBuf.ProtoWriter writer_) { 
                if ((object) instance.GetType () != (object) typeof (Belsavel.OrderBoard.SingleOrderSlotMessage)) { 
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.OrderBoard.SingleOrderSlotMessage), instance.GetType ()); 
                } 
                {int num = instance.id;
                ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                { Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] propvalue = instance.ticketInfos;
                // A null ticketInfos array writes nothing, and so does an empty one; the reader
                // cannot tell the two apart and leaves the field untouched in both cases.
                if (propvalue != null) { 
                    // Null entries are skipped, so an array such as [a, null, b] is written as two
                    // elements and reads back with length 2, not 3.
                    foreach (Belsavel.OrderBoard.SingleOrderItemRequirementMessage baseinstancetype_ in propvalue) { if (baseinstancetype_ == null) { continue; } 
                        // Each element gets its own header with field number 2 and
                        // length-delimited wire type, which is how a repeated message field is
                        // laid out; the elements are not packed together.
                        ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer_);
                        // StartSubItem reserves the length prefix and returns a token, and the
                        // matching EndSubItem fills it in; every start must be closed with its own
                        // token in nesting order or the output is corrupt.
                        ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (baseinstancetype_, writer_);
                        Write (baseinstancetype_, writer_);
                        ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                    }
                } }
                { Belsavel.OrderBoard.SingleOrderRewardMessage propvalue = instance.rewards;
                // A null rewards object omits field 3 entirely; on read the slot keeps whatever
                // rewards it already had, null for a fresh slot.
                if (propvalue != null) { 
                    ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.String, writer_);
                    ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (propvalue, writer_);
                    Write (propvalue, writer_);
                    ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                } }
                {long num = instance.readyTime;
                // Times are Int64 varints; their unit and epoch are not fixed here, only that both
                // sides treat them as long values.
                ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt64 (num, writer_); }
                { string propvalue = instance.name;
                // A null name is left out, while an empty string is still written as a zero-length
                // field and reads back as an empty string.
                if (propvalue != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (5, ProtoBuf.WireType.String, writer_); ProtoBuf.ProtoWriter.WriteString (propvalue, writer_); 
                } }
                {long num = instance.startTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader (6, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt64 (num, writer_); }
            } 
            /// <summary>
            /// Reads a slot in any field order; passing an existing slot merges into it, with
            /// scalars overwritten, rewards merged and ticketInfos appended to rather than
            /// replaced.
            /// </summary>
            private static Belsavel.OrderBoard.SingleOrderSlotMessage Read (Belsavel.OrderBoard.SingleOrderSlotMessage instance, ProtoBuf.ProtoReader reader_) { 
                int num_;
                while ((num_ = reader_.ReadFieldHeader ()) > 0) { switch (num_) { default: 
                    if (instance == null) { 
                        instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                    } reader_.SkipField (); 
                    break; 
                    case 1: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.id = reader_.ReadInt32 (); 
                        break; 
                    case 2: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] ticketInfos_item_0 = instance.ticketInfos;
                            // The current field number is saved so the loop below keeps consuming
                            // headers only while they repeat this same number.
                            System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage> ticketInfos_list_0 = new System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage>(); int num = reader_.FieldNumber;
                            // do-while because the header for the first element has already been
                            // read by the outer loop.
                            do { ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                                // Each element is read fresh from null, so every entry is a new
                                // object even when the slot already had requirements.
                                Belsavel.OrderBoard.SingleOrderItemRequirementMessage ticketInfos_element_ = Read ((Belsavel.OrderBoard.SingleOrderItemRequirementMessage) null, reader_);
                                ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                                // TryReadFieldHeader only consumes the next header when it matches
                                // the saved number; any other header is left for the outer loop to
                                // read.
                                ticketInfos_list_0.Add (ticketInfos_element_); } while (reader_.TryReadFieldHeader (num));
                            // Append rule: with an existing array of 2 entries and a run of 3 on
                            // the wire, num2 is 2, the new array has 5 slots, the old entries fill
                            // 0 to 1 and the new ones 2 to 4.
                            Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] ticketInfos_newArray_ = ticketInfos_item_0; int num2 = 0; if (ticketInfos_item_0 != null) { num2 = ticketInfos_item_0.Length; } int num3 = num2;
                            ticketInfos_item_0 = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage [num2 + ticketInfos_list_0.Count];
                            // Skipped when there was no array or it was empty; an empty existing
                            // array gives num3 of zero, so nothing is copied and the new elements
                            // start at index 0.
                            if (num3 != 0) { ticketInfos_newArray_.CopyTo (ticketInfos_item_0, 0); }
                            // When field 2 entries are split by another field, this case runs once
                            // per run and each run is appended after the previous ones, keeping
                            // wire order.
                            ticketInfos_list_0.CopyTo (ticketInfos_item_0, num3);
                            {Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] __value = ticketInfos_item_0; if (__value != null) { instance.ticketInfos = __value; }}
                        }
                        break; 
                    case 3: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // The current rewards object is handed to the reward reader, so a
                            // second field-3 occurrence merges into the first instead of
                            // discarding it.
                            Belsavel.OrderBoard.SingleOrderRewardMessage rewards_property = instance.rewards;
                            // The sub-item token bounds the nested read to the length prefix, so
                            // the reward reader's loop ends at the nested message boundary and not
                            // at the end of the slot.
                            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                            Belsavel.OrderBoard.SingleOrderRewardMessage rewards_value = Read (rewards_property, reader_);
                            ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                            Belsavel.OrderBoard.SingleOrderRewardMessage rewards_nestedValue = rewards_value;
                            // Assigned only when non-null, which cannot happen with the reward
                            // reader shown, since it always returns an object.
                            if (rewards_nestedValue != null) { instance.rewards = rewards_nestedValue; }
                        }
                        break; 
                    case 4: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.readyTime = reader_.ReadInt64 (); 
                        break; 
                    case 5: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // A null result leaves the existing name in place, while any string
                            // read replaces it.
                            string name_value = reader_.ReadString ();
                            {string __value = name_value; if (__value != null) { instance.name = __value; } }
                        }
                        break; 
                    case 6: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.startTime = reader_.ReadInt64 (); 
                        break; 
                } }
                if (instance == null) { 
                    instance = new Belsavel.OrderBoard.SingleOrderSlotMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                } return instance; } 
            
            /// <summary>
            /// Writes a ticket as field 1 string id, repeated field 2 requirements, nested field 3
            /// rewards and field 4 name; this layout differs from the slot message, where id is an
            /// int and name is field 5.
            /// </summary>
            private static void Write (Belsavel.OrderBoard.SingleOrderTicketMessage instance, ProtoBuf.ProtoWriter writer_) { 
                if ((object) instance.GetType () != (object) typeof (Belsavel.OrderBoard.SingleOrderTicketMessage)) { 
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.OrderBoard.SingleOrderTicketMessage), instance.GetType ()); 
                } 
                { string propvalue = instance.id;
                // The ticket id is a string and is omitted when null, unlike the slot id, which is
                // always written as an int.
                if (propvalue != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_); ProtoBuf.ProtoWriter.WriteString (propvalue, writer_); 
                } }
                { Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] propvalue = instance.itemRequirements;
                if (propvalue != null) { 
                    // As with slots, null entries in itemRequirements are dropped, so the array
                    // read back can be shorter than the one written.
                    foreach (Belsavel.OrderBoard.SingleOrderItemRequirementMessage baseinstancetype_ in propvalue) { if (baseinstancetype_ == null) { continue; } 
                        ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer_);
                        ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (baseinstancetype_, writer_);
                        Write (baseinstancetype_, writer_);
                        ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                    }
                } }
                { Belsavel.OrderBoard.SingleOrderRewardMessage propvalue = instance.rewards;
                // Rewards reuse the same reward writer and field number 3 as slots, so the nested
                // bytes are laid out identically in both messages.
                if (propvalue != null) { 
                    ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.String, writer_);
                    ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (propvalue, writer_);
                    Write (propvalue, writer_);
                    ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                } }
                { string propvalue = instance.name;
                // Name is field 4 here; changing this number without changing the reader's case 4
                // would make names silently disappear as skipped unknown fields.
                if (propvalue != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.String, writer_); ProtoBuf.ProtoWriter.WriteString (propvalue, writer_); 
                } }
            } 
            /// <summary>
            /// Reads a ticket with the same merge rules as the slot reader: strings overwrite when
            /// present, rewards merge and itemRequirements append to any array already on the
            /// instance.
            /// </summary>
            private static Belsavel.OrderBoard.SingleOrderTicketMessage Read (Belsavel.OrderBoard.SingleOrderTicketMessage instance, ProtoBuf.ProtoReader reader_) { 
                int num_;
                while ((num_ = reader_.ReadFieldHeader ()) > 0) { switch (num_) { default: 
                    if (instance == null) { 
                        instance = new Belsavel.OrderBoard.SingleOrderTicketMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                    } reader_.SkipField (); 
                    break; 
                    case 1: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderTicketMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // The id is replaced by each field-1 occurrence, so the last one in
                            // the data wins.
                            string id_value = reader_.ReadString ();
                            {string __value = id_value; if (__value != null) { instance.id = __value; } }
                        }
                        break; 
                    case 2: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderTicketMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // The existing itemRequirements array is kept so that newly read
                            // entries go after it; reading into a reused ticket therefore grows
                            // the array rather than resetting it.
                            Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] itemRequirements_item_0 = instance.itemRequirements;
                            System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage> itemRequirements_list_0 = new System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage>(); int num = reader_.FieldNumber;
                            do { ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                                Belsavel.OrderBoard.SingleOrderItemRequirementMessage itemRequirements_element_ = Read ((Belsavel.OrderBoard.SingleOrderItemRequirementMessage) null, reader_);
                                ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                                itemRequirements_list_0.Add (itemRequirements_element_); } while (reader_.TryReadFieldHeader (num));
                            // Example: no existing array gives num2 of 0 and a run of 4 entries
                            // gives a new array of length 4 filled from index 0.
                            Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] itemRequirements_newArray_ = itemRequirements_item_0; int num2 = 0; if (itemRequirements_item_0 != null) { num2 = itemRequirements_item_0.Length; } int num3 = num2;
                            itemRequirements_item_0 = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage [num2 + itemRequirements_list_0.Count];
                            if (num3 != 0) { itemRequirements_newArray_.CopyTo (itemRequirements_item_0, 0); }
                            itemRequirements_list_0.CopyTo (itemRequirements_item_0, num3);
                            {Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] __value = itemRequirements_item_0; if (__value != null) { instance.itemRequirements = __value; }}
                        }
                        break; 
                    case 3: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderTicketMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // Rewards are read into the existing object, so a ticket reused across
                            // reads keeps reward fields that the new data does not mention.
                            Belsavel.OrderBoard.SingleOrderRewardMessage rewards_property = instance.rewards;
                            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                            Belsavel.OrderBoard.SingleOrderRewardMessage rewards_value = Read (rewards_property, reader_);
                            ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                            Belsavel.OrderBoard.SingleOrderRewardMessage rewards_nestedValue = rewards_value;
                            if (rewards_nestedValue != null) { instance.rewards = rewards_nestedValue; }
                        }
                        break; 
                    case 4: 
                        if (instance == null) { 
                            instance = new Belsavel.OrderBoard.SingleOrderTicketMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // Unlike id, a name field is only assigned when ReadString returns
                            // non-null.
                            string name_value = reader_.ReadString ();
                            {string __value = name_value; if (__value != null) { instance.name = __value; } }
                        }
                        break; 
                } }
                // A ticket with no fields comes back as a new object with null id, name,
                // itemRequirements and rewards.
                if (instance == null) { 
                    instance = new Belsavel.OrderBoard.SingleOrderTicketMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                } return instance; } 
            
            /// <summary>
            /// Writes the shared change-event body as nested field 1, followed by questId,
            /// taskIndex and skipCost as varint fields 2 to 4.
            /// </summary>
            private static void Write (Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage instance, ProtoBuf.ProtoWriter writer_) { 
                if ((object) instance.GetType () != (object) typeof (Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage)) { 
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage), instance.GetType ()); 
                } 
                { Belsavel.Core.ChangeEvents.ChangeEventMessage propvalue = instance.ChangeEventMessage;
                // The base event data is nested as its own length-delimited sub-message through
                // the ChangeEventMessage overload, not flattened into this message's fields, so
                // field numbers in the two messages cannot clash.
                if (propvalue != null) { 
                    ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
                    ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (propvalue, writer_);
                    Write (propvalue, writer_);
                    ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                } }
                {int num = instance.questId;
                ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                {int num = instance.taskIndex;
                ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
                {int num = instance.skipCost;
                // skipCost is always written; a zero cost is sent as an explicit zero value.
                ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt32 (num, writer_); }
            } 
            /// <summary>
            /// Reads a skip-quest-task event in any field order, merging the nested change-event
            /// body into the object already on the instance and overwriting the integer fields.
            /// </summary>
            private static Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage Read (Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage instance, ProtoBuf.ProtoReader reader_) { 
                int num_;
                while ((num_ = reader_.ReadFieldHeader ()) > 0) { switch (num_) { default: 
                    if (instance == null) { 
                        instance = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                    } reader_.SkipField (); 
                    break; 
                    case 1: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // The current ChangeEventMessage is passed to its reader so repeated
                            // or partial field-1 data merges into it.
                            Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage_property = instance.ChangeEventMessage;
                            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage_value = Read (ChangeEventMessage_property, reader_);
                            ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage_nestedValue = ChangeEventMessage_value;
                            // The nested result is stored only when non-null, so a null return
                            // keeps the previous body.
                            if (ChangeEventMessage_nestedValue != null) { instance.ChangeEventMessage = ChangeEventMessage_nestedValue; }
                        }
                        break; 
                    case 2: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.questId = reader_.ReadInt32 (); 
                        break; 
                    case 3: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.taskIndex = reader_.ReadInt32 (); 
                        break; 
                    case 4: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.skipCost = reader_.ReadInt32 (); 
                        break; 
                } }
                // An event with no fields returns a new instance with zero questId, taskIndex and
                // skipCost.
                if (instance == null) { 
                    instance = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                } return instance; } 
            
            /// <summary>
            /// Writes a social login as nested request field 1, nested login field 2, string
            /// callResult field 3, three Int64 ids in fields 4 to 6 and a boolean flag in field 7.
            /// </summary>
            private static void Write (Belsavel.Core.SocialSignOn.SocialLoginMessage instance, ProtoBuf.ProtoWriter writer_) { 
                if ((object) instance.GetType () != (object) typeof (Belsavel.Core.SocialSignOn.SocialLoginMessage)) { 
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.Core.SocialSignOn.SocialLoginMessage), instance.GetType ()); 
                } 
                { Belsavel.Core.API.RequestMessage propvalue = instance.RequestMessage;
                // The request and login bodies go through their own Write overloads inside
                // sub-item brackets; a null body omits that field entirely.
                if (propvalue != null) { 
                    ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
                    ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (propvalue, writer_);
                    Write (propvalue, writer_);
                    ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                } }
                { Belsavel.Core.API.LoginMessage propvalue = instance.loginMessage;
                if (propvalue != null) { 
                    ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer_);
                    ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (propvalue, writer_);
                    Write (propvalue, writer_);
                    ProtoBuf.ProtoWriter.EndSubItem (token_, writer_); 
                } }
                { string propvalue = instance.callResult;
                // callResult is omitted when null, so a reader cannot tell a null value from one
                // that was never set.
                if (propvalue != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.String, writer_); ProtoBuf.ProtoWriter.WriteString (propvalue, writer_); 
                } }
                {long num = instance.deviceId;
                // The three ids are always written, so an unset id is sent as an explicit zero.
                ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt64 (num, writer_); }
                {long num = instance.socialAccountId;
                ProtoBuf.ProtoWriter.WriteFieldHeader (5, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt64 (num, writer_); }
                {long num = instance.socialUserId;
                ProtoBuf.ProtoWriter.WriteFieldHeader (6, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteInt64 (num, writer_); }
                {bool num = instance.isNewSocialAccount;
                // The boolean is written as a varint 0 or 1 even when false, so field 7 is always
                // present.
                ProtoBuf.ProtoWriter.WriteFieldHeader (7, ProtoBuf.WireType.Variant, writer_); ProtoBuf.ProtoWriter.WriteBoolean (num, writer_); }
            } 
            /// <summary>
            /// Reads a social login, merging both nested bodies into existing objects and
            /// overwriting callResult, the ids and the flag when their fields appear.
            /// </summary>
            private static Belsavel.Core.SocialSignOn.SocialLoginMessage Read (Belsavel.Core.SocialSignOn.SocialLoginMessage instance, ProtoBuf.ProtoReader reader_) { 
                int num_;
                while ((num_ = reader_.ReadFieldHeader ()) > 0) { switch (num_) { default: 
                    if (instance == null) { 
                        instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                    } reader_.SkipField (); 
                    break; 
                    case 1: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // The existing request body is passed in so its reader can fill it in
                            // place; the same pattern is used for loginMessage in field 2.
                            Belsavel.Core.API.RequestMessage RequestMessage_property = instance.RequestMessage;
                            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                            Belsavel.Core.API.RequestMessage RequestMessage_value = Read (RequestMessage_property, reader_);
                            ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                            Belsavel.Core.API.RequestMessage RequestMessage_nestedValue = RequestMessage_value;
                            if (RequestMessage_nestedValue != null) { instance.RequestMessage = RequestMessage_nestedValue; }
                        }
                        break; 
                    case 2: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            Belsavel.Core.API.LoginMessage loginMessage_property = instance.loginMessage;
                            ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoReader.StartSubItem (reader_);
                            // The login body read is bounded by its own sub-item length, so the
                            // loop inside it stops at that boundary rather than consuming fields 3
                            // to 7 of this message.
                            Belsavel.Core.API.LoginMessage loginMessage_value = Read (loginMessage_property, reader_);
                            ProtoBuf.ProtoReader.EndSubItem (token_, reader_);
                            Belsavel.Core.API.LoginMessage loginMessage_nestedValue = loginMessage_value;
                            if (loginMessage_nestedValue != null) { instance.loginMessage = loginMessage_nestedValue; }
                        }
                        break; 
                    case 3: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } {
                            // A callResult read from the data replaces the current value; an
                            // absent field 3 leaves it unchanged.
                            string callResult_value = reader_.ReadString ();
                            {string __value = callResult_value; if (__value != null) { instance.callResult = __value; } }
                        }
                        break; 
                    case 4: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.deviceId = reader_.ReadInt64 (); 
                        break; 
                    case 5: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.socialAccountId = reader_.ReadInt64 (); 
                        break; 
                    case 6: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.socialUserId = reader_.ReadInt64 (); 
                        break; 
                    case 7: 
                        if (instance == null) { 
                            instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                        } instance.isNewSocialAccount = reader_.ReadBoolean (); 
                        break; 
                } }
                // A message with no fields yields a new login object whose nested bodies and
                // callResult are null, ids zero and flag false.
                if (instance == null) { 
                    instance = new Belsavel.Core.SocialSignOn.SocialLoginMessage (); ProtoBuf.ProtoReader.NoteObject (instance, reader_); 
                } return instance; } 
            
    }
}
