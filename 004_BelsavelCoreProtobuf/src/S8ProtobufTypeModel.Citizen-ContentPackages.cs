/*
 * Reads and writes the message types registered under keys 108 to 115, one Write and one Read
 * overload per type, in the layout of the pieces beside it: fields in ascending order, null
 * references left out, nested messages framed by StartSubItem and EndSubItem, repeated fields
 * written unpacked and read packed or unpacked.
 */
namespace Belsavel.Core.Protobuf {

    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Serializes a CitizenMessage as an empty body: after the type check nothing is written,
        /// so it contributes zero bytes of fields, and the paired Read accepts any field layout in
        /// return.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.CitizenMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // The type comparison is exact, so a derived instance is rejected through
            // ThrowUnexpectedSubtype rather than written with only this type's layout; obj must be
            // non-null, since GetType on a null reference throws NullReferenceException.
            if ((obj.GetType() != typeof(global::Belsavel.CellBoard.CitizenMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.CitizenMessage), obj.GetType());
            }
        }

        /// <summary>
        /// Deserializes into obj when a caller passes an existing instance, or creates one. Every
        /// field header falls to the default case, so all input fields are skipped and the result
        /// carries no data from the stream.
        /// </summary>
        private static global::Belsavel.CellBoard.CitizenMessage Read(global::Belsavel.CellBoard.CitizenMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns the next field number, or zero once the current message or
            // sub-item ends, which is what stops the loop.
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    default: {
                        // The instance is created lazily on the first field, so a caller-supplied
                        // instance is reused; NoteObject registers the new instance with the
                        // reader before any of its fields are read.
                        if ((obj == null)) {
                            global::Belsavel.CellBoard.CitizenMessage created1 = new global::Belsavel.CellBoard.CitizenMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // SkipField consumes the payload according to the wire type from the
                        // header just read, keeping the reader aligned on the next header; without
                        // it the loop would misread payload bytes as a field header.
                        source.SkipField();
                        break;
                    }
                }
            }
            // Reached when the stream held no fields and obj was passed as null, such as for a
            // zero-length nested message; a fresh instance is still returned, so this method never
            // returns null.
            if ((obj == null)) {
                global::Belsavel.CellBoard.CitizenMessage created2 = new global::Belsavel.CellBoard.CitizenMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                obj = created2;
            }
            return obj;
        }

        /// <summary>
        /// Writes the three fields of a CoinPackageMessage in ascending field order; itemId and
        /// favorCost are written unconditionally, name only when non-null.
        /// </summary>
        private static void Write(global::Belsavel.CurrencyShop.CoinPackageMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.CurrencyShop.CoinPackageMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CurrencyShop.CoinPackageMessage), obj.GetType());
            }
            // Both ints are written even when zero: itemId 0 becomes header byte 0x08 (field 1
            // shifted left by three, wire type 0) followed by 0x00, so the field is present on the
            // wire. A negative value takes ten bytes, because an int32 varint is sign-extended.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
            // The member is read once into a local. A null name leaves field 2 out, and reading
            // then leaves name at whatever a new instance holds, so null and absent look the same
            // on the wire; an empty string is still written, as header 0x12 and length 0x00.
            string local1 = obj.name;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local1, dest);
            }
            // favorCost follows name so the fields stay ascending; a favorCost of 0 is still
            // written as 0x18 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.favorCost, dest);
        }

        /// <summary>
        /// Reads a CoinPackageMessage by field number. Fields may arrive in any order or more than
        /// once, and for a repeated number the last value wins, because each case overwrites the
        /// member.
        /// </summary>
        private static global::Belsavel.CurrencyShop.CoinPackageMessage Read(global::Belsavel.CurrencyShop.CoinPackageMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.CurrencyShop.CoinPackageMessage created1 = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // ReadInt32 decodes the varint written by WriteInt32, including the
                        // ten-byte form of a negative number.
                        obj.itemId = source.ReadInt32();
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.CurrencyShop.CoinPackageMessage created2 = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        // ReadString decodes the length-prefixed bytes; a zero-length payload
                        // gives an empty string rather than null.
                        obj.name = source.ReadString();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.CurrencyShop.CoinPackageMessage created3 = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                            obj = created3;
                        }
                        obj.favorCost = source.ReadInt32();
                        break;
                    }
                    // Any field number other than 1 to 3 is skipped, so extra fields do not fail
                    // the read. They are also dropped, so Write will not emit them again.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.CurrencyShop.CoinPackageMessage created4 = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Empty input with a null obj still yields a new instance, whose members keep their
            // initial values.
            if ((obj == null)) {
                global::Belsavel.CurrencyShop.CoinPackageMessage created5 = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Writes the single nested ChangeEventMessage as field 1; a null reference writes nothing
        /// at all and produces an empty body.
        /// </summary>
        private static void Write(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage), obj.GetType());
            }
            // The member is read once into a local, so the null check and the nested write use the
            // same reference.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                // Wire type String marks a length-delimited payload. The header must come before
                // StartSubItem, which opens the length-prefixed frame; EndSubItem closes it with
                // the same token once the nested Write has produced its bytes. The three calls
                // must stay in this order and stay paired.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                // Overload resolution picks the Write for ChangeEventMessage, which writes that
                // message's own fields inside this frame.
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Reads a CollectAndResendGiftChangeEventMessage, whose only handled field is the nested
        /// ChangeEventMessage at number 1.
        /// </summary>
        private static global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage Read(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage created1 = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read stops at the frame's end when ReadFieldHeader
                        // returns zero. EndSubItem with the same token then restores the outer
                        // limit.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing the current value makes the nested Read merge into it: if field
                        // 1 appears twice, the second frame's fields update the object built from
                        // the first instead of replacing it.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        // Only a non-null result is assigned, so the current value is never
                        // cleared by this case.
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage created4 = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage created5 = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                obj = created5;
            }
            return obj;
        }

        /// <summary>
        /// Writes the request envelope first as field 1, skipped when null, and then eventId as
        /// field 2, which is written even when zero.
        /// </summary>
        private static void Write(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage), obj.GetType());
            }
            // RequestMessage is framed like the nested ChangeEventMessage elsewhere: a header with
            // wire type String, then the Write overload for RequestMessage between StartSubItem
            // and EndSubItem.
            global::Belsavel.Core.API.RequestMessage local1 = obj.RequestMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // For example, eventId 5 is written as the bytes 0x10 0x05: the header (2 << 3) | 0,
            // then the varint.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.eventId, dest);
        }

        /// <summary>
        /// Reads a CollectEventCompletedRewardsMessage; field 1 merges into any existing
        /// RequestMessage and field 2 overwrites eventId.
        /// </summary>
        private static global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage Read(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage created1 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // Framing matches the other nested reads: the token from StartSubItem must
                        // reach EndSubItem after the nested Read, or the reader's end position for
                        // this message is wrong and later fields misparse.
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing the existing RequestMessage lets a second field 1 merge into it;
                        // the member is replaced only when the nested Read returns a non-null
                        // value.
                        global::Belsavel.Core.API.RequestMessage value2 = Read(obj.RequestMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.RequestMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage created4 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        // A repeated field 2 overwrites eventId, so the last occurrence in the
                        // stream is kept.
                        obj.eventId = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage created5 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage created6 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                obj = created6;
            }
            return obj;
        }

        /// <summary>
        /// Writes eventId as field 1. With no optional members, a response always produces exactly
        /// this one field: eventId 300, for example, gives 0x08 0xAC 0x02, since 300 splits into
        /// the seven-bit groups 0x2C (with the continuation bit set) and 0x02.
        /// </summary>
        private static void Write(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.eventId, dest);
        }

        /// <summary>
        /// Reads eventId from field 1 and skips any other number; an empty body yields a new
        /// instance with eventId at its initial value.
        /// </summary>
        private static global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage Read(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage created1 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        obj.eventId = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage created2 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage created3 = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                obj = created3;
            }
            return obj;
        }

        /// <summary>
        /// Writes a CompleteExpiredQuestChangeEventMessage: the nested ChangeEventMessage as field
        /// 1 when non-null, then questId and rewardFavorCost as fields 2 and 3, which are always
        /// written.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // The two ints follow the nested frame so that field numbers stay ascending; a zero
            // questId still writes 0x10 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.questId, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.rewardFavorCost, dest);
        }

        /// <summary>
        /// Reads the three fields in any order. Field 1 merges into the existing
        /// ChangeEventMessage, while fields 2 and 3 overwrite their ints, with the last occurrence
        /// winning.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing base message is passed in, so its fields are updated in
                        // place when field 1 repeats.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        obj.questId = source.ReadInt32();
                        break;
                    }
                    case 3: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage created5 = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        obj.rewardFavorCost = source.ReadInt32();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage created6 = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                            obj = created6;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage created7 = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                obj = created7;
            }
            return obj;
        }

        /// <summary>
        /// Writes a ConnectionErrorChangeEventMessage; both fields are optional, so an instance
        /// whose ChangeEventMessage and localId are both null produces an empty body.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local1 = obj.ChangeEventMessage;
            if ((local1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
                Write(local1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
            }
            // localId is written as a length-prefixed UTF-8 string only when non-null; "ab" would
            // become 0x12 0x02 0x61 0x62.
            string local3 = obj.localId;
            if ((local3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(local3, dest);
            }
        }

        /// <summary>
        /// Reads the nested base message from field 1 and localId from field 2; a later field 2
        /// replaces an earlier string.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage created1 = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = Read(obj.ChangeEventMessage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                        if ((value2 != null)) {
                            obj.ChangeEventMessage = value2;
                        }
                        break;
                    }
                    case 2: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage created4 = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created4, source);
                            obj = created4;
                        }
                        // An empty payload sets localId to an empty string, not null, so a
                        // read-back value can differ from a null that was never written.
                        obj.localId = source.ReadString();
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage created5 = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created5, source);
                            obj = created5;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if ((obj == null)) {
                global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage created6 = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created6, source);
                obj = created6;
            }
            return obj;
        }

        /// <summary>
        /// Writes each package as its own occurrence of field 1, each with its own length prefix,
        /// in list order; a null list and an empty list both write nothing.
        /// </summary>
        private static void Write(global::Belsavel.Core.ContentPackagesMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Core.ContentPackagesMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ContentPackagesMessage), obj.GetType());
            }
            global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage> local1 = obj.packages;
            if ((local1 != null)) {
                foreach (global::Belsavel.Core.PackageMessage item2 in local1) {
                    // Null elements are skipped rather than framed, so a list of three with one
                    // null reads back as two elements, and the later indexes shift.
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the repeated field 1 into packages, appending to any list the object already has
        /// and creating a list only when it is null.
        /// </summary>
        private static global::Belsavel.Core.ContentPackagesMessage Read(global::Belsavel.Core.ContentPackagesMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ContentPackagesMessage created1 = new global::Belsavel.Core.ContentPackagesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // existing3 keeps the original reference, so the later comparison can tell
                        // whether a new list was allocated here.
                        global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage> list2 = obj.packages;
                        global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage> existing3 = list2;
                        if ((list2 == null)) {
                            list2 = new global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage>();
                        }
                        // FieldNumber is the number from the header already consumed by
                        // ReadFieldHeader; it is kept so the loop below can continue through
                        // consecutive occurrences of the same field.
                        int field4 = source.FieldNumber;
                        // The body runs at least once, since a header for field 1 has already been
                        // read. Each pass reads one framed PackageMessage into a new instance,
                        // because null is passed instead of an existing element.
                        do {
                            global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.PackageMessage value5 = Read(((global::Belsavel.Core.PackageMessage)(null)), source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
                            // TryReadFieldHeader consumes the next header only if it has the same
                            // number, so a run of packages is read in one pass. When a different
                            // field follows, the header is left for the outer while loop, and a
                            // later field 1 starts a new pass that appends to the same list.
                            list2.Add(value5);
                        }
                        while (source.TryReadFieldHeader(field4));
                        // The list is assigned only when it was created here, so an existing list
                        // keeps its identity, and the new items are appended after its earlier
                        // contents instead of replacing them.
                        if ((existing3 != list2)) {
                            obj.packages = list2;
                        }
                        break;
                    }
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.Core.ContentPackagesMessage created7 = new global::Belsavel.Core.ContentPackagesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created7, source);
                            obj = created7;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Empty input with a null obj yields a new instance whose packages is whatever a new
            // ContentPackagesMessage holds, since no list is created when field 1 never appears.
            if ((obj == null)) {
                global::Belsavel.Core.ContentPackagesMessage created8 = new global::Belsavel.Core.ContentPackagesMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created8, source);
                obj = created8;
            }
            return obj;
        }
    }
}
