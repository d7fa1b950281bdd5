/*
 * Converts six game messages to and from the protobuf binary format through static Write and Read
 * overloads, one pair per message type, picked by overload resolution on the instance's static
 * type. Each Write emits fields in ascending field-number order and puts a header (field number
 * plus wire type) before each value. Null strings, null lists and null nested messages are left
 * out, but integers and booleans are always written. Each Read loops over field headers until the
 * reader reports zero, dispatches on the field number, and skips numbers it does not know. Nested
 * RequestMessage and CostMessage values are framed by a StartSubItem/EndSubItem token pair, which
 * must wrap the nested overload call in that order. Some readers construct the message when given
 * null, while others need the caller to pass one in and throw otherwise.
 */
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes the two integers as varints under fields 1 and 2, then every entry of each list
        /// as its own length-delimited record under field 3 or 4, so three invites become three
        /// separate field-3 records rather than one packed block.
        /// </summary>
        private static void Write(global::Belsavel.Gate.GateProgressMessage instance, global::ProtoBuf.ProtoWriter dest) {
            // Only the exact type is accepted; a derived instance could carry fields this overload
            // never writes, so ThrowUnexpectedSubtype rejects it before anything reaches dest.
            if (instance.GetType() != typeof(global::Belsavel.Gate.GateProgressMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Gate.GateProgressMessage), instance.GetType());
            {
                // Integers are written even when zero, so the reader sees 0 whether or not the
                // value was ever set.
                int __val = instance.sourceId;
                // The header packs field and wire type as (field << 3) | wire type: field 1 with
                // Variant (0) gives the single byte 0x08.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // WriteInt32 encodes a varint, so 300 becomes AC 02 (low seven bits 0x2C with the
                // continuation bit set, then 0x02); a negative value is sign-extended and always
                // takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.timeReached;
                // Field 2 with Variant gives the header byte (2 << 3) | 0 = 0x10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                global::System.Collections.Generic.List<string> items = instance.friendInvites;
                // A null list writes nothing, and so does an empty one, so both read back as no
                // field-3 records and the reader leaves the property as the instance already had
                // it.
                if (items != null) {
                    foreach (string elem in items) {
                        {
                            // Field 3 with wire type String (2) gives the header (3 << 3) | 2 = 26
                            // (0x1A); WriteString then writes the UTF-8 byte length as a varint
                            // followed by the bytes. Duplicate entries are written as separate
                            // records and come back as separate entries.
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                            global::ProtoBuf.ProtoWriter.WriteString(elem, dest);
                        }
                    }
                }
            }
            {
                // Handled exactly like friendInvites, with list order kept on the wire.
                global::System.Collections.Generic.List<string> items = instance.thirdPartyIds;
                if (items != null) {
                    foreach (string elem in items) {
                        {
                            // Field 4 with String gives the header (4 << 3) | 2 = 34 (0x22).
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                            global::ProtoBuf.ProtoWriter.WriteString(elem, dest);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the given instance, or a new one when instance is null, from the fields of the
        /// current message and returns it; fields missing from the stream keep the values the
        /// instance already held.
        /// </summary>
        private static global::Belsavel.Gate.GateProgressMessage Read(global::Belsavel.Gate.GateProgressMessage instance, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop; otherwise its field number drives the switch.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        // The object is created lazily on the first header, and NoteObject
                        // registers it with the reader before any value is assigned; the same
                        // guard repeats in every case because any field may come first.
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // ReadInt32 reverses the varint encoding, so the bytes AC 02 give back
                        // 300.
                        int val = source.ReadInt32();
                        instance.sourceId = val;
                        continue;
                    }
                    // A repeated field 2 overwrites timeReached, so the last occurrence wins.
                    case 2: {
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        int val = source.ReadInt32();
                        instance.timeReached = val;
                        continue;
                    }
                    case 3: {
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The list already held by the instance is reused so that records are
                        // appended to it rather than replacing it.
                        global::System.Collections.Generic.List<string> list = instance.friendInvites;
                        // existing records whether the instance already owned a list, so the list
                        // is assigned back only when it had to be created here.
                        global::System.Collections.Generic.List<string> existing = list;
                        if (list == null) {
                            list = new global::System.Collections.Generic.List<string>();
                        }
                        // The current field number is kept so the loop below can consume a run of
                        // consecutive records of this same field in one pass.
                        int fieldNumber = source.FieldNumber;
                        do {
                            list.Add(source.ReadString());
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // When the list came from the instance, existing becomes null and nothing
                        // is reassigned; when it was created here, existing becomes that list and
                        // is stored. Field-3 records separated by other fields re-enter this case
                        // and append to the same list.
                        existing = ((object)existing == list) ? null : list;
                        if (existing != null) {
                            instance.friendInvites = existing;
                        }
                        continue;
                    }
                    case 4: {
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Same list handling as field 3, applied to thirdPartyIds under field 4.
                        global::System.Collections.Generic.List<string> list = instance.thirdPartyIds;
                        global::System.Collections.Generic.List<string> existing = list;
                        if (list == null) {
                            list = new global::System.Collections.Generic.List<string>();
                        }
                        int fieldNumber = source.FieldNumber;
                        // ReadString consumes the length prefix and decodes that many UTF-8 bytes
                        // for each entry.
                        do {
                            list.Add(source.ReadString());
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        existing = ((object)existing == list) ? null : list;
                        if (existing != null) {
                            instance.thirdPartyIds = existing;
                        }
                        continue;
                    }
                }
                // Unknown field numbers still cause an instance to exist, so a message holding
                // only unrecognised fields gives an object rather than null.
                if (instance == null) {
                    instance = new global::Belsavel.Gate.GateProgressMessage();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // SkipField discards the unrecognised value according to its wire type, which
                // keeps messages with extra fields readable.
                source.SkipField();
            }
            // A zero-length message reaches here with no header read and instance still null, and
            // becomes a default-constructed object.
            if (instance == null)
            {
                instance = new global::Belsavel.Gate.GateProgressMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes the nested RequestMessage as length-delimited field 1, then four integers as
        /// varint fields 2 to 5 in that order, each written even when zero.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage), instance.GetType());
            {
                global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                // A null RequestMessage leaves field 1 out entirely; on reading, the instance then
                // keeps whatever RequestMessage it already had.
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem prepares the length prefix for the nested message and returns a
                    // token; the nested Write must run between it and EndSubItem with that same
                    // token, which completes the length, so these three calls must stay together
                    // and in this order.
                    global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    // Overload resolution on the RequestMessage type selects the Write for that
                    // message, not this one.
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_RequestMessage, dest);
                }
            }
            {
                int __val = instance.roomId;
                // Field 2 with Variant gives the header 0x10.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.cardCount;
                // Field 3 gives the header 0x18.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.autoDaubCardCount;
                // Field 4 gives the header 0x20.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.energyBetPerCard;
                // Field 5 gives the header 0x28; the bet value is written as is, with no range
                // check here.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }

        /// <summary>
        /// Unlike the GateProgressMessage reader, this one never constructs the message: the caller
        /// must pass an existing instance, and with null it calls ThrowCannotCreateInstance as soon
        /// as any header or the end of input is reached.
        /// </summary>
        private static global::Belsavel.Core.API.GenerateAndStartBingoGameMessage Read(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                            instance = null;
                        }

                        // The current RequestMessage is handed to the nested Read so that a second
                        // field-1 record updates that object instead of being read into a fresh
                        // one.
                        global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read's header loop stops at the sub-message
                        // boundary; EndSubItem then restores the outer message's limit.
                        global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_RequestMessage, source);
                        global::Belsavel.Core.API.RequestMessage result = val;
                        // Only a non-null result replaces the property, so a null from the nested
                        // Read leaves the previous value in place.
                        if (result != null)
                            instance.RequestMessage = result;
                        continue;
                    }
                    case 2: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                            instance = null;
                        }

                        // Each integer case overwrites its property, so when a field number
                        // repeats, the last value read wins.
                        int val = source.ReadInt32();
                        instance.roomId = val;
                        continue;
                    }
                    case 3: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                            instance = null;
                        }

                        int val = source.ReadInt32();
                        instance.cardCount = val;
                        continue;
                    }
                    case 4: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                            instance = null;
                        }

                        int val = source.ReadInt32();
                        instance.autoDaubCardCount = val;
                        continue;
                    }
                    case 5: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                            instance = null;
                        }

                        int val = source.ReadInt32();
                        instance.energyBetPerCard = val;
                        continue;
                    }
                }
                // Unknown fields also need an instance, so skipping one throws when none was
                // passed in.
                if (instance == null) {
                    global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                    instance = null;
                }

                source.SkipField();
            }
            // An empty message with no instance from the caller throws here instead of returning
            // null.
            if (instance == null)
            {
                global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GenerateAndStartBingoGameMessage));
                instance = null;
            }

            return instance;
        }

        /// <summary>
        /// Writes the nested RequestMessage under field 1 and the access token under field 2,
        /// leaving out each one that is null.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetGroupDataMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.API.GetGroupDataMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetGroupDataMessage), instance.GetType());
            {
                global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_RequestMessage, dest);
                }
            }
            {
                // The token goes out as length-delimited field 2 with the header (2 << 3) | 2 =
                // 0x12.
                string val = instance.facebookAccessToken;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
        }

        /// <summary>
        /// Reads field 1 as a nested RequestMessage merged into the current one and field 2 as the
        /// token string; like the bingo reader, it needs an instance from the caller and throws
        /// otherwise.
        /// </summary>
        private static global::Belsavel.Core.API.GetGroupDataMessage Read(global::Belsavel.Core.API.GetGroupDataMessage instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                            instance = null;
                        }

                        // The existing RequestMessage is passed in so the nested Read can update
                        // it in place.
                        global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                        global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_RequestMessage, source);
                        global::Belsavel.Core.API.RequestMessage result = val;
                        if (result != null)
                            instance.RequestMessage = result;
                        continue;
                    }
                    case 2: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                            instance = null;
                        }

                        // A repeated field 2 replaces the token, so the last occurrence wins; a
                        // null result or a missing field leaves the property as it was.
                        string val = source.ReadString();
                        if (val != null)
                            instance.facebookAccessToken = val;
                        continue;
                    }
                }
                if (instance == null) {
                    global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                    instance = null;
                }

                // Skipping unknown fields lets this message carry field numbers beyond 2 without
                // breaking this reader.
                source.SkipField();
            }
            if (instance == null)
            {
                global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                instance = null;
            }

            return instance;
        }

        /// <summary>
        /// Same layout as the group-data message, nested RequestMessage under field 1 and token
        /// under field 2, both left out when null, so equal content gives identical bytes for the
        /// two types.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetLeaderboardMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.API.GetLeaderboardMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetLeaderboardMessage), instance.GetType());
            {
                global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_RequestMessage, dest);
                }
            }
            {
                string val = instance.facebookAccessToken;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
        }

        /// <summary>
        /// Reads the same two fields as the group-data reader and likewise requires an instance
        /// from the caller.
        /// </summary>
        private static global::Belsavel.Core.API.GetLeaderboardMessage Read(global::Belsavel.Core.API.GetLeaderboardMessage instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                            instance = null;
                        }

                        // The nested Read receives the current RequestMessage, and its result is
                        // stored only when not null.
                        global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                        global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_RequestMessage, source);
                        global::Belsavel.Core.API.RequestMessage result = val;
                        if (result != null)
                            instance.RequestMessage = result;
                        continue;
                    }
                    case 2: {
                        if (instance == null) {
                            global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                            instance = null;
                        }

                        // The last field-2 record wins; a null read leaves the token unchanged.
                        string val = source.ReadString();
                        if (val != null)
                            instance.facebookAccessToken = val;
                        continue;
                    }
                }
                if (instance == null) {
                    global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                    instance = null;
                }

                // Any field number other than 1 or 2 is skipped by its wire type.
                source.SkipField();
            }
            if (instance == null)
            {
                global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                instance = null;
            }

            return instance;
        }

        /// <summary>
        /// Only the nested RequestMessage is written, so a null one gives an empty message of zero
        /// bytes.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetNewsMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.API.GetNewsMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetNewsMessage), instance.GetType());
            {
                global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_RequestMessage, dest);
                }
            }
        }

        /// <summary>
        /// Unlike the group-data and leaderboard readers, this one creates a GetNewsMessage when
        /// passed null, so an empty payload decodes to a default object.
        /// </summary>
        private static global::Belsavel.Core.API.GetNewsMessage Read(global::Belsavel.Core.API.GetNewsMessage instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.API.GetNewsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        // The existing value is passed in so the nested Read can update it in
                        // place; if that Read returns null, the property is left unchanged.
                        global::Belsavel.Core.API.RequestMessage val = instance.RequestMessage;
                        global::ProtoBuf.SubItemToken __token_RequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_RequestMessage, source);
                        global::Belsavel.Core.API.RequestMessage result = val;
                        if (result != null)
                            instance.RequestMessage = result;
                        continue;
                    }
                }
                if (instance == null) {
                    instance = new global::Belsavel.Core.API.GetNewsMessage();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }

                // Every field other than 1 is skipped, after making sure an instance exists.
                source.SkipField();
            }
            if (instance == null)
            {
                instance = new global::Belsavel.Core.API.GetNewsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes thirteen fields in number order: the strings (1, 3, 4, 5, 9, 11, 12) only when
        /// non-null, the booleans (2, 10) and the integers (6, 7, 8, 13) always.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.GiftMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.GameContext.GiftMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.GiftMessage), instance.GetType());
            {
                string val = instance.giftId;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                bool __val = instance.hasAcceptedGift;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // WriteBoolean sends the varint 1 for true and 0 for false, so even false costs
                // two bytes: the header 0x10 and the value 0x00.
                global::ProtoBuf.ProtoWriter.WriteBoolean(__val, dest);
            }
            {
                string val = instance.senderAccountId;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = instance.senderProfileId;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = instance.senderName;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                // itemId, itemQuantity and receivedTime are plain int32 varints under fields 6, 7
                // and 8, written even when zero.
                int __val = instance.itemId;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.itemQuantity;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                // The receive time is written like the other integers; a negative value would take
                // ten bytes.
                int __val = instance.receivedTime;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                string val = instance.senderAvatar;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                bool __val = instance.fromRequest;
                // Field 10 with Variant gives the header (10 << 3) | 0 = 80 (0x50).
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(__val, dest);
            }
            {
                string val = instance.senderFbuid;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                    // Field 11 with String gives the header (11 << 3) | 2 = 90 (0x5A).
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                string val = instance.senderFBName;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                    // Field 12 with String gives the header (12 << 3) | 2 = 98 (0x62).
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                int __val = instance.senderLevel;
                // Field 13 with Variant gives (13 << 3) = 104, which is below 128 and still fits
                // in one header byte; field numbers from 16 up need two.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
        }

        /// <summary>
        /// Creates the gift when passed null and assigns each known field as it arrives, in any
        /// order; a field missing from the stream keeps whatever the constructor set.
        /// </summary>
        private static global::Belsavel.Core.GameContext.GiftMessage Read(global::Belsavel.Core.GameContext.GiftMessage instance, global::ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        // A null string leaves giftId as it was, and a repeated field 1 replaces
                        // it.
                        string val = source.ReadString();
                        if (val != null)
                            instance.giftId = val;
                        continue;
                    }
                    case 2: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        // Booleans and integers are assigned directly, without a null check,
                        // because value types cannot be null.
                        bool val = source.ReadBoolean();
                        instance.hasAcceptedGift = val;
                        continue;
                    }
                    case 3: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        string val = source.ReadString();
                        if (val != null)
                            instance.senderAccountId = val;
                        continue;
                    }
                    case 4: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        string val = source.ReadString();
                        if (val != null)
                            instance.senderProfileId = val;
                        continue;
                    }
                    case 5: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        string val = source.ReadString();
                        if (val != null)
                            instance.senderName = val;
                        continue;
                    }
                    case 6: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        // Item id, quantity and receive time are taken as int32 varints with no
                        // range check here, so a negative quantity arrives unchanged.
                        int val = source.ReadInt32();
                        instance.itemId = val;
                        continue;
                    }
                    case 7: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        int val = source.ReadInt32();
                        instance.itemQuantity = val;
                        continue;
                    }
                    case 8: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        int val = source.ReadInt32();
                        instance.receivedTime = val;
                        continue;
                    }
                    case 9: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        string val = source.ReadString();
                        if (val != null)
                            instance.senderAvatar = val;
                        continue;
                    }
                    case 10: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        bool val = source.ReadBoolean();
                        instance.fromRequest = val;
                        continue;
                    }
                    case 11: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        // The sender strings in fields 3, 4, 5, 9, 11 and 12 follow the same rule:
                        // assigned when non-null, with the last occurrence winning.
                        string val = source.ReadString();
                        if (val != null)
                            instance.senderFbuid = val;
                        continue;
                    }
                    case 12: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        string val = source.ReadString();
                        if (val != null)
                            instance.senderFBName = val;
                        continue;
                    }
                    case 13: {
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }

                        int val = source.ReadInt32();
                        instance.senderLevel = val;
                        continue;
                    }
                }
                // Unknown numbers, such as a field 14, create the instance if needed and are then
                // skipped.
                if (instance == null) {
                    instance = new global::Belsavel.Core.GameContext.GiftMessage();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }

                source.SkipField();
            }
            // A zero-length gift payload still gives a default GiftMessage.
            if (instance == null)
            {
                instance = new global::Belsavel.Core.GameContext.GiftMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes a queue definition: id, name, category and subcategory under fields 1 to 4, each
        /// craft id under field 5, the two slot counts under 6 and 7, and the unlock cost as a
        /// nested message under field 8.
        /// </summary>
        private static void Write(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage), instance.GetType());
            {
                int __val = instance.id;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                string val = instance.name;
                // A null name leaves out field 2, while id, category and subcategory are always
                // written.
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }
            {
                int __val = instance.category;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.subcategory;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                // crafts is written unpacked: an array of n values gives n separate field-5
                // records, each the header 0x28 followed by the varint, so {3, 7} becomes 28 03 28
                // 07.
                int[] items = instance.crafts;
                // A null array and an empty array both write nothing, so the two cannot be told
                // apart on the wire.
                if (items != null) {
                    // The length is read once before the loop, and the index loop keeps the
                    // element order.
                    int num = items.Length;
                    for (int i = 0; i < num; i++) {
                        int elem = items[i];
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                            global::ProtoBuf.ProtoWriter.WriteInt32(elem, dest);
                        }
                    }
                }
            }
            {
                int __val = instance.maxQueueSlots;
                // The maximum and initial slot counts are written independently, and no relation
                // between them is enforced here.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                int __val = instance.initialQueueSlots;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__val, dest);
            }
            {
                // The unlock cost is framed like the RequestMessage fields: StartSubItem, the
                // CostMessage overload of Write, then EndSubItem with the same token, and a null
                // cost leaves out field 8.
                global::Belsavel.Currency.CostMessage val = instance.queueSlotUnlockCost;
                if (val != null) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __token_queueSlotUnlockCost = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__token_queueSlotUnlockCost, dest);
                }
            }
        }
    }
}
