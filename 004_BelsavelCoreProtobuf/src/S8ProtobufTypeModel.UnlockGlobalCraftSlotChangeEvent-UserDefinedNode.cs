/*
 * Serializes and deserializes several message types with protobuf-net's ProtoWriter and
 * ProtoReader, using one private static Write and one private static Read overload per type on the
 * partial S8ProtobufTypeModel. Each Write rejects derived types, then emits its fields in
 * ascending field number. Base-message parts are nested as length-prefixed sub-items by calling
 * the overload for that part's type. Each Read loops over field headers until the reader reports
 * the end of the current message, fills the fields it knows, skips the rest, and creates its
 * target only when first needed, registering it with NoteObject. Nested parts are read by calling
 * the matching Read overload between StartSubItem and EndSubItem, so these methods recurse through
 * one another.
 */
namespace Belsavel.Core.Protobuf
{

    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;

    public sealed partial class S8ProtobufTypeModel : TypeModel
    {

        /// <summary>
        /// Merges fields 1 to 4 from source into instance, or into a new object when instance is
        /// null, and returns it. Field 1 is a nested ChangeEventMessage. Fields 2, 3 and 4 are
        /// varint int32 values for craftQueueId, slotIndex and clientFavorCost. When a scalar field
        /// number appears twice, the later value overwrites the earlier one. Fields missing from
        /// the stream leave the instance's current values untouched.
        /// </summary>
        private static Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage Read(Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message, which ends the loop.
            // When this method runs inside a sub-item, that end is the length limit set by the
            // caller's StartSubItem.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    // The object is created only when a field arrives, so a caller that passes an
                    // existing instance has it filled in place. NoteObject registers the new
                    // object with the reader, which is what reference-tracked reads use to resolve
                    // it.
                    if (instance == null)
                    {
                        Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created = new Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // The current nested value is passed in so the ChangeEventMessage overload can
                    // merge into it rather than start over. StartSubItem reads the length prefix
                    // and bounds the nested Read to that payload. EndSubItem, given the same
                    // token, restores the outer bound, so the two calls must always bracket the
                    // nested Read as a pair.
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
                    ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage readMessage = Read(changeEventMessage, source);
                    ProtoReader.EndSubItem(token, source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage message = readMessage;
                    // The assignment is guarded, so a null result from the nested Read leaves the
                    // current ChangeEventMessage in place.
                    if (message != null)
                    {
                        instance.ChangeEventMessage = message;
                    }
                    // Each handled branch ends in continue, so exactly one header is processed per
                    // pass, and fields may arrive in any order.
                    continue;
                }
                int value;
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created = new Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // ReadInt32 decodes a varint. For example, the bytes 0xAC 0x02 decode to 300,
                    // and a 10-byte sign-extended varint decodes to a negative value.
                    value = source.ReadInt32();
                    instance.craftQueueId = value;
                    continue;
                }
                if (field == 3)
                {
                    if (instance == null)
                    {
                        Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created = new Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.slotIndex = value;
                    continue;
                }
                if (field == 4)
                {
                    if (instance == null)
                    {
                        Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created = new Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.clientFavorCost = value;
                    continue;
                }
                // Any field number other than 1 to 4 still creates the instance, so a message made
                // only of unknown fields returns an object rather than null.
                if (instance == null)
                {
                    Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created = new Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                // SkipField consumes the unknown field's payload according to its wire type, so
                // the next ReadFieldHeader lands on the following field.
                source.SkipField();
            }
            // An empty message, where the first ReadFieldHeader already returns 0, still yields a
            // new default instance, so this method never returns null.
            if (instance == null)
            {
                Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created = new Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes field 1, the nested CellChangeEventMessage, and then fields 2 to 5 as varint
        /// int32 values: targetX, targetZ, targetRotation and itemId.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {

            // The exact-type comparison sends any derived type to ThrowUnexpectedSubtype instead
            // of writing only these fields for it. instance must not be null, because GetType is
            // called on it directly and would throw a NullReferenceException.
            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
            // A null nested message is left out entirely. WireType.String is the length-delimited
            // wire type, so for field 1 the header is the single byte 0x0A, that is (1 << 3) | 2.
            // StartSubItem and EndSubItem let the nested Write run before its length is known and
            // then settle the length prefix.
            if (cellChangeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
                Write(cellChangeEventMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // The int fields are written unconditionally, zero included, so a targetX of 0 still
            // costs two bytes: header 0x10, that is (2 << 3) | 0, then 0x00. A negative int32 is
            // sign-extended to a 10-byte varint, so a targetRotation of -1 takes eleven bytes with
            // its header.
            int targetX = instance.targetX;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(targetX, dest);
            int targetZ = instance.targetZ;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(targetZ, dest);
            int targetRotation = instance.targetRotation;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(targetRotation, dest);
            int itemId = instance.itemId;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(itemId, dest);
        }

        /// <summary>
        /// Reads what the Write above produces. Field 1 merges into the nested
        /// CellChangeEventMessage through its Read overload, and fields 2 to 5 set targetX,
        /// targetZ, targetRotation and itemId.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
                    ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    // Because this nested Read runs inside the sub-item bounds, its own header
                    // loop stops at the end of field 1's payload instead of consuming the rest of
                    // the outer message.
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage readMessage = Read(cellChangeEventMessage, source);
                    ProtoReader.EndSubItem(token, source);
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage message = readMessage;
                    if (message != null)
                    {
                        instance.cellChangeEventMessage = message;
                    }
                    continue;
                }
                int value;
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.targetX = value;
                    continue;
                }
                if (field == 3)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.targetZ = value;
                    continue;
                }
                if (field == 4)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.targetRotation = value;
                    continue;
                }
                if (field == 5)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.itemId = value;
                    continue;
                }
                // Field numbers outside 1 to 5 are skipped once the instance exists, so extra
                // fields in the stream do not stop the read.
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            // An empty payload produces a default UnstoreCellChangeEventMessage rather than null.
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes field 1 as the nested ChangeEventMessage, fields 2 to 4 as the varints x, z and
        /// itemId, and field 5 as the wire number of orientation.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
            ProtoBuf.SubItemToken token;
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                token = ProtoWriter.StartSubItem(changeEventMessage, dest);
                Write(changeEventMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            int x = instance.x;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(x, dest);
            int z = instance.z;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(z, dest);
            int itemId = instance.itemId;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(itemId, dest);
            Belsavel.CellBoard.WallOrientation orientation = instance.orientation;
            // The enum is translated member by member instead of being cast, so the wire values
            // are fixed at 0 for NONE, 1 for X and 2 for Z. The header is written before the
            // switch, so for an unmapped value ThrowEnumException is reached after field 5's
            // header is already in dest.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            switch (orientation)
            {
                case Belsavel.CellBoard.WallOrientation.NONE:
                    ProtoWriter.WriteInt32(0, dest);
                    break;

                case Belsavel.CellBoard.WallOrientation.X:
                    ProtoWriter.WriteInt32(1, dest);
                    break;

                case Belsavel.CellBoard.WallOrientation.Z:
                    ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, orientation);
                    break;
            }
        }

