/*
 * Converts six game enums to and from protobuf wire numbers and maps CLR types to integer keys for
 * a partial TypeModel. Each Write overload emits the tag for field 1 with the varint wire type. It
 * then compares the value against the members one at a time and writes a fixed number counting up
 * from 0 in the order of those checks. Each Read overload reads a bare 32-bit integer and turns it
 * back into a member through the same table. A value or number with no matching member on either
 * side goes to ThrowEnumException instead of being written or returned. GetKeyImpl answers type
 * lookups from the static knownTypes table.
 */
using global::System;
using global::System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Table from CLR type to this model's integer key, read only by GetKeyImpl in this code.
        /// Because it is static, every instance of the model shares it. A type missing from it gets
        /// no key.
        /// </summary>
        static readonly Dictionary<Type, int> knownTypes;

        /// <summary>
        /// The wire numbers 0 to 12 follow the order of the checks here and must stay the same as
        /// those in the matching Read; renumbering one side alone makes stored data decode as a
        /// different direction. For example, UpRight is written as 5 and 5 is read back as UpRight.
        /// </summary>
        static void Write(global::Belsavel.Game.ConveyorBeltDirection obj, ProtoBuf.ProtoWriter writer)
        {
            // The tag for field 1 with the varint wire type is the single byte 0x08, and every
            // number from 0 to 12 also fits in one varint byte. Down is therefore sent as the two
            // bytes 0x08 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // Each comparison returns as soon as it matches, so only one number is ever written
            // per call. None comes first and takes 0, which is the number a zero on the wire
            // decodes to.
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.None) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.Up) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.Right) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.Down) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.Left) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            // The four diagonal members starting with Up or Down take 5 to 8 in the order UpRight,
            // UpLeft, DownRight, DownLeft.
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.UpRight) {
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.UpLeft) {
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.DownRight) {
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.DownLeft) {
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                return;
            }
            // LeftUp and the following three are separate members from UpLeft and its kin and have
            // their own numbers. UpLeft is 6 but LeftUp is 9, so swapping these names in one
            // method and not the other decodes turns as the wrong corner.
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.LeftUp) {
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.LeftDown) {
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.RightUp) {
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                return;
            }
            if (obj == global::Belsavel.Game.ConveyorBeltDirection.RightDown) {
                ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                return;
            }
            // Reached only by a value equal to none of the thirteen members above, such as an
            // integer cast to the enum. The field tag has already gone to the writer at this
            // point, and the value itself is reported in the error rather than written.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Reads only the varint value; unlike Write, it handles no field header. The reader must
        /// therefore already be past the tag for field 1 when this is called.
        /// </summary>
        static global::Belsavel.Game.ConveyorBeltDirection Read(global::Belsavel.Game.ConveyorBeltDirection obj, ProtoBuf.ProtoReader reader)
        {
            // Starts from the enum's default so that the path after the throw call still has
            // something to return. A matched number never yields the default by accident, because
            // each branch assigns its own member and returns at once.
            var result = default(global::Belsavel.Game.ConveyorBeltDirection);
            // ReadInt32 decodes the varint into a signed int. A negative number, or any number
            // above 12, matches no branch below and falls through to the error.
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.ConveyorBeltDirection.None;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.ConveyorBeltDirection.Up;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.ConveyorBeltDirection.Right;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.ConveyorBeltDirection.Down;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.ConveyorBeltDirection.Left;
                return result;
            }
            if (num == 5) {
                result = global::Belsavel.Game.ConveyorBeltDirection.UpRight;
                return result;
            }
            if (num == 6) {
                result = global::Belsavel.Game.ConveyorBeltDirection.UpLeft;
                return result;
            }
            if (num == 7) {
                result = global::Belsavel.Game.ConveyorBeltDirection.DownRight;
                return result;
            }
            if (num == 8) {
                result = global::Belsavel.Game.ConveyorBeltDirection.DownLeft;
                return result;
            }
            if (num == 9) {
                result = global::Belsavel.Game.ConveyorBeltDirection.LeftUp;
                return result;
            }
            if (num == 10) {
                result = global::Belsavel.Game.ConveyorBeltDirection.LeftDown;
                return result;
            }
            if (num == 11) {
                result = global::Belsavel.Game.ConveyorBeltDirection.RightUp;
                return result;
            }
            if (num == 12) {
                result = global::Belsavel.Game.ConveyorBeltDirection.RightDown;
                return result;
            }
            // Both the enum type and the raw number are passed, so a stored 13 produces an error
            // naming ConveyorBeltDirection and 13 instead of a silent default.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.ConveyorBeltDirection), num);
            // C# needs a return on every path of a non-void method. This line stays even though
            // ThrowEnumException raises an error for unknown numbers.
            return result;
        }

        /// <summary>
        /// LevelType is written as 0 to 4 in the order listed; Sleepy, for example, is 2.
        /// </summary>
        static void Write(global::Belsavel.Game.LevelType obj, ProtoBuf.ProtoWriter writer)
        {
            // The same field 1 varint tag comes before the value here as in the other Write
            // methods. Mining, for example, goes out as 0x08 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // Sequential is checked first and takes 0, so a zero decoded by the LevelType Read is
            // Sequential.
            if (obj == global::Belsavel.Game.LevelType.Sequential) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.Wave) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.Sleepy) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LevelType.Mining) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            // Orangutan has the highest number. A new member needs a branch here with 5 and a
            // matching case in Read; without the branch here, writing that member ends in the
            // error below.
            if (obj == global::Belsavel.Game.LevelType.Orangutan) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            // Only a LevelType value outside the five members gets here, after the tag has been
            // written.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Mirrors the LevelType Write. Numbers 0 to 4 map back to the same five members, and
        /// anything else, such as 5 or -1, is rejected below.
        /// </summary>
        static global::Belsavel.Game.LevelType Read(global::Belsavel.Game.LevelType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.LevelType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.LevelType.Sequential;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.LevelType.Wave;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.LevelType.Sleepy;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.LevelType.Mining;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.LevelType.Orangutan;
                return result;
            }
            // The reader raises the error with the type and number. The return after it only keeps
            // every path of the method returning a value.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.LevelType), num);
            return result;
        }

        /// <summary>
        /// LocalNotificationType uses 0 to 2: None is 0, EnergyRefilled is 1 and Lapsed is 2, fixed
        /// by the order of these checks. With the field tag, Lapsed is sent as 0x08 0x02.
        /// </summary>
        static void Write(global::Belsavel.Game.LocalNotificationType obj, ProtoBuf.ProtoWriter writer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            if (obj == global::Belsavel.Game.LocalNotificationType.None) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LocalNotificationType.EnergyRefilled) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.LocalNotificationType.Lapsed) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            // Any LocalNotificationType value other than the three members above is reported
            // instead of being written.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Reads the bare number written by the LocalNotificationType Write and returns the member
        /// for 0, 1 or 2.
        /// </summary>
        static global::Belsavel.Game.LocalNotificationType Read(global::Belsavel.Game.LocalNotificationType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.LocalNotificationType);
            // Only 0 to 2 are accepted. A stored 3 or a negative number goes to the error at the
            // end rather than to None.
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.LocalNotificationType.None;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.LocalNotificationType.EnergyRefilled;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.LocalNotificationType.Lapsed;
                return result;
            }
            // The unmatched number is passed with the enum type, so the error shows the exact
            // value found in the stream.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.LocalNotificationType), num);
            return result;
        }

        /// <summary>
        /// TutorialContentType uses 0 to 3, with TutorialContentTypeImageDisplay as 0, so a zero on
        /// the wire always means TutorialContentTypeImageDisplay.
        /// </summary>
        static void Write(global::Belsavel.Game.TutorialContentType obj, ProtoBuf.ProtoWriter writer)
        {
            // Same tag as the other Write methods: field 1, varint. ImageSlideshow, for example,
            // becomes 0x08 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            if (obj == global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageDisplay) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageSequence) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageSlideshow) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            // Video is the last member and takes 3. Any member added after it needs 4 here and in
            // the TutorialContentType Read.
            if (obj == global::Belsavel.Game.TutorialContentType.TutorialContentTypeVideo) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            // Values outside the four content types stop here with an error after the tag is
            // already out.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Turns 0 to 3 back into the content types in the same order as the matching Write.
        /// Because 0 is ImageDisplay, a default-valued field comes back as ImageDisplay.
        /// </summary>
        static global::Belsavel.Game.TutorialContentType Read(global::Belsavel.Game.TutorialContentType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.TutorialContentType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageDisplay;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageSequence;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageSlideshow;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.TutorialContentType.TutorialContentTypeVideo;
                return result;
            }
            // Numbers of 4 or more, and negative ones, reach this call and are reported with the
            // enum type.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.TutorialContentType), num);
            return result;
        }

        /// <summary>
        /// TutorialComponentType uses 0 to 4 in the order listed, with None as 0.
        /// </summary>
        static void Write(global::Belsavel.Game.TutorialComponentType obj, ProtoBuf.ProtoWriter writer)
        {
            // Field 1 with the varint wire type again. Dialog, for example, is sent as 0x08 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            if (obj == global::Belsavel.Game.TutorialComponentType.None) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Arrow) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Tooltip) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialComponentType.Dialog) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            // Spotlight is the last member checked and takes 4, the top of this enum's range.
            if (obj == global::Belsavel.Game.TutorialComponentType.Spotlight) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            // Only values outside None, Arrow, Tooltip, Dialog and Spotlight arrive here.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Maps 0 to 4 back to None, Arrow, Tooltip, Dialog and Spotlight. Each branch returns at
        /// once, so later checks never run after a match.
        /// </summary>
        static global::Belsavel.Game.TutorialComponentType Read(global::Belsavel.Game.TutorialComponentType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.TutorialComponentType);
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.TutorialComponentType.None;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.TutorialComponentType.Arrow;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.TutorialComponentType.Tooltip;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.TutorialComponentType.Dialog;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.TutorialComponentType.Spotlight;
                return result;
            }
            // A 5 or any negative number stops here with the enum type and raw number in the
            // error.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.TutorialComponentType), num);
            return result;
        }

        /// <summary>
        /// TutorialHighlightType uses 0 to 15, each member written as its own value.
        /// </summary>
        static void Write(global::Belsavel.Game.TutorialHighlightType obj, ProtoBuf.ProtoWriter writer)
        {
            // All sixteen numbers fit in one varint byte, so each value costs two bytes with its
            // tag. FlyingGopher, for instance, is 0x08 0x0F.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeNone) {
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeResource) {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                return;
            }
            // The three GameHudBaby members take 2, 3 and 4 in suffix order. PowerUp1 to PowerUp3
            // further down likewise take 9, 10 and 11.
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeGameHudBaby1) {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeGameHudBaby2) {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeGameHudBaby3) {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeEnergy) {
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeFavor) {
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeRecipesLeft) {
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeFullScreen) {
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypePowerUp1) {
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypePowerUp2) {
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypePowerUp3) {
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeLevelCompleteRewards) {
                ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeCollectionsButton) {
                ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeCandyBar) {
                ProtoBuf.ProtoWriter.WriteInt32(14, writer);
                return;
            }
            if (obj == global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeFlyingGopher) {
                ProtoBuf.ProtoWriter.WriteInt32(15, writer);
                return;
            }
            // Reached only by a TutorialHighlightType value equal to none of the sixteen members
            // checked above.
            ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
        }

        /// <summary>
        /// Decodes 0 to 15 in the same order the matching Write assigns them. For example, 12
        /// returns LevelCompleteRewards and 8 returns FullScreen.
        /// </summary>
        static global::Belsavel.Game.TutorialHighlightType Read(global::Belsavel.Game.TutorialHighlightType obj, ProtoBuf.ProtoReader reader)
        {
            var result = default(global::Belsavel.Game.TutorialHighlightType);
            // The value is read as a signed int, so a corrupt or negative number is still compared
            // against every branch before reaching the error.
            var num = reader.ReadInt32();
            if (num == 0) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeNone;
                return result;
            }
            if (num == 1) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeResource;
                return result;
            }
            if (num == 2) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeGameHudBaby1;
                return result;
            }
            if (num == 3) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeGameHudBaby2;
                return result;
            }
            if (num == 4) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeGameHudBaby3;
                return result;
            }
            if (num == 5) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeEnergy;
                return result;
            }
            if (num == 6) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeFavor;
                return result;
            }
            if (num == 7) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeRecipesLeft;
                return result;
            }
            if (num == 8) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeFullScreen;
                return result;
            }
            if (num == 9) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypePowerUp1;
                return result;
            }
            if (num == 10) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypePowerUp2;
                return result;
            }
            if (num == 11) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypePowerUp3;
                return result;
            }
            if (num == 12) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeLevelCompleteRewards;
                return result;
            }
            if (num == 13) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeCollectionsButton;
                return result;
            }
            if (num == 14) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeCandyBar;
                return result;
            }
            if (num == 15) {
                result = global::Belsavel.Game.TutorialHighlightType.TutorialHighlightTypeFlyingGopher;
                return result;
            }
            // A 16, or any number outside 0 to 15, is reported with the enum type instead of being
            // returned as a member.
            reader.ThrowEnumException(typeof(global::Belsavel.Game.TutorialHighlightType), num);
            return result;
        }

        /// <summary>
        /// Answers with a single dictionary lookup on the exact type passed in. No base types or
        /// interfaces are tried, so a subclass absent from knownTypes gets no key even if its
        /// parent has one.
        /// </summary>
        protected override int GetKeyImpl(Type type)
        {
            int result;
            // TryGetValue sets result to 0 on a miss, so the miss path returns its own constant
            // instead of result. A type stored with key 0 still returns 0 here.
            if (S8ProtobufTypeModel.knownTypes.TryGetValue(type, out result)) {
                return result;
            }
            // -1 is the answer for every type absent from the table and marks it as having no key
            // in this model. A null type never gets this far, because Dictionary.TryGetValue
            // throws ArgumentNullException for a null key.
            return -1;
        }
    }
}
