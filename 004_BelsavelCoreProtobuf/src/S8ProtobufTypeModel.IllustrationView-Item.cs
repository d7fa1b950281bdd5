/*
 * Converts game message objects to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write or Read overload per message type. Each Write
 * rejects derived instances and then emits every field as a header plus a value. Nested messages
 * are framed with StartSubItem and EndSubItem around the overload for the nested type, so the
 * overloads call one another by static type. Each Read loops over field headers until the reader
 * reports zero, switches on the field number, creates the target object on first need and skips
 * unknown numbers. A non-null instance passed to Read is updated in place: scalars are
 * overwritten, strings only when non-null, and repeated fields are appended to rather than
 * replaced.
 */
namespace Belsavel.Core.Protobuf
{
#pragma warning disable CS1591, CS0612, CS3021
    using global::System;
    using pb = global::ProtoBuf;
    using pbc = global::ProtoBuf.Compiler;
    using pbm = global::ProtoBuf.Meta;

    public sealed partial class S8ProtobufTypeModel : pb::Meta.TypeModel
    {
        /// <summary>
        /// Fills an IllustrationViewMessage from the current message or sub-item. It merges into
        /// instance when one is given and otherwise creates one on the first field header. The
        /// result is never null, even for an empty message. Every case repeats the lazy creation,
        /// so the object is made and noted with the reader before any value is stored, whichever
        /// field arrives first.
        /// </summary>
        private static global::IllustrationViewMessage Read(global::IllustrationViewMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item,
            // which ends the loop. Fields may arrive in any order, and a repeated number simply
            // overwrites the earlier value.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_text = source.ReadString();
                        // The null guard keeps an existing text when ReadString yields null, so
                        // merging into a prepared instance never clears a string; the same pattern
                        // recurs for every string field below.
                        if (field_text != null) instance.text = field_text;
                        break;
                    case 2:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_leftImage = source.ReadString();
                        if (field_leftImage != null) instance.leftImage = field_leftImage;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.leftImageHighlighted = source.ReadBoolean();
                        break;
                    case 4:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_leftImageAnimationType = source.ReadString();
                        if (field_leftImageAnimationType != null) instance.leftImageAnimationType = field_leftImageAnimationType;
                        break;
                    case 5:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_rightImage = source.ReadString();
                        if (field_rightImage != null) instance.rightImage = field_rightImage;
                        break;
                    case 6:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.rightImageHighlighted = source.ReadBoolean();
                        break;
                    case 7:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_rightImageAnimationType = source.ReadString();
                        if (field_rightImageAnimationType != null) instance.rightImageAnimationType = field_rightImageAnimationType;
                        break;
                    case 8:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_backgroundImage = source.ReadString();
                        if (field_backgroundImage != null) instance.backgroundImage = field_backgroundImage;
                        break;
                    case 9:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_backgroundImageAnimationType = source.ReadString();
                        if (field_backgroundImageAnimationType != null) instance.backgroundImageAnimationType = field_backgroundImageAnimationType;
                        break;
                    case 10:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_objectImage = source.ReadString();
                        if (field_objectImage != null) instance.objectImage = field_objectImage;
                        break;
                    case 11:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.mandatory = source.ReadBoolean();
                        break;
                    case 12:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.highlightItem = source.ReadInt32();
                        break;
                    case 13:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.highlightExpansion = source.ReadInt32();
                        break;
                    default:
                        if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        // Unknown field numbers are skipped according to their wire type rather
                        // than rejected, so a message carrying extra fields still yields the known
                        // ones. An instance is created here too, so the object exists even if only
                        // unknown fields were present.
                        source.SkipField();
                        break;
                }
            }
            // Reached with a null instance when the message had no fields at all, only the end
            // marker; this guarantees the caller always receives an object.
            if (instance == null) { instance = new global::IllustrationViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes an InfiniteEnergyChangeEventMessage as up to three fields: the nested change
        /// event, the checkpoint and the time value.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            var type = instance.GetType();
            // ThrowUnexpectedSubtype is reached only for a derived instance; it raises an error
            // instead of silently dropping the derived type's extra data, and an exact match
            // passes straight on to the fields.
            if (type != typeof(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage), type);
            
            // The nested ChangeEventMessage is emitted as length-delimited field 1. A null value
            // writes nothing and leaves the field absent on the wire.
            var field_ChangeEventMessage = instance.ChangeEventMessage;
            if (field_ChangeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the length, the overload matching the property's
                // type writes the body, and EndSubItem fills the length in, so these three calls
                // must stay paired in this order.
                var len = global::ProtoBuf.ProtoWriter.StartSubItem(field_ChangeEventMessage, dest);
                Write(field_ChangeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(len, dest);
            }
            // Fields 2 and 3 are written even when zero, so a reader always sees them; a
            // checkpoint of 0 still costs a header byte and a one-byte varint.
            var field_infiniteEnergyLastCheckPoint = instance.infiniteEnergyLastCheckPoint;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_infiniteEnergyLastCheckPoint, dest);
            var field_timeForInfiniteEnergy = instance.timeForInfiniteEnergy;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_timeForInfiniteEnergy, dest);
        }
        /// <summary>
        /// Reads an InfiniteEnergyChangeEventMessage, matching the Write above field for field and
        /// wire type for wire type.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage(); pb::ProtoReader.NoteObject(instance, source); }
                            // The current ChangeEventMessage is handed to the nested Read, so a
                            // second field 1 in the stream merges into the object built from the
                            // first instead of replacing it; when it is null the nested Read
                            // starts from nothing.
                            var oldValue = instance.ChangeEventMessage;
            // StartSubItem limits the reader to the length prefix of field 1, so the nested Read's
            // header loop stops at the sub-item's end; EndSubItem must follow to return the reader
            // to the outer message.
            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
            var newValue = Read(oldValue, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
        
            if (newValue != null) instance.ChangeEventMessage = newValue;

                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.infiniteEnergyLastCheckPoint = source.ReadInt32();
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.timeForInfiniteEnergy = source.ReadInt32();
                        break;
                    default:
        if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage(); pb::ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes the int array unpacked, each element with its own field-1 header, so [3, 7]
        /// becomes header, 3, header, 7. A null array and an empty array both write no bytes at
        /// all.
        /// </summary>
        private static void Write(global::Belsavel.Core.Protobuf.IntArrayMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            var type = instance.GetType();
            if (type != typeof(global::Belsavel.Core.Protobuf.IntArrayMessage)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntArrayMessage), type);
            
            var field_data = instance.data;
            if (field_data != null)
            {
                foreach (var item in field_data)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads an IntArrayMessage, appending every decoded integer to any array already held in
        /// data.
        /// </summary>
        private static global::Belsavel.Core.Protobuf.IntArrayMessage Read(global::Belsavel.Core.Protobuf.IntArrayMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.Protobuf.IntArrayMessage(); pb::ProtoReader.NoteObject(instance, source); }
                            var oldValue = instance.data;
                            int[] newValue;
                        global::System.Collections.Generic.List<int> service = new global::System.Collections.Generic.List<int>();
                        int nativeField_data;
                        // Both encodings of a repeated int are accepted. A non-length-delimited
                        // wire type means unpacked varints, each with its own header, while
                        // WireType.String means a packed block of varints under a single header.
                        if (source.WireType != pb::WireType.String)
                        {
                            // The current field number is kept so that TryReadFieldHeader consumes
                            // only directly following headers with that same number; the first
                            // different header is left for the outer loop to handle.
                            nativeField_data = source.FieldNumber;
                            do { 
                service.Add(source.ReadInt32()); 
            } while (source.TryReadFieldHeader(nativeField_data));
                        }
                        else { 
            // In the packed form the values sit inside one length prefix. HasSubValue keeps
            // returning true until that length is used up, and EndSubItem then returns the reader
            // to the outer message.
            var token = pb::ProtoReader.StartSubItem(source);
            while (pb::ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
            { 
                service.Add(source.ReadInt32()); 
            }
            pb::ProtoReader.EndSubItem(token, source);
        }
        // The result is always a new array of the old length plus the new count; existing data [4,
        // 5] and a packed block of 7, 8 gives [4, 5, 7, 8]. Because the array is replaced, a later
        // non-adjacent field 1 re-enters this case and appends again to the combined array.
        int oldLen_data = oldValue == null ? 0 : oldValue.Length;
        newValue = new int[oldLen_data + service.Count];
        if(oldLen_data != 0) oldValue.CopyTo(newValue, 0);
        service.CopyTo(newValue, oldLen_data);
        

                            // newValue is never null at this point, so data is always replaced by
                            // a fresh array, even when the packed block was empty and nothing new
                            // was added.
                            if (newValue != null) instance.data = newValue;

                        }
                        break;
                    default:
        if (instance == null) { instance = new global::Belsavel.Core.Protobuf.IntArrayMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::Belsavel.Core.Protobuf.IntArrayMessage(); pb::ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes an IntroViewMessage. image and text are omitted when null, while mandatory, delay
        /// and moveBackToOrigin are written every time, default values included.
        /// </summary>
        private static void Write(global::IntroViewMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            var type = instance.GetType();
            if (type != typeof(global::IntroViewMessage)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::IntroViewMessage), type);
            
            var field_image = instance.image;
            if (field_image != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(field_image, dest);
            }
            var field_text = instance.text;
            if (field_text != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(field_text, dest);
            }
            var field_mandatory = instance.mandatory;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(field_mandatory, dest);
            var field_delay = instance.delay;
            // delay is a float and goes out as Fixed32, four little-endian bytes, so 0.5 or 0
            // alike cost exactly four bytes after the header.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(field_delay, dest);
            var field_moveBackToOrigin = instance.moveBackToOrigin;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(field_moveBackToOrigin, dest);
        }
        /// <summary>
        /// Reads an IntroViewMessage; field numbers and wire types match the Write above.
        /// </summary>
        private static global::IntroViewMessage Read(global::IntroViewMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_image = source.ReadString();
                        if (field_image != null) instance.image = field_image;
                        break;
                    case 2:
                        if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_text = source.ReadString();
                        if (field_text != null) instance.text = field_text;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.mandatory = source.ReadBoolean();
                        break;
                    case 4:
                        if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        // ReadSingle decodes the four-byte Fixed32 value written for delay. Unlike
                        // the strings it needs no null guard, since a float cannot be null.
                        var field_delay = source.ReadSingle();
                        instance.delay = field_delay;
                        break;
                    case 5:
                        if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.moveBackToOrigin = source.ReadBoolean();
                        break;
                    default:
        if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::IntroViewMessage(); pb::ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes an ItemGrantsAtThresholdMessage. thresholdValue is always emitted as field 1, and
        /// every element of itemsToGrant becomes its own length-delimited field 2.
        /// </summary>
        private static void Write(global::Belsavel.Items.ItemGrantsAtThresholdMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            var type = instance.GetType();
            if (type != typeof(global::Belsavel.Items.ItemGrantsAtThresholdMessage)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemGrantsAtThresholdMessage), type);
            
            var field_thresholdValue = instance.thresholdValue;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_thresholdValue, dest);
            var field_itemsToGrant = instance.itemsToGrant;
            if (field_itemsToGrant != null)
            {
                var list = field_itemsToGrant;
                
                foreach (var item in list)
                {
                    // Each item is framed by StartSubItem and EndSubItem around the Write overload
                    // for its element type, so a list of three items produces three separate
                    // field-2 entries in list order.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    var len = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
            Write(item, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(len, dest);
                }
            }
        }
        /// <summary>
        /// Reads an ItemGrantsAtThresholdMessage, adding decoded items to any list already present
        /// rather than replacing it.
        /// </summary>
        private static global::Belsavel.Items.ItemGrantsAtThresholdMessage Read(global::Belsavel.Items.ItemGrantsAtThresholdMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Belsavel.Items.ItemGrantsAtThresholdMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_thresholdValue = source.ReadInt32();
                        instance.thresholdValue = field_thresholdValue;
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Belsavel.Items.ItemGrantsAtThresholdMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var oldValue = instance.itemsToGrant;
                        // An existing list is reused and extended in place; a new list is created
                        // only when itemsToGrant was null.
                        var newList = oldValue ?? new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
                        int nativeField;
                        nativeField = source.FieldNumber;
                        do {
                var token = pb::ProtoReader.StartSubItem(source);
                // Each element is read as its own sub-item starting from a default value, so every
                // entry becomes a fresh ItemQuantityMessage; the loop continues while the next
                // header is again field 2.
                var element = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(default(global::Belsavel.Items.ItemQuantityMessage), source);
                pb::ProtoReader.EndSubItem(token, source);
                newList.Add(element);
            } while (source.TryReadFieldHeader(nativeField));
                        // When the old list was extended in place there is nothing to assign, so
                        // newValue becomes null and the property is left alone; only a newly
                        // created list is stored. Two field-2 entries read into an existing list
                        // of one leave that same list object holding three items.
                        var newValue = ReferenceEquals(oldValue, newList) ? null : newList;

                        if (newValue != null) instance.itemsToGrant = newValue;

                        break;
                    default:
        if (instance == null) { instance = new global::Belsavel.Items.ItemGrantsAtThresholdMessage(); pb::ProtoReader.NoteObject(instance, source); }
        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::Belsavel.Items.ItemGrantsAtThresholdMessage(); pb::ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes an ItemLootMessage. The ids, times and levels are always written, changeEvent
        /// only when non-null, and both repeated fields unpacked with one header per element.
        /// </summary>
        private static void Write(global::Belsavel.Loot.ItemLootMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            var type = instance.GetType();
            if (type != typeof(global::Belsavel.Loot.ItemLootMessage)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.ItemLootMessage), type);
            
            var field_id = instance.id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_id, dest);
            var field_itemId = instance.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_itemId, dest);
            var field_secondaryItemId = instance.secondaryItemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_secondaryItemId, dest);
            var field_changeEvent = instance.changeEvent;
            if (field_changeEvent != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(field_changeEvent, dest);
            }
            var field_activeQuestIds = instance.activeQuestIds;
            if (field_activeQuestIds != null)
            {
                // activeQuestIds emits a varint header per element. A null or empty array writes
                // nothing, so a reader leaves that property untouched.
                foreach (var item in field_activeQuestIds)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }
            var field_startTime = instance.startTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_startTime, dest);
            var field_endTime = instance.endTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_endTime, dest);
            var field_minLevel = instance.minLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_minLevel, dest);
            var field_maxLevel = instance.maxLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_maxLevel, dest);
            var field_lootEntryKeys = instance.lootEntryKeys;
            if (field_lootEntryKeys != null)
            {
                foreach (var item in field_lootEntryKeys)
                {
                    // Null entries in lootEntryKeys are dropped, so the array read back can be
                    // shorter, with later keys shifted forward: [a, null, b] is read back as [a,
                    // b].
                    if (item == null) continue;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads an ItemLootMessage; both repeated fields are appended to any existing arrays
        /// rather than replacing them.
        /// </summary>
        private static global::Belsavel.Loot.ItemLootMessage Read(global::Belsavel.Loot.ItemLootMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        instance.id = source.ReadInt32();
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_itemId = source.ReadInt32();
                        instance.itemId = field_itemId;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_secondaryItemId = source.ReadInt32();
                        instance.secondaryItemId = field_secondaryItemId;
                        break;
                    case 4:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_changeEvent = source.ReadString();
                        if (field_changeEvent != null) instance.changeEvent = field_changeEvent;
                        break;
                    case 5:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                            var oldValue = instance.activeQuestIds;
                            int[] newValue;
                        global::System.Collections.Generic.List<int> service = new global::System.Collections.Generic.List<int>();
                        int nativeField;
                        // Uses the same dual handling as IntArrayMessage. Unpacked headers are
                        // gathered while field 5 repeats, and a length-delimited field 5 is parsed
                        // as a packed block.
                        if (source.WireType != pb::WireType.String)
                        {
                            nativeField = source.FieldNumber;
                            do { 
                service.Add(source.ReadInt32()); 
            } while (source.TryReadFieldHeader(nativeField));
                        }
                        else { 
            var token = pb::ProtoReader.StartSubItem(source);
            while (pb::ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
            { 
                service.Add(source.ReadInt32()); 
            }
            pb::ProtoReader.EndSubItem(token, source);
        }
        // The old quest ids come first and the new ones follow in stream order; activeQuestIds is
        // always replaced by this combined array, even when no new ids were read.
        int oldLen = oldValue == null ? 0 : oldValue.Length;
        newValue = new int[oldLen + service.Count];
        if(oldLen != 0) oldValue.CopyTo(newValue, 0);
        service.CopyTo(newValue, oldLen);
        

                            if (newValue != null) instance.activeQuestIds = newValue;

                        }
                        break;
                    case 6:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_startTime = source.ReadInt32();
                        instance.startTime = field_startTime;
                        break;
                    case 7:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_endTime = source.ReadInt32();
                        instance.endTime = field_endTime;
                        break;
                    case 8:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_minLevel = source.ReadInt32();
                        instance.minLevel = field_minLevel;
                        break;
                    case 9:
                        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        var field_maxLevel = source.ReadInt32();
                        instance.maxLevel = field_maxLevel;
                        break;
                    case 10:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                            var oldValue = instance.lootEntryKeys;
                            string[] newValue;
                        global::System.Collections.Generic.List<string> service = new global::System.Collections.Generic.List<string>();
                        int nativeField;
                        // Strings are always length-delimited, so there is no packed branch here;
                        // consecutive field-10 headers are gathered into one batch.
                        nativeField = source.FieldNumber;
                        do {
                service.Add(source.ReadString()); 
            } while (source.TryReadFieldHeader(nativeField));
                        // As with the int arrays, the new array holds the old keys followed by the
                        // new ones, so an existing [x] plus keys y and z read from the stream
                        // gives [x, y, z].
                        int oldLen = oldValue == null ? 0 : oldValue.Length;
                        newValue = new string[oldLen + service.Count];
                        if(oldLen != 0) oldValue.CopyTo(newValue, 0);
                        service.CopyTo(newValue, oldLen);
                        

                            if (newValue != null) instance.lootEntryKeys = newValue;

                        }
                        break;
                    default:
        if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new global::Belsavel.Loot.ItemLootMessage(); pb::ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes an ItemMessage. itemId, quantity and bonusAmount are always emitted, while name,
        /// icon and labelReplacement are left off the wire when null.
        /// </summary>
        private static void Write(global::Belsavel.Items.ItemMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            var type = instance.GetType();
            if (type != typeof(global::Belsavel.Items.ItemMessage)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemMessage), type);
            
            var field_itemId = instance.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_itemId, dest);
            var field_name = instance.name;
            if (field_name != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(field_name, dest);
            }
            var field_quantity = instance.quantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_quantity, dest);
            var field_icon = instance.icon;
            if (field_icon != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(field_icon, dest);
            }
            var field_labelReplacement = instance.labelReplacement;
            if (field_labelReplacement != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(field_labelReplacement, dest);
            }
            var field_bonusAmount = instance.bonusAmount;
            // bonusAmount is written even when zero, so a zero bonus still adds a header byte and
            // one varint byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(field_bonusAmount, dest);
        }
    }

#pragma warning restore CS1591, CS0612, CS3021
}