        /// <summary>
        /// Reads what the Write above produces. Field 5 is translated back from its wire number to
        /// a WallOrientation before being stored.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage Read(Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            // orientation is assigned only in the field-5 branch, and each accepted wire value
            // sets it before it is copied to instance.orientation.
            Belsavel.CellBoard.WallOrientation orientation = default(Belsavel.CellBoard.WallOrientation);
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
                    ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage readMessage = Read(changeEventMessage, source);
                    ProtoReader.EndSubItem(token, source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage message = readMessage;
                    if (message != null)
                    {
                        instance.ChangeEventMessage = message;
                    }
                    continue;
                }
                int value;
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.x = value;
                    continue;
                }
                if (field == 3)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.z = value;
                    continue;
                }
                if (field == 4)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.itemId = value;
                    continue;
                }
                if (field == 5)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    // For example, wire value 2 becomes WallOrientation.Z. Wire value 3 matches no
                    // case and goes to ThrowEnumException, so an unknown orientation fails the
                    // read instead of being stored.
                    switch (value)
                    {
                        case 0:
                            orientation = Belsavel.CellBoard.WallOrientation.NONE;
                            break;

                        case 1:
                            orientation = Belsavel.CellBoard.WallOrientation.X;
                            break;

                        case 2:
                            orientation = Belsavel.CellBoard.WallOrientation.Z;
                            break;

                        default:
                            source.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), value);
                            break;
                    }
                    instance.orientation = orientation;
                    continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created = new Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes field 1 as the nested RequestMessage and field 2 as socialProfile. Each is
        /// omitted when null, so a message with both null writes no bytes at all.
        /// </summary>
        private static void Write(Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            Belsavel.Core.API.RequestMessage requestMessage = instance.RequestMessage;
            ProtoBuf.SubItemToken token;
            if (requestMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                token = ProtoWriter.StartSubItem(requestMessage, dest);
                Write(requestMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            string socialProfile = instance.socialProfile;
            if (socialProfile != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                // WriteString emits the UTF-8 bytes behind a length prefix. An empty string is
                // still written, as header 0x12, that is (2 << 3) | 2, followed by length 0.
                ProtoWriter.WriteString(socialProfile, dest);
            }
        }

        /// <summary>
        /// Reads the nested RequestMessage from field 1 and socialProfile from field 2. Fields that
        /// are absent keep whatever the passed instance already holds.
        /// </summary>
        private static Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage Read(Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created = new Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    Belsavel.Core.API.RequestMessage requestMessage = instance.RequestMessage;
                    ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    // The existing RequestMessage is handed in so its fields are merged, and the
                    // sub-item token bounds this nested read to field 1's payload.
                    Belsavel.Core.API.RequestMessage readMessage = Read(requestMessage, source);
                    ProtoReader.EndSubItem(token, source);
                    Belsavel.Core.API.RequestMessage message = readMessage;
                    if (message != null)
                    {
                        instance.RequestMessage = message;
                    }
                    continue;
                }
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created = new Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    string str = source.ReadString();
                    // The guard leaves the current socialProfile in place if ReadString yields
                    // null.
                    if (str != null)
                    {
                        instance.socialProfile = str;
                    }
                    continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created = new Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created = new Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes field 1 as the nested CellChangeEventMessage when it is present, and always
        /// writes field 2, newItemId, as a varint.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
            if (cellChangeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
                Write(cellChangeEventMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            int newItemId = instance.newItemId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(newItemId, dest);
        }

        /// <summary>
        /// Reads the nested CellChangeEventMessage from field 1 and newItemId from field 2, and
        /// skips any other field.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
                    ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage readMessage = Read(cellChangeEventMessage, source);
                    ProtoReader.EndSubItem(token, source);
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage message = readMessage;
                    if (message != null)
                    {
                        instance.cellChangeEventMessage = message;
                    }
                    continue;
                }
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // A newItemId repeated in the stream is overwritten, so the last occurrence is
                    // kept.
                    int value = source.ReadInt32();
                    instance.newItemId = value;
                    continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes the nested ChangeEventMessage as field 1 and assetBundleUsedDiskSpace as field 2.
        /// Field 2 is always written, and as an int32 a negative value takes the 10-byte varint
        /// form.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
                Write(changeEventMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            int assetBundleUsedDiskSpace = instance.assetBundleUsedDiskSpace;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(assetBundleUsedDiskSpace, dest);
        }

        /// <summary>
        /// Reads field 1 into ChangeEventMessage by merging and field 2 into
        /// assetBundleUsedDiskSpace, and returns a default instance for an empty payload.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage Read(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
                    ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage readMessage = Read(changeEventMessage, source);
                    ProtoReader.EndSubItem(token, source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage message = readMessage;
                    if (message != null)
                    {
                        instance.ChangeEventMessage = message;
                    }
                    continue;
                }
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    int value = source.ReadInt32();
                    instance.assetBundleUsedDiskSpace = value;
                    continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes each element of _bufferedOrders as its own field-1 entry, in list order, with
        /// BclHelpers.WriteNetObject in DynamicType mode. That mode stores type information with
        /// each object, so the reader can rebuild mixed types from a List&lt;object&gt;. A null
        /// list and an empty list both produce no field 1 on the wire.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.UserBufferedOrdersMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.OrderBoard.UserBufferedOrdersMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            List<object> bufferedOrders = instance._bufferedOrders;
            if (bufferedOrders != null)
            {
                // The enumerator is disposed in finally, so it is released even when writing an
                // element throws.
                IEnumerator<object> enumerator = bufferedOrders.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        object netObjectValue = enumerator.Current;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        // Every element gets its own header instead of being packed, so a list of
                        // three orders yields three separate field-1 entries.
                        BclHelpers.WriteNetObject(netObjectValue, dest, -1, BclHelpers.NetObjectOptions.DynamicType);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Reads every field-1 entry into _bufferedOrders. Entries are appended to the existing
        /// list when there is one, and a new list is created otherwise.
        /// </summary>
        private static Belsavel.OrderBoard.UserBufferedOrdersMessage Read(Belsavel.OrderBoard.UserBufferedOrdersMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    List<object> orders;
                    if (instance == null)
                    {
                        Belsavel.OrderBoard.UserBufferedOrdersMessage created = new Belsavel.OrderBoard.UserBufferedOrdersMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // When the instance already holds a list, items are appended to it in place,
                    // so its earlier contents are kept rather than replaced.
                    List<object> existingOrders = instance._bufferedOrders;
                    List<object> assignedOrders = orders = existingOrders;
                    if (existingOrders == null)
                    {
                        orders = new List<object>();
                    }
                    // FieldNumber is the number of the header just read, and TryReadFieldHeader
                    // consumes the next header only if it carries that same number. The do-while
                    // therefore takes a whole consecutive run of field-1 entries at once. Example:
                    // headers 1, 1, 1, 2 add three items and leave field 2 for the outer loop. A
                    // later run of field 1 re-enters this branch and appends to the same list.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // ReadNetObject is given null as the existing value, so each entry becomes
                        // a fresh object whose type comes from the data written in DynamicType
                        // mode.
                        orders.Add(BclHelpers.ReadNetObject(null, source, -1, null, BclHelpers.NetObjectOptions.DynamicType));
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // The reference comparison tells whether a new list was made. If orders is
                    // still the instance's own list, assignedOrders becomes null and the
                    // assignment is skipped. If the list was created above, it is stored so the
                    // items read are kept.
                    assignedOrders = ReferenceEquals(assignedOrders, orders) ? null : orders;
                    if (assignedOrders != null)
                    {
                        instance._bufferedOrders = assignedOrders;
                    }
                    continue;
                }
                if (instance == null)
                {
                    Belsavel.OrderBoard.UserBufferedOrdersMessage created = new Belsavel.OrderBoard.UserBufferedOrdersMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                Belsavel.OrderBoard.UserBufferedOrdersMessage created = new Belsavel.OrderBoard.UserBufferedOrdersMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Writes bundleId, endTime and bundleFlags as fields 1 to 3, all as varints and all
        /// unconditionally. endTime goes through the 64-bit writer, so it is not limited to the int
        /// range.
        /// </summary>
        private static void Write(Belsavel.BundlePacks.UserBundlePackMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.BundlePacks.UserBundlePackMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            int bundleId = instance.bundleId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(bundleId, dest);
            long endTime = instance.endTime;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            // For example, an endTime of 0 is still written, as header 0x10 followed by a single
            // 0x00 byte.
            ProtoWriter.WriteInt64(endTime, dest);
            int bundleFlags = instance.bundleFlags;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(bundleFlags, dest);
        }

        /// <summary>
        /// Reads fields 1 to 3 back into bundleId, endTime and bundleFlags. Field 2 uses ReadInt64
        /// to match the 64-bit write, while fields 1 and 3 share the int local.
        /// </summary>
        private static Belsavel.BundlePacks.UserBundlePackMessage Read(Belsavel.BundlePacks.UserBundlePackMessage instance, ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                int value;
                if (field == 1)
                {
                    if (instance == null)
                    {
                        Belsavel.BundlePacks.UserBundlePackMessage created = new Belsavel.BundlePacks.UserBundlePackMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.bundleId = value;
                    continue;
                }
                if (field == 2)
                {
                    if (instance == null)
                    {
                        Belsavel.BundlePacks.UserBundlePackMessage created = new Belsavel.BundlePacks.UserBundlePackMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    // Reading field 2 as 64-bit keeps endTime values beyond the int range intact
                    // across a round trip.
                    long longValue = source.ReadInt64();
                    instance.endTime = longValue;
                    continue;
                }
                if (field == 3)
                {
                    if (instance == null)
                    {
                        Belsavel.BundlePacks.UserBundlePackMessage created = new Belsavel.BundlePacks.UserBundlePackMessage();
                        ProtoReader.NoteObject(created, source);
                        instance = created;
                    }
                    value = source.ReadInt32();
                    instance.bundleFlags = value;
                    continue;
                }
                if (instance == null)
                {
                    Belsavel.BundlePacks.UserBundlePackMessage created = new Belsavel.BundlePacks.UserBundlePackMessage();
                    ProtoReader.NoteObject(created, source);
                    instance = created;
                }
                source.SkipField();
            }
            if (instance == null)
            {
                Belsavel.BundlePacks.UserBundlePackMessage created = new Belsavel.BundlePacks.UserBundlePackMessage();
                ProtoReader.NoteObject(created, source);
                instance = created;
            }
            return instance;
        }

        /// <summary>
        /// Always writes nodeId as field 1 in varint form, so a nodeId of 5 becomes the two bytes
        /// 0x08 0x05.
        /// </summary>
        private static void Write(Belsavel.DecorationNodes.UserDefinedNodeMessage instance, ProtoBuf.ProtoWriter dest)
        {

            Type type = instance.GetType();
            Type type2 = typeof(Belsavel.DecorationNodes.UserDefinedNodeMessage);
            if (type != type2)
            {
                ThrowUnexpectedSubtype(type2, type);
            }
            int nodeId = instance.nodeId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nodeId, dest);
        }

        /// <summary>
        /// Reads field 1 into nodeId and skips every other field. It follows the same pattern as
        /// the other Read overloads: lazy creation, NoteObject registration, and never returning
        /// null. Here the field dispatch is a switch rather than an if chain.
        /// </summary>
        private static global::Belsavel.DecorationNodes.UserDefinedNodeMessage Read(global::Belsavel.DecorationNodes.UserDefinedNodeMessage obj, global::ProtoBuf.ProtoReader source) {
            int num;
            while (((num = source.ReadFieldHeader()) > 0)) {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            global::Belsavel.DecorationNodes.UserDefinedNodeMessage created1 = new global::Belsavel.DecorationNodes.UserDefinedNodeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created1, source);
                            obj = created1;
                        }
                        // A repeated field 1 overwrites nodeId, so the last value in the stream
                        // wins.
                        obj.nodeId = source.ReadInt32();
                        break;
                    }
                    // Unknown field numbers still force the instance into existence before
                    // SkipField discards their payload.
                    default: {
                        if ((obj == null)) {
                            global::Belsavel.DecorationNodes.UserDefinedNodeMessage created2 = new global::Belsavel.DecorationNodes.UserDefinedNodeMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created2, source);
                            obj = created2;
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            // Reached when the payload held no fields at all; it ensures a default
            // UserDefinedNodeMessage is returned instead of null.
            if ((obj == null)) {
                global::Belsavel.DecorationNodes.UserDefinedNodeMessage created3 = new global::Belsavel.DecorationNodes.UserDefinedNodeMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created3, source);
                obj = created3;
            }
            return obj;
        }
    }
}
