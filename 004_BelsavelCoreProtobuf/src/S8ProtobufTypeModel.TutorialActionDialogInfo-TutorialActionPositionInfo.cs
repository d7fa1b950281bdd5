/*
 * Serializes and deserializes tutorial action records for the protobuf-net type model, with one
 * static Write or Read overload per message type, chosen by parameter type. TutorialActionMessage
 * is the root. Its Write emits scalar fields 1–5, then each non-null child message as a
 * length-delimited sub-item at fields 100–105. Its Read sends those field numbers to the matching
 * child Read inside a StartSubItem/EndSubItem pair. Every Read loops on field headers until the
 * reader reports 0, creates its instance only when the first field arrives, and merges into any
 * instance passed in. Repeated string fields share two helpers, and enum fields are range-checked
 * both when writing and when reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Tutorials;
using Belsavel.Core;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        #region Message serializers
        #region Message TutorialActionDialogInfoMessage
        #region ReadMessage
        /// <summary>
        /// Merges one dialog message into instanceH1, or into a new instance if it is null, and
        /// returns it. Fields 1–4 are strings and 5–7 are scalars. A field number that appears
        /// twice overwrites the earlier value, so the last occurrence wins.
        /// </summary>
        private static Belsavel.Tutorials.TutorialActionDialogInfoMessage Read(Belsavel.Tutorials.TutorialActionDialogInfoMessage instanceH1, ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item. That
            // is what stops this loop when it runs nested inside the TutorialActionMessage reader.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                // The instance is created only once a field actually arrives, so an instance
                // supplied by the caller is kept and filled in. NoteObject registers the new
                // object with the reader immediately after creation, before any field is assigned.
                if (instanceH1 == null)
                {
                    instanceH1 = new Belsavel.Tutorials.TutorialActionDialogInfoMessage();
                    ProtoReader.NoteObject(instanceH1, reader);
                }

                string text;
                switch (fieldNumber)
                {
                    case 1:
                        text = reader.ReadString();
                        // A null string leaves the current value in place instead of clearing it.
                        if (text != null)
                        {
                            instanceH1.header = text;
                        }
                        break;
                    case 2:
                        text = reader.ReadString();
                        if (text != null)
                        {
                            instanceH1.body = text;
                        }
                        break;
                    case 3:
                        text = reader.ReadString();
                        if (text != null)
                        {
                            instanceH1.characterImage = text;
                        }
                        break;
                    case 4:
                        text = reader.ReadString();
                        if (text != null)
                        {
                            instanceH1.prefabName = text;
                        }
                        break;
                    case 5:
                        instanceH1.requireDismiss = reader.ReadBoolean();
                        break;
                    case 6:
                        // Read as a plain int, so zero or negative millisecond values pass through
                        // unchanged.
                        instanceH1.dismissAfterMs = reader.ReadInt32();
                        break;
                    case 7:
                        instanceH1.backButtonDismissable = reader.ReadBoolean();
                        break;
                    default:
                        // Unknown field numbers are consumed according to their wire type and
                        // ignored, so data with extra fields still reads.
                        reader.SkipField();
                        break;
                }
            }

            // Reached only when no field was read and no instance was passed in, for example for a
            // zero-length sub-item. Returning a fresh instance means this method never returns
            // null.
            if (instanceH1 == null)
            {
                instanceH1 = new Belsavel.Tutorials.TutorialActionDialogInfoMessage();
                ProtoReader.NoteObject(instanceH1, reader);
            }
            return instanceH1;
        }
        #endregion
        #endregion

        #region Message TutorialActionGameObjectInfoMessage
        #region WriteMessage
        /// <summary>
        /// Writes the three string arrays as repeated fields 1, 2 and 3. Each element becomes its
        /// own length-delimited entry rather than part of a packed block.
        /// </summary>
        private static void Write(Belsavel.Tutorials.TutorialActionGameObjectInfoMessage message, ProtoWriter writer)
        {
            // The exact type comparison means any derived instance is rejected through
            // ThrowUnexpectedSubtype instead of being written as the base type.
            if (message.GetType() != typeof(Belsavel.Tutorials.TutorialActionGameObjectInfoMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionGameObjectInfoMessage), message.GetType());
            }

            // This fixes only the wire layout: all names, then all tags, then all layers. The
            // reader accepts them in any order.
            WriteRepeatedStrings(1, message.names, writer);
            WriteRepeatedStrings(2, message.tags, writer);
            WriteRepeatedStrings(3, message.layers, writer);
        }

        /// <summary>
        /// A null array writes nothing, and null elements are skipped. So ["x", null, "y"] goes out
        /// as two entries and reads back as ["x", "y"], with the later indexes shifted. An empty
        /// array also writes nothing, which on reading leaves the field unset.
        /// </summary>
        private static void WriteRepeatedStrings(int fieldNumber, string[] values, ProtoWriter writer)
        {
            if (values == null)
            {
                return;
            }
            foreach (string value in values)
            {
                if (value != null)
                {
                    // The header carries the field number and the length-delimited wire type.
                    // WriteString then writes the length prefix and the UTF-8 bytes.
                    ProtoWriter.WriteFieldHeader(fieldNumber, WireType.String, writer);
                    ProtoWriter.WriteString(value, writer);
                }
            }
        }
        #endregion

        #region ReadMessage
        /// <summary>
        /// Each run of same-numbered entries is appended to the array already on the instance.
        /// Entries for one field that are separated by other fields therefore still accumulate in
        /// wire order.
        /// </summary>
        private static Belsavel.Tutorials.TutorialActionGameObjectInfoMessage Read(Belsavel.Tutorials.TutorialActionGameObjectInfoMessage instanceH1, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (instanceH1 == null)
                {
                    instanceH1 = new Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
                    ProtoReader.NoteObject(instanceH1, reader);
                }

                string[] values;
                switch (fieldNumber)
                {
                    case 1:
                        // AppendRepeatedStrings always builds a new array, so the field is
                        // replaced by the old entries plus the new ones rather than mutated in
                        // place.
                        values = AppendRepeatedStrings(instanceH1.names, reader);
                        if (values != null)
                        {
                            instanceH1.names = values;
                        }
                        break;
                    case 2:
                        values = AppendRepeatedStrings(instanceH1.tags, reader);
                        if (values != null)
                        {
                            instanceH1.tags = values;
                        }
                        break;
                    case 3:
                        values = AppendRepeatedStrings(instanceH1.layers, reader);
                        if (values != null)
                        {
                            instanceH1.layers = values;
                        }
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }

            if (instanceH1 == null)
            {
                instanceH1 = new Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
                ProtoReader.NoteObject(instanceH1, reader);
            }
            return instanceH1;
        }

        /// <summary>
        /// Reads the current entry plus every immediately following entry with the same field
        /// number, then returns a new array of the existing entries followed by the new ones.
        /// Example: existing ["a"], with the wire holding field 1 "b", field 1 "c", field 2 "t",
        /// yields ["a", "b", "c"]. The field 2 header is left for the caller's loop.
        /// </summary>
        private static string[] AppendRepeatedStrings(string[] existing, ProtoReader reader)
        {
            List<string> items = new List<string>();
            // Captured before any read, because TryReadFieldHeader must match this number to
            // continue the run.
            int fieldNumber = reader.FieldNumber;
            // A do-while is used because the caller has already consumed the header of the first
            // entry, so at least one string is always read here.
            do
            {
                items.Add(reader.ReadString());
            }
            while (reader.TryReadFieldHeader(fieldNumber));

            // A null existing array counts as length 0, so the first run just copies the new
            // items.
            int existingLength = existing == null ? 0 : existing.Length;
            string[] result = new string[existingLength + items.Count];
            if (existingLength != 0)
            {
                existing.CopyTo(result, 0);
            }
            // New items start at index existingLength, after the copied old ones, which keeps wire
            // order.
            items.CopyTo(result, existingLength);
            return result;
        }
        #endregion
        #endregion

        #region Message TutorialActionMessage
        #region WriteMessage
        /// <summary>
        /// Writes fields 1–5, then the six optional child messages. The integer and boolean fields
        /// are always written, even when 0 or false. The type string and each child are written
        /// only when non-null.
        /// </summary>
        private static void Write(Belsavel.Tutorials.TutorialActionMessage message, ProtoWriter writer)
        {
            if (message.GetType() != typeof(Belsavel.Tutorials.TutorialActionMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionMessage), message.GetType());
            }

            // Each header's wire type must match the write that follows it. Variant pairs with
            // WriteInt32 and WriteBoolean, which the reader's ReadInt32 and ReadBoolean expect.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.actionId, writer);
            string type = message.type;
            if (type != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(type, writer);
            }
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.delayMs, writer);
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(message.revertsOnEnded, writer);
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.order, writer);

            // One token variable serves all six children, because each StartSubItem is closed by
            // its EndSubItem before the next one begins.
            SubItemToken token;
            Belsavel.Tutorials.TutorialActionDialogInfoMessage dialogInfo = message.dialogInfo;
            if (dialogInfo != null)
            {
                // Field 100 with the length-delimited wire type marks an embedded message.
                // StartSubItem opens the item, the nested Write fills its body, and EndSubItem
                // finalizes its length. These three calls must stay in this order and always pair
                // up.
                ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
                token = ProtoWriter.StartSubItem(dialogInfo, writer);
                Write(dialogInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // The remaining children repeat the same header, start, write, end sequence at fields
            // 101 through 105, matching the cases in the reader's switch.
            Belsavel.Tutorials.TutorialActionGameObjectInfoMessage gameObjectInfo = message.gameObjectInfo;
            if (gameObjectInfo != null)
            {
                ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
                token = ProtoWriter.StartSubItem(gameObjectInfo, writer);
                Write(gameObjectInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            Belsavel.Tutorials.TutorialActionCellInfoMessage cellInfo = message.cellInfo;
            if (cellInfo != null)
            {
                ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
                token = ProtoWriter.StartSubItem(cellInfo, writer);
                Write(cellInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            Belsavel.Tutorials.TutorialActionStateInfoMessage stateInfo = message.stateInfo;
            if (stateInfo != null)
            {
                ProtoWriter.WriteFieldHeader(103, WireType.String, writer);
                token = ProtoWriter.StartSubItem(stateInfo, writer);
                Write(stateInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            Belsavel.Tutorials.TutorialActionCraftInfoMessage craftInfo = message.craftInfo;
            if (craftInfo != null)
            {
                ProtoWriter.WriteFieldHeader(104, WireType.String, writer);
                token = ProtoWriter.StartSubItem(craftInfo, writer);
                Write(craftInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            Belsavel.Tutorials.TutorialActionPositionInfoMessage positionInfo = message.positionInfo;
            if (positionInfo != null)
            {
                ProtoWriter.WriteFieldHeader(105, WireType.String, writer);
                token = ProtoWriter.StartSubItem(positionInfo, writer);
                Write(positionInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        #endregion

        #region ReadMessage
        /// <summary>
        /// Merges one action into instanceH1. For fields 100–105 the existing child, if any, is
        /// passed to its Read, so a child that appears twice is merged into one object rather than
        /// replaced.
        /// </summary>
        private static Belsavel.Tutorials.TutorialActionMessage Read(Belsavel.Tutorials.TutorialActionMessage instanceH1, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (instanceH1 == null)
                {
                    instanceH1 = new Belsavel.Tutorials.TutorialActionMessage();
                    ProtoReader.NoteObject(instanceH1, reader);
                }

                SubItemToken token;
                switch (fieldNumber)
                {
                    case 1:
                        // Scalar fields are simply overwritten, so the last occurrence of field 1,
                        // 3, 4 or 5 wins.
                        instanceH1.actionId = reader.ReadInt32();
                        break;
                    case 2:
                        string type = reader.ReadString();
                        if (type != null)
                        {
                            instanceH1.type = type;
                        }
                        break;
                    case 3:
                        instanceH1.delayMs = reader.ReadInt32();
                        break;
                    case 4:
                        instanceH1.revertsOnEnded = reader.ReadBoolean();
                        break;
                    case 5:
                        instanceH1.order = reader.ReadInt32();
                        break;
                    case 100:
                        // StartSubItem reads the length prefix and bounds the reader to it, so the
                        // nested Read loop stops at the child's end. EndSubItem then restores the
                        // outer bound. It must run before the next outer header is read.
                        token = ProtoReader.StartSubItem(reader);
                        Belsavel.Tutorials.TutorialActionDialogInfoMessage dialogInfo = Read(instanceH1.dialogInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (dialogInfo != null)
                        {
                            instanceH1.dialogInfo = dialogInfo;
                        }
                        break;
                    case 101:
                        token = ProtoReader.StartSubItem(reader);
                        Belsavel.Tutorials.TutorialActionGameObjectInfoMessage gameObjectInfo = Read(instanceH1.gameObjectInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (gameObjectInfo != null)
                        {
                            instanceH1.gameObjectInfo = gameObjectInfo;
                        }
                        break;
                    case 102:
                        token = ProtoReader.StartSubItem(reader);
                        Belsavel.Tutorials.TutorialActionCellInfoMessage cellInfo = Read(instanceH1.cellInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (cellInfo != null)
                        {
                            instanceH1.cellInfo = cellInfo;
                        }
                        break;
                    case 103:
                        token = ProtoReader.StartSubItem(reader);
                        Belsavel.Tutorials.TutorialActionStateInfoMessage stateInfo = Read(instanceH1.stateInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (stateInfo != null)
                        {
                            instanceH1.stateInfo = stateInfo;
                        }
                        break;
                    case 104:
                        token = ProtoReader.StartSubItem(reader);
                        Belsavel.Tutorials.TutorialActionCraftInfoMessage craftInfo = Read(instanceH1.craftInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (craftInfo != null)
                        {
                            instanceH1.craftInfo = craftInfo;
                        }
                        break;
                    case 105:
                        token = ProtoReader.StartSubItem(reader);
                        Belsavel.Tutorials.TutorialActionPositionInfoMessage positionInfo = Read(instanceH1.positionInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (positionInfo != null)
                        {
                            instanceH1.positionInfo = positionInfo;
                        }
                        break;
                    default:
                        // Field numbers 6–99 and anything above 105 land here and are skipped.
                        reader.SkipField();
                        break;
                }
            }

            if (instanceH1 == null)
            {
                instanceH1 = new Belsavel.Tutorials.TutorialActionMessage();
                ProtoReader.NoteObject(instanceH1, reader);
            }
            return instanceH1;
        }
        #endregion
        #endregion

        #region Message TutorialActionPositionInfoMessage
        #region WriteMessage
        /// <summary>
        /// Writes seven floats as fixed 32-bit fields 1–7, then the direction and anchor enums as
        /// varints at fields 8 and 9. Every field is written, even when zero.
        /// </summary>
        private static void Write(Belsavel.Tutorials.TutorialActionPositionInfoMessage message, ProtoWriter writer)
        {
            if (message.GetType() != typeof(Belsavel.Tutorials.TutorialActionPositionInfoMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionPositionInfoMessage), message.GetType());
            }

            // Fixed32 pairs with WriteSingle, which writes the float's four bytes as they are, so
            // special values such as NaN keep their bit pattern.
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.distance, writer);
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.xPosition, writer);
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.yPosition, writer);
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.zPosition, writer);
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.xRotation, writer);
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.yRotation, writer);
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(message.zRotation, writer);

            Belsavel.Core.Direction direction = message.direction;
            // Only underlying values 0 to 3 are written. For example, (Direction)5 reaches
            // ThrowEnumException and serialization stops with an exception.
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            int directionValue = (int)direction;
            if (directionValue >= 0 && directionValue <= 3)
            {
                ProtoWriter.WriteInt32(directionValue, writer);
            }
            else
            {
                ProtoWriter.ThrowEnumException(writer, direction);
            }

            Belsavel.Core.Anchor anchor = message.anchor;
            // Anchor accepts 0 to 8, so a value such as 9 or -1 is rejected the same way.
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            int anchorValue = (int)anchor;
            if (anchorValue >= 0 && anchorValue <= 8)
            {
                ProtoWriter.WriteInt32(anchorValue, writer);
            }
            else
            {
                ProtoWriter.ThrowEnumException(writer, anchor);
            }
        }
        #endregion

        #region ReadMessage
        /// <summary>
        /// Reads fields in any order. The enum cases check the range before casting, using the same
        /// bounds as the writer, so anything the writer accepted reads back.
        /// </summary>
        private static Belsavel.Tutorials.TutorialActionPositionInfoMessage Read(Belsavel.Tutorials.TutorialActionPositionInfoMessage instanceH1, ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                if (instanceH1 == null)
                {
                    instanceH1 = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
                    ProtoReader.NoteObject(instanceH1, reader);
                }

                int enumValue;
                switch (fieldNumber)
                {
                    case 1:
                        instanceH1.distance = reader.ReadSingle();
                        break;
                    case 2:
                        instanceH1.xPosition = reader.ReadSingle();
                        break;
                    case 3:
                        instanceH1.yPosition = reader.ReadSingle();
                        break;
                    case 4:
                        instanceH1.zPosition = reader.ReadSingle();
                        break;
                    case 5:
                        instanceH1.xRotation = reader.ReadSingle();
                        break;
                    case 6:
                        instanceH1.yRotation = reader.ReadSingle();
                        break;
                    case 7:
                        instanceH1.zRotation = reader.ReadSingle();
                        break;
                    case 8:
                        enumValue = reader.ReadInt32();
                        // ThrowEnumException raises an exception, so the cast below runs only for
                        // values 0 to 3. A wire value of 4 aborts the whole read rather than
                        // storing an undefined Direction.
                        if (enumValue < 0 || enumValue > 3)
                        {
                            reader.ThrowEnumException(typeof(Belsavel.Core.Direction), enumValue);
                        }
                        instanceH1.direction = (Belsavel.Core.Direction)enumValue;
                        break;
                    case 9:
                        enumValue = reader.ReadInt32();
                        // Same check for Anchor, with the wider 0 to 8 range.
                        if (enumValue < 0 || enumValue > 8)
                        {
                            reader.ThrowEnumException(typeof(Belsavel.Core.Anchor), enumValue);
                        }
                        instanceH1.anchor = (Belsavel.Core.Anchor)enumValue;
                        break;
                    default:
                        reader.SkipField();
                        break;
                }
            }

            // An empty position message yields an instance holding whatever defaults the type's
            // constructor gives it.
            if (instanceH1 == null)
            {
                instanceH1 = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
                ProtoReader.NoteObject(instanceH1, reader);
            }
            return instanceH1;
        }
        #endregion
        #endregion
        #endregion
    }
}
