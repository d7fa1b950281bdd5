/*
 * Converts several game message types to and from the protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader, using static Write and Read overloads that C#
 * overload resolution picks by message type. Each Write emits fields in ascending field-number
 * order: integers and booleans always, and strings, lists and nested messages only when non-null.
 * Each Read loops over field headers until none remain. It creates its target on the first field,
 * merges into an instance it is given, and skips unknown field numbers. Nested messages sit
 * between a paired StartSubItem and EndSubItem around a recursive Write or Read, so the
 * length-delimited frame wraps the inner overload's output.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006, CA1307
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes fields 1 to 8 in order. id and levelId are always written as varints, so an id of
        /// 0 still emits the two bytes 0x08 0x00. Each of the six strings is emitted only when
        /// non-null, so a null string is absent from the output rather than encoded as empty.
        /// </summary>
        private static void Write(global::Belsavel.Game.MetaNarrativeMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // obj must not be null, because GetType on null throws NullReferenceException. The
            // type must match exactly: a subclass instance is rejected by ThrowUnexpectedSubtype
            // before any byte is written, because this method writes only the listed fields.
            if(obj.GetType() != typeof(global::Belsavel.Game.MetaNarrativeMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MetaNarrativeMessage), obj.GetType());
            {
                var tmp = obj.id;
                // Field 1 with the varint wire type gives the header byte (1 << 3) | 0 = 8. A
                // negative int32 is sign-extended and takes ten bytes on the wire.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.levelId;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            if(obj.text is object) {
                var tmp = obj.text;
                // String fields use the length-delimited wire type, so field 3 has the header (3
                // << 3) | 2 = 26, followed by the UTF-8 byte length and the bytes. An empty but
                // non-null string still writes the header and a zero length.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.narrativeBackground is object) {
                var tmp = obj.narrativeBackground;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.narrativeForegroundLeft is object) {
                var tmp = obj.narrativeForegroundLeft;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.narrativeForegroundRight is object) {
                var tmp = obj.narrativeForegroundRight;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.babyLeft is object) {
                var tmp = obj.babyLeft;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.babyRight is object) {
                var tmp = obj.babyRight;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        /// <summary>
        /// Reads fields into obj, or into a new instance if obj is null, and returns it. When obj
        /// is given, fields present in the input overwrite its values and absent fields keep
        /// theirs, so reading merges rather than resets.
        /// </summary>
        private static global::Belsavel.Game.MetaNarrativeMessage Read(global::Belsavel.Game.MetaNarrativeMessage obj, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            // ReadFieldHeader returns zero at the end of the input or of the enclosing sub-item,
            // which ends the loop. Fields may arrive in any order, and a scalar field that occurs
            // twice keeps its last value.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        // The instance is created on the first field seen and registered with the
                        // reader through NoteObject before any field is set. Every case repeats
                        // this check because any field may come first.
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        obj.id = source.ReadInt32();
                        continue;
                    case 2:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        obj.levelId = source.ReadInt32();
                        continue;
                    case 3:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        {
                            var tmp = source.ReadString();
                            // A null result leaves the current text untouched, so merging into an
                            // existing object never clears a string that the input does not set.
                            if (tmp != null) obj.text = tmp;
                        }
                        continue;
                    case 4:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.narrativeBackground = tmp;
                        }
                        continue;
                    case 5:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.narrativeForegroundLeft = tmp;
                        }
                        continue;
                    case 6:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.narrativeForegroundRight = tmp;
                        }
                        continue;
                    case 7:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.babyLeft = tmp;
                        }
                        continue;
                    case 8:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.babyRight = tmp;
                        }
                        continue;
                    // SkipField skips an unknown field number according to its wire type, so input
                    // carrying extra fields still reads. break leaves only the switch, and the
                    // while loop goes on to the next header.
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            // With empty input the loop never runs. This line still returns a new, registered
            // instance with every field at its default instead of null.
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaNarrativeMessage(), source);
            return obj;
        }

        /// <summary>
        /// Writes id always, worldName and minimapIcon when non-null, and then levels as repeated
        /// field 4.
        /// </summary>
        private static void Write(global::Belsavel.Game.MetaWorldMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(obj.GetType() != typeof(global::Belsavel.Game.MetaWorldMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MetaWorldMessage), obj.GetType());
            {
                var tmp = obj.id;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            if(obj.worldName is object) {
                var tmp = obj.worldName;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.minimapIcon is object) {
                var tmp = obj.minimapIcon;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.levels is object) {
                var tmp = obj.levels;
                // Each element gets its own field-4 header in unpacked form, so levels {3, 5}
                // becomes 0x20 0x03 0x20 0x05. An empty array writes nothing, the same as null.
                foreach (var val in tmp)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
        }
        /// <summary>
        /// Same lazy creation, merge and skip rules as the other Read overloads. Field 4 is the
        /// only field here that gathers several values.
        /// </summary>
        private static global::Belsavel.Game.MetaWorldMessage Read(global::Belsavel.Game.MetaWorldMessage obj, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaWorldMessage(), source);
                        obj.id = source.ReadInt32();
                        continue;
                    case 2:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaWorldMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.worldName = tmp;
                        }
                        continue;
                    case 3:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaWorldMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.minimapIcon = tmp;
                        }
                        continue;
                    case 4:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaWorldMessage(), source);
                        {
                            // Repeated field 4 is appended to the existing array instead of
                            // replacing it, following the protobuf merge rule for repeated fields.
                            var oldVal = obj.levels;
                            var newVal = new global::System.Collections.Generic.List<int>();
                            // Both encodings of a repeated int are accepted. A packed field
                            // arrives as one length-delimited block of varints; an unpacked field
                            // arrives as plain varints, each with its own header.
                            if (source.WireType == global::ProtoBuf.WireType.String)
                            {
                                // Inside the packed block, HasSubValue stays true while bytes
                                // remain before the block's end, so every varint in it is
                                // collected. EndSubItem then returns the reader to the outer
                                // message.
                                var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) newVal.Add(source.ReadInt32());
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                // The current value is read first. TryReadFieldHeader then
                                // consumes the next header only if it repeats the same field
                                // number, so a run of consecutive field-4 entries is gathered in
                                // one pass. A different field ends the run and is handled by the
                                // outer loop.
                                var field = source.FieldNumber;
                                do { newVal.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(field));
                            }
                            // Example: existing levels {3, 5} and new values 7 and 9 give oldLen 2
                            // and a result of length 4 holding {3, 5, 7, 9}. With levels null,
                            // oldLen is 0 and the result holds only the new values.
                            int oldLen = oldVal is null ? 0 : oldVal.Length;
                            var result = new global::System.Int32[oldLen + newVal.Count];
                            if (oldLen != 0) oldVal.CopyTo(result, 0);
                            newVal.CopyTo(result, oldLen);
                            // A new array is assigned on each pass. A field-4 run split by other
                            // fields (4, 2, 4) therefore still ends up as one array in wire order,
                            // at the cost of one copy per run.
                            obj.levels = result;
                        }
                        continue;
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaWorldMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.MetaWorldMessage(), source);
            return obj;
        }

        /// <summary>
        /// Writes all ten int32 fields unconditionally, so every value, zero included, reaches the
        /// wire. A default instance encodes as ten header-and-zero pairs, 20 bytes in all.
        /// </summary>
        private static void Write(global::Belsavel.Game.RecipeAmountMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(obj.GetType() != typeof(global::Belsavel.Game.RecipeAmountMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.RecipeAmountMessage), obj.GetType());
            {
                var tmp = obj.recipeType;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.index;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.recipeStateSet;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.recipeState;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.babyId;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.amount;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.waveId;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.backupRecipeType;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.backupAmount;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.plate;
                // Field 10 still has a single-byte header, (10 << 3) | 0 = 80. Field numbers up to
                // 15 fit in one header byte.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        /// <summary>
        /// Each case assigns its field directly, so if a field repeats, the last value wins. Fields
        /// missing from the input keep the value they had in obj, or the defaults of a new
        /// instance.
        /// </summary>
        private static global::Belsavel.Game.RecipeAmountMessage Read(global::Belsavel.Game.RecipeAmountMessage obj, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.recipeType = source.ReadInt32();
                        continue;
                    case 2:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.index = source.ReadInt32();
                        continue;
                    case 3:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.recipeStateSet = source.ReadInt32();
                        continue;
                    case 4:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.recipeState = source.ReadInt32();
                        continue;
                    case 5:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.babyId = source.ReadInt32();
                        continue;
                    case 6:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.amount = source.ReadInt32();
                        continue;
                    case 7:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.waveId = source.ReadInt32();
                        continue;
                    case 8:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.backupRecipeType = source.ReadInt32();
                        continue;
                    case 9:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.backupAmount = source.ReadInt32();
                        continue;
                    case 10:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        obj.plate = source.ReadInt32();
                        continue;
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.RecipeAmountMessage(), source);
            return obj;
        }

        private static void Write(global::Belsavel.Game.SocialPlatformMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // The same exact-type guard as the other Write overloads applies, so obj must be
            // non-null.
            if(obj.GetType() != typeof(global::Belsavel.Game.SocialPlatformMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.SocialPlatformMessage), obj.GetType());
            if(obj.globalLeaderboardId is object) {
                var tmp = obj.globalLeaderboardId;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.worldLeaderboardIds is object) {
                var tmp = obj.worldLeaderboardIds;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-delimited frame. Its token must be passed to the
                // matching EndSubItem, which settles the length prefix. The Write call between
                // them is the overload chosen by the static type of worldLeaderboardIds.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        /// <summary>
        /// Reads the leaderboard string and nested field 2 under the same lazy creation, merge and
        /// skip rules as the other Read overloads.
        /// </summary>
        private static global::Belsavel.Game.SocialPlatformMessage Read(global::Belsavel.Game.SocialPlatformMessage obj, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.SocialPlatformMessage(), source);
                        {
                            var tmp = source.ReadString();
                            if (tmp != null) obj.globalLeaderboardId = tmp;
                        }
                        continue;
                    case 2:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.SocialPlatformMessage(), source);
                        {
                            // The current nested value is passed to the nested Read, so a second
                            // field-2 occurrence merges into the first instead of replacing it.
                            var tmp = obj.worldLeaderboardIds;
                            // StartSubItem limits the nested Read to the sub-message's length, so
                            // that Read's loop ends when ReadFieldHeader returns zero at the
                            // boundary. EndSubItem with the same token restores the outer
                            // position.
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var obj2 = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            if (obj2 != null) obj.worldLeaderboardIds = obj2;
                        }
                        continue;
                    default:
                        if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.SocialPlatformMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if (obj is null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Belsavel.Game.SocialPlatformMessage(), source);
            return obj;
        }

        /// <summary>
        /// Writes the event's nested message, its task list, timing integers, text and image
        /// strings, and two flags as fields 1 to 37 in ascending order. Integers and booleans are
        /// always written; strings and nested values only when non-null.
        /// </summary>
        private static void Write(global::Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(obj.GetType() != typeof(global::Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage), obj.GetType());
            // eventMessage is written only when non-null, so a missing nested message leaves out
            // field 1 entirely rather than writing an empty frame.
            if(obj.eventMessage is object) {
                var tmp = obj.eventMessage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // Recurses into the Write overload for eventMessage's static type inside its own
                // length-delimited frame.
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            if(obj.tasks is object) {
                var tmp = obj.tasks;
                // Each task is written as a separate field-2 sub-message with its own header and
                // frame, in enumeration order. An empty collection writes nothing, just like a
                // null one.
                foreach (var val in tmp)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // The int32 settings in fields 3 to 7 are written even when zero, so every one of
                // them is present in the output.
                var tmp = obj.minSecondsToDisplayEvent;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.dialogPopupCooldown;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.almostExpiredThreshold;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.secondsForOfflineSuccess;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            {
                var tmp = obj.eventPostExpiredThreshold;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            if(obj.eventExpiredLong is object) {
                var tmp = obj.eventExpiredLong;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventExpiredHeader is object) {
                var tmp = obj.eventExpiredHeader;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventCompletedHeader is object) {
                var tmp = obj.eventCompletedHeader;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventCompleted is object) {
                var tmp = obj.eventCompleted;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventCompletedOffline is object) {
                var tmp = obj.eventCompletedOffline;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventIntro is object) {
                var tmp = obj.eventIntro;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventIntroHeader is object) {
                var tmp = obj.eventIntroHeader;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventExpiring is object) {
                var tmp = obj.eventExpiring;
                // Field 15 is the last string field with a one-byte header: (15 << 3) | 2 = 122.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventExpiringHeader is object) {
                var tmp = obj.eventExpiringHeader;
                // From field 16 on, headers take two bytes: (16 << 3) | 2 = 130 is above 127, so
                // it is written as the varint 0x82 0x01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventLockedHeader is object) {
                var tmp = obj.eventLockedHeader;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventLockedDescription is object) {
                var tmp = obj.eventLockedDescription;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.rewardsDescription is object) {
                var tmp = obj.rewardsDescription;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventConnectionHeader is object) {
                var tmp = obj.eventConnectionHeader;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.regionImage is object) {
                var tmp = obj.regionImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            {
                var tmp = obj.favorRewards;
                // favorRewards sits among the string fields but is an int32 varint, written
                // unconditionally.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
            if(obj.eventConnectToGainPrizeImage is object) {
                var tmp = obj.eventConnectToGainPrizeImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventCompleteLeftImage is object) {
                var tmp = obj.eventCompleteLeftImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventCompleteRightImage is object) {
                var tmp = obj.eventCompleteRightImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventLockedImage is object) {
                var tmp = obj.eventLockedImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventExpiredImage is object) {
                var tmp = obj.eventExpiredImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventExpiringImage is object) {
                var tmp = obj.eventExpiringImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.eventTimerBackgroundImage is object) {
                var tmp = obj.eventTimerBackgroundImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.rewardImage is object) {
                var tmp = obj.rewardImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.iconImage is object) {
                var tmp = obj.iconImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.rewardSuccessDescription is object) {
                var tmp = obj.rewardSuccessDescription;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            {
                var tmp = obj.isIconAnimated;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
                // WriteBoolean encodes the flag as the varint 0 or 1 and always writes it. Field
                // 33's header is (33 << 3) | 0 = 264, written as the two bytes 0x88 0x02.
                global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
            }
            if(obj.exitIconImage is object) {
                var tmp = obj.exitIconImage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            {
                var tmp = obj.isExitIconAnimated;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
            }
            if(obj.exitIconPrefabName is object) {
                var tmp = obj.exitIconPrefabName;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
            if(obj.enterIconPrefabName is object) {
                // Field 37 is the last field written, with the header (37 << 3) | 2 = 298.
                var tmp = obj.enterIconPrefabName;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
