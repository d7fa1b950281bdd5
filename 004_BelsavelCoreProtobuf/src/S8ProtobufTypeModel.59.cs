using global::System;
using global::System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Maps each type this model handles to the key returned by GetKeyImpl; it is static and
        /// read-only, so it is shared by every instance of the model and filled once.
        /// </summary>
        static readonly Dictionary<Type, int> knownTypes;

        /// <summary>
        /// The wire numbers 0 to 12 follow the order of the checks here and must stay the same as
        /// those in the matching Read; renumbering one side alone makes stored data decode as a
        /// different direction. For example, East is written as 5 and 5 is read back as East.
        /// </summary>
        static void Write(global::Belsavel.Game.ConveyorBeltDirection obj, ProtoBuf.ProtoWriter writer)
        {
            // The header is written before the value is checked, so an unsupported value throws
            // after field 1 has already been started on the writer, and the output up to that
            // point should not be used.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Varint, writer);
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.BuildingCorner) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerLeft) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerTop) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerRight) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerBottom) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.East) {
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.NorthEast) {
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.North) {
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.NorthWest) {
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.West) {
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.SouthWest) {
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.South) {
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.SouthEast) {
                ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                return;
            }
            // Only reached when the value matches none of the listed members, for example a value
            // cast from an integer that has no named member; the write fails here instead of
            // emitting a number that Read would reject.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        static global::Belsavel.Game.ConveyorBeltDirection Read(global::Belsavel.Game.ConveyorBeltDirection obj, ProtoBuf.ProtoReader reader)
        {
            // The default is only returned after ThrowEnumException, which is expected to throw;
            // the return exists so the method compiles, not to supply a fallback value.
            var result = default(global::Belsavel.Game.ConveyorBeltDirection);
            // The wire number is read as a 32-bit integer and then matched against the fixed list
            // below; it is never cast straight to the enum, so the table sets the numbering, not
            // the enum's own underlying values.
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.ConveyorBeltDirection.BuildingCorner;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerLeft;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerTop;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerRight;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.ConveyorBeltDirection.BuildingCornerBottom;
                return result;
            }
            if (num == 5) {
                result = global::Belsavel.Game.ConveyorBeltDirection.East;
                return result;
            }
            if (num == 6) {
                result = global::Belsavel.Game.ConveyorBeltDirection.NorthEast;
                return result;
            }
            if (num == 7) {
                result = global::Belsavel.Game.ConveyorBeltDirection.North;
                return result;
            }
            if (num == 8) {
                result = global::Belsavel.Game.ConveyorBeltDirection.NorthWest;
                return result;
            }
            if (num == 9) {
                result = global::Belsavel.Game.ConveyorBeltDirection.West;
                return result;
            }
            if (num == 10) {
                result = global::Belsavel.Game.ConveyorBeltDirection.SouthWest;
                return result;
            }
            if (num == 11) {
                result = global::Belsavel.Game.ConveyorBeltDirection.South;
                return result;
            }
            if (num == 12) {
                result = global::Belsavel.Game.ConveyorBeltDirection.SouthEast;
                return result;
            }
            // Any number outside 0 to 12 ends up here, so data written with a wider numbering is
            // rejected instead of being silently turned into a different direction.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.ConveyorBeltDirection), num);
            return result;
        }

        /// <summary>
        /// LevelType is written as 0 to 4 in the order listed; the number in a member name such as
        /// ExperienceLevelType_25 has nothing to do with its wire value, which is 2.
        /// </summary>
        static void Write(global::Belsavel.Game.LevelType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Varint, writer);
            if (obj == global::Belsavel.Game.LevelType.Level) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.ExperienceLevelType_10) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.ExperienceLevelType_25) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.ExperienceLevelType_50) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.ExperienceLevelType_100) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Mirrors the LevelType writer: 0 to 4 are accepted and anything else throws, so adding a
        /// member needs a new branch here and in Write with the same number.
        /// </summary>
        static global::Belsavel.Game.LevelType Read(global::Belsavel.Game.LevelType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.LevelType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.LevelType.Level;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.LevelType.ExperienceLevelType_10;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.LevelType.ExperienceLevelType_25;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.LevelType.ExperienceLevelType_50;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.LevelType.ExperienceLevelType_100;
                return result;
            }
            // Reached for any LevelType number outside 0 to 4.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.LevelType), num);
            return result;
        }

        /// <summary>
        /// LocalNotificationType uses the wire numbers 0 to 2, and any other value throws instead
        /// of being written.
        /// </summary>
        static void Write(global::Belsavel.Game.LocalNotificationType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Varint, writer);
            if (obj == global::Belsavel.Game.LocalNotificationType.Energy) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LocalNotificationType.FreeEnergy) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LocalNotificationType.FuelDepotUpgrade) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Accepts only 0 to 2; a larger number, such as one from a newer member, throws rather
        /// than decoding to a default notification.
        /// </summary>
        static global::Belsavel.Game.LocalNotificationType Read(global::Belsavel.Game.LocalNotificationType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.LocalNotificationType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.LocalNotificationType.Energy;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.LocalNotificationType.FreeEnergy;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.LocalNotificationType.FuelDepotUpgrade;
                return result;
            }
            reader.ThrowEnumException(typeof(global::Belsavel.Game.LocalNotificationType), num);
            return result;
        }

        /// <summary>
        /// TutorialContentType uses 0 to 3, with Rules as 0, so a zero on the wire always means
        /// Rules.
        /// </summary>
        static void Write(global::Belsavel.Game.TutorialContentType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Varint, writer);
            if (obj == global::Belsavel.Game.TutorialContentType.Rules) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialContentType.ComponentIntro) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialContentType.OfferIntro) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialContentType.Dialog) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Must keep the same table as the TutorialContentType writer; a number outside 0 to 3
        /// throws.
        /// </summary>
        static global::Belsavel.Game.TutorialContentType Read(global::Belsavel.Game.TutorialContentType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.TutorialContentType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.TutorialContentType.Rules;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.TutorialContentType.ComponentIntro;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.TutorialContentType.OfferIntro;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.TutorialContentType.Dialog;
                return result;
            }
            reader.ThrowEnumException(typeof(global::Belsavel.Game.TutorialContentType), num);
            return result;
        }

        /// <summary>
        /// TutorialComponentType uses 0 to 4 in the order listed, with General as 0.
        /// </summary>
        static void Write(global::Belsavel.Game.TutorialComponentType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Varint, writer);
            if (obj == global::Belsavel.Game.TutorialComponentType.General) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Shortcuts) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Socio) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Shop) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Contests) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Reverse of the TutorialComponentType writer; anything outside 0 to 4 throws.
        /// </summary>
        static global::Belsavel.Game.TutorialComponentType Read(global::Belsavel.Game.TutorialComponentType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.TutorialComponentType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.TutorialComponentType.General;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.TutorialComponentType.Shortcuts;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.TutorialComponentType.Socio;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.TutorialComponentType.Shop;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.TutorialComponentType.Contests;
                return result;
            }
            reader.ThrowEnumException(typeof(global::Belsavel.Game.TutorialComponentType), num);
            return result;
        }

        /// <summary>
        /// TutorialHighlightType uses 0 to 15. The directional arrows come in two groups,
        /// ArrowBottom to ArrowRight at 4 to 7 and NoIconArrowBottom to NoIconArrowRight at 12 to
        /// 15, with the same order inside each group, so a NoIcon variant is its plain arrow's
        /// number plus 8 (ArrowLeft 6 and NoIconArrowLeft 14). That holds only while both groups
        /// keep this order.
        /// </summary>
        static void Write(global::Belsavel.Game.TutorialHighlightType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Varint, writer);
            if (obj == global::Belsavel.Game.TutorialHighlightType.Arrow) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.SmallHighlight) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.LargeHighlight) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.Line) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.ArrowBottom) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.ArrowTop) {
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.ArrowLeft) {
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.ArrowRight) {
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.CircleArrowClockwise) {
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.CircleArrowAnticlockwise) {
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.NoIcon) {
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.NoIconArrow) {
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.NoIconArrowBottom) {
                ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.NoIconArrowTop) {
                ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.NoIconArrowLeft) {
                ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.NoIconArrowRight) {
                ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                return;
            }
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Must match the TutorialHighlightType writer number for number; a value of 16 or more, or
        /// a negative one, throws.
        /// </summary>
        static global::Belsavel.Game.TutorialHighlightType Read(global::Belsavel.Game.TutorialHighlightType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.TutorialHighlightType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.TutorialHighlightType.Arrow;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.TutorialHighlightType.SmallHighlight;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.TutorialHighlightType.LargeHighlight;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.TutorialHighlightType.Line;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.TutorialHighlightType.ArrowBottom;
                return result;
            }
            if (num == 5) {
                result = global::Belsavel.Game.TutorialHighlightType.ArrowTop;
                return result;
            }
            if (num == 6) {
                result = global::Belsavel.Game.TutorialHighlightType.ArrowLeft;
                return result;
            }
            if (num == 7) {
                result = global::Belsavel.Game.TutorialHighlightType.ArrowRight;
                return result;
            }
            if (num == 8) {
                result = global::Belsavel.Game.TutorialHighlightType.CircleArrowClockwise;
                return result;
            }
            if (num == 9) {
                result = global::Belsavel.Game.TutorialHighlightType.CircleArrowAnticlockwise;
                return result;
            }
            if (num == 10) {
                result = global::Belsavel.Game.TutorialHighlightType.NoIcon;
                return result;
            }
            if (num == 11) {
                result = global::Belsavel.Game.TutorialHighlightType.NoIconArrow;
                return result;
            }
            if (num == 12) {
                result = global::Belsavel.Game.TutorialHighlightType.NoIconArrowBottom;
                return result;
            }
            if (num == 13) {
                result = global::Belsavel.Game.TutorialHighlightType.NoIconArrowTop;
                return result;
            }
            if (num == 14) {
                result = global::Belsavel.Game.TutorialHighlightType.NoIconArrowLeft;
                return result;
            }
            if (num == 15) {
                result = global::Belsavel.Game.TutorialHighlightType.NoIconArrowRight;
                return result;
            }
            // Reached for any TutorialHighlightType number outside 0 to 15.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.TutorialHighlightType), num);
            return result;
        }

        /// <summary>
        /// Returns the key stored for a known type, or -1 when the type has no entry, so callers
        /// must treat -1 as "not handled by this model" rather than as a valid key.
        /// </summary>
        protected override int GetKeyImpl(Type type)
        {
            int result;
            // TryGetValue keeps an unknown type from throwing; a type that is missing from the
            // dictionary falls through to -1 instead.
            if (S8ProtobufTypeModel.knownTypes.TryGetValue(type, out result)) {
                return result;
            }
            return -1;
        }
    }
}
