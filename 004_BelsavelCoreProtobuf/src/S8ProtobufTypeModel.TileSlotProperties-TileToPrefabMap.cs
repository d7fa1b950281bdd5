/*
 * Reads and writes the tile-slot property messages and the tile-to-prefab map in the protobuf wire
 * format, using protobuf-net's ProtoReader and ProtoWriter. Each Read loops over field headers
 * until ReadFieldHeader returns zero. It creates its target the first time any field, or the end
 * of input, is seen, and merges into an instance passed in rather than replacing it. The
 * TileSlotPropertiesMessage reader calls the trapped, wall, chain, honey and plate readers between
 * StartSubItem and EndSubItem, so each child consumes only its own length-delimited block. Writers
 * first reject any runtime type other than the exact message type, then emit fields in ascending
 * number, sending list fields unpacked and skipping null members of the map.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

namespace Belsavel.Core.Protobuf {
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        /// <summary>
        /// Merges one TileSlotPropertiesMessage from the reader into instance, or into a new object
        /// when instance is null, and returns it. Field 1 is a repeated int list and fields 2 to 7
        /// are nested messages handled by the matching Read overloads; any other field number is
        /// skipped, so input carrying fields this reader does not know still loads.
        /// </summary>
        private static Belsavel.Game.TileSlotPropertiesMessage Read(Belsavel.Game.TileSlotPropertiesMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. A field number that appears twice is handled twice, so scalars keep the
            // last value while lists and nested messages accumulate.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The object is created inside each case rather than before the loop,
                            // so a caller-supplied instance is kept. NoteObject registers the new
                            // object with the reader before any field is stored on it.
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            // Hold the original list reference so the code can tell afterwards
                            // whether a list had to be created. When instance.types already
                            // exists, new values are appended to it rather than replacing its
                            // contents.
                            global::System.Collections.Generic.List<int> effectiveInstance2 = instance.types;
                            global::System.Collections.Generic.List<int> effectiveInstance3 = effectiveInstance2;
                            if (effectiveInstance2 == null) effectiveInstance2 = new global::System.Collections.Generic.List<int>();
                            // Both encodings of a repeated int are accepted. With a Variant header
                            // there is one value per header: for bytes 08 05 08 07 the do-while
                            // reads 5, TryReadFieldHeader consumes the next header because it is
                            // field 1 again, and 7 follows. With a String header the values are
                            // packed: for 0A 02 05 07 the two-byte block yields 5 and 7 through
                            // the HasSubValue loop.
                            if (source.WireType != global::ProtoBuf.WireType.String)
                            {
                                // TryReadFieldHeader only advances when the next header carries
                                // this same field number. A run of repeated values is therefore
                                // drained in one pass, and any other field is left for the outer
                                // switch.
                                int field = source.FieldNumber;
                                do
                                {
                                    // Each value is appended in wire order, so the list keeps the
                                    // order in which the values were written.
                                    effectiveInstance2.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            else
                            {
                                // StartSubItem reads the length prefix and confines the reader to
                                // that block. HasSubValue turns false once the block is used up,
                                // and EndSubItem returns the reader to the enclosing message's
                                // limit.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    effectiveInstance2.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            // The comparison yields null when the values went into the list that
                            // already existed, so only a freshly created list is stored back. With
                            // types null and three packed values, a new three-item list is
                            // assigned; with an existing two-item list, that list simply grows to
                            // five.
                            effectiveInstance3 = (object)effectiveInstance2 == (object)effectiveInstance3 ? null : effectiveInstance2;
                            if (effectiveInstance3 != null)
                            {
                                instance.types = effectiveInstance3;
                            }
                            break;
                        }
                    // Field 2 is a nested message. The current instance.trapped is passed down, so
                    // repeated occurrences merge into one object instead of each replacing the
                    // last.
                    case 2:
                        {
                            global::Belsavel.Game.TileSlotPropertyTrappedMessage effectiveInstance1;
                            global::ProtoBuf.SubItemToken token;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance4 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance4, source);
                                instance = effectiveInstance4;
                            }
                            // The token has to be ended on the same reader after the nested Read
                            // returns; without EndSubItem the reader would stay confined to the
                            // child's block and the outer loop would stop early.
                            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Game.TileSlotPropertyTrappedMessage effectiveInstance5 = S8ProtobufTypeModel.Read(instance.trapped, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            effectiveInstance1 = effectiveInstance5;
                            // The nested reader creates an object even for an empty block, so it
                            // returns non-null here and the assignment takes place whenever field
                            // 2 is present.
                            if (effectiveInstance1 != null)
                            {
                                instance.trapped = effectiveInstance1;
                            }
                            break;
                        }
                    // Fields 3 and 4 share the wall message type. Only the field number decides
                    // whether the data lands in wallRight or wallTop, so swapping these numbers
                    // would swap the two walls.
                    case 3:
                        {
                            global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance1;
                            global::ProtoBuf.SubItemToken token;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance4 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance4, source);
                                instance = effectiveInstance4;
                            }
                            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // The existing wallRight is handed to the wall reader so that a second
                            // field 3 updates the same object.
                            global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance5 = S8ProtobufTypeModel.Read(instance.wallRight, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            effectiveInstance1 = effectiveInstance5;
                            if (effectiveInstance1 != null)
                            {
                                instance.wallRight = effectiveInstance1;
                            }
                            break;
                        }
                    case 4:
                        {
                            global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance1;
                            global::ProtoBuf.SubItemToken token;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance4 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance4, source);
                                instance = effectiveInstance4;
                            }
                            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Same as field 3 but for wallTop; the two walls are separate objects
                            // and never share data through this reader.
                            global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance5 = S8ProtobufTypeModel.Read(instance.wallTop, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            effectiveInstance1 = effectiveInstance5;
                            if (effectiveInstance1 != null)
                            {
                                instance.wallTop = effectiveInstance1;
                            }
                            break;
                        }
                    // Field 5 merges into instance.chain through the chain reader, whose regions
                    // list is read with the same packed-or-unpacked logic as field 1.
                    case 5:
                        {
                            global::Belsavel.Game.TileSlotPropertyChainMessage effectiveInstance1;
                            global::ProtoBuf.SubItemToken token;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance6 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance6, source);
                                instance = effectiveInstance6;
                            }
                            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Game.TileSlotPropertyChainMessage effectiveInstance7 = S8ProtobufTypeModel.Read(instance.chain, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            effectiveInstance1 = effectiveInstance7;
                            if (effectiveInstance1 != null)
                            {
                                instance.chain = effectiveInstance1;
                            }
                            break;
                        }
                    // Fields 6 and 7 follow the same nested pattern for honey and plate, each of
                    // which carries a single count.
                    case 6:
                        {
                            global::Belsavel.Game.TileSlotPropertyHoneyMessage effectiveInstance1;
                            global::ProtoBuf.SubItemToken token;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance6 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance6, source);
                                instance = effectiveInstance6;
                            }
                            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Game.TileSlotPropertyHoneyMessage effectiveInstance7 = S8ProtobufTypeModel.Read(instance.honey, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            effectiveInstance1 = effectiveInstance7;
                            if (effectiveInstance1 != null)
                            {
                                instance.honey = effectiveInstance1;
                            }
                            break;
                        }
                    case 7:
                        {
                            global::Belsavel.Game.TileSlotPropertyPlateMessage effectiveInstance1;
                            global::ProtoBuf.SubItemToken token;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance6 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance6, source);
                                instance = effectiveInstance6;
                            }
                            token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Game.TileSlotPropertyPlateMessage effectiveInstance7 = S8ProtobufTypeModel.Read(instance.plate, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            effectiveInstance1 = effectiveInstance7;
                            if (effectiveInstance1 != null)
                            {
                                instance.plate = effectiveInstance1;
                            }
                            break;
                        }
                    // An unknown field still creates the instance. SkipField then consumes the
                    // field whatever its wire type, so the loop resumes at the next header.
                    default:
                        {
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance8 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance8, source);
                                instance = effectiveInstance8;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            // Reached when the input held no fields at all, for example a zero-length sub-item.
            // The caller still receives a fresh object rather than null.
            if (instance == null)
            {
                global::Belsavel.Game.TileSlotPropertiesMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertiesMessage();
                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                instance = effectiveInstance1;
            }
            return instance;
        }
        /// <summary>
        /// Writes a TileSlotPropertyChainMessage as a repeated field 1 with one Variant header per
        /// region. instance must not be null, because GetType is called on it first.
        /// </summary>
        private static void Write(Belsavel.Game.TileSlotPropertyChainMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact message type passes. A derived instance is handed to
            // ThrowUnexpectedSubtype before any bytes are written.
            if (instance.GetType() != typeof(global::Belsavel.Game.TileSlotPropertyChainMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TileSlotPropertyChainMessage), instance.GetType());
            }
            // A null list and an empty list both produce no bytes, so on reading, regions is left
            // as it was. For regions 3 and 9 the output is 08 03 08 09.
            List<int> effectiveInstance1 = instance.regions;
            if (effectiveInstance1 == null) { }
            else
            {
                foreach (int item in effectiveInstance1)
                {
                    // Values go out unpacked, one header each. The chain reader below accepts this
                    // form as well as the packed form.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        /// <summary>
        /// Applies the same read pattern as the types list above to regions, the only field of the
        /// chain message this reader recognises.
        /// </summary>
        private static Belsavel.Game.TileSlotPropertyChainMessage Read(Belsavel.Game.TileSlotPropertyChainMessage instance, global::ProtoBuf.ProtoReader source)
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
                                global::Belsavel.Game.TileSlotPropertyChainMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyChainMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            List<int> effectiveInstance2 = instance.regions;
                            List<int> effectiveInstance3 = effectiveInstance2;
                            if (effectiveInstance2 == null) effectiveInstance2 = new List<int>();
                            // A packed block and unpacked runs can appear in the same input; each
                            // occurrence appends to the list built so far.
                            if (source.WireType != WireType.String)
                            {
                                int field = source.FieldNumber;
                                do
                                {
                                    effectiveInstance2.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            else
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    effectiveInstance2.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            // Only a list created in this call is assigned back; an existing
                            // regions list was already filled in place.
                            effectiveInstance3 = (object)effectiveInstance2 == (object)effectiveInstance3 ? null : effectiveInstance2;
                            if (effectiveInstance3 != null)
                            {
                                instance.regions = effectiveInstance3;
                            }
                            break;
                        }
                    // Unknown fields of the chain message are skipped, but they still cause the
                    // object to be created.
                    default:
                        {
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyChainMessage effectiveInstance4 = new global::Belsavel.Game.TileSlotPropertyChainMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance4, source);
                                instance = effectiveInstance4;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty chain block still yields an object, which is why the parent reader's null
            // check never discards it.
            if (instance == null)
            {
                global::Belsavel.Game.TileSlotPropertyChainMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyChainMessage();
                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                instance = effectiveInstance1;
            }
            return instance;
        }
        /// <summary>
        /// count is written on every call, even when it is 0, so field 1 is always present: a count
        /// of 4 becomes 08 04. A negative count is written by WriteInt32 as a ten-byte varint, the
        /// standard protobuf encoding for negative int32.
        /// </summary>
        private static void Write(Belsavel.Game.TileSlotPropertyHoneyMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Game.TileSlotPropertyHoneyMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TileSlotPropertyHoneyMessage), instance.GetType());
            }
            int value = instance.count;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
        /// <summary>
        /// Field 1 sets count, and a later occurrence overwrites an earlier one. Input without
        /// field 1 leaves count at whatever the supplied or newly built instance holds.
        /// </summary>
        private static Belsavel.Game.TileSlotPropertyHoneyMessage Read(Belsavel.Game.TileSlotPropertyHoneyMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            int value;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyHoneyMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyHoneyMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            // ReadInt32 reads the varint written by WriteInt32, so the ten-byte
                            // negative form comes back as the same negative number.
                            value = source.ReadInt32();
                            instance.count = value;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyHoneyMessage effectiveInstance2 = new global::Belsavel.Game.TileSlotPropertyHoneyMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance2, source);
                                instance = effectiveInstance2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty honey block still produces an object, whose count keeps its initial value.
            if (instance == null)
            {
                global::Belsavel.Game.TileSlotPropertyHoneyMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyHoneyMessage();
                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                instance = effectiveInstance1;
            }
            return instance;
        }
        /// <summary>
        /// Uses the honey writer's layout: count alone as field 1, written even when it is zero.
        /// </summary>
        private static void Write(Belsavel.Game.TileSlotPropertyPlateMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Game.TileSlotPropertyPlateMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TileSlotPropertyPlateMessage), instance.GetType());
            }
            int value = instance.count;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
        /// <summary>
        /// Reads the plate message's count exactly as the honey reader does; the two types differ
        /// only in the class that is built.
        /// </summary>
        private static Belsavel.Game.TileSlotPropertyPlateMessage Read(Belsavel.Game.TileSlotPropertyPlateMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            int value;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyPlateMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyPlateMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            // A repeated field 1 overwrites count rather than adding to it.
                            value = source.ReadInt32();
                            instance.count = value;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyPlateMessage effectiveInstance2 = new global::Belsavel.Game.TileSlotPropertyPlateMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance2, source);
                                instance = effectiveInstance2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null)
            {
                global::Belsavel.Game.TileSlotPropertyPlateMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyPlateMessage();
                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                instance = effectiveInstance1;
            }
            return instance;
        }
        /// <summary>
        /// Uses the same one-field layout as the honey and plate writers, with count as field 1.
        /// </summary>
        private static void Write(Belsavel.Game.TileSlotPropertyTrappedMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Game.TileSlotPropertyTrappedMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TileSlotPropertyTrappedMessage), instance.GetType());
            }
            int value = instance.count;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
        /// <summary>
        /// Reads the trapped message's count as field 1; anything else is skipped.
        /// </summary>
        private static Belsavel.Game.TileSlotPropertyTrappedMessage Read(Belsavel.Game.TileSlotPropertyTrappedMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            int value;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyTrappedMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyTrappedMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            // The last field 1 seen wins if the input repeats it.
                            value = source.ReadInt32();
                            instance.count = value;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyTrappedMessage effectiveInstance2 = new global::Belsavel.Game.TileSlotPropertyTrappedMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance2, source);
                                instance = effectiveInstance2;
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null)
            {
                global::Belsavel.Game.TileSlotPropertyTrappedMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyTrappedMessage();
                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                instance = effectiveInstance1;
            }
            return instance;
        }
        /// <summary>
        /// Writes type, permanent and count as fields 1, 2 and 3, in that order and
        /// unconditionally. Type 2, permanent true and count 1 encode as 08 02 10 01 18 01.
        /// </summary>
        private static void Write(Belsavel.Game.TileSlotPropertyWallMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Game.TileSlotPropertyWallMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TileSlotPropertyWallMessage), instance.GetType());
            }
            int value = instance.type;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            // The bool is sent as a Variant, 1 for true and 0 for false, so false still costs two
            // bytes on the wire.
            bool value1 = instance.permanent;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(value1, dest);
            int value2 = instance.count;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
        }
        /// <summary>
        /// Each known field is read into its own member independently, so the three fields may
        /// arrive in any order and any of them may be absent, leaving that member unchanged.
        /// </summary>
        private static Belsavel.Game.TileSlotPropertyWallMessage Read(Belsavel.Game.TileSlotPropertyWallMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            int value;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyWallMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            // Field 1 feeds type and field 3 feeds count; both are ints, so
                            // swapping their numbers would silently swap the two values rather
                            // than fail.
                            value = source.ReadInt32();
                            instance.type = value;
                            break;
                        }
                    case 2:
                        {
                            bool value;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance2 = new global::Belsavel.Game.TileSlotPropertyWallMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance2, source);
                                instance = effectiveInstance2;
                            }
                            // The boolean read matches the Variant written by the wall writer for
                            // field 2.
                            value = source.ReadBoolean();
                            instance.permanent = value;
                            break;
                        }
                    case 3:
                        {
                            int value;
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyWallMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                                instance = effectiveInstance1;
                            }
                            value = source.ReadInt32();
                            instance.count = value;
                            break;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance3 = new global::Belsavel.Game.TileSlotPropertyWallMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance3, source);
                                instance = effectiveInstance3;
                            }
                            // Fields beyond 3 are consumed and dropped, so they are not carried
                            // over when the object is written again.
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty wall block still yields an object, which the parent stores in wallRight or
            // wallTop.
            if (instance == null)
            {
                global::Belsavel.Game.TileSlotPropertyWallMessage effectiveInstance1 = new global::Belsavel.Game.TileSlotPropertyWallMessage();
                global::ProtoBuf.ProtoReader.NoteObject(effectiveInstance1, source);
                instance = effectiveInstance1;
            }
            return instance;
        }
        /// <summary>
        /// Writes the prefab map as fields 1 to 17 in ascending order. Every member is optional: a
        /// null member emits nothing, so whatever reads the data keeps its own value for it.
        /// Dictionary members are written as nested length-delimited messages, while fields 6, 15
        /// and 17 are plain strings.
        /// </summary>
        private static void Write(Belsavel.Game.TileToPrefabMapMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Game.TileToPrefabMapMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TileToPrefabMapMessage), instance.GetType());
            }
            // Each dictionary is framed as a length-delimited field. The header uses
            // WireType.String, StartSubItem opens the nested block, the
            // IntToStringDictionaryMessage overload of Write fills it, and EndSubItem closes it so
            // that the length prefix matches the bytes written.
            IntToStringDictionaryMessage value = instance.normalTiles;
            if (value == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
                // This is the IntToStringDictionaryMessage overload of Write. It must write only
                // into the open sub-item, because the framing around it is finished by EndSubItem.
                Write(value, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value1 = instance.rowBlasterTiles;
            if (value1 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value1, dest);
                Write(value1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value2 = instance.columnBlasterTiles;
            if (value2 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value2, dest);
                Write(value2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value3 = instance.crossBlasterTiles;
            if (value3 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value3, dest);
                Write(value3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value4 = instance.bombTiles;
            if (value4 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value4, dest);
                Write(value4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Strings are written directly as length-prefixed UTF-8, with no sub-item. An empty
            // string is still written; only null is skipped.
            string value5 = instance.typeDestroyerTile;
            if (value5 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value5, dest);
            }
            // Field 7 follows the string at field 6, keeping the numbers ascending. Each member
            // owns one fixed number, and changing a number would make previously written data land
            // in a different member.
            IntToStringDictionaryMessage value6 = instance.propertyTiles;
            if (value6 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value6, dest);
                Write(value6, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Fields 8 to 11 hold particle dictionaries and are framed in the same way as the tile
            // dictionaries above.
            IntToStringDictionaryMessage value7 = instance.blasterExplodeArmParticles;
            if (value7 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value7, dest);
                Write(value7, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value8 = instance.blasterExplodeCenterParticles;
            if (value8 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value8, dest);
                Write(value8, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value9 = instance.bombExplodeParticles;
            if (value9 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value9, dest);
                Write(value9, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value10 = instance.blasterSquishCenterParticles;
            if (value10 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value10, dest);
                Write(value10, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Fields 12 and 13 repeat the same null check and framing. A new member needs its own
            // unused field number so that existing data keeps its meaning.
            IntToStringDictionaryMessage value11 = instance.vortexColoredTiles;
            if (value11 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value11, dest);
                Write(value11, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value12 = instance.vortexTileSlotPropertyTiles;
            if (value12 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value12, dest);
                Write(value12, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            IntToStringDictionaryMessage value13 = instance.blasterTileMaterial;
            if (value13 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value13, dest);
                Write(value13, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Field 15 is a string again, sitting between the material dictionaries at fields 14
            // and 16.
            string value14 = instance.blasterTilePrefabName;
            if (value14 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value14, dest);
            }
            IntToStringDictionaryMessage value15 = instance.bombTileMaterial;
            if (value15 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(value15, dest);
                Write(value15, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // Field 17 is the last one. No terminator follows, because the enclosing sub-item
            // length or the end of the stream marks where the message ends.
            string value16 = instance.bombTilePrefabName;
            if (value16 == null) { }
            else
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(value16, dest);
            }
        }
    }
}
