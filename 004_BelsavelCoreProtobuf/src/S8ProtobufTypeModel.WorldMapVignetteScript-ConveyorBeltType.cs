/*
 * Converts game data to and from the protobuf wire format through protobuf-net's ProtoReader and
 * ProtoWriter, as one piece of the partial S8ProtobufTypeModel. One reader fills a
 * WorldMapVignetteScriptMessage field by field from a stream of field headers, creating the
 * instance lazily and handing it to the reader as soon as it exists. The other methods come in
 * Write/Read pairs, one pair per enum type, overloaded by parameter type. Each Write emits field 1
 * as a varint holding the enum's integer value, and each Read turns that integer back into the
 * enum. Both directions accept only a fixed list of integers and throw through ThrowEnumException
 * for anything else, so the two lists of a pair have to match for a value to round-trip.
 */
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads one WorldMapVignetteScriptMessage, filling the passed-in result when there is one
        /// and otherwise creating it; fields present in the stream overwrite existing values and
        /// absent ones keep theirs. Field 1 goes to characterPosition as an int32, field 2 to delay
        /// as a single-precision float, field 3 to script as a string, and any other field number
        /// is skipped. The method never returns null: even a message with no fields yields a fresh
        /// instance. If a field number repeats, the later occurrence wins, because each case simply
        /// assigns again.
        /// </summary>
        private static Belsavel.Game.WorldMapVignetteScriptMessage Read(Belsavel.Game.WorldMapVignetteScriptMessage result, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the next field number, and a value of zero or less ends the
            // loop at the end of this message. For example, the bytes 08 05 (tag for field 1 with
            // varint wire type, then 5) give num = 1, case 1 stores 5 in characterPosition, and
            // the next call returns 0 and exits the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // Each case repeats the same lazy creation before touching the object, so the
                    // instance exists from the first field onward no matter which field arrives
                    // first.
                    case 1:
                        // Null only when the caller supplied no instance and no earlier field in
                        // this message has created one.
                        if (result == null)
                        {
                            // Built with the parameterless constructor, so any defaults the type
                            // sets for itself stay in place until the stream overwrites them.
                            Belsavel.Game.WorldMapVignetteScriptMessage typedNewObj2 = new Belsavel.Game.WorldMapVignetteScriptMessage();
                            object newObj2 = typedNewObj2;
                            // The new instance goes to NoteObject before any field is assigned;
                            // every creation point in this method takes this same step in the same
                            // order.
                            ProtoBuf.ProtoReader.NoteObject(newObj2, source);
                            result = typedNewObj2;
                        }
                        // ReadInt32 consumes the value that follows header 1; the number is stored
                        // as read, with no range check here.
                        int __value = source.ReadInt32();
                        result.characterPosition = __value;
                        break;
                    case 2:
                        if (result == null)
                        {
                            Belsavel.Game.WorldMapVignetteScriptMessage typedNewObj3 = new Belsavel.Game.WorldMapVignetteScriptMessage();
                            object newObj3 = typedNewObj3;
                            ProtoBuf.ProtoReader.NoteObject(newObj3, source);
                            result = typedNewObj3;
                        }
                        // Stored in delay exactly as read; no bounds are applied, so a negative or
                        // NaN value passes straight through.
                        float __value2 = source.ReadSingle();
                        result.delay = __value2;
                        break;
                    case 3:
                        if (result == null)
                        {
                            Belsavel.Game.WorldMapVignetteScriptMessage typedNewObj4 = new Belsavel.Game.WorldMapVignetteScriptMessage();
                            object newObj4 = typedNewObj4;
                            ProtoBuf.ProtoReader.NoteObject(newObj4, source);
                            result = typedNewObj4;
                        }
                        // ReadString consumes the length-prefixed bytes of field 3.
                        string __value3 = source.ReadString();
                        // The null check means script is only overwritten by a string the reader
                        // actually returned, so a value already on a passed-in instance survives
                        // otherwise; an empty string is not null and does replace it.
                        if ((object)__value3 != null)
                        {
                            result.script = __value3;
                        }
                        break;
                    // Unknown field numbers still force creation of the instance, so a message
                    // made only of unrecognised fields also yields an object.
                    default:
                        if (result == null)
                        {
                            Belsavel.Game.WorldMapVignetteScriptMessage typedNewObj = new Belsavel.Game.WorldMapVignetteScriptMessage();
                            object newObj = typedNewObj;
                            ProtoBuf.ProtoReader.NoteObject(newObj, source);
                            result = typedNewObj;
                        }
                        // SkipField discards the payload according to the header's wire type,
                        // which keeps the reader positioned at the next header; without it the
                        // next ReadFieldHeader would start inside unread data.
                        source.SkipField();
                        break;
                }
            }
            // Reached with result still null only when the stream held no fields at all and the
            // caller passed null; creating the instance here is what makes the return value
            // non-null in every case.
            if (result == null)
            {
                Belsavel.Game.WorldMapVignetteScriptMessage typedNewObj5 = new Belsavel.Game.WorldMapVignetteScriptMessage();
                object newObj5 = typedNewObj5;
                ProtoBuf.ProtoReader.NoteObject(newObj5, source);
                result = typedNewObj5;
            }
            return result;
        }

        /// <summary>
        /// Writes a WallOrientation as field 1 with varint wire type; only 0, 1 and 2 are accepted,
        /// and the integer written equals the enum's own value, so 2 goes out as the tag byte 08
        /// followed by 02.
        /// </summary>
        private static void Write(Belsavel.CellBoard.WallOrientation value, ProtoBuf.ProtoWriter dest)
        {
            // The header comes first in every enum writer, because the value that follows is only
            // meaningful under a field number and wire type; field 1 with Variant encodes as the
            // single tag byte 08, since (1 << 3) | 0 = 8.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Each case writes its own literal rather than casting value, so only the values
            // listed here ever reach the stream.
            switch (value)
            {
                case (Belsavel.CellBoard.WallOrientation)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.CellBoard.WallOrientation)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.CellBoard.WallOrientation)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                default:
                    // Any other integer cast into the enum, such as (WallOrientation)3, ends here
                    // and raises an exception through the writer instead of being written.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Turns the int32 that follows a field header back into a WallOrientation, accepting the
        /// same three values 0 to 2 that the writer emits; it reads only the value, so the caller
        /// has to have consumed the header already.
        /// </summary>
        private static Belsavel.CellBoard.WallOrientation Read(Belsavel.CellBoard.WallOrientation value, ProtoBuf.ProtoReader source)
        {
            // result starts at the enum's default and is replaced in whichever case matches.
            Belsavel.CellBoard.WallOrientation result = default(Belsavel.CellBoard.WallOrientation);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.CellBoard.WallOrientation)0;
                    break;
                case (int)1:
                    result = (Belsavel.CellBoard.WallOrientation)1;
                    break;
                case (int)2:
                    result = (Belsavel.CellBoard.WallOrientation)2;
                    break;
                // A number outside 0 to 2, say 3, is refused here rather than being returned as an
                // undefined enum value.
                default:
                    source.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// BuildEnvironment accepts exactly -1 to 6; adding a member means adding a case here and in
        /// the matching reader, or that value will throw on both sides.
        /// </summary>
        private static void Write(Belsavel.Core.Initialization.BuildEnvironment value, ProtoBuf.ProtoWriter dest)
        {
            // The set starts at -1, and under the protobuf varint encoding a negative int32 is
            // sign-extended to 64 bits, so -1 takes ten bytes on the wire while 0 to 6 take one
            // byte each.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Core.Initialization.BuildEnvironment)(-1):
                    ProtoBuf.ProtoWriter.WriteInt32((int)(-1), dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)4:
                    ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)5:
                    ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
                    break;
                case (Belsavel.Core.Initialization.BuildEnvironment)6:
                    ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
                    break;
                default:
                    // Values such as 7 or -2 are refused before any value bytes are written for
                    // them.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Maps the int32 back to BuildEnvironment for -1 through 6; a -1 written by the matching
        /// writer reads back as -1, because ReadInt32 narrows the sign-extended varint to 32 bits.
        /// </summary>
        private static Belsavel.Core.Initialization.BuildEnvironment Read(Belsavel.Core.Initialization.BuildEnvironment value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Core.Initialization.BuildEnvironment result = default(Belsavel.Core.Initialization.BuildEnvironment);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)(-1):
                    result = (Belsavel.Core.Initialization.BuildEnvironment)(-1);
                    break;
                case (int)0:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)0;
                    break;
                case (int)1:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)1;
                    break;
                case (int)2:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)2;
                    break;
                case (int)3:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)3;
                    break;
                case (int)4:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)4;
                    break;
                case (int)5:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)5;
                    break;
                case (int)6:
                    result = (Belsavel.Core.Initialization.BuildEnvironment)6;
                    break;
                default:
                    // 7, or anything below -1, lands here and throws, mirroring the writer's
                    // default case.
                    source.ThrowEnumException(typeof(Belsavel.Core.Initialization.BuildEnvironment), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// ErrorType has four accepted values, 0 to 3; both directions must list the same set
        /// so that a written error can always be read back.
        /// </summary>
        private static void Write(Belsavel.Core.API.ErrorMessage.ErrorType value, ProtoBuf.ProtoWriter dest)
        {
            // Each case writes the same number as the enum value, so (ErrorType)3 becomes the tag
            // byte 08 followed by the byte 03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Core.API.ErrorMessage.ErrorType)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.Core.API.ErrorMessage.ErrorType)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.Core.API.ErrorMessage.ErrorType)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (Belsavel.Core.API.ErrorMessage.ErrorType)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads an ErrorType. result begins at default(ErrorType), which is 0, but a wire value
        /// that is not listed throws instead of falling back to that default.
        /// </summary>
        private static Belsavel.Core.API.ErrorMessage.ErrorType Read(Belsavel.Core.API.ErrorMessage.ErrorType value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Core.API.ErrorMessage.ErrorType result = default(Belsavel.Core.API.ErrorMessage.ErrorType);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.Core.API.ErrorMessage.ErrorType)0;
                    break;
                case (int)1:
                    result = (Belsavel.Core.API.ErrorMessage.ErrorType)1;
                    break;
                case (int)2:
                    result = (Belsavel.Core.API.ErrorMessage.ErrorType)2;
                    break;
                case (int)3:
                    result = (Belsavel.Core.API.ErrorMessage.ErrorType)3;
                    break;
                default:
                    // A value of 4 or more, or any negative, is rejected here.
                    source.ThrowEnumException(typeof(Belsavel.Core.API.ErrorMessage.ErrorType), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Accepts 0 to 9 and 12 to 25, twenty-four values in all. 10 and 11 are not listed, so
        /// (ItemRewardType)10 takes the default branch and throws, just as an out-of-range number
        /// such as 26 would.
        /// </summary>
        private static void Write(Belsavel.Items.RewardItemMessage.ItemRewardType value, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)4:
                    ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)5:
                    ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)6:
                    ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)7:
                    ProtoBuf.ProtoWriter.WriteInt32((int)7, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)8:
                    ProtoBuf.ProtoWriter.WriteInt32((int)8, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)9:
                    ProtoBuf.ProtoWriter.WriteInt32((int)9, dest);
                    break;
                // Values jump from 9 to 12 here; the reader below has the same gap, which keeps
                // the two sides in agreement.
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)12:
                    ProtoBuf.ProtoWriter.WriteInt32((int)12, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)13:
                    ProtoBuf.ProtoWriter.WriteInt32((int)13, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)14:
                    ProtoBuf.ProtoWriter.WriteInt32((int)14, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)15:
                    ProtoBuf.ProtoWriter.WriteInt32((int)15, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)16:
                    ProtoBuf.ProtoWriter.WriteInt32((int)16, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)17:
                    ProtoBuf.ProtoWriter.WriteInt32((int)17, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)18:
                    ProtoBuf.ProtoWriter.WriteInt32((int)18, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)19:
                    ProtoBuf.ProtoWriter.WriteInt32((int)19, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)20:
                    ProtoBuf.ProtoWriter.WriteInt32((int)20, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)21:
                    ProtoBuf.ProtoWriter.WriteInt32((int)21, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)22:
                    ProtoBuf.ProtoWriter.WriteInt32((int)22, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)23:
                    ProtoBuf.ProtoWriter.WriteInt32((int)23, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)24:
                    ProtoBuf.ProtoWriter.WriteInt32((int)24, dest);
                    break;
                case (Belsavel.Items.RewardItemMessage.ItemRewardType)25:
                    ProtoBuf.ProtoWriter.WriteInt32((int)25, dest);
                    break;
                default:
                    // Reached for 10, 11, negatives and anything above 25.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads back the same twenty-four values. Each is below 128 and so fits in one varint
        /// byte; field 1 with value 25 is the two bytes 08 19.
        /// </summary>
        private static Belsavel.Items.RewardItemMessage.ItemRewardType Read(Belsavel.Items.RewardItemMessage.ItemRewardType value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Items.RewardItemMessage.ItemRewardType result = default(Belsavel.Items.RewardItemMessage.ItemRewardType);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)0;
                    break;
                case (int)1:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)1;
                    break;
                case (int)2:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)2;
                    break;
                case (int)3:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)3;
                    break;
                case (int)4:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)4;
                    break;
                case (int)5:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)5;
                    break;
                case (int)6:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)6;
                    break;
                case (int)7:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)7;
                    break;
                case (int)8:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)8;
                    break;
                case (int)9:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)9;
                    break;
                case (int)12:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)12;
                    break;
                case (int)13:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)13;
                    break;
                case (int)14:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)14;
                    break;
                case (int)15:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)15;
                    break;
                case (int)16:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)16;
                    break;
                case (int)17:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)17;
                    break;
                case (int)18:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)18;
                    break;
                case (int)19:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)19;
                    break;
                case (int)20:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)20;
                    break;
                case (int)21:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)21;
                    break;
                case (int)22:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)22;
                    break;
                case (int)23:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)23;
                    break;
                case (int)24:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)24;
                    break;
                case (int)25:
                    result = (Belsavel.Items.RewardItemMessage.ItemRewardType)25;
                    break;
                default:
                    // A stream carrying 10 or 11 is refused here, matching the writer.
                    source.ThrowEnumException(typeof(Belsavel.Items.RewardItemMessage.ItemRewardType), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// AssetQuality lives in the global namespace, so the global:: prefix keeps it apart from
        /// any type of the same name under Belsavel.
        /// </summary>
        private static void Write(global::AssetQuality value, ProtoBuf.ProtoWriter dest)
        {
            // Writes AssetQuality values 0 to 3 under field 1; the mapping is the identity, so the
            // number on the wire is the enum's own integer.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (global::AssetQuality)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (global::AssetQuality)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (global::AssetQuality)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (global::AssetQuality)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads AssetQuality; only 0 to 3 produce a result, and the typeof passed to
        /// ThrowEnumException names the same global type the writer uses.
        /// </summary>
        private static global::AssetQuality Read(global::AssetQuality value, ProtoBuf.ProtoReader source)
        {
            global::AssetQuality result = default(global::AssetQuality);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (global::AssetQuality)0;
                    break;
                case (int)1:
                    result = (global::AssetQuality)1;
                    break;
                case (int)2:
                    result = (global::AssetQuality)2;
                    break;
                case (int)3:
                    result = (global::AssetQuality)3;
                    break;
                default:
                    source.ThrowEnumException(typeof(global::AssetQuality), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Direction has the same 0 to 3 range and field number as the AssetQuality pair, so
        /// nothing in the encoded bytes tells the two apart; the right reader is picked by the type
        /// the caller expects, not by inspecting the data.
        /// </summary>
        private static void Write(Belsavel.Core.Direction value, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Core.Direction)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.Core.Direction)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.Core.Direction)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (Belsavel.Core.Direction)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads 0 to 3 back into Direction and throws on anything else.
        /// </summary>
        private static Belsavel.Core.Direction Read(Belsavel.Core.Direction value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Core.Direction result = default(Belsavel.Core.Direction);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.Core.Direction)0;
                    break;
                case (int)1:
                    result = (Belsavel.Core.Direction)1;
                    break;
                case (int)2:
                    result = (Belsavel.Core.Direction)2;
                    break;
                case (int)3:
                    result = (Belsavel.Core.Direction)3;
                    break;
                default:
                    source.ThrowEnumException(typeof(Belsavel.Core.Direction), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Anchor accepts nine values, 0 through 8, each written as the same integer in one byte
        /// after the 08 tag.
        /// </summary>
        private static void Write(Belsavel.Core.Anchor value, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Core.Anchor)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.Core.Anchor)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.Core.Anchor)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (Belsavel.Core.Anchor)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                case (Belsavel.Core.Anchor)4:
                    ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
                    break;
                case (Belsavel.Core.Anchor)5:
                    ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
                    break;
                case (Belsavel.Core.Anchor)6:
                    ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
                    break;
                case (Belsavel.Core.Anchor)7:
                    ProtoBuf.ProtoWriter.WriteInt32((int)7, dest);
                    break;
                case (Belsavel.Core.Anchor)8:
                    ProtoBuf.ProtoWriter.WriteInt32((int)8, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads 0 through 8 back into Anchor; 9 or any negative number throws.
        /// </summary>
        private static Belsavel.Core.Anchor Read(Belsavel.Core.Anchor value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Core.Anchor result = default(Belsavel.Core.Anchor);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.Core.Anchor)0;
                    break;
                case (int)1:
                    result = (Belsavel.Core.Anchor)1;
                    break;
                case (int)2:
                    result = (Belsavel.Core.Anchor)2;
                    break;
                case (int)3:
                    result = (Belsavel.Core.Anchor)3;
                    break;
                case (int)4:
                    result = (Belsavel.Core.Anchor)4;
                    break;
                case (int)5:
                    result = (Belsavel.Core.Anchor)5;
                    break;
                case (int)6:
                    result = (Belsavel.Core.Anchor)6;
                    break;
                case (int)7:
                    result = (Belsavel.Core.Anchor)7;
                    break;
                case (int)8:
                    result = (Belsavel.Core.Anchor)8;
                    break;
                default:
                    source.ThrowEnumException(typeof(Belsavel.Core.Anchor), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// BonusType values are sparse and listed out of numeric order: 0, 6, 21, 22, 26, 28, 31,
        /// 35, 53, 100 to 102, 200 to 202 and 300 to 302, eighteen in all. The order of cases in a
        /// switch has no effect on which branch runs, so a new value can go anywhere in the list as
        /// long as the reader gets a matching case.
        /// </summary>
        private static void Write(Belsavel.Game.BonusType value, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Game.BonusType)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                // Values of 128 and above need two varint bytes: 300 is written as AC 02, the low
                // seven bits 0x2C with the continuation bit set, followed by 300 >> 7 = 2.
                case (Belsavel.Game.BonusType)300:
                    ProtoBuf.ProtoWriter.WriteInt32((int)300, dest);
                    break;
                case (Belsavel.Game.BonusType)31:
                    ProtoBuf.ProtoWriter.WriteInt32((int)31, dest);
                    break;
                case (Belsavel.Game.BonusType)100:
                    ProtoBuf.ProtoWriter.WriteInt32((int)100, dest);
                    break;
                case (Belsavel.Game.BonusType)101:
                    ProtoBuf.ProtoWriter.WriteInt32((int)101, dest);
                    break;
                case (Belsavel.Game.BonusType)102:
                    ProtoBuf.ProtoWriter.WriteInt32((int)102, dest);
                    break;
                case (Belsavel.Game.BonusType)200:
                    ProtoBuf.ProtoWriter.WriteInt32((int)200, dest);
                    break;
                case (Belsavel.Game.BonusType)201:
                    ProtoBuf.ProtoWriter.WriteInt32((int)201, dest);
                    break;
                case (Belsavel.Game.BonusType)202:
                    ProtoBuf.ProtoWriter.WriteInt32((int)202, dest);
                    break;
                case (Belsavel.Game.BonusType)6:
                    ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
                    break;
                case (Belsavel.Game.BonusType)26:
                    ProtoBuf.ProtoWriter.WriteInt32((int)26, dest);
                    break;
                case (Belsavel.Game.BonusType)35:
                    ProtoBuf.ProtoWriter.WriteInt32((int)35, dest);
                    break;
                case (Belsavel.Game.BonusType)21:
                    ProtoBuf.ProtoWriter.WriteInt32((int)21, dest);
                    break;
                case (Belsavel.Game.BonusType)22:
                    ProtoBuf.ProtoWriter.WriteInt32((int)22, dest);
                    break;
                case (Belsavel.Game.BonusType)28:
                    ProtoBuf.ProtoWriter.WriteInt32((int)28, dest);
                    break;
                case (Belsavel.Game.BonusType)53:
                    ProtoBuf.ProtoWriter.WriteInt32((int)53, dest);
                    break;
                case (Belsavel.Game.BonusType)301:
                    ProtoBuf.ProtoWriter.WriteInt32((int)301, dest);
                    break;
                case (Belsavel.Game.BonusType)302:
                    ProtoBuf.ProtoWriter.WriteInt32((int)302, dest);
                    break;
                default:
                    // Anything between the listed values, such as 7 or 150, falls to this branch
                    // and throws.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads the same eighteen BonusType values. The switch matches exact integers, so a value
        /// between groups, such as 103, throws rather than mapping to a neighbouring value.
        /// </summary>
        private static Belsavel.Game.BonusType Read(Belsavel.Game.BonusType value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Game.BonusType result = default(Belsavel.Game.BonusType);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.Game.BonusType)0;
                    break;
                // The two-byte varint AC 02 decodes to 0x2C + (2 << 7) = 44 + 256 = 300 before
                // this case matches.
                case (int)300:
                    result = (Belsavel.Game.BonusType)300;
                    break;
                case (int)31:
                    result = (Belsavel.Game.BonusType)31;
                    break;
                case (int)100:
                    result = (Belsavel.Game.BonusType)100;
                    break;
                case (int)101:
                    result = (Belsavel.Game.BonusType)101;
                    break;
                case (int)102:
                    result = (Belsavel.Game.BonusType)102;
                    break;
                case (int)200:
                    result = (Belsavel.Game.BonusType)200;
                    break;
                case (int)201:
                    result = (Belsavel.Game.BonusType)201;
                    break;
                case (int)202:
                    result = (Belsavel.Game.BonusType)202;
                    break;
                case (int)6:
                    result = (Belsavel.Game.BonusType)6;
                    break;
                case (int)26:
                    result = (Belsavel.Game.BonusType)26;
                    break;
                case (int)35:
                    result = (Belsavel.Game.BonusType)35;
                    break;
                case (int)21:
                    result = (Belsavel.Game.BonusType)21;
                    break;
                case (int)22:
                    result = (Belsavel.Game.BonusType)22;
                    break;
                case (int)28:
                    result = (Belsavel.Game.BonusType)28;
                    break;
                case (int)53:
                    result = (Belsavel.Game.BonusType)53;
                    break;
                case (int)301:
                    result = (Belsavel.Game.BonusType)301;
                    break;
                case (int)302:
                    result = (Belsavel.Game.BonusType)302;
                    break;
                default:
                    source.ThrowEnumException(typeof(Belsavel.Game.BonusType), __fieldValue);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes ConveyorBeltType for the seven values 0 to 6, using the same field-1 varint
        /// layout as the other enum writers in this class.
        /// </summary>
        private static void Write(Belsavel.Game.ConveyorBeltType value, ProtoBuf.ProtoWriter dest)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (value)
            {
                case (Belsavel.Game.ConveyorBeltType)0:
                    ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case (Belsavel.Game.ConveyorBeltType)1:
                    ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case (Belsavel.Game.ConveyorBeltType)2:
                    ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case (Belsavel.Game.ConveyorBeltType)3:
                    ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                case (Belsavel.Game.ConveyorBeltType)4:
                    ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
                    break;
                case (Belsavel.Game.ConveyorBeltType)5:
                    ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
                    break;
                case (Belsavel.Game.ConveyorBeltType)6:
                    ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
                    break;
                default:
                    // 7 or more, or a negative value, is refused instead of written.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                    break;
            }
        }
        /// <summary>
        /// Reads 0 to 6 back into ConveyorBeltType. Like the other enum readers here, it consumes
        /// only the value and returns the mapped enum, throwing on 7 or more and on negatives.
        /// </summary>
        private static Belsavel.Game.ConveyorBeltType Read(Belsavel.Game.ConveyorBeltType value, ProtoBuf.ProtoReader source)
        {
            Belsavel.Game.ConveyorBeltType result = default(Belsavel.Game.ConveyorBeltType);
            int __fieldValue = source.ReadInt32();
            switch (__fieldValue)
            {
                case (int)0:
                    result = (Belsavel.Game.ConveyorBeltType)0;
                    break;
                case (int)1:
                    result = (Belsavel.Game.ConveyorBeltType)1;
                    break;
                case (int)2:
                    result = (Belsavel.Game.ConveyorBeltType)2;
                    break;
                case (int)3:
                    result = (Belsavel.Game.ConveyorBeltType)3;
                    break;
                case (int)4:
                    result = (Belsavel.Game.ConveyorBeltType)4;
                    break;
                case (int)5:
                    result = (Belsavel.Game.ConveyorBeltType)5;
                    break;
                case (int)6:
                    result = (Belsavel.Game.ConveyorBeltType)6;
                    break;
                default:
                    source.ThrowEnumException(typeof(Belsavel.Game.ConveyorBeltType), __fieldValue);
                    break;
            }
            return result;
        }
    }
}
