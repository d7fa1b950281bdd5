/*
 * Decodes and encodes item definitions, board cells and timestamped change events with
 * protobuf-net's ProtoReader and ProtoWriter, one hand-written overload per message type. Each
 * Read overload loops over field headers and dispatches on the field number. It creates its target
 * only when a field arrives, or at the end if none did, and otherwise merges into the instance it
 * was handed. Nested messages are read and written through the matching overload, bracketed by
 * StartSubItem and EndSubItem, whose token must be returned on the same path. Each Write overload
 * rejects derived types and emits fields in ascending number order. The cell change event embeds
 * the change event writer and reader, and the item definition embeds parts, entities, reward,
 * currency group and storage messages.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable CS1591
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
    #pragma warning restore CS1591
    {
        /// <summary>
        /// Merges one item definition into instance, or into a new object when instance is null,
        /// and returns the result. A caller that passes an existing object layers this message over
        /// it. Scalar fields overwrite what was there, while fields 5, 13 and 26 are arrays that
        /// grow. Field numbers 1 to 31 and 10000 are recognised, and every other number is stepped
        /// over and its value discarded.
        /// </summary>
        private static Belsavel.Items.CellBoardItemMessage Read(Belsavel.Items.CellBoardItemMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns zero once the current message, or the sub-item span opened
            // by the caller's StartSubItem, is exhausted. The loop therefore stops at the nested
            // message's boundary rather than at the end of the whole stream.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The object is only created once a field actually arrives, so a
                            // caller-supplied instance is reused. The same guard repeats in every
                            // case because any field may be the first one on the wire.
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val = new Belsavel.Items.CellBoardItemMessage();
                                // Registers the new object with the reader before any field is
                                // stored, so the reader's object tracking sees it from the start;
                                // every creation site in this file does the same.
                                global::ProtoBuf.ProtoReader.NoteObject(val, source);
                                instance = val;
                            }

                            int value = source.ReadInt32();
                            // A plain assignment, so if field 1 occurs twice the later value wins.
                            // For example, category 3 followed by category 5 leaves 5.
                            instance.category = value;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val2 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val2, source);
                                instance = val2;
                            }

                            int value2 = source.ReadInt32();
                            instance.subCategory = value2;
                            break;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val3 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val3, source);
                                instance = val3;
                            }

                            int value3 = source.ReadInt32();
                            // width and height arrive as separate fields 3 and 4, so a message may
                            // carry either one alone; the missing one keeps the instance's current
                            // value or its default.
                            instance.width = value3;
                            break;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val4 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val4, source);
                                instance = val4;
                            }

                            int value4 = source.ReadInt32();
                            instance.height = value4;
                            break;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val5 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val5, source);
                                instance = val5;
                            }

                            // The current array is captured before reading so the new strings can
                            // be appended after it rather than replacing it. Reading into an
                            // object that already has behaviours, or meeting field 5 again later
                            // in the same message, accumulates.
                            string[] behaviours = instance.behaviours;
                            List<string> list = new List<string>();
                            // The field number is saved so that TryReadFieldHeader below consumes
                            // the next header only if it is field 5 again. A header for any other
                            // field is left in place for the outer loop.
                            int fieldNumber = source.FieldNumber;
                            // A do-while is used because the outer loop has already consumed the
                            // first element's header, so the first string must be read
                            // unconditionally.
                            do
                            {
                                // Each entry is a separate length-delimited string with its own
                                // header, and consecutive entries are gathered in one pass of this
                                // loop.
                                list.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            int obj;
                            if (behaviours != null)
                            {
                                string[] array = behaviours;
                                obj = array.Length;
                            }
                            else
                            {
                                // A null array counts as zero existing entries, so the first run
                                // just produces an array of the strings read now.
                                obj = 0;
                            }

                            int num2 = obj;
                            // The merged array is sized for old plus new entries. With two
                            // existing behaviours and three read now, num2 is 2, the array gets 5
                            // slots, old entries fill slots 0 and 1, and new ones fill slots 2 to
                            // 4.
                            string[] array2 = new string[num2 + list.Count];
                            // Skipping the copy when num2 is zero also keeps CopyTo from being
                            // called on a null behaviours array.
                            if (num2 != 0)
                            {
                                behaviours.CopyTo(array2, 0);
                            }

                            list.CopyTo(array2, num2);
                            string[] value5 = array2;
                            if (array2 != null)
                            {
                                // A new array is assigned rather than the old one being resized.
                                // Any other holder of the previous array keeps seeing only the old
                                // entries.
                                instance.behaviours = value5;
                            }

                            break;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val6 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val6, source);
                                instance = val6;
                            }

                            int value6 = source.ReadInt32();
                            instance.maturity = value6;
                            break;
                        }
                    case 7:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val7 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val7, source);
                                instance = val7;
                            }

                            int value7 = source.ReadInt32();
                            instance.minLevel = value7;
                            break;
                        }
                    case 8:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val8 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val8, source);
                                instance = val8;
                            }

                            int value8 = source.ReadInt32();
                            instance.income = value8;
                            break;
                        }
                    case 9:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val9 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val9, source);
                                instance = val9;
                            }

                            int value9 = source.ReadInt32();
                            instance.sellingPrice = value9;
                            break;
                        }
                    case 10:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val10 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val10, source);
                                instance = val10;
                            }

                            // Field 10 is a length-delimited UTF-8 string. The null guard means a
                            // null result leaves the previous thumbnail untouched.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.thumbnail = text;
                            }

                            break;
                        }
                    case 11:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val11 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val11, source);
                                instance = val11;
                            }

                            int value10 = source.ReadInt32();
                            instance.cost = value10;
                            break;
                        }
                    case 12:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val12 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val12, source);
                                instance = val12;
                            }

                            int value11 = source.ReadInt32();
                            instance.favorCost = value11;
                            break;
                        }
                    case 13:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val13 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val13, source);
                                instance = val13;
                            }

                            // Parts follow the same append scheme as behaviours, except that each
                            // element is a nested message rather than a string.
                            Belsavel.Items.ItemPartMessage[] parts = instance.parts;
                            List<Belsavel.Items.ItemPartMessage> list2 = new List<Belsavel.Items.ItemPartMessage>();
                            // The saved number is 13, so after each element's EndSubItem the loop
                            // continues only while the very next header is field 13 again.
                            int fieldNumber2 = source.FieldNumber;
                            do
                            {
                                List<Belsavel.Items.ItemPartMessage> obj3 = list2;
                                // StartSubItem reads the element's length prefix and limits the
                                // reader to that span. EndSubItem must get the same token back and
                                // checks that the nested read ended exactly at the span's end.
                                global::ProtoBuf.SubItemToken val14 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Null is passed so each element is built fresh by the
                                // ItemPartMessage overload rather than merged into a previous
                                // element.
                                Belsavel.Items.ItemPartMessage itemPart = Read((Belsavel.Items.ItemPartMessage)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(val14, source);
                                // An element is added only after EndSubItem has accepted its
                                // boundary. A malformed element therefore throws before list2 is
                                // copied, and instance.parts keeps its old array.
                                obj3.Add(itemPart);
                            }
                            while (source.TryReadFieldHeader(fieldNumber2));
                            int obj2;
                            if (parts != null)
                            {
                                Belsavel.Items.ItemPartMessage[] array3 = parts;
                                obj2 = array3.Length;
                            }
                            else
                            {
                                obj2 = 0;
                            }

                            int num3 = obj2;
                            // With three existing parts and two new ones, num3 is 3 and the array
                            // has 5 slots: old parts land at 0 to 2 and new ones at 3 and 4.
                            Belsavel.Items.ItemPartMessage[] array4 = new Belsavel.Items.ItemPartMessage[num3 + list2.Count];
                            if (num3 != 0)
                            {
                                parts.CopyTo(array4, 0);
                            }

                            list2.CopyTo(array4, num3);
                            Belsavel.Items.ItemPartMessage[] value12 = array4;
                            if (array4 != null)
                            {
                                instance.parts = value12;
                            }

                            break;
                        }
                    case 14:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val15 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val15, source);
                                instance = val15;
                            }

                            int value13 = source.ReadInt32();
                            instance.requirementItemId = value13;
                            break;
                        }
                    case 15:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val16 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val16, source);
                                instance = val16;
                            }

                            int value14 = source.ReadInt32();
                            instance.group = value14;
                            break;
                        }
                    case 16:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val17 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val17, source);
                                instance = val17;
                            }

                            int value15 = source.ReadInt32();
                            instance.subgroup = value15;
                            break;
                        }
                    case 17:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val18 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val18, source);
                                instance = val18;
                            }

                            // The current rewardItem is handed to its Read overload, so a second
                            // field 17 merges its fields into the existing reward instead of
                            // replacing the object. Only a non-null result is stored back.
                            Belsavel.Items.RewardItemMessage rewardItem = instance.rewardItem;
                            global::ProtoBuf.SubItemToken val19 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            Belsavel.Items.RewardItemMessage readRewardItem = Read(rewardItem, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(val19, source);
                            Belsavel.Items.RewardItemMessage rewardItemMessage = readRewardItem;
                            if (rewardItemMessage != null)
                            {
                                instance.rewardItem = rewardItemMessage;
                            }

                            break;
                        }
                    case 18:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val20 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val20, source);
                                instance = val20;
                            }

                            int value16 = source.ReadInt32();
                            instance.flags = value16;
                            break;
                        }
                    case 19:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val21 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val21, source);
                                instance = val21;
                            }

                            int value17 = source.ReadInt32();
                            instance.buildMaturity = value17;
                            break;
                        }
                    case 20:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val22 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val22, source);
                                instance = val22;
                            }

                            int value18 = source.ReadInt32();
                            instance.presaleCost = value18;
                            break;
                        }
                    case 21:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val23 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val23, source);
                                instance = val23;
                            }

                            // Field 21 follows the same rule as field 10: a null result keeps the
                            // previous prefabName.
                            string text2 = source.ReadString();
                            if (text2 != null)
                            {
                                instance.prefabName = text2;
                            }

                            break;
                        }
                    case 22:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val24 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val24, source);
                                instance = val24;
                            }

                            int value19 = source.ReadInt32();
                            instance.buildFertilizeCost = value19;
                            break;
                        }
                    case 23:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val25 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val25, source);
                                instance = val25;
                            }

                            int value20 = source.ReadInt32();
                            instance.maxAllowed = value20;
                            break;
                        }
                    case 24:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val26 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val26, source);
                                instance = val26;
                            }

                            int value21 = source.ReadInt32();
                            instance.storageType = value21;
                            break;
                        }
                    case 25:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val27 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val27, source);
                                instance = val27;
                            }

                            // Field 25 follows the same string rule; a null result keeps the
                            // earlier interactiveThumbnail.
                            string text3 = source.ReadString();
                            if (text3 != null)
                            {
                                instance.interactiveThumbnail = text3;
                            }

                            break;
                        }
                    case 26:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val28 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val28, source);
                                instance = val28;
                            }

                            // Entities use the same append scheme as parts, with each element read
                            // fresh by the EntityMessage overload.
                            Belsavel.Items.EntityMessage[] entities = instance.entities;
                            List<Belsavel.Items.EntityMessage> list3 = new List<Belsavel.Items.EntityMessage>();
                            int fieldNumber3 = source.FieldNumber;
                            do
                            {
                                List<Belsavel.Items.EntityMessage> obj5 = list3;
                                global::ProtoBuf.SubItemToken val29 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                Belsavel.Items.EntityMessage entity = Read((Belsavel.Items.EntityMessage)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(val29, source);
                                obj5.Add(entity);
                            }
                            while (source.TryReadFieldHeader(fieldNumber3));
                            int obj4;
                            if (entities != null)
                            {
                                Belsavel.Items.EntityMessage[] array5 = entities;
                                obj4 = array5.Length;
                            }
                            else
                            {
                                obj4 = 0;
                            }

                            int num4 = obj4;
                            // With no existing entities and one run of four entries, num4 is 0,
                            // the array gets 4 slots, and only the list copy below runs.
                            Belsavel.Items.EntityMessage[] array6 = new Belsavel.Items.EntityMessage[num4 + list3.Count];
                            if (num4 != 0)
                            {
                                entities.CopyTo(array6, 0);
                            }

                            list3.CopyTo(array6, num4);
                            Belsavel.Items.EntityMessage[] value22 = array6;
                            if (array6 != null)
                            {
                                instance.entities = value22;
                            }

                            break;
                        }
                    case 27:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val30 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val30, source);
                                instance = val30;
                            }

                            int value23 = source.ReadInt32();
                            instance.itemId = value23;
                            break;
                        }
                    case 28:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val31 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val31, source);
                                instance = val31;
                            }

                            // Fields 28 and 29 are read as 64-bit varints into long fields, so
                            // values beyond the Int32 range survive intact.
                            long value24 = source.ReadInt64();
                            instance.releaseStartTime = value24;
                            break;
                        }
                    case 29:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val32 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val32, source);
                                instance = val32;
                            }

                            long value25 = source.ReadInt64();
                            instance.releaseEndTime = value25;
                            break;
                        }
                    case 30:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val33 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val33, source);
                                instance = val33;
                            }

                            // A single varint is decoded into the bool field; like the other
                            // scalars, a later occurrence overwrites an earlier one.
                            bool value26 = source.ReadBoolean();
                            instance.isLimitedTimeItem = value26;
                            break;
                        }
                    case 31:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val34 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val34, source);
                                instance = val34;
                            }

                            // The existing currency group is passed in, so repeated field 31
                            // entries merge into one object. EndSubItem then checks that exactly
                            // the nested bytes were consumed.
                            Belsavel.Currency.GameCurrencyAmountGroupMessage costCurrencyGroup = instance.costCurrencyGroup;
                            global::ProtoBuf.SubItemToken val35 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            Belsavel.Currency.GameCurrencyAmountGroupMessage readCurrencyGroup = Read(costCurrencyGroup, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(val35, source);
                            Belsavel.Currency.GameCurrencyAmountGroupMessage gameCurrencyAmountGroupMessage = readCurrencyGroup;
                            if (gameCurrencyAmountGroupMessage != null)
                            {
                                instance.costCurrencyGroup = gameCurrencyAmountGroupMessage;
                            }

                            break;
                        }
                    // Field 10000 sits far outside the 1 to 31 run. With its length-delimited wire
                    // type the tag is 10000 × 8 + 2 = 80002, which takes three varint bytes
                    // instead of one. It is otherwise handled like the other single nested fields
                    // and merges into any existing storage.
                    case 10000:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val36 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val36, source);
                                instance = val36;
                            }

                            Belsavel.Items.StorageItemMessage storage = instance.storage;
                            global::ProtoBuf.SubItemToken val37 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            Belsavel.Items.StorageItemMessage readStorage = Read(storage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(val37, source);
                            Belsavel.Items.StorageItemMessage storageItemMessage = readStorage;
                            if (storageItemMessage != null)
                            {
                                instance.storage = storageItemMessage;
                            }

                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                Belsavel.Items.CellBoardItemMessage val38 = new Belsavel.Items.CellBoardItemMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val38, source);
                                instance = val38;
                            }

                            // SkipField uses the wire type from the header just read to step over
                            // the value, so an unrecognised number does not stop parsing. Because
                            // the instance is still created above, a message made only of
                            // unrecognised fields yields a non-null default object.
                            source.SkipField();
                            break;
                        }
                }
            }

            // This is reached with a null instance only when the message carried no fields at all.
            // It guarantees a non-null result, so an empty nested message still becomes a default
            // object.
            if (instance == null)
            {
                Belsavel.Items.CellBoardItemMessage val39 = new Belsavel.Items.CellBoardItemMessage();
                global::ProtoBuf.ProtoReader.NoteObject(val39, source);
                instance = val39;
            }

            // This is either the caller's object, changed in place, or the new one, so callers
            // that passed null must use the return value.
            return instance;
        }

        /// <summary>
        /// Encodes a cell change event as an optional nested change event in field 1 followed by
        /// the cell id in field 2. The Read overload below decodes the same layout.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.CellChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // This is an exact-type check. A subclass would be written with only these two fields
            // and lose its own data, so ThrowUnexpectedSubtype raises an error instead.
            if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.CellChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.CellChangeEventMessage), instance.GetType());
            }

            // Field 1 is left out entirely when null. A reader merging into an existing object
            // then keeps that object's previous change event.
            if (instance.ChangeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // The String wire type marks a length-prefixed block. StartSubItem opens it, and
                // EndSubItem completes the length once the nested size is known, which is why the
                // token is passed back right after the nested write.
                global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem(instance.ChangeEventMessage, dest);
                // Dispatches to the ChangeEventMessage overload further down, which writes version
                // and time.
                Write(instance.ChangeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(val, dest);
            }

            // cellId is written even when zero, so every encoded cell change event carries field
            // 2. As an unsigned varint, a value such as 300 takes two bytes and values below 128
            // take one.
            ulong num = instance.cellId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(num, dest);
        }

        /// <summary>
        /// Decodes the layout written by the overload above, merging into instance when it is
        /// given. Field 1 is merged into the existing nested change event, field 2 overwrites
        /// cellId, and anything else is skipped.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.CellChangeEventMessage Read(Belsavel.Core.ChangeEvents.CellChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // Stops at the end of this message's span; when the message is nested, that span was
            // set by the caller's StartSubItem.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                Belsavel.Core.ChangeEvents.CellChangeEventMessage val = new Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val, source);
                                instance = val;
                            }

                            // Passing the current change event lets a repeated field 1 merge
                            // version and time into the same object rather than allocate a second
                            // one.
                            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
                            global::ProtoBuf.SubItemToken val2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEvent = Read(changeEventMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(val2, source);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = readChangeEvent;
                            if (changeEventMessage2 != null)
                            {
                                instance.ChangeEventMessage = changeEventMessage2;
                            }

                            break;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                Belsavel.Core.ChangeEvents.CellChangeEventMessage val3 = new Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val3, source);
                                instance = val3;
                            }

                            // Read as an unsigned 64-bit varint, matching WriteUInt64 in the
                            // writer, so ids above the signed range round-trip intact.
                            ulong value = source.ReadUInt64();
                            instance.cellId = value;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                Belsavel.Core.ChangeEvents.CellChangeEventMessage val4 = new Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val4, source);
                                instance = val4;
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.CellChangeEventMessage val5 = new Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(val5, source);
                instance = val5;
            }

            return instance;
        }

        /// <summary>
        /// Encodes every cell field unconditionally, in ascending order from 1 to 10 and then 13,
        /// with numbers 11 and 12 never emitted. Because zeros are written too, decoding the output
        /// into an existing CellMessage overwrites all eleven of these fields.
        /// </summary>
        private static void Write(Belsavel.CellBoard.CellMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(Belsavel.CellBoard.CellMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.CellMessage), instance.GetType());
            }

            // cellId is an unsigned 64-bit varint and is written first as field 1, even when it is
            // zero.
            ulong num = instance.cellId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(num, dest);
            // x, z, rotation and the other Int32 fields are plain varints, not zigzag-encoded. A
            // negative value such as x = -1 is sign-extended and costs ten bytes, while 0 to 127
            // take one byte.
            int num2 = instance.x;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
            int num3 = instance.z;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
            int num4 = instance.rotation;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
            int num5 = instance.state;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
            // startTime is written as a 64-bit varint, so it is not truncated to 32 bits.
            long num6 = instance.startTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num6, dest);
            int num7 = instance.flags;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num7, dest);
            int num8 = instance.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
            // secondaryItemId and craftId are written even when zero, so a reader always sees
            // fields 9 and 10.
            int num9 = instance.secondaryItemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
            int num10 = instance.craftId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
            // artOffsetY uses the Fixed32 wire type, so it always takes four bytes after its
            // header, and the reader must decode field 13 with ReadSingle to match.
            float num11 = instance.artOffsetY;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num11, dest);
        }

        /// <summary>
        /// Decodes the cell layout written above, merging into instance when one is given. Field 13
        /// is read as a float, and any other unlisted number, including 11 and 12, falls to the
        /// default branch and is skipped.
        /// </summary>
        private static Belsavel.CellBoard.CellMessage Read(Belsavel.CellBoard.CellMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // Ends at the message boundary, so cells nested in a larger message stop at their own
            // length prefix.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val, source);
                                instance = val;
                            }

                            // An unsigned read mirrors WriteUInt64 in the writer; a cellId written
                            // there comes back with the same bits.
                            ulong value = source.ReadUInt64();
                            instance.cellId = value;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val2 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val2, source);
                                instance = val2;
                            }

                            int value2 = source.ReadInt32();
                            instance.x = value2;
                            break;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val3 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val3, source);
                                instance = val3;
                            }

                            int value3 = source.ReadInt32();
                            instance.z = value3;
                            break;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val4 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val4, source);
                                instance = val4;
                            }

                            int value4 = source.ReadInt32();
                            instance.rotation = value4;
                            break;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val5 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val5, source);
                                instance = val5;
                            }

                            int value5 = source.ReadInt32();
                            instance.state = value5;
                            break;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val6 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val6, source);
                                instance = val6;
                            }

                            // This is the 64-bit counterpart of WriteInt64, so a startTime beyond
                            // the Int32 range is preserved.
                            long value6 = source.ReadInt64();
                            instance.startTime = value6;
                            break;
                        }
                    case 7:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val7 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val7, source);
                                instance = val7;
                            }

                            int value7 = source.ReadInt32();
                            instance.flags = value7;
                            break;
                        }
                    case 8:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val8 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val8, source);
                                instance = val8;
                            }

                            int value8 = source.ReadInt32();
                            instance.itemId = value8;
                            break;
                        }
                    case 9:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val9 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val9, source);
                                instance = val9;
                            }

                            int value9 = source.ReadInt32();
                            instance.secondaryItemId = value9;
                            break;
                        }
                    case 10:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val10 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val10, source);
                                instance = val10;
                            }

                            int value10 = source.ReadInt32();
                            instance.craftId = value10;
                            break;
                        }
                    case 13:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val11 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val11, source);
                                instance = val11;
                            }

                            // ReadSingle consumes the four Fixed32 bytes written by WriteSingle;
                            // the case alone, not the header, chooses this decoder.
                            float value11 = source.ReadSingle();
                            instance.artOffsetY = value11;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                Belsavel.CellBoard.CellMessage val12 = new Belsavel.CellBoard.CellMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val12, source);
                                instance = val12;
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            // This branch is taken only for an empty cell message, which still produces a default
            // CellMessage rather than null.
            if (instance == null)
            {
                Belsavel.CellBoard.CellMessage val13 = new Belsavel.CellBoard.CellMessage();
                global::ProtoBuf.ProtoReader.NoteObject(val13, source);
                instance = val13;
            }

            return instance;
        }

        /// <summary>
        /// Encodes a change event as version in field 1 and time in field 2, both always present.
        /// It is used directly and as the nested field 1 of a cell change event.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.ChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.ChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ChangeEventMessage), instance.GetType());
            }

            // version is unsigned, so WriteUInt32 never sign-extends it. A value of 200 takes two
            // bytes.
            uint num = instance.version;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
            // time is a signed 64-bit varint; a negative time would take ten bytes, while ordinary
            // positive values take fewer.
            long num2 = instance.time;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }

        /// <summary>
        /// Decodes version and time, merging into instance when given. It is called from the cell
        /// change event reader with that event's existing nested object.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.ChangeEventMessage Read(Belsavel.Core.ChangeEvents.ChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // Reads headers until the nested span or the stream ends; any field other than 1 or 2
            // is skipped below.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                Belsavel.Core.ChangeEvents.ChangeEventMessage val = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val, source);
                                instance = val;
                            }

                            // Read as unsigned to mirror WriteUInt32, so versions above the signed
                            // range round-trip without change.
                            uint value = source.ReadUInt32();
                            instance.version = value;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                Belsavel.Core.ChangeEvents.ChangeEventMessage val2 = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val2, source);
                                instance = val2;
                            }

                            long value2 = source.ReadInt64();
                            instance.time = value2;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                Belsavel.Core.ChangeEvents.ChangeEventMessage val3 = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(val3, source);
                                instance = val3;
                            }

                            source.SkipField();
                            break;
                        }
                }
            }

            // This fallback gives an empty change event a default object, so the caller's null
            // check on the result always passes.
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.ChangeEventMessage val4 = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(val4, source);
                instance = val4;
            }

            return instance;
        }

        /// <summary>
        /// Encodes each non-null event as its own field 1 entry, which is the unpacked repeated
        /// layout that the array-appending readers in this model consume one header at a time.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.ChangeEventMessageList instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.ChangeEventMessageList))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ChangeEventMessageList), instance.GetType());
            }

            // A null array writes nothing and produces an empty message. An empty array produces
            // the same bytes, so the two cannot be told apart after a round trip.
            if (instance.changeEvents == null)
            {
                return;
            }

            SelfDescribingProtobufMessage[] changeEvents = instance.changeEvents;
            foreach (SelfDescribingProtobufMessage selfDescribingProtobufMessage in changeEvents)
            {
                // Null entries are dropped without a placeholder. An array of a, null, b is
                // written as two entries, so positions after a null shift down by one.
                if (selfDescribingProtobufMessage != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // Each entry gets its own length-prefixed block, and the token returned here
                    // must be handed back to EndSubItem after the element is written.
                    global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem(selfDescribingProtobufMessage, dest);
                    // The overload is chosen from the element's declared type,
                    // SelfDescribingProtobufMessage, not from its runtime type.
                    Write(selfDescribingProtobufMessage, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(val, dest);
                }
            }
        }

        private static global::Belsavel.Core.ChangeEvents.ChangeEventMessageList Read(global::Belsavel.Core.ChangeEvents.ChangeEventMessageList obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessageList created1 = new global::Belsavel.Core.ChangeEvents.ChangeEventMessageList();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::System.Collections.Generic.List<global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage> list2 = new global::System.Collections.Generic.List<global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage>();
                        int field3 = source.FieldNumber;
                        do {
                            global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage value4 = Read(((global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                            list2.Add(value4);
                        }
                        while (source.TryReadFieldHeader(field3));
                        global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[] array6 = new global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage[list2.Count];
                        list2.CopyTo(array6, 0);
                        obj.changeEvents = array6;
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessageList created7 = new global::Belsavel.Core.ChangeEvents.ChangeEventMessageList();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessageList created8 = new global::Belsavel.Core.ChangeEvents.ChangeEventMessageList();
                global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                obj = created8;
            }
            return obj;
        }
    }
}
