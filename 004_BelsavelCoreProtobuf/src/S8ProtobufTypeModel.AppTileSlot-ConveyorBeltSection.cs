/*
 * Serializes and deserializes several game message types to and from the protobuf wire format
 * through protobuf-net's ProtoReader and ProtoWriter, as one part of a partial TypeModel class
 * whose other parts supply the nested Read and Write overloads called here. Each Write method
 * checks the exact runtime type, then emits its fields in ascending field-number order, recursing
 * into nested messages between StartSubItem and EndSubItem so each child is length-prefixed. Each
 * Read method loops over field headers until the current message or sub-item ends, creates its
 * target object when the first field arrives, dispatches on the field number and skips unknown
 * numbers. Field numbers and enum mappings in a Write method and its matching Read must agree,
 * because nothing else here ties them together.
 */
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
    {
        #region Belsavel.Game.AppTileSlotMessage

        /// <summary>
        /// Fills instance from the reader, or a new object when instance is null, and never returns
        /// null: a message with no fields still reaches the final check and gets a fresh object.
        /// Fields absent from the stream keep whatever value instance already held, so passing an
        /// existing object overlays only the fields that are present.
        /// </summary>
        private static Belsavel.Game.AppTileSlotMessage Read(Belsavel.Game.AppTileSlotMessage instance, ProtoBuf.ProtoReader r)
        {
            int num;
            // ReadFieldHeader returns zero at the end of the current message or sub-item, which
            // stops the loop; for a nested message, the bound set by the caller's StartSubItem
            // keeps this loop from running on into the parent's following fields.
            while ((num = r.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                        {
                            // The object is created inside each case rather than up front, so a
                            // null instance is replaced only once a field actually arrives;
                            // NoteObject registers the new object with the reader straight away,
                            // before any nested item under it is read.
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppTileSlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // Field 1 is length-delimited: StartSubItem limits the reader to the
                            // child's bytes, and EndSubItem must follow the nested Read so the
                            // reader resumes exactly at this message's next header.
                            ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                            // The current tileSlot is handed to the nested Read as its starting
                            // object, the same pattern the Read methods in this file use to fill
                            // in a given instance instead of building a new one.
                            Belsavel.Puzzle.TileSlotMessage retType = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(instance.tileSlot, r);
                            ProtoBuf.ProtoReader.EndSubItem(soi, r);
                            Belsavel.Puzzle.TileSlotMessage valueLocal = retType;
                            // Only a non-null result is stored, so an existing tileSlot is never
                            // overwritten with null.
                            if (valueLocal != null)
                                instance.tileSlot = valueLocal;
                        }
                        break;
                    case 2:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppTileSlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // Field 2 is read as a 32-bit varint and stored into type with no
                            // range check; any integer the stream holds is kept as is.
                            int num2 = r.ReadInt32();
                            instance.type = num2;
                        }
                        break;
                    case 3:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppTileSlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // ReadBoolean turns the varint into a bool; if the same field appears
                            // twice in one stream, the later value wins because each case assigns
                            // directly.
                            bool flag = r.ReadBoolean();
                            instance.dontFill = flag;
                        }
                        break;
                    case 4:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppTileSlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            bool flag = r.ReadBoolean();
                            instance.dontSpread = flag;
                        }
                        break;
                    case 5:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppTileSlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // Field 5 follows the same bounded nested read as field 1: the
                            // existing properties object is the starting point and only a non-null
                            // result replaces it.
                            ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                            Belsavel.Game.TileSlotPropertiesMessage retType = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(instance.properties, r);
                            ProtoBuf.ProtoReader.EndSubItem(soi, r);
                            Belsavel.Game.TileSlotPropertiesMessage valueLocal = retType;
                            if (valueLocal != null)
                                instance.properties = valueLocal;
                        }
                        break;
                    default:
                        // Unknown field numbers still create the object, then SkipField discards
                        // the payload according to its wire type, so a stream carrying fields this
                        // method does not list is read without error.
                        if(instance == null)
                        {
                            instance = new Belsavel.Game.AppTileSlotMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, r);
                        }
                        r.SkipField();
                        break;
                }
            }
            // Reached with a null instance only when the stream held no fields at all, such as a
            // zero-length sub-item; the method still returns a fresh, registered object rather
            // than null.
            if(instance == null)
            {
                instance = new Belsavel.Game.AppTileSlotMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, r);
            }
            return instance;
        }

        #endregion
        #region Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage

        /// <summary>
        /// Writes the change event as field 1 followed by four int fields numbered 2 to 5. instance
        /// must be non-null, since GetType is called on it before anything else.
        /// </summary>
        private static void Write(Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage instance, ProtoBuf.ProtoWriter w)
        {
            // Only the exact type is accepted; a subclass instance throws through
            // ThrowUnexpectedSubtype, because this method emits only the fields listed here and
            // anything a subclass adds would be dropped from the output.
            if (instance.GetType() != typeof(Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage), instance.GetType());
            {
                global::Belsavel.Core.ChangeEvents.ChangeEventMessage valueLocal = instance.ChangeEventMessage;
                // A null ChangeEventMessage writes nothing for field 1, not an empty sub-message,
                // so a reader sees the field as simply absent.
                if (valueLocal != null)
                {
                    // WireType.String marks the field as length-delimited; StartSubItem and
                    // EndSubItem bracket the nested Write so the length prefix covers exactly the
                    // child's bytes.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, w);
                    ProtoBuf.SubItemToken soi = ProtoBuf.ProtoWriter.StartSubItem(valueLocal, w);
                    global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(valueLocal, w);
                    ProtoBuf.ProtoWriter.EndSubItem(soi, w);
                }
            }
            {
                // The int fields are written unconditionally, so an itemId of zero still costs a
                // one-byte header plus a one-byte value; under the protobuf varint rule a negative
                // value takes ten bytes.
                int valueLocal = instance.itemId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.bonusType;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.levelId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.quantity;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
        }

        /// <summary>
        /// Reads the layout produced by the matching Write: fields 2 to 5 overwrite itemId,
        /// bonusType, levelId and quantity directly, and any of them missing from the stream leaves
        /// the existing value untouched.
        /// </summary>
        private static Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage Read(Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage instance, ProtoBuf.ProtoReader r)
        {
            int num;
            while ((num = r.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // The sub-item bracket confines the nested read to field 1's length,
                            // so the outer loop resumes at this message's next header.
                            ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage valueLocal = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(instance.ChangeEventMessage, r);
                            ProtoBuf.ProtoReader.EndSubItem(soi, r);
                        }
                        break;
                    case 2:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.itemId = num2;
                        }
                        break;
                    case 3:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.bonusType = num2;
                        }
                        break;
                    case 4:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.levelId = num2;
                        }
                        break;
                    case 5:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.quantity = num2;
                        }
                        break;
                    default:
                        // As in the other Read methods, an unknown field first guarantees an
                        // object exists, then its payload is skipped.
                        if(instance == null)
                        {
                            instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, r);
                        }
                        r.SkipField();
                        break;
                }
            }
            // An empty stream with a null instance still yields a new registered object, so
            // callers never receive null from this method.
            if(instance == null)
            {
                instance = new Belsavel.Game.ChangeEvents.AppUseItemChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, r);
            }
            return instance;
        }

        #endregion
        #region Belsavel.Game.AppUserInfoMessage

        /// <summary>
        /// Writes three nested messages as fields 1, 2 and 4 and one int as field 3; each nested
        /// one is omitted when null, so a value whose nested members are all null produces a single
        /// field-3 record.
        /// </summary>
        private static void Write(Belsavel.Game.AppUserInfoMessage instance, ProtoBuf.ProtoWriter w)
        {
            if (instance.GetType() != typeof(Belsavel.Game.AppUserInfoMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppUserInfoMessage), instance.GetType());
            {
                global::Belsavel.Core.GameContext.UserInfoMessage valueLocal = instance.userInfo;
                if (valueLocal != null)
                {
                    // The header and the StartSubItem/EndSubItem pair must stay together in this
                    // order; writing the header without the bracketed body would leave a
                    // length-delimited field with no length prefix.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, w);
                    ProtoBuf.SubItemToken soi = ProtoBuf.ProtoWriter.StartSubItem(valueLocal, w);
                    global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(valueLocal, w);
                    ProtoBuf.ProtoWriter.EndSubItem(soi, w);
                }
            }
            {
                global::Belsavel.Core.GameContext.PuzzleUserInfoMessage valueLocal = instance.puzzleUserInfo;
                if (valueLocal != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, w);
                    ProtoBuf.SubItemToken soi = ProtoBuf.ProtoWriter.StartSubItem(valueLocal, w);
                    global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(valueLocal, w);
                    ProtoBuf.ProtoWriter.EndSubItem(soi, w);
                }
            }
            {
                // Field 3 is always written, even when the count is zero, because int fields carry
                // no default check here.
                int valueLocal = instance.numberOfTimesDeclinedFBConnect;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                global::Belsavel.Game.ThirdPartyUserDataMessage valueLocal = instance.thirdPartyUserData;
                if (valueLocal != null)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, w);
                    ProtoBuf.SubItemToken soi = ProtoBuf.ProtoWriter.StartSubItem(valueLocal, w);
                    global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(valueLocal, w);
                    ProtoBuf.ProtoWriter.EndSubItem(soi, w);
                }
            }
        }

        /// <summary>
        /// Each nested field starts from the child already on instance and is stored back only when
        /// the nested Read returns non-null; the int field 3 is overwritten directly, and a field
        /// repeated in the stream is processed again each time it appears.
        /// </summary>
        private static Belsavel.Game.AppUserInfoMessage Read(Belsavel.Game.AppUserInfoMessage instance, ProtoBuf.ProtoReader r)
        {
            int num;
            while ((num = r.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppUserInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // The nested read for userInfo is bounded by its sub-item, keeping a
                            // child that ends early or late from shifting the reader onto the
                            // wrong header.
                            ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                            Belsavel.Core.GameContext.UserInfoMessage retType = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(instance.userInfo, r);
                            ProtoBuf.ProtoReader.EndSubItem(soi, r);
                            Belsavel.Core.GameContext.UserInfoMessage valueLocal = retType;
                            if (valueLocal != null)
                                instance.userInfo = valueLocal;
                        }
                        break;
                    case 2:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppUserInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                            Belsavel.Core.GameContext.PuzzleUserInfoMessage retType = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(instance.puzzleUserInfo, r);
                            ProtoBuf.ProtoReader.EndSubItem(soi, r);
                            Belsavel.Core.GameContext.PuzzleUserInfoMessage valueLocal = retType;
                            if (valueLocal != null)
                                instance.puzzleUserInfo = valueLocal;
                        }
                        break;
                    case 3:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppUserInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.numberOfTimesDeclinedFBConnect = num2;
                        }
                        break;
                    case 4:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.AppUserInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                            // Field 4 follows the same pattern as fields 1 and 2, so a null
                            // thirdPartyUserData on instance is replaced only once the stream
                            // actually carries field 4.
                            Belsavel.Game.ThirdPartyUserDataMessage retType = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(instance.thirdPartyUserData, r);
                            ProtoBuf.ProtoReader.EndSubItem(soi, r);
                            Belsavel.Game.ThirdPartyUserDataMessage valueLocal = retType;
                            if (valueLocal != null)
                                instance.thirdPartyUserData = valueLocal;
                        }
                        break;
                    default:
                        if(instance == null)
                        {
                            instance = new Belsavel.Game.AppUserInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, r);
                        }
                        // Skipped fields leave every known member of instance unchanged.
                        r.SkipField();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new Belsavel.Game.AppUserInfoMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, r);
            }
            return instance;
        }

        #endregion
        #region Belsavel.Game.ChainLockMessage

        /// <summary>
        /// Writes x, y, region, color and count as fields 1 to 5, all unconditionally and with no
        /// range checks; a message whose five values are all zero still produces ten bytes, five
        /// one-byte headers and five one-byte zero values.
        /// </summary>
        private static void Write(Belsavel.Game.ChainLockMessage instance, ProtoBuf.ProtoWriter w)
        {
            if (instance.GetType() != typeof(Belsavel.Game.ChainLockMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChainLockMessage), instance.GetType());
            {
                int valueLocal = instance.x;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.y;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.region;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.color;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.count;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
        }

        /// <summary>
        /// Inverse of the Write above: each field number maps to one int member, a repeated field
        /// number keeps the last value read, and members whose fields are absent keep the value
        /// instance already had, or the constructor's value when a new object is created.
        /// </summary>
        private static Belsavel.Game.ChainLockMessage Read(Belsavel.Game.ChainLockMessage instance, ProtoBuf.ProtoReader r)
        {
            int num;
            while ((num = r.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChainLockMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // Values are stored exactly as read; nothing here checks that
                            // coordinates or counts fall in any range.
                            int num2 = r.ReadInt32();
                            instance.x = num2;
                        }
                        break;
                    case 2:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChainLockMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.y = num2;
                        }
                        break;
                    case 3:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChainLockMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.region = num2;
                        }
                        break;
                    case 4:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChainLockMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.color = num2;
                        }
                        break;
                    case 5:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ChainLockMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.count = num2;
                        }
                        break;
                    default:
                        if(instance == null)
                        {
                            instance = new Belsavel.Game.ChainLockMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, r);
                        }
                        r.SkipField();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new Belsavel.Game.ChainLockMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, r);
            }
            return instance;
        }

        #endregion
        #region Belsavel.Game.ConveyorBeltMessage

        /// <summary>
        /// Writes the belt type as field 1 and then each section as its own field-2 record, in list
        /// order.
        /// </summary>
        private static void Write(Belsavel.Game.ConveyorBeltMessage instance, ProtoBuf.ProtoWriter w)
        {
            if (instance.GetType() != typeof(Belsavel.Game.ConveyorBeltMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ConveyorBeltMessage), instance.GetType());
            {
                // The enum is checked against its named members before writing: a value cast from
                // an integer that matches no member falls to the default case, and
                // ThrowEnumException stops the write, so adding a member to ConveyorBeltType needs
                // a new case both here and in the Read below.
                Belsavel.Game.ConveyorBeltType valueLocal = instance.conveyorBeltType;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, w);
                switch (valueLocal)
                {
                    case Belsavel.Game.ConveyorBeltType.None: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltType.Type1: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltType.Type2: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltType.Type3: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltType.Type4: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltType.Type5: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltType.Type6: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(w, valueLocal); break;
                }
            }
            {
                // Sections use the unpacked repeated layout, one header plus one length-prefixed
                // sub-message per item, so three sections produce three field-2 records. A null or
                // empty list writes nothing, leaving a reader with no field 2 to see.
                System.Collections.Generic.List<Belsavel.Game.ConveyorBeltSectionMessage> valueLocalList = instance.sections;
                if (valueLocalList != null)
                {
                    // The count is taken once before the loop, so the loop runs once per item the
                    // list held when writing began.
                    for (int i = 0, count = valueLocalList.Count; i < count; i++)
                    {
                        Belsavel.Game.ConveyorBeltSectionMessage valueLocal = valueLocalList[i];
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, w);
                        ProtoBuf.SubItemToken soi = ProtoBuf.ProtoWriter.StartSubItem(valueLocal, w);
                        global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Write(valueLocal, w);
                        ProtoBuf.ProtoWriter.EndSubItem(soi, w);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the belt type and appends sections; since the list is appended to rather than
        /// replaced, reading into an instance that already has sections adds the stream's sections
        /// after the existing ones.
        /// </summary>
        private static Belsavel.Game.ConveyorBeltMessage Read(Belsavel.Game.ConveyorBeltMessage instance, ProtoBuf.ProtoReader r)
        {
            int num;
            while ((num = r.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ConveyorBeltMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            // Only integers matching a named ConveyorBeltType member are accepted;
                            // any other value throws through ThrowEnumException instead of being
                            // skipped, so a stream whose belt type is not a member here cannot be
                            // read.
                            switch (num2)
                            {
                                case (int)Belsavel.Game.ConveyorBeltType.None: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.None; break;
                                case (int)Belsavel.Game.ConveyorBeltType.Type1: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.Type1; break;
                                case (int)Belsavel.Game.ConveyorBeltType.Type2: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.Type2; break;
                                case (int)Belsavel.Game.ConveyorBeltType.Type3: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.Type3; break;
                                case (int)Belsavel.Game.ConveyorBeltType.Type4: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.Type4; break;
                                case (int)Belsavel.Game.ConveyorBeltType.Type5: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.Type5; break;
                                case (int)Belsavel.Game.ConveyorBeltType.Type6: instance.conveyorBeltType = Belsavel.Game.ConveyorBeltType.Type6; break;
                                default: r.ThrowEnumException(typeof(Belsavel.Game.ConveyorBeltType), num2); break;
                            }
                        }
                        break;
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new Belsavel.Game.ConveyorBeltMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            // The list is created only when the first field-2 record arrives and
                            // sections is null; later records, including ones separated by other
                            // fields, find it in place and append to it.
                            System.Collections.Generic.List<Belsavel.Game.ConveyorBeltSectionMessage> valueLocalList = instance.sections;
                            if (instance.sections == null)
                                valueLocalList = instance.sections = new System.Collections.Generic.List<Belsavel.Game.ConveyorBeltSectionMessage>();
                            // fieldNumber remembers the current field so the do-while can consume
                            // consecutive records with the same number without returning to the
                            // outer switch.
                            int fieldNumber = r.FieldNumber;
                            // Example: headers 2, 2, 2, 1 give three iterations here;
                            // TryReadFieldHeader sees field 1, does not consume it and returns
                            // false, and the outer loop then reads field 1 as usual.
                            do
                            {
                                ProtoBuf.SubItemToken soi = ProtoBuf.ProtoReader.StartSubItem(r);
                                // Each section starts from default, which is null for this
                                // reference type, so the section Read builds a fresh object per
                                // record rather than filling an earlier one.
                                Belsavel.Game.ConveyorBeltSectionMessage item = global::Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read(default(Belsavel.Game.ConveyorBeltSectionMessage), r);
                                ProtoBuf.ProtoReader.EndSubItem(soi, r);
                                // The section Read returns an object even for an empty sub-item,
                                // so the list grows by one for every field-2 record.
                                valueLocalList.Add(item);
                            } while (r.TryReadFieldHeader(fieldNumber));
                        }
                        break;
                    default:
                        if(instance == null)
                        {
                            instance = new Belsavel.Game.ConveyorBeltMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, r);
                        }
                        r.SkipField();
                        break;
                }
            }
            if(instance == null)
            {
                instance = new Belsavel.Game.ConveyorBeltMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, r);
            }
            return instance;
        }

        #endregion
        #region Belsavel.Game.ConveyorBeltSectionMessage

        /// <summary>
        /// Writes x and y as fields 1 and 2 and the direction as field 3; all three are written
        /// even when their value is zero.
        /// </summary>
        private static void Write(Belsavel.Game.ConveyorBeltSectionMessage instance, ProtoBuf.ProtoWriter w)
        {
            if (instance.GetType() != typeof(Belsavel.Game.ConveyorBeltSectionMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ConveyorBeltSectionMessage), instance.GetType());
            {
                int valueLocal = instance.x;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                int valueLocal = instance.y;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, w);
                ProtoBuf.ProtoWriter.WriteInt32(valueLocal, w);
            }
            {
                Belsavel.Game.ConveyorBeltDirection valueLocal = instance.direction;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, w);
                // Every named ConveyorBeltDirection member, None included, is written as its
                // integer value; only an unnamed value reaches ThrowEnumException. A new member
                // has to be added to this switch and to the Read switch together, or writing or
                // reading it will throw.
                switch (valueLocal)
                {
                    case Belsavel.Game.ConveyorBeltDirection.Up: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.UpRight: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.Right: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.DownRight: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.Down: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.DownLeft: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.Left: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.UpLeft: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.None: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.LeftUp: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.LeftDown: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.RightUp: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    case Belsavel.Game.ConveyorBeltDirection.RightDown: ProtoBuf.ProtoWriter.WriteInt32((int)valueLocal, w); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(w, valueLocal); break;
                }
            }
        }

        /// <summary>
        /// Reads one section inside the bounds set by the caller's StartSubItem; x and y are stored
        /// without range checks, while direction is mapped back from its integer through the switch
        /// below.
        /// </summary>
        private static Belsavel.Game.ConveyorBeltSectionMessage Read(Belsavel.Game.ConveyorBeltSectionMessage instance, ProtoBuf.ProtoReader r)
        {
            int num;
            while ((num = r.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ConveyorBeltSectionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.x = num2;
                        }
                        break;
                    case 2:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ConveyorBeltSectionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            instance.y = num2;
                        }
                        break;
                    case 3:
                        {
                            if(instance == null)
                            {
                                instance = new Belsavel.Game.ConveyorBeltSectionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, r);
                            }
                            int num2 = r.ReadInt32();
                            // The cases mirror the Write switch one for one; an integer matching
                            // no named direction throws rather than being stored, so after a read
                            // direction only ever holds a named member, unlike x and y.
                            switch (num2)
                            {
                                case (int)Belsavel.Game.ConveyorBeltDirection.Up: instance.direction = Belsavel.Game.ConveyorBeltDirection.Up; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.UpRight: instance.direction = Belsavel.Game.ConveyorBeltDirection.UpRight; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.Right: instance.direction = Belsavel.Game.ConveyorBeltDirection.Right; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.DownRight: instance.direction = Belsavel.Game.ConveyorBeltDirection.DownRight; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.Down: instance.direction = Belsavel.Game.ConveyorBeltDirection.Down; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.DownLeft: instance.direction = Belsavel.Game.ConveyorBeltDirection.DownLeft; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.Left: instance.direction = Belsavel.Game.ConveyorBeltDirection.Left; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.UpLeft: instance.direction = Belsavel.Game.ConveyorBeltDirection.UpLeft; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.None: instance.direction = Belsavel.Game.ConveyorBeltDirection.None; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.LeftUp: instance.direction = Belsavel.Game.ConveyorBeltDirection.LeftUp; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.LeftDown: instance.direction = Belsavel.Game.ConveyorBeltDirection.LeftDown; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.RightUp: instance.direction = Belsavel.Game.ConveyorBeltDirection.RightUp; break;
                                case (int)Belsavel.Game.ConveyorBeltDirection.RightDown: instance.direction = Belsavel.Game.ConveyorBeltDirection.RightDown; break;
                                default: r.ThrowEnumException(typeof(Belsavel.Game.ConveyorBeltDirection), num2); break;
                            }
                        }
                        break;
                    // Unknown fields inside a section are skipped within the sub-item, so they
                    // never leak into the belt's outer loop.
                    default:
                        if(instance == null)
                        {
                            instance = new Belsavel.Game.ConveyorBeltSectionMessage();
                            ProtoBuf.ProtoReader.NoteObject(instance, r);
                        }
                        r.SkipField();
                        break;
                }
            }
            // A zero-length section record still produces an object here, which keeps the caller's
            // Add from ever receiving null.
            if(instance == null)
            {
                instance = new Belsavel.Game.ConveyorBeltSectionMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, r);
            }
            return instance;
        }

        #endregion
    }
}
