/*
 * Hand-written protobuf encoding and decoding for five message types: a wall-decoration sale, a
 * gift send, a request send, a session token and a device push token. Each Write overload first
 * checks the object's exact runtime type, then writes its fields in ascending field-number order,
 * putting nested messages inside length-prefixed sub-items. Each Read overload loops over field
 * headers until the message ends. It creates the target object the first time any field arrives,
 * so passing an existing instance merges into it. Unknown field numbers are skipped, so newer
 * senders stay readable.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        /// <summary>
        /// Writes the sale as fields 1 to 5. Field 1 is present only when the base change-event
        /// part is non-null; the board position, item id and orientation are always written, even
        /// when zero.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage name, ProtoWriter writer) {
            // Only the exact type is accepted, so a derived instance throws here instead of
            // silently losing its extra members.
            if (name.GetType() != typeof(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage), name.GetType());
            // The nested message goes in a length-delimited sub-item; the start token must be
            // passed to EndSubItem after the inner Write so the length can be filled in.
            if (name.ChangeEventMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(name.ChangeEventMessage, writer);
                Write(name.ChangeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // Coordinates and item id go out as plain varints with no default-value skipping.
            // Negative values are therefore encoded at full width rather than omitted.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(name.x, writer);
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(name.z, writer);
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(name.itemId, writer);
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            // Orientation goes out as a fixed number equal to the enum's own value: NONE is 0,
            // X is 1 and Z is 2. Read uses the same table, so both must change
            // together.
            switch (name.orientation) {
                case Belsavel.CellBoard.WallOrientation.NONE: ProtoWriter.WriteInt32(0, writer); break;
                case Belsavel.CellBoard.WallOrientation.X: ProtoWriter.WriteInt32(1, writer); break;
                case Belsavel.CellBoard.WallOrientation.Z: ProtoWriter.WriteInt32(2, writer); break;
                // Any other orientation value, such as an out-of-range cast, throws, and nothing
                // is written after the field 5 header.
                default: ProtoWriter.ThrowEnumException(writer, name.orientation); break;
            }
        } 
        /// <summary>
        /// Decodes a sale, merging into the instance passed in, or into a new one when it is null.
        /// Fields missing from the stream keep their earlier values.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage Read(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage name, ProtoReader reader) {
            int num;
            // A header of zero or less means the current message or sub-item has ended, which ends
            // the loop.
            while ((num = reader.ReadFieldHeader()) > 0) {
                SubItemToken token;
                Belsavel.Core.ChangeEvents.ChangeEventMessage msg;
                int value;
                switch (num) {
                    case 1:
                        // The instance is created lazily inside every case so the first field,
                        // whatever its number, allocates it. Newly created objects are registered
                        // with the reader through NoteObject.
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                        token = ProtoReader.StartSubItem(reader);
                        // The existing nested message is passed in, so its fields are merged
                        // rather than replaced. A null result leaves the current value untouched.
                        msg = Read(name.ChangeEventMessage, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (msg != null)
                            name.ChangeEventMessage = msg;
                        break;
                    case 2:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                        name.x = reader.ReadInt32();
                        break;
                    case 3:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                        name.z = reader.ReadInt32();
                        break;
                    case 4:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                        name.itemId = reader.ReadInt32();
                        break;
                    case 5:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                        // The reverse of the orientation table in Write: for example, 2 read from
                        // the stream becomes Z.
                        value = reader.ReadInt32();
                        switch (value) {
                            case 0: name.orientation = Belsavel.CellBoard.WallOrientation.NONE; break;
                            case 1: name.orientation = Belsavel.CellBoard.WallOrientation.X; break;
                            case 2: name.orientation = Belsavel.CellBoard.WallOrientation.Z; break;
                            // A value outside 0 to 2 throws. For example, 3 aborts the whole read
                            // instead of being skipped like an unknown field.
                            default: reader.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), value); break;
                        }
                        break;
                    default:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                        // Unknown field numbers are skipped using their wire type, so messages
                        // with extra fields still decode.
                        reader.SkipField();
                        break;
                }
            }
            // An input with no fields still yields a non-null, default-valued instance.
            if (name == null)
                ProtoReader.NoteObject(name = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
            return name;
        }
        /// <summary>
        /// Writes a gift as the optional base change event, then each recipient id, then the gift
        /// item id.
        /// </summary>
        private static void Write(Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage name, ProtoWriter writer) {
            if (name.GetType() != typeof(Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage), name.GetType());
            if (name.ChangeEventMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(name.ChangeEventMessage, writer);
                Write(name.ChangeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // Each id gets its own field 2 header, unpacked, so three ids produce three field 2
            // entries. A null list writes nothing, and an empty list writes nothing either.
            if (name.toProfileIds != null)
                foreach (string value in name.toProfileIds) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(value, writer);
                }
            // The gift item id is always written, even when it is zero.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(name.giftItemId, writer);
        } 
        /// <summary>
        /// Decodes a gift. Recipient ids are appended to any list already on the instance rather
        /// than replacing it.
        /// </summary>
        private static Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage Read(Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage name, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                SubItemToken token;
                Belsavel.Core.ChangeEvents.ChangeEventMessage msg;
                List<string> list;
                int fieldNum;
                switch (num) {
                    case 1:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage(), reader);
                        token = ProtoReader.StartSubItem(reader);
                        msg = Read(name.ChangeEventMessage, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (msg != null)
                            name.ChangeEventMessage = msg;
                        break;
                    case 2:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage(), reader);
                        // Reusing the current list means that merging into an object that already
                        // holds ids adds to them.
                        list = name.toProfileIds;
                        if (list == null)
                            list = new List<string>();
                        fieldNum = reader.FieldNumber;
                        // The first string belongs to the header already read. TryReadFieldHeader
                        // then consumes each directly following field 2 header. For example,
                        // fields 2, 2, 3, 2 add two ids, set the item id, and then add a third id
                        // to the same list in a later pass.
                        do
                            list.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNum));
                        // The property is set only when a new list was created, so an existing
                        // list keeps its identity.
                        if (!ReferenceEquals(list, name.toProfileIds))
                            name.toProfileIds = list;
                        break;
                    case 3:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage(), reader);
                        name.giftItemId = reader.ReadInt32();
                        break;
                    default:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (name == null)
                ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage(), reader);
            return name;
        }
        /// <summary>
        /// Writes a request with the same layout as a gift, except that field 3 holds the requested
        /// item id.
        /// </summary>
        private static void Write(Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage name, ProtoWriter writer) {
            if (name.GetType() != typeof(Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage), name.GetType());
            if (name.ChangeEventMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(name.ChangeEventMessage, writer);
                Write(name.ChangeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            if (name.toProfileIds != null)
                foreach (string value in name.toProfileIds) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(value, writer);
                }
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(name.requestItemId, writer);
        } 
        /// <summary>
        /// Decodes a request the same way as a gift, appending recipient ids to any existing list
        /// and skipping unknown fields.
        /// </summary>
        private static Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage Read(Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage name, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                SubItemToken token;
                Belsavel.Core.ChangeEvents.ChangeEventMessage msg;
                List<string> list;
                int fieldNum;
                switch (num) {
                    case 1:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage(), reader);
                        token = ProtoReader.StartSubItem(reader);
                        msg = Read(name.ChangeEventMessage, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (msg != null)
                            name.ChangeEventMessage = msg;
                        break;
                    case 2:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage(), reader);
                        // An existing list is extended rather than swapped, so ids from both the
                        // current object and the stream end up in it.
                        list = name.toProfileIds;
                        if (list == null)
                            list = new List<string>();
                        fieldNum = reader.FieldNumber;
                        do
                            list.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNum));
                        if (!ReferenceEquals(list, name.toProfileIds))
                            name.toProfileIds = list;
                        break;
                    case 3:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage(), reader);
                        name.requestItemId = reader.ReadInt32();
                        break;
                    default:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (name == null)
                ProtoReader.NoteObject(name = new Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage(), reader);
            return name;
        }
        /// <summary>
        /// Writes the session token as field 1, or writes an empty message when the token is null.
        /// </summary>
        private static void Write(Belsavel.Core.API.SessionMessage name, ProtoWriter writer) {
            if (name.GetType() != typeof(Belsavel.Core.API.SessionMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.SessionMessage), name.GetType());
            // A null token is omitted entirely, so the reader keeps whatever token its target
            // object already has.
            if (name.token != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(name.token, writer);
            }
        } 
        /// <summary>
        /// Decodes a session, setting the token only when field 1 is present.
        /// </summary>
        private static Belsavel.Core.API.SessionMessage Read(Belsavel.Core.API.SessionMessage name, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                string str;
                switch (num) {
                    case 1:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.API.SessionMessage(), reader);
                        str = reader.ReadString();
                        // A null string result leaves the previous token in place.
                        if (str != null)
                            name.token = str;
                        break;
                    default:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.API.SessionMessage(), reader);
                        reader.SkipField();
                        break;
                }
            }
            if (name == null)
                ProtoReader.NoteObject(name = new Belsavel.Core.API.SessionMessage(), reader);
            return name;
        }
        /// <summary>
        /// Writes the device token message: the base request part nested as field 1, then the
        /// device token string as field 2. Each is written only when it is non-null.
        /// </summary>
        private static void Write(Belsavel.Core.API.SetDeviceTokenMessage name, ProtoWriter writer) {
            if (name.GetType() != typeof(Belsavel.Core.API.SetDeviceTokenMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.SetDeviceTokenMessage), name.GetType());
            // The base request part is written through its own Write overload inside a
            // length-prefixed sub-item.
            if (name.RequestMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(name.RequestMessage, writer);
                Write(name.RequestMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            if (name.deviceToken != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(name.deviceToken, writer);
            }
        } 
        /// <summary>
        /// Decodes a device token message, merging the nested request part and keeping earlier
        /// values for any field that is absent.
        /// </summary>
        private static Belsavel.Core.API.SetDeviceTokenMessage Read(Belsavel.Core.API.SetDeviceTokenMessage name, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                SubItemToken token;
                Belsavel.Core.API.RequestMessage msg;
                string str;
                switch (num) {
                    case 1:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.API.SetDeviceTokenMessage(), reader);
                        token = ProtoReader.StartSubItem(reader);
                        // The current nested request is passed in so its fields are merged. The
                        // sub-item token limits that inner read to the nested message's bytes.
                        msg = Read(name.RequestMessage, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (msg != null)
                            name.RequestMessage = msg;
                        break;
                    case 2:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.API.SetDeviceTokenMessage(), reader);
                        str = reader.ReadString();
                        // A null string result keeps the existing device token.
                        if (str != null)
                            name.deviceToken = str;
                        break;
                    default:
                        if (name == null)
                            ProtoReader.NoteObject(name = new Belsavel.Core.API.SetDeviceTokenMessage(), reader);
                        reader.SkipField();
                        break;
                }
            }
            // Even an empty stream returns an instance, so callers never receive null from this
            // overload.
            if (name == null)
                ProtoReader.NoteObject(name = new Belsavel.Core.API.SetDeviceTokenMessage(), reader);
            return name;
        }
    }
}
