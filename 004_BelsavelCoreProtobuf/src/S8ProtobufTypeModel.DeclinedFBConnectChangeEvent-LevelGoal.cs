/*
 * Converts several game message types to and from the protobuf wire format using protobuf-net's
 * low-level ProtoWriter and ProtoReader, as one part of a partial TypeModel. Each Write first
 * checks that the object is exactly the declared type. It then emits fields in ascending
 * field-number order, calling other Write overloads for nested messages wrapped in length-prefixed
 * sub-items. Each Read loops over field headers until its message or sub-item ends, creating the
 * target lazily or merging into an instance passed in, and skips unknown fields. A type's Write
 * and Read must agree on field numbers and wire types, because that pairing is the whole wire
 * contract.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Reflection;
using global::ProtoBuf;
using global::ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Emits only field 1, the nested change event, and only when it is non-null, so an event
        /// without a nested message serializes to zero bytes.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage obj, ProtoWriter dest) {
            // Requires an exact type match: a subclass instance throws here instead of being
            // written with only this type's fields.
            if (obj.GetType() != typeof(global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage), obj.GetType()); }
            // Reading the property once into a local means the null check and the nested write see
            // the same reference.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            if (changeEventMessage != null) {
              // WireType.String is protobuf's length-delimited wire type, which is how an embedded
              // message is carried.
              ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
              // The length prefix can only be settled after the nested content is written, so
              // StartSubItem, the nested Write and EndSubItem must stay paired and in this order.
              SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
              // Overload resolution on the static type picks the ChangeEventMessage writer, not
              // this method.
              Write(changeEventMessage, dest);
              ProtoWriter.EndSubItem(token, dest);
            }
            
        }
        /// <summary>
        /// Fills value, or a new instance when value is null, from successive fields until
        /// ReadFieldHeader returns zero at the end of the stream or of the enclosing sub-item.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage value, ProtoReader source) {
            int fieldNumber;
            // A header with field number zero or less ends the loop; a positive number selects the
            // case below.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch  (fieldNumber)  {
                    case 1:
                            // The instance is created on the first field of any kind, so
                            // NoteObject registers it with the reader before any nested content is
                            // read; every case repeats this lazy block.
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
                            // The sub-item token bounds the nested read, so the nested header loop
                            // stops at the end of the embedded message instead of consuming this
                            // message's later fields.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // The existing nested reference, which may be null, is passed as the
                            // starting point for the nested read.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
                            ProtoReader.EndSubItem(token, source);
                        continue;
                    default:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // An unknown field number is skipped according to its wire type, so a
                            // payload carrying extra fields still parses; break leaves only the
                            // switch, and the loop reads the next header.
                            source.SkipField(); break;
                }
            }


            // An empty payload yields no headers, so this step ensures a default instance is
            // returned instead of null.
            if (value == null) {
                value = new global::Belsavel.Game.ChangeEvents.DeclinedFBConnectChangeEventMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes name as field 1 and comments as field 2, each only when non-null; an empty string
        /// is non-null and is still written as a zero-length field.
        /// </summary>
        private static void Write(global::Belsavel.Game.EditorLevelMessage obj, ProtoWriter dest) {
            if (obj.GetType() != typeof(global::Belsavel.Game.EditorLevelMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.EditorLevelMessage), obj.GetType()); }
            string name = obj.name;
            if (name != null) {
              ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
              ProtoWriter.WriteString(name, dest);
            }

            string comments = obj.comments;
            if (comments != null) {
              ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
              ProtoWriter.WriteString(comments, dest);
            }

        }
        /// <summary>
        /// Merges into value; if a field number appears twice, the later string overwrites the
        /// earlier one, so the last occurrence wins.
        /// </summary>
        private static global::Belsavel.Game.EditorLevelMessage Read(global::Belsavel.Game.EditorLevelMessage value, ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch  (fieldNumber)  {
                    case 1:
                            if (value == null) {
                                value = new global::Belsavel.Game.EditorLevelMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            var name = source.ReadString();
                            // Only non-null results are assigned, so if the reader yields null, a
                            // name already present on a passed-in value is kept.
                            if (name != null) {
                              value.name = name;
                            }

                        continue;
                    case 2:
                            if (value == null) {
                                value = new global::Belsavel.Game.EditorLevelMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            var comments = source.ReadString();
                            // The same non-null guard as for name applies here.
                            if (comments != null) {
                              value.comments = comments;
                            }

                        continue;
                    default:
                            if (value == null) {
                                value = new global::Belsavel.Game.EditorLevelMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Unknown fields are skipped, so the two known strings are the only
                            // state this read can change.
                            source.SkipField(); break;
                }
            }


            // Even with no fields at all, the caller receives a constructed instance.
            if (value == null) {
                value = new global::Belsavel.Game.EditorLevelMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes all seven numbers unconditionally, zeros included, so every field always appears
        /// on the wire, each cast to int and sent as a varint.
        /// </summary>
        private static void Write(global::Belsavel.Game.FacebookDialogConstantsMessage obj, ProtoWriter dest) {
            if (obj.GetType() != typeof(global::Belsavel.Game.FacebookDialogConstantsMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.FacebookDialogConstantsMessage), obj.GetType()); }
            // A negative value takes ten bytes on the wire, because protobuf int32 varints are
            // sign-extended to 64 bits; for example, -1 encodes as ten bytes, while 5 takes one.
            int incentivizationThreshold = (int)obj.incentivizationThreshold;
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(incentivizationThreshold, dest);

            int connectDialogInterval = (int)obj.connectDialogInterval;
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(connectDialogInterval, dest);

            int appStartPopupInterval = (int)obj.appStartPopupInterval;
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(appStartPopupInterval, dest);

            int appStartPopupTime = (int)obj.appStartPopupTime;
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(appStartPopupTime, dest);

            int appStartInboxInterval = (int)obj.appStartInboxInterval;
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(appStartInboxInterval, dest);

            int appStartInboxMinMessages = (int)obj.appStartInboxMinMessages;
            ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(appStartInboxMinMessages, dest);

            int maxInboxMessages = (int)obj.maxInboxMessages;
            ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(maxInboxMessages, dest);
        }
        /// <summary>
        /// Field numbers 1 to 7 map one-to-one onto the fields written above; a field absent from
        /// the payload leaves the value already on the target.
        /// </summary>
        private static global::Belsavel.Game.FacebookDialogConstantsMessage Read(global::Belsavel.Game.FacebookDialogConstantsMessage value, ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch  (fieldNumber)  {
                    case 1:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // A repeated occurrence of a field overwrites the earlier value
                            // instead of accumulating.
                            int incentivizationThreshold = source.ReadInt32();
                            value.incentivizationThreshold = incentivizationThreshold;
                        continue;
                    case 2:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int connectDialogInterval = source.ReadInt32();
                            value.connectDialogInterval = connectDialogInterval;
                        continue;
                    case 3:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int appStartPopupInterval = source.ReadInt32();
                            value.appStartPopupInterval = appStartPopupInterval;
                        continue;
                    case 4:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int appStartPopupTime = source.ReadInt32();
                            value.appStartPopupTime = appStartPopupTime;
                        continue;
                    case 5:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int appStartInboxInterval = source.ReadInt32();
                            value.appStartInboxInterval = appStartInboxInterval;
                        continue;
                    case 6:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int appStartInboxMinMessages = source.ReadInt32();
                            value.appStartInboxMinMessages = appStartInboxMinMessages;
                        continue;
                    case 7:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int maxInboxMessages = source.ReadInt32();
                            value.maxInboxMessages = maxInboxMessages;
                        continue;
                    default:
                            if (value == null) {
                                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Unknown numbers, such as an 8 from a payload with more constants,
                            // are skipped, and the loop continues.
                            source.SkipField(); break;
                }
            }


            // A payload with no fields returns a fresh instance whose numbers keep whatever
            // defaults construction gives them.
            if (value == null) {
                value = new global::Belsavel.Game.FacebookDialogConstantsMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes the nested change event as field 1 when present, then numeric fields, a bool, a
        /// string and three repeated int lists, in field order up to 19.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage obj, ProtoWriter dest) {
            if (obj.GetType() != typeof(global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage), obj.GetType()); }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            // When the nested event is null, field 1 is omitted entirely rather than written as an
            // empty sub-message.
            if (changeEventMessage != null) {
              ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
              SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
              Write(changeEventMessage, dest);
              ProtoWriter.EndSubItem(token, dest);
            }
            // The scalar fields from here on are written even when zero; only the nested event,
            // goalProgress and the three lists can be absent from the output.
            int levelNumber = (int)obj.levelNumber;
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(levelNumber, dest);

            int score = (int)obj.score;
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(score, dest);

            int stars = (int)obj.stars;
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(stars, dest);

            int movesMade = (int)obj.movesMade;
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(movesMade, dest);

            int timesReshuffled = (int)obj.timesReshuffled;
            ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(timesReshuffled, dest);

            int resourcesAtEndOfGame = (int)obj.resourcesAtEndOfGame;
            ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(resourcesAtEndOfGame, dest);
            // Each element gets its own field-8 header, which is protobuf's unpacked repeated
            // encoding, so an empty list writes nothing, exactly like null; for example, [5, 7]
            // becomes header 8, 5, header 8, 7.
            List<int> allItemsUsed = obj.allItemsUsed;
            if (allItemsUsed != null) {
              foreach (var item in allItemsUsed) {
                ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
              }
            }
            // Uses the same unpacked encoding as field 8, under field number 9.
            List<int> allPaidItemsUsed = obj.allPaidItemsUsed;
            if (allPaidItemsUsed != null) {
              foreach (var item in allPaidItemsUsed) {
                ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
              }
            }
            int revision = (int)obj.revision;
            ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(revision, dest);

            int winConditionRemaining = (int)obj.winConditionRemaining;
            ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(winConditionRemaining, dest);

            // The bool travels as a varint, 0 or 1.
            bool leftGameEarly = (bool)obj.leftGameEarly;
            ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(leftGameEarly, dest);

            int attempts = (int)obj.attempts;
            ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(attempts, dest);

            // A negative seed is a legal int32 and encodes as a ten-byte varint.
            int seed = (int)obj.seed;
            ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(seed, dest);

            int goalType = (int)obj.goalType;
            ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(goalType, dest);

            int startingMoves = (int)obj.startingMoves;
            ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(startingMoves, dest);

            // When goalProgress is null, the field is omitted, so a reader merging into an
            // existing instance keeps its earlier string.
            string goalProgress = obj.goalProgress;
            if (goalProgress != null) {
              ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
              ProtoWriter.WriteString(goalProgress, dest);
            }
            // Uses the same unpacked encoding as fields 8 and 9, under field number 18.
            List<int> acquiredBabies = obj.acquiredBabies;
            if (acquiredBabies != null) {
              foreach (var item in acquiredBabies) {
                ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
              }
            }
            int favorSpent = (int)obj.favorSpent;
            ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(favorSpent, dest);

        }
        /// <summary>
        /// Merges the payload into value: scalars and the string are overwritten, and the three
        /// list fields append to any list the target already holds.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage value, ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch  (fieldNumber)  {
                    case 1:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
                            // As in the other change-event reader, the token confines the nested
                            // read to the embedded message's bytes.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
                            ProtoReader.EndSubItem(token, source);
                        continue;
                    case 2:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // If field 2 appears more than once, the last value wins, as for every
                            // scalar case here.
                            int levelNumber = source.ReadInt32();
                            value.levelNumber = levelNumber;
                        continue;
                    case 3:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int score = source.ReadInt32();
                            value.score = score;
                        continue;
                    case 4:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int stars = source.ReadInt32();
                            value.stars = stars;
                        continue;
                    case 5:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int movesMade = source.ReadInt32();
                            value.movesMade = movesMade;
                        continue;
                    case 6:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int timesReshuffled = source.ReadInt32();
                            value.timesReshuffled = timesReshuffled;
                        continue;
                    case 7:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int resourcesAtEndOfGame = source.ReadInt32();
                            value.resourcesAtEndOfGame = resourcesAtEndOfGame;
                        continue;
                    case 8:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Starting from the target's existing list makes field-8 entries
                            // append to it, whether they arrive in one run or scattered among
                            // other fields.
                            List<int> allItemsUsed = value.allItemsUsed;
                            // The original reference is kept so that the end of this case can tell
                            // whether a new list had to be created.
                            var oldvalue8 = allItemsUsed;
                            if (allItemsUsed == null) {
                                allItemsUsed = new List<int>();
                            }
                            // Both encodings are accepted: a wire type other than String means
                            // unpacked elements, each with its own header, while String means one
                            // length-prefixed packed block of varints.
                            if (source.WireType != ProtoBuf.WireType.String) {
                              // TryReadFieldHeader consumes the next header only when it carries
                              // this same field number, so a run of consecutive elements is read
                              // in one pass, and any other header is left for the outer loop.
                              int tmpFld = source.FieldNumber;
                              do {
                                allItemsUsed.Add(source.ReadInt32());
                              } while (source.TryReadFieldHeader(tmpFld));
                            } else {
                              // Packed example: bytes 42 03 02 05 07 are field 8 with wire type
                              // String and length 3, and the loop below adds 2, 5 and 7.
                              SubItemToken listToken = ProtoReader.StartSubItem(source);
                              // HasSubValue stays true until the packed block's declared length is
                              // used up.
                              while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                                allItemsUsed.Add(source.ReadInt32());
                              }
                              ProtoReader.EndSubItem(listToken, source);
                            }
                            var oldref8 = oldvalue8;
                            var newref8 = allItemsUsed;
                            // If the target already had a list, it was filled in place and needs
                            // no reassignment, so the reference becomes null and the setter is
                            // skipped; a freshly created list is assigned. For example, with
                            // allItemsUsed null and a single value 4 read, the new list [4] is
                            // assigned.
                            allItemsUsed = ReferenceEquals(oldref8, newref8) ? null : newref8;
                            if (allItemsUsed != null) {
                              value.allItemsUsed = allItemsUsed;
                            }
                        continue;
                    case 9:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Uses the same two-encoding read and append-in-place handling as
                            // field 8.
                            List<int> allPaidItemsUsed = value.allPaidItemsUsed;
                            var oldvalue9 = allPaidItemsUsed;
                            if (allPaidItemsUsed == null) {
                                allPaidItemsUsed = new List<int>();
                            }
                            if (source.WireType != ProtoBuf.WireType.String) {
                              int tmpFld = source.FieldNumber;
                              do {
                                allPaidItemsUsed.Add(source.ReadInt32());
                              } while (source.TryReadFieldHeader(tmpFld));
                            } else {
                              SubItemToken listToken = ProtoReader.StartSubItem(source);
                              while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                                allPaidItemsUsed.Add(source.ReadInt32());
                              }
                              ProtoReader.EndSubItem(listToken, source);
                            }
                            var oldref9 = oldvalue9;
                            var newref9 = allPaidItemsUsed;
                            // As with field 8, assignment happens only when a new list was
                            // created.
                            allPaidItemsUsed = ReferenceEquals(oldref9, newref9) ? null : newref9;
                            if (allPaidItemsUsed != null) {
                              value.allPaidItemsUsed = allPaidItemsUsed;
                            }
                        continue;
                    case 10:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int revision = source.ReadInt32();
                            value.revision = revision;
                        continue;
                    case 11:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int winConditionRemaining = source.ReadInt32();
                            value.winConditionRemaining = winConditionRemaining;
                        continue;
                    case 12:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // ReadBoolean reads the varint that the writer produced from the bool.
                            bool leftGameEarly = source.ReadBoolean();
                            value.leftGameEarly = leftGameEarly;
                        continue;
                    case 13:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int attempts = source.ReadInt32();
                            value.attempts = attempts;
                        continue;
                    case 14:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int seed = source.ReadInt32();
                            value.seed = seed;
                        continue;
                    case 15:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int goalType = source.ReadInt32();
                            value.goalType = goalType;
                        continue;
                    case 16:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int startingMoves = source.ReadInt32();
                            value.startingMoves = startingMoves;
                        continue;
                    case 17:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // A null result leaves any existing goalProgress unchanged.
                            var goalProgress = source.ReadString();
                            if (goalProgress != null) {
                              value.goalProgress = goalProgress;
                            }

                        continue;
                    case 18:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Uses the same two-encoding read and append-in-place handling as
                            // field 8.
                            List<int> acquiredBabies = value.acquiredBabies;
                            var oldvalue18 = acquiredBabies;
                            if (acquiredBabies == null) {
                                acquiredBabies = new List<int>();
                            }
                            if (source.WireType != ProtoBuf.WireType.String) {
                              int tmpFld = source.FieldNumber;
                              do {
                                acquiredBabies.Add(source.ReadInt32());
                              } while (source.TryReadFieldHeader(tmpFld));
                            } else {
                              SubItemToken listToken = ProtoReader.StartSubItem(source);
                              while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) {
                                acquiredBabies.Add(source.ReadInt32());
                              }
                              ProtoReader.EndSubItem(listToken, source);
                            }
                            var oldref18 = oldvalue18;
                            var newref18 = acquiredBabies;
                            // As with field 8, the setter runs only for a newly created list.
                            acquiredBabies = ReferenceEquals(oldref18, newref18) ? null : newref18;
                            if (acquiredBabies != null) {
                              value.acquiredBabies = acquiredBabies;
                            }
                        continue;
                    case 19:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int favorSpent = source.ReadInt32();
                            value.favorSpent = favorSpent;
                        continue;
                    default:
                            if (value == null) {
                                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Unknown fields are skipped, so a payload with numbers above 19 still
                            // reads the known fields.
                            source.SkipField(); break;
                }
            }


            // A message with no fields still returns a constructed instance, never null.
            if (value == null) {
                value = new global::Belsavel.Game.ChangeEvents.FinishLevelChangeEventMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes width and height as fields 1 and 2, always, even when zero.
        /// </summary>
        private static void Write(global::Belsavel.Game.GlassDescriptorMessage obj, ProtoWriter dest) {
            if (obj.GetType() != typeof(global::Belsavel.Game.GlassDescriptorMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.GlassDescriptorMessage), obj.GetType()); }
            int width = (int)obj.width;
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(width, dest);

            int height = (int)obj.height;
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(height, dest);
        }
        /// <summary>
        /// A field missing from the payload leaves the passed-in value's width or height, or the
        /// constructor's default, untouched.
        /// </summary>
        private static global::Belsavel.Game.GlassDescriptorMessage Read(global::Belsavel.Game.GlassDescriptorMessage value, ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch  (fieldNumber)  {
                    case 1:
                            if (value == null) {
                                value = new global::Belsavel.Game.GlassDescriptorMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int width = source.ReadInt32();
                            value.width = width;
                        continue;
                    case 2:
                            if (value == null) {
                                value = new global::Belsavel.Game.GlassDescriptorMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            int height = source.ReadInt32();
                            value.height = height;
                        continue;
                    default:
                            if (value == null) {
                                value = new global::Belsavel.Game.GlassDescriptorMessage();
                                ProtoReader.NoteObject(value, source);
                            }
                            // Unknown fields are skipped so that the two known dimensions still
                            // read.
                            source.SkipField(); break;
                }
            }


            // An empty payload returns a default instance.
            if (value == null) {
                value = new global::Belsavel.Game.GlassDescriptorMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes levelType as field 1 through an explicit member-to-number switch, then each
        /// recipe entry as its own length-delimited field 2.
        /// </summary>
        private static void Write(global::Belsavel.Game.LevelGoalMessage obj, ProtoWriter dest) {
            if (obj.GetType() != typeof(global::Belsavel.Game.LevelGoalMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.LevelGoalMessage), obj.GetType()); }
            // levelType is always written, including Sequential, which maps to 0.
            global::Belsavel.Game.LevelType levelType = obj.levelType;
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Wire numbers are fixed explicitly per member, from Sequential = 0 to Orangutan = 4.
            // Reordering or renumbering the C# enum does not change the wire format, but a newly
            // added member must get a case here.
            switch  (levelType)  {
                case global::Belsavel.Game.LevelType.Sequential:
                    ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::Belsavel.Game.LevelType.Wave:
                    ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::Belsavel.Game.LevelType.Sleepy:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                case global::Belsavel.Game.LevelType.Mining:
                    ProtoWriter.WriteInt32(3, dest);
                    break;
                case global::Belsavel.Game.LevelType.Orangutan:
                    ProtoWriter.WriteInt32(4, dest);
                    break;
                default:
                    // Any value without a case above throws here instead of being written; this
                    // includes a cast integer outside the listed members and any member that has
                    // no case.
                    ProtoWriter.ThrowEnumException(dest, levelType);
                    break;
            }

            // Each recipe is written as a separate field-2 entry in its own sub-item, so list
            // order is preserved on the wire; a null list writes nothing.
            List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage> recipes = obj.recipes;
            if (recipes != null) {
              foreach (var item in recipes) {
                  ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                  // The same pairing rule as for other nested messages applies: the length is
                  // settled only when EndSubItem runs after the item's Write.
                  SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                  Write(item, dest);
                  ProtoWriter.EndSubItem(token, dest);
              }
            }
        }
    }
}
