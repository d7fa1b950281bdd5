/*
 * Reads and writes game messages in the protobuf binary format, one field at a time. Each Write
 * method first rejects any subclass of its message type. It then emits a field header and a value
 * for each populated member, wrapping nested messages in StartSubItem/EndSubItem so that each is
 * length-prefixed. Each Read method loops over field headers until the reader returns zero and
 * creates the target instance lazily, registering it with NoteObject. Recognised fields go into
 * members, and unknown fields are skipped. Nested messages are handled by calling the matching
 * Read or Write overload inside a sub-item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Fills an AppRequestLimitMessage from the reader, merging into obj when the caller passes
        /// an existing instance. Fields 1, 2 and 3 map to maxLimit, cooldown and timeFrame. The
        /// method always returns a non-null instance, even for a message with no fields.
        /// </summary>
        private static global::Belsavel.Social.AppRequestLimitMessage Read(global::Belsavel.Social.AppRequestLimitMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns zero at the end of the stream or at the end of the current
            // sub-item, so the loop stops exactly at the message boundary. A field number that is
            // zero or less never enters the loop body.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                int number;
                switch (field)
                {
                    case 1:
                        // The instance is created only when the first field arrives. NoteObject
                        // registers it with the reader at once, before any value is stored in it.
                        // This same create-and-note block is repeated in every branch, so any path
                        // through the method sees a non-null obj.
                        if (obj == null)
                        {
                            global::Belsavel.Social.AppRequestLimitMessage created = new global::Belsavel.Social.AppRequestLimitMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        // If field 1 appears twice in the stream, the later value overwrites the
                        // earlier one. For example, wire values 5 then 8 leave maxLimit at 8.
                        number = source.ReadInt32();
                        obj.maxLimit = number;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::Belsavel.Social.AppRequestLimitMessage created = new global::Belsavel.Social.AppRequestLimitMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.cooldown = number;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::Belsavel.Social.AppRequestLimitMessage created = new global::Belsavel.Social.AppRequestLimitMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.timeFrame = number;
                        continue;
                }
                // Field numbers other than 1 to 3 fall through the switch to here. SkipField
                // discards their payload, so data from a newer or different schema does not abort
                // the read. The instance is still created first, so a message made only of unknown
                // fields still yields an object.
                if (obj == null)
                {
                    global::Belsavel.Social.AppRequestLimitMessage created = new global::Belsavel.Social.AppRequestLimitMessage();
                    global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                    obj = created;
                }
                source.SkipField();
            }
            // Reached when the loop ends. If the stream held no fields at all, obj is still null
            // here, and a default instance is built so callers never receive null.
            if (obj == null)
            {
                global::Belsavel.Social.AppRequestLimitMessage created = new global::Belsavel.Social.AppRequestLimitMessage();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Serialises an AssetMetaInfoMessage as fields 1 to 5: four strings and one byte array.
        /// Every member is optional on the wire, so an instance with all members null produces zero
        /// bytes of body.
        /// </summary>
        private static void Write(global::Belsavel.Core.AssetMetaInfoMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype
            // raise an exception before anything is written, so no partial output for a subtype
            // ever reaches dest.
            if (obj.GetType() != typeof(global::Belsavel.Core.AssetMetaInfoMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.AssetMetaInfoMessage), ((object)obj).GetType());
            }
            // Null strings are left out entirely rather than written as empty. On reading, an
            // absent field leaves the member at whatever value the target instance already has.
            string assetName = obj.assetName;
            if (assetName != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(assetName, dest);
            }
            string assetPath = obj.assetPath;
            if (assetPath != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(assetPath, dest);
            }
            string bundleName = obj.bundleName;
            if (bundleName != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(bundleName, dest);
            }
            string bundleLocation = obj.bundleLocation;
            if (bundleLocation != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(bundleLocation, dest);
            }
            // md5 is written as a length-delimited byte field. It uses the same wire type as the
            // strings above, but its content is raw bytes with no text encoding.
            byte[] md5 = obj.md5;
            if (md5 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteBytes(md5, dest);
            }
        }

        /// <summary>
        /// Reads the five AssetMetaInfoMessage fields into obj, creating it if needed. Members
        /// whose fields are absent from the stream keep their existing values, which makes this
        /// usable for merging into a pre-filled instance.
        /// </summary>
        private static global::Belsavel.Core.AssetMetaInfoMessage Read(global::Belsavel.Core.AssetMetaInfoMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                // text is reset on every pass of the loop, so a value from a previous field can
                // never leak into the branch handling the next one.
                string text = null;
                switch (field)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        // The null check means a string member is only ever replaced, never
                        // cleared, by reading. An empty string on the wire is still non-null and
                        // does overwrite the member.
                        text = source.ReadString();
                        if (text != null)
                        {
                            obj.assetName = text;
                        }
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        text = source.ReadString();
                        if (text != null)
                        {
                            obj.assetPath = text;
                        }
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        text = source.ReadString();
                        if (text != null)
                        {
                            obj.bundleName = text;
                        }
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        text = source.ReadString();
                        if (text != null)
                        {
                            obj.bundleLocation = text;
                        }
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        // AppendBytes adds the new bytes to the end of the existing obj.md5 rather
                        // than replacing it. For example, if obj already holds 16 bytes and the
                        // stream carries 16 more, the result is a 32-byte array. If md5 was null,
                        // the result is just the incoming bytes.
                        byte[] bytes = global::ProtoBuf.ProtoReader.AppendBytes(obj.md5, source);
                        if (bytes != null)
                        {
                            obj.md5 = bytes;
                        }
                        continue;
                }
                // Unrecognised fields are skipped here after making sure obj exists. This keeps
                // the result non-null even when only unknown data is present.
                if (obj == null)
                {
                    global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                    global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                    obj = created;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Core.AssetMetaInfoMessage created = new global::Belsavel.Core.AssetMetaInfoMessage();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Serialises a BaseLootDropMessage. Fields 1 to 6 are the scalar drop settings and field 7
        /// is a dynamically typed object. Fields 100 to 102 are the three nested reward messages,
        /// each of which is optional.
        /// </summary>
        private static void Write(global::Belsavel.Loot.BaseLootDropMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::Belsavel.Loot.BaseLootDropMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.BaseLootDropMessage), ((object)obj).GetType());
            }
            // The integer fields are written unconditionally, zero included. Each one therefore
            // always costs a header plus a varint. A value of 0 still produces two bytes, one tag
            // byte and one value byte.
            int id = obj.id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            string dropKey = obj.dropKey;
            if (dropKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(dropKey, dest);
            }
            // minLevel and maxLevel are written as-is. Nothing here checks that minLevel is no
            // greater than maxLevel, so any relation between them is left to the code that fills
            // or consumes the message.
            int minLevel = obj.minLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(minLevel, dest);
            int maxLevel = obj.maxLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxLevel, dest);
            int maxRolls = obj.maxRolls;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxRolls, dest);
            int weight = obj.weight;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(weight, dest);
            // WriteNetObject with DynamicType writes type information together with the value.
            // This lets ReadNetObject recreate the object's concrete type later without knowing it
            // in advance. The -1 key is passed straight through to BclHelpers.
            object rewardDeprecated = obj.rewardDeprecated;
            if (rewardDeprecated != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.BclHelpers.WriteNetObject(rewardDeprecated, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
            }
            // Each reward is nested as a length-delimited sub-message. Field number 100 must match
            // case 100 in the Read overload below; otherwise the reward is skipped as unknown on
            // the way back in.
            global::Belsavel.Loot.LootDropItemRewardMessage itemReward = obj.itemRewardMessage;
            if (itemReward != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, dest);
                // StartSubItem returns a token that EndSubItem needs in order to finish the length
                // prefix of the nested message. Each Start must be paired with its own End, in
                // nested order, or the output framing is corrupted.
                SubItemToken itemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)itemReward, dest);
                Write(itemReward, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(itemToken, dest);
            }
            global::Belsavel.Loot.LootDropKeyRewardMessage keyReward = obj.keyRewardMessage;
            if (keyReward != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, dest);
                SubItemToken keyToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)keyReward, dest);
                Write(keyReward, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(keyToken, dest);
            }
            // The currency group uses the same sub-item pattern as the two loot rewards, with
            // field 102. Write(currencyGroupReward, dest) resolves to the overload for
            // GameCurrencyAmountGroupMessage.
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupReward = obj.currencyGroupRewardMessage;
            if (currencyGroupReward != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, dest);
                SubItemToken currencyToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)currencyGroupReward, dest);
                Write(currencyGroupReward, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(currencyToken, dest);
            }
        }

        /// <summary>
        /// Reads a BaseLootDropMessage, merging into obj when one is given. Scalar fields
        /// overwrite. The three nested rewards are read into their existing instances, if any, so
        /// partial nested data combines with what is already there.
        /// </summary>
        private static global::Belsavel.Loot.BaseLootDropMessage Read(global::Belsavel.Loot.BaseLootDropMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                int number;
                switch (field)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.id = number;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        // As with the other string fields, the assignment is skipped for null, so
                        // a previously set dropKey survives a read that does not supply one.
                        string text = source.ReadString();
                        if (text != null)
                        {
                            obj.dropKey = text;
                        }
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.minLevel = number;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.maxLevel = number;
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.maxRolls = number;
                        continue;
                    case 6:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.weight = number;
                        continue;
                    case 7:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        // The current obj.rewardDeprecated is passed in as the existing value, and
                        // the type argument is null. DynamicType makes the reader rely on the type
                        // information written alongside the value. The member is replaced only
                        // when a non-null object comes back.
                        object value = global::ProtoBuf.BclHelpers.ReadNetObject(obj.rewardDeprecated, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                        if (value != null)
                        {
                            obj.rewardDeprecated = value;
                        }
                        continue;
                    case 100:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        {
                            // The existing nested reward is handed to Read so that incoming fields
                            // merge into it instead of discarding its current contents. When it is
                            // null, the nested Read creates a fresh instance.
                            global::Belsavel.Loot.LootDropItemRewardMessage itemRewardMessage = obj.itemRewardMessage;
                            // The reader's StartSubItem limits reading to the nested message's
                            // length. As a result, the nested Read sees ReadFieldHeader return
                            // zero at the sub-message end. EndSubItem must then be called with the
                            // same token to restore the outer limit.
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Loot.LootDropItemRewardMessage loot = Read(itemRewardMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::Belsavel.Loot.LootDropItemRewardMessage itemReward = loot;
                            if (itemReward != null)
                            {
                                // The nested Read never returns null, so in practice the reward
                                // member ends up set whenever field 100 is present.
                                obj.itemRewardMessage = itemReward;
                            }
                        }
                        continue;
                    case 101:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        {
                            // Field 101 follows the same merge pattern for the key reward. Its
                            // existing instance is reused, and the length limit is bounded by its
                            // own token.
                            global::Belsavel.Loot.LootDropKeyRewardMessage keyRewardMessage = obj.keyRewardMessage;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Loot.LootDropKeyRewardMessage loot = Read(keyRewardMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::Belsavel.Loot.LootDropKeyRewardMessage keyReward = loot;
                            if (keyReward != null)
                            {
                                obj.keyRewardMessage = keyReward;
                            }
                        }
                        continue;
                    case 102:
                        if (obj == null)
                        {
                            global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        {
                            // Field 102 merges into any existing currency group. The local named
                            // loot here simply holds the GameCurrencyAmountGroupMessage returned
                            // by Read.
                            global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupRewardMessage = obj.currencyGroupRewardMessage;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Currency.GameCurrencyAmountGroupMessage loot = Read(currencyGroupRewardMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupReward = loot;
                            if (currencyGroupReward != null)
                            {
                                obj.currencyGroupRewardMessage = currencyGroupReward;
                            }
                        }
                        continue;
                }
                if (obj == null)
                {
                    global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                    global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                    obj = created;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Loot.BaseLootDropMessage created = new global::Belsavel.Loot.BaseLootDropMessage();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a board id and a list of summaries. The list is encoded as repeated field 2, one
        /// length-delimited sub-message per element, in list order.
        /// </summary>
        private static void Write(global::Belsavel.Items.BoardItemSummariesMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::Belsavel.Items.BoardItemSummariesMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.BoardItemSummariesMessage), ((object)obj).GetType());
            }
            // boardId is always emitted, even when zero, like the other integer fields in this
            // model.
            int boardId = obj.boardId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(boardId, dest);
            List<global::Belsavel.Items.BoardItemSummaryMessage> summaries = obj.summaries;
            // A null list writes nothing for field 2, and so does an empty list. On reading, both
            // cases look the same: field 2 is absent.
            if (summaries != null)
            {
                // Each element gets its own header and its own sub-item token, so the reader sees
                // a run of field-2 entries rather than a single packed block.
                foreach (global::Belsavel.Items.BoardItemSummaryMessage summary in summaries)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)summary, dest);
                    Write(summary, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads a BoardItemSummariesMessage. Summaries are appended to any existing list rather
        /// than replacing it, so reading into a pre-filled instance adds to the list rather than
        /// resetting it.
        /// </summary>
        private static global::Belsavel.Items.BoardItemSummariesMessage Read(global::Belsavel.Items.BoardItemSummariesMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                int number;
                switch (field)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::Belsavel.Items.BoardItemSummariesMessage created = new global::Belsavel.Items.BoardItemSummariesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        number = source.ReadInt32();
                        obj.boardId = number;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::Belsavel.Items.BoardItemSummariesMessage created = new global::Belsavel.Items.BoardItemSummariesMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        {
                            // list keeps the list held by obj before reading, while summaries is
                            // the one items are added to. If obj had no list, summaries becomes a
                            // new empty list; otherwise both names point to the same list.
                            List<global::Belsavel.Items.BoardItemSummaryMessage> summaries = obj.summaries;
                            List<global::Belsavel.Items.BoardItemSummaryMessage> list = summaries;
                            if (summaries == null)
                            {
                                summaries = new List<global::Belsavel.Items.BoardItemSummaryMessage>();
                            }
                            // FieldNumber is the number of the header just read, here always 2. It
                            // is saved so the do-while can keep consuming only consecutive entries
                            // of this same field.
                            number = source.FieldNumber;
                            do
                            {
                                List<global::Belsavel.Items.BoardItemSummaryMessage> target = summaries;
                                SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each summary is read from a null start, so every entry becomes a
                                // fresh object. Entries are never merged into elements already in
                                // the list.
                                global::Belsavel.Items.BoardItemSummaryMessage item = Read((global::Belsavel.Items.BoardItemSummaryMessage)null, source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                // Items are added in stream order. Repeated fields keep the
                                // writer's ordering when one list is written and read back.
                                target.Add(item);
                            }
                            while (source.TryReadFieldHeader(number));
                            // If obj already had a list, list equals summaries, becomes null, and
                            // no assignment follows, because items were added in place. If obj had
                            // no list, list was null and differs from the new list, so
                            // obj.summaries receives the new list. For example, starting from a
                            // null member, three field-2 entries produce a new three-item list.
                            list = ((list == summaries) ? null : summaries);
                            if (list != null)
                            {
                                obj.summaries = list;
                            }
                        }
                        continue;
                }
                if (obj == null)
                {
                    global::Belsavel.Items.BoardItemSummariesMessage created = new global::Belsavel.Items.BoardItemSummariesMessage();
                    global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                    obj = created;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Items.BoardItemSummariesMessage created = new global::Belsavel.Items.BoardItemSummariesMessage();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a BoardItemSummaryMessage as an optional string key in field 1 and an optional
        /// nested StringToIntDictionaryMessage in field 2. Either or both may be absent from the
        /// output.
        /// </summary>
        private static void Write(global::Belsavel.Items.BoardItemSummaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::Belsavel.Items.BoardItemSummaryMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.BoardItemSummaryMessage), ((object)obj).GetType());
            }
            string summaryKey = obj.summaryKey;
            if (summaryKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(summaryKey, dest);
            }
            // The dictionary is nested inside its own sub-item. The length prefix written by
            // EndSubItem lets the reader bound the dictionary's fields and return to this message
            // afterwards.
            StringToIntDictionaryMessage summaryDictionary = obj.summaryDictionary;
            if (summaryDictionary != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(summaryDictionary, dest);
                Write(summaryDictionary, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads a single summary entry. When it is called from the summaries list reader, obj is
        /// always null, so a new instance is created on the first field or at the end.
        /// </summary>
        private static global::Belsavel.Items.BoardItemSummaryMessage Read(global::Belsavel.Items.BoardItemSummaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (obj == null)
                        {
                            global::Belsavel.Items.BoardItemSummaryMessage created = new global::Belsavel.Items.BoardItemSummaryMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        {
                            // Only a non-null string replaces summaryKey. An absent field 1 leaves
                            // the key as it was, which is null for a new instance.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                obj.summaryKey = text;
                            }
                        }
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            global::Belsavel.Items.BoardItemSummaryMessage created = new global::Belsavel.Items.BoardItemSummaryMessage();
                            global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                            obj = created;
                        }
                        {
                            // The existing dictionary, if any, is passed to the nested Read so
                            // that incoming entries merge with it rather than replacing it.
                            StringToIntDictionaryMessage summaryDictionary = obj.summaryDictionary;
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            StringToIntDictionaryMessage dictionary = Read(summaryDictionary, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            StringToIntDictionaryMessage value = dictionary;
                            if (value != null)
                            {
                                obj.summaryDictionary = value;
                            }
                        }
                        continue;
                }
                if (obj == null)
                {
                    global::Belsavel.Items.BoardItemSummaryMessage created = new global::Belsavel.Items.BoardItemSummaryMessage();
                    global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                    obj = created;
                }
                // Unknown fields inside a summary are skipped. Because of the sub-item limit,
                // skipping never runs past the end of this entry into the next one.
                source.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Items.BoardItemSummaryMessage created = new global::Belsavel.Items.BoardItemSummaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject((object)created, source);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Serialises a board layout. The position, size and version are fields 1 to 5. The
        /// repeated cells are field 6, the two nested dictionaries are fields 7 and 8, citizens are
        /// field 9, ground and walls are fields 10 and 11, and repeated integers are field 12.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.BoardMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(global::Belsavel.CellBoard.BoardMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.BoardMessage), ((object)obj).GetType());
            }
            // The five integer fields are always written, zero included, so a board at the origin
            // still emits headers for x and z.
            int x = obj.x;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(x, dest);
            int z = obj.z;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(z, dest);
            int width = obj.width;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(width, dest);
            int height = obj.height;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(height, dest);
            int boardVersion = obj.boardVersion;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(boardVersion, dest);
            // Each cell is written as a dynamically typed object under its own field-6 header.
            // This allows the list to hold objects of different types, with each one carrying its
            // own type information.
            List<object> cells = obj.cells;
            if (cells != null)
            {
                foreach (object cell in cells)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.BclHelpers.WriteNetObject(cell, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                }
            }
            // The expansion and item dictionaries are each wrapped in their own sub-item. The
            // token from StartSubItem has to be the one passed to the matching EndSubItem.
            global::Belsavel.CellBoard.UserExpansionDictionaryMessage userExpansions = obj.userExpansions;
            if (userExpansions != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                SubItemToken expansionsToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)userExpansions, dest);
                Write(userExpansions, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(expansionsToken, dest);
            }
            global::Belsavel.CellBoard.UserItemDictionaryMessage userItems = obj.userItems;
            if (userItems != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                SubItemToken itemsToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)userItems, dest);
                Write(userItems, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(itemsToken, dest);
            }
            // Citizens are repeated field 9, one sub-message per array element. Null slots in the
            // array are skipped without a header, so an array of length 5 with two nulls writes
            // three entries, and a reader rebuilds only those three.
            global::Belsavel.CellBoard.CitizenMessage[] citizens = obj.citizens;
            if (citizens != null)
            {
                foreach (global::Belsavel.CellBoard.CitizenMessage citizen in citizens)
                {
                    if (citizen != null)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                        SubItemToken citizenToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)citizen, dest);
                        Write(citizen, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(citizenToken, dest);
                    }
                }
            }
            // Ground and walls are single optional sub-messages. They are skipped entirely when
            // null, so the reader leaves its corresponding members untouched.
            global::Belsavel.CellBoard.GroundMessage ground = obj.ground;
            if (ground != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                SubItemToken groundToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)ground, dest);
                Write(ground, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(groundToken, dest);
            }
            global::Belsavel.CellBoard.WallFeatureMessage walls = obj.walls;
            if (walls != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                SubItemToken wallsToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)walls, dest);
                Write(walls, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(wallsToken, dest);
            }
            // Purchased item ids are written unpacked: every element gets its own field-12 header
            // and varint. A list of three ids therefore emits three header-value pairs rather than
            // one length-prefixed block. A null list and an empty list both write nothing.
            List<int> userPurchasedItems = obj.userPurchasedItems;
            if (userPurchasedItems != null)
            {
                foreach (int purchasedItem in userPurchasedItems)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(purchasedItem, dest);
                }
            }
        }
    }
}
