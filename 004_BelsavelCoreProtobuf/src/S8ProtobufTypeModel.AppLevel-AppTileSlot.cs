/*
 * Converts a set of game message types to and from the protobuf wire format by hand, using static
 * Read and Write overloads that are picked by message type. Each Read loops over field headers
 * until the reader reports the end of the current message, and each case copies one field into the
 * target. The target object is created the first time it is needed and registered with NoteObject,
 * so even empty input yields a fresh object and never null. Nested messages and list elements go
 * to the matching overload between StartSubItem and EndSubItem, which bound the length-prefixed
 * bytes of that child. Writers emit fields in ascending number order: scalars are always written,
 * while null strings, lists and nested messages are left out. A Read given an existing object
 * merges into it and does not replace it.
 */
namespace Belsavel.Core.Protobuf {
  
    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel {
    
        /// <summary>
        /// Reads one level message from the reader's current position until ReadFieldHeader returns
        /// 0, which happens at the end of the enclosing sub-item or stream. When message is
        /// non-null, its fields are overwritten or appended to in place and that same instance is
        /// returned. When message is null, an instance is created at the first field, or after the
        /// loop for empty input, so the result is never null.
        /// </summary>
        private static Belsavel.Game.AppLevelMessage Read(Belsavel.Game.AppLevelMessage message,
                ProtoBuf.ProtoReader reader) {
            int field;
            // The loop condition consumes one header per pass. Each case must consume exactly that
            // field's payload, or the next header would be read from the middle of a value.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                    // Field numbers 1 to 14 map to the level's members. Any other number falls to
                    // default and is skipped, so input carrying extra fields still reads, and
                    // those fields are dropped.
                    switch (field)
                    {
                    default:
                    {
                        // The object is created even for a skipped field, so input made only of
                        // unknown fields still returns a new, registered instance with default
                        // members.
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                // NoteObject registers the new instance with the reader right
                                // after construction, before any of its fields or children are
                                // decoded.
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // SkipField uses the wire type from the header just read to know how much
                        // to drop: one varint, a fixed four or eight bytes, or a length prefix
                        // plus that many bytes.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // A scalar that appears twice takes the later value. For example, field 1
                        // carrying 50 and then 75 leaves resourceAmount at 75.
                        int value = reader.ReadInt32();
                        message.resourceAmount = value;
                        break;
                    }
                    case 2:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.minMatches = value;
                        break;
                    }
                    case 3:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // minMatches and maxMatches are read independently, and nothing here
                        // relates one to the other, so a maximum below the minimum is stored as
                        // given.
                        int value = reader.ReadInt32();
                        message.maxMatches = value;
                        break;
                    }
                    case 4:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // Repeated values are appended to the list the message already holds.
                        // Reading into a message whose targetScores is [10, 20] from wire values
                        // 30 and 40 yields [10, 20, 30, 40]. A new list is made only when the
                        // field was null.
                        System.Collections.Generic.List<int> list = message.targetScores;
                        System.Collections.Generic.List<int> original = list;
                        if (list == null)
                                list = new System.Collections.Generic.List<int>();
                        // Two encodings are accepted: separate varint entries, each with its own
                        // field-4 header, or one length-delimited (String wire type) block of
                        // packed varints.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                                // The do-while first reads the value behind the header already
                                // consumed. TryReadFieldHeader then consumes the next header only
                                // if it is also field 4, so adjacent entries are gathered in one
                                // pass. A field-4 entry that comes later, after other fields,
                                // re-enters this case and appends again.
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                        list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                                // StartSubItem reads the block length, and HasSubValue stays true
                                // until that many bytes are used. A block holding 200, 300 and
                                // 400, each a two-byte varint, is six bytes long and produces
                                // three Add calls.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                                        list.Add(reader.ReadInt32());
                                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        // The field is assigned only when a new list was created here. When an
                        // existing list was extended in place, the message already refers to it,
                        // so no assignment is needed.
                        System.Collections.Generic.List<int> replacement = object.ReferenceEquals(original, list) ? null : list;
                        if (replacement != null)
                                message.targetScores = replacement;
                        break;
                    }
                    case 5:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // The current nested object is passed in, so a second field-5 entry merges
                        // into the dictionary message built by the first one instead of starting
                        // over.
                        Belsavel.Game.TileAttributeDictionaryMessage current = message.tileAttributes;
                        // StartSubItem reads the length prefix and limits the nested Read to those
                        // bytes, where its ReadFieldHeader returns 0 at the boundary. EndSubItem
                        // then checks the position and restores the outer limit, so the two calls
                        // must stay paired around exactly one nested Read.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.TileAttributeDictionaryMessage read = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        Belsavel.Game.TileAttributeDictionaryMessage value = read;
                        // The member is set only when the nested Read returns an object, so this
                        // step never clears an existing value to null.
                        if (value != null)
                                message.tileAttributes = value;
                        break;
                    }
                    case 6:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // Slot entries are appended to any existing list, like targetScores. Only
                        // the non-packed form is handled here: each slot is its own
                        // length-delimited sub-message behind a field-6 header.
                        System.Collections.Generic.List<Belsavel.Game.AppTileSlotMessage> list = message.slots;
                        System.Collections.Generic.List<Belsavel.Game.AppTileSlotMessage> original = list;
                        if (list == null)
                                list = new System.Collections.Generic.List<Belsavel.Game.AppTileSlotMessage>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Belsavel.Game.AppTileSlotMessage> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The null is cast so overload resolution picks the slot reader.
                            // Because no existing slot is passed in, nothing already in the list
                            // is merged with incoming data.
                            Belsavel.Game.AppTileSlotMessage item = Read((Belsavel.Game.AppTileSlotMessage) null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // Slots keep wire order: the n-th field-6 entry in the input lands at
                            // index n-1 after any slots the list already held.
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        System.Collections.Generic.List<Belsavel.Game.AppTileSlotMessage> replacement = object.ReferenceEquals(original, list) ? null : list;
                        if (replacement != null)
                                message.slots = replacement;
                        break;
                    }
                    case 7:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // height is stored exactly as read. No range is checked, so zero or a
                        // negative value passes through.
                        int value = reader.ReadInt32();
                        message.height = value;
                        break;
                    }
                    case 8:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // Field 8 is a float, read to match the Fixed32 wire type that the writer
                        // emits, not as a varint.
                        float value = reader.ReadSingle();
                        message.babyRareProbability = value;
                        break;
                    }
                    case 9:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // As with tileAttributes, the existing goal is handed to the nested
                        // reader, so repeated field-9 entries merge into one goal object.
                        Belsavel.Game.LevelGoalMessage current = message.goal;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.LevelGoalMessage read = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        Belsavel.Game.LevelGoalMessage value = read;
                        if (value != null)
                                message.goal = value;
                        break;
                    }
                    case 10:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // Entrance queues follow the same rules as slots: they are appended to any
                        // existing list, with one length-delimited sub-message per field-10 header
                        // and no packed form.
                        System.Collections.Generic.List<Belsavel.Game.AppEntranceTileQueuesMessage> list = message.entranceTileQueues;
                        System.Collections.Generic.List<Belsavel.Game.AppEntranceTileQueuesMessage> original = list;
                        if (list == null)
                                list = new System.Collections.Generic.List<Belsavel.Game.AppEntranceTileQueuesMessage>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Belsavel.Game.AppEntranceTileQueuesMessage> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each queue entry is read from a null start, so every entry becomes a
                            // separate list element in wire order.
                            Belsavel.Game.AppEntranceTileQueuesMessage item = Read((Belsavel.Game.AppEntranceTileQueuesMessage) null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        System.Collections.Generic.List<Belsavel.Game.AppEntranceTileQueuesMessage> replacement = object.ReferenceEquals(original, list) ? null : list;
                        if (replacement != null)
                                message.entranceTileQueues = replacement;
                        break;
                    }
                    case 11:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // StringToFloatDictionaryMessage has no namespace prefix here, so it
                        // resolves from this namespace or its usings rather than from Belsavel.Game.
                        StringToFloatDictionaryMessage current = message.recipeProbabilities;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current dictionary message is passed in, so a later field-11 entry
                        // adds to or overwrites what an earlier one produced, instead of replacing
                        // the whole object.
                        StringToFloatDictionaryMessage read = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        StringToFloatDictionaryMessage value = read;
                        if (value != null)
                                message.recipeProbabilities = value;
                        break;
                    }
                    case 12:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // orangutanMaxPieces and orangutanThreshold are plain varint ints, and
                        // neither is checked against the other or against any range.
                        int value = reader.ReadInt32();
                        message.orangutanMaxPieces = value;
                        break;
                    }
                    case 13:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.orangutanThreshold = value;
                        break;
                    }
                    case 14:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // The editor sub-message is merged like the other nested members, and the
                        // reader chosen is the overload whose parameter type matches
                        // EditorLevelMessage.
                        Belsavel.Game.EditorLevelMessage current = message.editorLevelMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.EditorLevelMessage read = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        Belsavel.Game.EditorLevelMessage value = read;
                        if (value != null)
                                message.editorLevelMessage = value;
                        break;
                    }
                    }
            }
                // Reached with message still null only when the input held no fields at all, for
                // instance a zero-length sub-message. The caller then gets a new default instance.
                if (message == null)
                {
                        Belsavel.Game.AppLevelMessage created = new Belsavel.Game.AppLevelMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                }
                    return message;
        }
    
        
        /// <summary>
        /// Writes the level's fields in ascending order from 1 to 14. Scalars are written
        /// unconditionally, so a zero resourceAmount still costs a header byte and a value byte.
        /// Lists and nested messages are written only when non-null.
        /// </summary>
        private static void Write(Belsavel.Game.AppLevelMessage message,
                ProtoBuf.ProtoWriter writer) {
            // Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype
            // throw before any byte is written, because the steps below cover this type's members
            // alone.
            if (object.ReferenceEquals(message.GetType(),
                        typeof(Belsavel.Game.AppLevelMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(
                    Belsavel.Game.AppLevelMessage), message.GetType());
            }
            {
                    // Because scalars are always written, reading the bytes back into an existing
                    // object always overwrites its scalar members. Null nested members, which are
                    // left out, leave the target's existing values in place.
                    int resourceAmount = message.resourceAmount;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1,
                            ProtoBuf.WireType.Variant, writer);
                    // WriteInt32 uses a plain varint: values from 0 to 127 take one byte, while a
                    // negative value such as -1 takes ten.
                    ProtoBuf.ProtoWriter.WriteInt32(resourceAmount, writer);
            }
            {
                    int minMatches = message.minMatches;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(minMatches, writer);
            }
            {
                    int maxMatches = message.maxMatches;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(maxMatches, writer);
            }
            {
                    // Scores are written unpacked, with a separate field-4 header per value, and
                    // Read accepts this form as well as the packed one. Null and empty lists both
                    // write nothing, so after a round trip the reader cannot tell them apart.
                    System.Collections.Generic.List<int> targetScores = message.targetScores;
                    if (targetScores != null)
                    {
                            foreach (int score in targetScores)
                            {
                                    ProtoBuf.ProtoWriter.WriteFieldHeader(4,
                                            ProtoBuf.WireType.Variant, writer);
                                    ProtoBuf.ProtoWriter.WriteInt32(score, writer);
                            }
                    }
            }
            {
                    Belsavel.Game.TileAttributeDictionaryMessage tileAttributes = message.tileAttributes;
                    if (tileAttributes != null)
                    {
                            // Nested messages use the length-delimited String wire type.
                            // EndSubItem completes the length prefix once the nested Write has
                            // finished, so the Start and End pair must enclose exactly one nested
                            // Write.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(5,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tileAttributes, writer);
                            Write(tileAttributes, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
            {
                    System.Collections.Generic.List<Belsavel.Game.AppTileSlotMessage> slots = message.slots;
                    if (slots != null)
                    {
                            // Elements must be non-null, because the nested slot Write begins with
                            // message.GetType().
                            foreach (Belsavel.Game.AppTileSlotMessage slot in slots)
                            {
                                    ProtoBuf.ProtoWriter.WriteFieldHeader(6,
                                            ProtoBuf.WireType.String, writer);
                                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(slot, writer);
                                    Write(slot, writer);
                                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                            }
                    }
            }
            {
                    int height = message.height;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(height, writer);
            }
            {
                    float babyRareProbability = message.babyRareProbability;
                    // The float goes out as Fixed32, four bytes after its header whatever the
                    // value, so 0.25 and 0 both cost five bytes.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8,
                            ProtoBuf.WireType.Fixed32, writer);
                    ProtoBuf.ProtoWriter.WriteSingle(babyRareProbability, writer);
            }
            {
                    Belsavel.Game.LevelGoalMessage goal = message.goal;
                    if (goal != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(9,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(goal, writer);
                            Write(goal, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
            {
                    System.Collections.Generic.List<Belsavel.Game.AppEntranceTileQueuesMessage> entranceTileQueues = message.entranceTileQueues;
                    if (entranceTileQueues != null)
                    {
                            // Each queue gets its own field-10 header and length prefix. Read
                            // appends them back in this same order.
                            foreach (Belsavel.Game.AppEntranceTileQueuesMessage queue in entranceTileQueues)
                            {
                                    ProtoBuf.ProtoWriter.WriteFieldHeader(10,
                                            ProtoBuf.WireType.String, writer);
                                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(queue, writer);
                                    Write(queue, writer);
                                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                            }
                    }
            }
            {
                    StringToFloatDictionaryMessage recipeProbabilities = message.recipeProbabilities;
                    if (recipeProbabilities != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(11,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(recipeProbabilities, writer);
                            Write(recipeProbabilities, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
            {
                    // Fields 12 and 13 follow the nested field 11 because output strictly follows
                    // field number. Read does not depend on that order, since it dispatches on
                    // each header as it arrives.
                    int orangutanMaxPieces = message.orangutanMaxPieces;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(orangutanMaxPieces, writer);
            }
            {
                    int orangutanThreshold = message.orangutanThreshold;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(orangutanThreshold, writer);
            }
            {
                    Belsavel.Game.EditorLevelMessage editorLevelMessage = message.editorLevelMessage;
                    if (editorLevelMessage != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(14,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(editorLevelMessage, writer);
                            Write(editorLevelMessage, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
        }
        
        /// <summary>
        /// Uses the same loop and lazy creation as the level reader, with a single known field.
        /// Field 1 holds the nested progress message, which is merged into any existing
        /// levelProgress; every other field number is skipped.
        /// </summary>
        private static Belsavel.Game.AppLevelProgressMessage Read(Belsavel.Game.AppLevelProgressMessage message,
                ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                    switch (field)
                    {
                    default:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelProgressMessage created = new Belsavel.Game.AppLevelProgressMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppLevelProgressMessage created = new Belsavel.Game.AppLevelProgressMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        Belsavel.Levels.LevelProgressMessage current = message.levelProgress;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The LevelProgressMessage reader is chosen from the declared type of
                        // current, so this works even when current is null and the nested reader
                        // must create the object.
                        Belsavel.Levels.LevelProgressMessage read = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        Belsavel.Levels.LevelProgressMessage value = read;
                        if (value != null)
                                message.levelProgress = value;
                        break;
                    }
                    }
            }
                // A progress message with no fields on the wire still comes back as a new
                // instance, so callers of this Read never receive null.
                if (message == null)
                {
                        Belsavel.Game.AppLevelProgressMessage created = new Belsavel.Game.AppLevelProgressMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                }
                    return message;
        }
    
        
        /// <summary>
        /// Writes only field 1, and only when levelProgress is non-null. An object with null
        /// progress therefore produces zero bytes, which this Read turns back into a new progress
        /// message with no levelProgress set.
        /// </summary>
        private static void Write(Belsavel.Game.AppLevelProgressMessage message,
                ProtoBuf.ProtoWriter writer) {
            if (object.ReferenceEquals(message.GetType(),
                        typeof(Belsavel.Game.AppLevelProgressMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(
                    Belsavel.Game.AppLevelProgressMessage), message.GetType());
            }
            {
                    Belsavel.Levels.LevelProgressMessage levelProgress = message.levelProgress;
                    if (levelProgress != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(levelProgress, writer);
                            Write(levelProgress, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
        }
        
        /// <summary>
        /// Reads a profile made of one bool, four strings and two ints, with lazy creation and
        /// skipping of unknown field numbers as in the other readers.
        /// </summary>
        private static Belsavel.Game.AppSocialUserProfileMessage Read(Belsavel.Game.AppSocialUserProfileMessage message,
                ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                    switch (field)
                    {
                    default:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // The bool is read from the varint form that the matching Write emits.
                        bool value = reader.ReadBoolean();
                        message.isCurrentProfile = value;
                        break;
                    }
                    case 2:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // The assignment is guarded, so a null read never clears accountId. A
                        // later field-2 entry replaces an earlier one, and the other string fields
                        // behave the same way.
                        string value = reader.ReadString();
                        if (value != null)
                                message.accountId = value;
                        break;
                    }
                    case 3:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        string value = reader.ReadString();
                        if (value != null)
                                message.network = value;
                        break;
                    }
                    case 4:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        string value = reader.ReadString();
                        if (value != null)
                                message.networkDisplayName = value;
                        break;
                    }
                    case 5:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        string value = reader.ReadString();
                        if (value != null)
                                message.name = value;
                        break;
                    }
                    case 6:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        // level and favorAmount are plain ints, stored as read with no range
                        // check.
                        int value = reader.ReadInt32();
                        message.level = value;
                        break;
                    }
                    case 7:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.favorAmount = value;
                        break;
                    }
                    }
            }
                if (message == null)
                {
                        Belsavel.Game.AppSocialUserProfileMessage created = new Belsavel.Game.AppSocialUserProfileMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                }
                    return message;
        }
    
        
        /// <summary>
        /// The bool and the two ints are always written. Each string is written only when non-null,
        /// so a null name produces no field 5, and reading into an existing object leaves its name
        /// unchanged.
        /// </summary>
        private static void Write(Belsavel.Game.AppSocialUserProfileMessage message,
                ProtoBuf.ProtoWriter writer) {
            if (object.ReferenceEquals(message.GetType(),
                        typeof(Belsavel.Game.AppSocialUserProfileMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(
                    Belsavel.Game.AppSocialUserProfileMessage), message.GetType());
            }
            {
                    bool isCurrentProfile = message.isCurrentProfile;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1,
                            ProtoBuf.WireType.Variant, writer);
                    // WriteBoolean emits a one-byte varint for either value, so field 1 always
                    // costs two bytes.
                    ProtoBuf.ProtoWriter.WriteBoolean(isCurrentProfile, writer);
            }
            {
                    string accountId = message.accountId;
                    if (accountId != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2,
                                    ProtoBuf.WireType.String, writer);
                            // A non-null empty string is still written as a header and a zero
                            // length, which keeps it apart from null on the wire.
                            ProtoBuf.ProtoWriter.WriteString(accountId, writer);
                    }
            }
            {
                    string network = message.network;
                    if (network != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(3,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(network, writer);
                    }
            }
            {
                    string networkDisplayName = message.networkDisplayName;
                    if (networkDisplayName != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(4,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(networkDisplayName, writer);
                    }
            }
            {
                    string name = message.name;
                    if (name != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(5,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.ProtoWriter.WriteString(name, writer);
                    }
            }
            {
                    int level = message.level;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(level, writer);
            }
            {
                    int favorAmount = message.favorAmount;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(favorAmount, writer);
            }
        }
        
        /// <summary>
        /// Reads four int fields encoded as varints. A later occurrence of any field overwrites the
        /// earlier one, and unknown numbers are skipped.
        /// </summary>
        private static Belsavel.Game.AppTileDescriptorMessage Read(Belsavel.Game.AppTileDescriptorMessage message,
                ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                    switch (field)
                    {
                    default:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileDescriptorMessage created = new Belsavel.Game.AppTileDescriptorMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileDescriptorMessage created = new Belsavel.Game.AppTileDescriptorMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.specialTileFlag = value;
                        break;
                    }
                    case 2:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileDescriptorMessage created = new Belsavel.Game.AppTileDescriptorMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.tileType = value;
                        break;
                    }
                    case 3:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileDescriptorMessage created = new Belsavel.Game.AppTileDescriptorMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.obstacleValue = value;
                        break;
                    }
                    case 4:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileDescriptorMessage created = new Belsavel.Game.AppTileDescriptorMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        int value = reader.ReadInt32();
                        message.maxObstacleValue = value;
                        break;
                    }
                    }
            }
                if (message == null)
                {
                        Belsavel.Game.AppTileDescriptorMessage created = new Belsavel.Game.AppTileDescriptorMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                }
                    return message;
        }
    
        
        /// <summary>
        /// Writes all four ints every time, in order from 1 to 4. With values between 0 and 127,
        /// each field costs a one-byte header and a one-byte value, so the whole descriptor is
        /// eight bytes.
        /// </summary>
        private static void Write(Belsavel.Game.AppTileDescriptorMessage message,
                ProtoBuf.ProtoWriter writer) {
            if (object.ReferenceEquals(message.GetType(),
                        typeof(Belsavel.Game.AppTileDescriptorMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(
                    Belsavel.Game.AppTileDescriptorMessage), message.GetType());
            }
            {
                    int specialTileFlag = message.specialTileFlag;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(specialTileFlag, writer);
            }
            {
                    int tileType = message.tileType;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(tileType, writer);
            }
            {
                    int obstacleValue = message.obstacleValue;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(obstacleValue, writer);
            }
            {
                    int maxObstacleValue = message.maxObstacleValue;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(maxObstacleValue, writer);
            }
        }
        
        /// <summary>
        /// A tile holds one nested message, its primary property in field 1, which is merged into
        /// any existing primary. Other field numbers are skipped.
        /// </summary>
        private static Belsavel.Game.AppTileMessage Read(Belsavel.Game.AppTileMessage message,
                ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                    switch (field)
                    {
                    default:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileMessage created = new Belsavel.Game.AppTileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                                Belsavel.Game.AppTileMessage created = new Belsavel.Game.AppTileMessage();
                                ProtoBuf.ProtoReader.NoteObject(created, reader);
                                message = created;
                        }
                        Belsavel.Game.TilePrimaryPropertyMessage current = message.primary;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.TilePrimaryPropertyMessage read = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        Belsavel.Game.TilePrimaryPropertyMessage value = read;
                        if (value != null)
                                message.primary = value;
                        break;
                    }
                    }
            }
                if (message == null)
                {
                        Belsavel.Game.AppTileMessage created = new Belsavel.Game.AppTileMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                }
                    return message;
        }
    
        
        /// <summary>
        /// Writes field 1 only when primary is non-null, so a tile without one produces zero bytes
        /// and reads back as a new tile.
        /// </summary>
        private static void Write(Belsavel.Game.AppTileMessage message,
                ProtoBuf.ProtoWriter writer) {
            if (object.ReferenceEquals(message.GetType(),
                        typeof(Belsavel.Game.AppTileMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(
                    Belsavel.Game.AppTileMessage), message.GetType());
            }
            {
                    Belsavel.Game.TilePrimaryPropertyMessage primary = message.primary;
                    if (primary != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(primary, writer);
                            Write(primary, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
        }
        
        /// <summary>
        /// Writes the nested tile slot as field 1, type as field 2, the two flags as fields 3 and
        /// 4, and the nested properties as field 5. The two nested members are left out when null;
        /// the other three are always written.
        /// </summary>
        private static void Write(Belsavel.Game.AppTileSlotMessage message,
                ProtoBuf.ProtoWriter writer) {
            if (object.ReferenceEquals(message.GetType(),
                        typeof(Belsavel.Game.AppTileSlotMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(
                    Belsavel.Game.AppTileSlotMessage), message.GetType());
            }
            {
                    // TileSlotMessage comes from Belsavel.Puzzle, unlike the other nested types
                    // here. Its Write overload is chosen by that type.
                    Belsavel.Puzzle.TileSlotMessage tileSlot = message.tileSlot;
                    if (tileSlot != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(1,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tileSlot, writer);
                            Write(tileSlot, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
            {
                    // type is written like the other ints, as a varint of between one and ten
                    // bytes depending on its value.
                    int type = message.type;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(type, writer);
            }
            {
                    // Both flags are written even when false, so each always costs two bytes on
                    // the wire.
                    bool dontFill = message.dontFill;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteBoolean(dontFill, writer);
            }
            {
                    bool dontSpread = message.dontSpread;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4,
                            ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteBoolean(dontSpread, writer);
            }
            {
                    // properties is written as a length-delimited sub-message through the overload
                    // for TileSlotPropertiesMessage, and it is skipped entirely when null.
                    Belsavel.Game.TileSlotPropertiesMessage properties = message.properties;
                    if (properties != null)
                    {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(5,
                                    ProtoBuf.WireType.String, writer);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(properties, writer);
                            Write(properties, writer);
                            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
            }
        }
    }
}
