/*
 * Converts the bundle-offer and purchase-event message types to and from the protobuf wire format,
 * with one private Write and one private Read overload per type in a partial TypeModel. Write
 * emits each field as a numbered header followed by its value. Nested messages are wrapped in a
 * length-prefixed sub-item and handed to the matching overload. Read walks the field headers until
 * the current message or sub-item ends, creating the target object on the first field it meets. It
 * then either fills that object or skips fields it does not know. Nested Reads receive the
 * existing child object, so a repeated nested field merges into it rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using Belsavel.BundlePacks;
using Belsavel.Core.ChangeEvents;
using Belsavel.DisplayNotice;

namespace Belsavel.Core.Protobuf
{

    public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Builds or fills a bundle offer from the reader. Passing a non-null value merges the
        /// incoming fields into it, and passing null makes a fresh instance. A field that appears
        /// twice keeps its last scalar value, while the content list keeps growing.
        /// </summary>
        private static BundlePackMessage Read(BundlePackMessage value, ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing
            // sub-item, so this loop reads exactly one message's fields.
            while ((field = source.ReadFieldHeader()) > 0) {
                // This first switch only ensures that an instance exists before any field is
                // stored, so the second switch can dereference value without a null check.
                switch (field) {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    {
                        if (value == null) {
                            value = new BundlePackMessage();
                            // The new instance is registered with the reader as soon as it exists,
                            // before any of its fields are filled.
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                // Each known field number maps to one member; the wire type is not checked here,
                // so the reader's own Read call decides what happens on a mismatch.
                switch (field) {
                case 1:
                    {
                        string val = source.ReadString();
                        // A null string leaves the member unchanged rather than clearing it.
                        if (val != null) {
                            value.type = val;
                        }
                    }
                    break;
                case 2:
                    {
                        int val = source.ReadInt32();
                        value.bundleId = val;
                    }
                    break;
                case 3:
                    {
                        string val = source.ReadString();
                        if (val != null) {
                            value.productId = val;
                        }
                    }
                    break;
                case 4:
                    {
                        // The time values are stored as raw signed 64-bit varints with no
                        // conversion, so their units are whatever the writer used.
                        long val = source.ReadInt64();
                        value.startTime = val;
                    }
                    break;
                case 5:
                    {
                        long val = source.ReadInt64();
                        value.endTime = val;
                    }
                    break;
                case 6:
                    {
                        // The current displayInfo is handed to the nested Read, so a second
                        // occurrence of field 6 merges into the same object instead of discarding
                        // the first.
                        BundlePackDisplayInfoMessage val = value.displayInfo;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, and EndSubItem checks that the nested Read stopped exactly at
                        // that boundary.
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.displayInfo = val;
                        }
                    }
                    break;
                case 7:
                    {
                        long val = source.ReadInt64();
                        value.duration = val;
                    }
                    break;
                case 8:
                    {
                        // Content items are appended to the existing list when there is one. For
                        // example, a message already holding 2 items that reads 3 more ends up
                        // with 5.
                        List<BundlePackContentMessage> __belsavel_targetList = value.content;
                        List<BundlePackContentMessage> __belsavel_oldValue = __belsavel_targetList;
                        if (__belsavel_targetList == null) {
                            __belsavel_targetList = new List<BundlePackContentMessage>();
                        }
                        // The field number is remembered so the loop can keep consuming
                        // consecutive entries of field 8 without going back through the outer
                        // switch.
                        int ft = source.FieldNumber;
                        do {
                            List<BundlePackContentMessage> __belsavel_list = __belsavel_targetList;
                            SubItemToken tk = ProtoReader.StartSubItem(source);
                            // Every element is read from null, so each entry is a new
                            // BundlePackContentMessage and never merges into an earlier one.
                            BundlePackContentMessage __belsavel_value = Read((BundlePackContentMessage)null, source);
                            ProtoReader.EndSubItem(tk, source);
                            __belsavel_list.Add(__belsavel_value);
                        } while (source.TryReadFieldHeader(ft));
                        // The member is reassigned only when a new list had to be created, and an
                        // existing list was filled in place.
                        __belsavel_oldValue = (__belsavel_oldValue == __belsavel_targetList) ? null : __belsavel_targetList;
                        if (__belsavel_oldValue != null) {
                            value.content = __belsavel_oldValue;
                        }
                    }
                    break;
                case 9:
                    {
                        int val = source.ReadInt32();
                        // minLevel and maxLevel are taken as read, and no ordering between them is
                        // enforced here.
                        value.minLevel = val;
                    }
                    break;
                case 10:
                    {
                        int val = source.ReadInt32();
                        value.maxLevel = val;
                    }
                    break;
                case 11:
                    {
                        long val = source.ReadInt64();
                        value.cooldown = val;
                    }
                    break;
                case 12:
                    {
                        BundlePackCriteriaMessage val = value.criteria;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.criteria = val;
                        }
                    }
                    break;
                case 13:
                    {
                        int val = source.ReadInt32();
                        // flags and triggerFlags are plain int32 values and are not interpreted
                        // during deserialization.
                        value.flags = val;
                    }
                    break;
                case 14:
                    {
                        int val = source.ReadInt32();
                        value.triggerFlags = val;
                    }
                    break;
                default:
                    {
                        // Unknown fields still cause an instance to exist, so a message made only
                        // of unknown fields still returns a non-null object.
                        if (value == null) {
                            value = new BundlePackMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        // SkipField uses the header's wire type to step over the value, which lets
                        // newer senders add fields without breaking this reader.
                        source.SkipField();
                    }
                    break;
                }
            }
            // An empty message, or an empty sub-item, never returns null. It yields a
            // default-constructed object instead.
            if (value == null) {
                value = new BundlePackMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes a notice wrapper whose only content is the nested display notice in field 1. A
        /// null notice produces an empty message.
        /// </summary>
        private static void Write(BundlePackNoticeMessage obj, ProtoWriter dest)
        {
            // Only the exact type is accepted; a subclass instance throws, because its extra
            // members have no field numbers here.
            if (obj.GetType() != typeof(BundlePackNoticeMessage)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(BundlePackNoticeMessage), obj.GetType());
            }

            {
                DisplayNoticeMessage val = obj.displayNotice;
                // A null child is omitted entirely, and the reader then leaves the member as it
                // was, which is null for a fresh instance.
                if (val != null) {
                    // Field 1 with the String wire type encodes as the single tag byte 0x0A, which
                    // is (1 << 3) | 2, followed by the length prefix that StartSubItem manages.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }
        }

        /// <summary>
        /// Mirrors the notice Write: field 1 is merged into any existing displayNotice, and
        /// everything else is skipped.
        /// </summary>
        private static BundlePackNoticeMessage Read(BundlePackNoticeMessage value, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                case 1:
                    {
                        if (value == null) {
                            value = new BundlePackNoticeMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                switch (field) {
                case 1:
                    {
                        // Passing the current value lets repeated occurrences of field 1 combine
                        // into one object, following protobuf merge rules.
                        DisplayNoticeMessage val = value.displayNotice;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.displayNotice = val;
                        }
                    }
                    break;
                default:
                    {
                        if (value == null) {
                            value = new BundlePackNoticeMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                    }
                    break;
                }
            }
            // An empty payload still produces a notice object with a null displayNotice.
            if (value == null) {
                value = new BundlePackNoticeMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the overview info as two optional nested messages, the user's bundle state in
        /// field 1 and the dictionary of offers in field 2. Each is omitted when null.
        /// </summary>
        private static void Write(BundlePacksInfoMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(BundlePacksInfoMessage)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(BundlePacksInfoMessage), obj.GetType());
            }

            {
                UserBundlePackMessage val = obj.userBundlePack;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }

            {
                BundlePacksDictionaryMessage val = obj.bundlePacks;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }
        }

        /// <summary>
        /// Reads the overview info. Either nested member can be absent, in which case it stays as
        /// it was on the passed-in object, or at its default for a new one.
        /// </summary>
        private static BundlePacksInfoMessage Read(BundlePacksInfoMessage value, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                case 1:
                case 2:
                    {
                        if (value == null) {
                            value = new BundlePacksInfoMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                switch (field) {
                case 1:
                    {
                        // The existing userBundlePack is passed in so that its fields are merged
                        // rather than rebuilt.
                        UserBundlePackMessage val = value.userBundlePack;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.userBundlePack = val;
                        }
                    }
                    break;
                case 2:
                    {
                        // The dictionary message is handled the same way, and its own Read decides
                        // how its entries combine.
                        BundlePacksDictionaryMessage val = value.bundlePacks;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.bundlePacks = val;
                        }
                    }
                    break;
                default:
                    {
                        if (value == null) {
                            value = new BundlePacksInfoMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                    }
                    break;
                }
            }
            if (value == null) {
                value = new BundlePacksInfoMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the buy-all-parts event as the shared change-event header in field 1 plus the
        /// target item id in field 2.
        /// </summary>
        private static void Write(BuyAllConstructablePartsChangeEventMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(BuyAllConstructablePartsChangeEventMessage)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(BuyAllConstructablePartsChangeEventMessage), obj.GetType());
            }

            {
                // The embedded ChangeEventMessage carries the common event data as a nested
                // message, not as inherited fields. That is why the subtype check above can still
                // demand the exact type.
                ChangeEventMessage val = obj.ChangeEventMessage;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }

            {
                // Scalar ints are always written, even when zero, because there is no
                // default-value check. An itemId of 0 therefore still costs the two bytes 0x10
                // 0x00.
                int val = obj.itemId;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                // A negative id is written as a sign-extended varint and takes ten bytes.
                ProtoWriter.WriteInt32(val, dest);
            }
        }

        /// <summary>
        /// Reads the buy-all-parts event. A missing field 2 leaves itemId at its prior value, which
        /// is 0 for a new instance.
        /// </summary>
        private static BuyAllConstructablePartsChangeEventMessage Read(BuyAllConstructablePartsChangeEventMessage value, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                case 1:
                case 2:
                    {
                        if (value == null) {
                            value = new BuyAllConstructablePartsChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                switch (field) {
                case 1:
                    {
                        ChangeEventMessage val = value.ChangeEventMessage;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.ChangeEventMessage = val;
                        }
                    }
                    break;
                case 2:
                    {
                        int val = source.ReadInt32();
                        value.itemId = val;
                    }
                    break;
                default:
                    {
                        if (value == null) {
                            value = new BuyAllConstructablePartsChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                    }
                    break;
                }
            }
            if (value == null) {
                value = new BuyAllConstructablePartsChangeEventMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the multi-item purchase. It contains the change-event header, the two int lists
        /// in fields 2 and 3, and two scalars in fields 4 and 5.
        /// </summary>
        private static void Write(BuyAllItemsChangeEventMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(BuyAllItemsChangeEventMessage)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(BuyAllItemsChangeEventMessage), obj.GetType());
            }

            {
                ChangeEventMessage val = obj.ChangeEventMessage;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }

            {
                // Each list element gets its own header, in the unpacked form. For example,
                // itemIds [7, 300] become 0x10 0x07 0x10 0xAC 0x02, since 300 encodes as the
                // varint 0xAC 0x02.
                List<int> lst = obj.itemIds;
                // A null list writes nothing, and so does an empty one. After a round trip both
                // come back as null on a fresh instance.
                if (lst != null) {
                    List<int>.Enumerator en = lst.GetEnumerator();
                    while (en.MoveNext()) {
                        int val = en.Current;
                        {
                            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                            ProtoWriter.WriteInt32(val, dest);
                        }
                    }
                }
            }

            {
                // Quantities are written in list order right after all item ids. The writer does
                // not check that the two lists have the same length.
                List<int> lst = obj.quantities;
                if (lst != null) {
                    List<int>.Enumerator en = lst.GetEnumerator();
                    while (en.MoveNext()) {
                        int val = en.Current;
                        {
                            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                            ProtoWriter.WriteInt32(val, dest);
                        }
                    }
                }
            }

            {
                // trackingSource and targetItemId are always emitted, so a round trip preserves an
                // explicit 0.
                int val = obj.trackingSource;
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }

            {
                int val = obj.targetItemId;
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }

        /// <summary>
        /// Reads the multi-item purchase and accepts both the packed and unpacked list encodings
        /// for fields 2 and 3.
        /// </summary>
        private static BuyAllItemsChangeEventMessage Read(BuyAllItemsChangeEventMessage value, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    {
                        if (value == null) {
                            value = new BuyAllItemsChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                switch (field) {
                case 1:
                    {
                        ChangeEventMessage val = value.ChangeEventMessage;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.ChangeEventMessage = val;
                        }
                    }
                    break;
                case 2:
                    {
                        // The list always starts empty, so reading field 2 replaces itemIds
                        // instead of appending to it. A later, separate run of field 2 replaces
                        // the list built by an earlier one.
                        List<int> __belsavel_targetList = null;
                        if (__belsavel_targetList == null) {
                            __belsavel_targetList = new List<int>();
                        }
                        // The Variant wire type means unpacked entries, one header each. The
                        // String wire type means a packed block whose length prefix covers all the
                        // varints.
                        if (source.WireType != WireType.String) {
                            int ft = source.FieldNumber;
                            do {
                                // This keeps reading while the next header is field 2 again. For
                                // example, 0x10 0x07 0x10 0xAC 0x02 yields [7, 300].
                                __belsavel_targetList.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(ft));
                        } else {
                            // The packed form of the same list is 0x12 0x03 0x07 0xAC 0x02.
                            // HasSubValue keeps returning true until the 3 bytes are used up.
                            SubItemToken st = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) {
                                __belsavel_targetList.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(st, source);
                        }
                        // The list is never null at this point, so itemIds is always replaced,
                        // even by an empty list when the packed block has length zero.
                        if (__belsavel_targetList != null) {
                            value.itemIds = __belsavel_targetList;
                        }
                    }
                    break;
                case 3:
                    {
                        // Quantities follow the same replace-not-append rule and the same dual
                        // encoding as item ids. No pairing with itemIds is checked on read either.
                        List<int> __belsavel_targetList = null;
                        if (__belsavel_targetList == null) {
                            __belsavel_targetList = new List<int>();
                        }
                        if (source.WireType != WireType.String) {
                            int ft = source.FieldNumber;
                            do {
                                __belsavel_targetList.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(ft));
                        } else {
                            SubItemToken st = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) {
                                __belsavel_targetList.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(st, source);
                        }
                        if (__belsavel_targetList != null) {
                            value.quantities = __belsavel_targetList;
                        }
                    }
                    break;
                case 4:
                    {
                        // Both trailing scalars are taken as read. On a partial message, the ones
                        // that are absent keep their earlier values.
                        int val = source.ReadInt32();
                        value.trackingSource = val;
                    }
                    break;
                case 5:
                    {
                        int val = source.ReadInt32();
                        value.targetItemId = val;
                    }
                    break;
                default:
                    {
                        if (value == null) {
                            value = new BuyAllItemsChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                    }
                    break;
                }
            }
            if (value == null) {
                value = new BuyAllItemsChangeEventMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the buy-and-store event, which is just a buy-item event nested in field 1. With a
        /// null inner event, the message is empty.
        /// </summary>
        private static void Write(BuyAndStoreItemChangeEventMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(BuyAndStoreItemChangeEventMessage)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(BuyAndStoreItemChangeEventMessage), obj.GetType());
            }

            {
                // The inner event goes through the BuyItemChangeEventMessage Write. That Write
                // nests its own ChangeEventMessage in turn, so the header sits two sub-items deep.
                BuyItemChangeEventMessage val = obj.BuyItemChangeEventMessage;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }
        }

        /// <summary>
        /// Reads the buy-and-store event and merges field 1 into any existing inner buy-item event.
        /// </summary>
        private static BuyAndStoreItemChangeEventMessage Read(BuyAndStoreItemChangeEventMessage value, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                case 1:
                    {
                        if (value == null) {
                            value = new BuyAndStoreItemChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                switch (field) {
                case 1:
                    {
                        // Passing the current inner event lets a second field 1 update itemId or
                        // quantity on the same object.
                        BuyItemChangeEventMessage val = value.BuyItemChangeEventMessage;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.BuyItemChangeEventMessage = val;
                        }
                    }
                    break;
                default:
                    {
                        if (value == null) {
                            value = new BuyAndStoreItemChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                    }
                    break;
                }
            }
            if (value == null) {
                value = new BuyAndStoreItemChangeEventMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes a single-item purchase as the change-event header, then itemId in field 2 and
        /// quantity in field 3. Both ints are always written.
        /// </summary>
        private static void Write(BuyItemChangeEventMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(BuyItemChangeEventMessage)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(BuyItemChangeEventMessage), obj.GetType());
            }

            {
                ChangeEventMessage val = obj.ChangeEventMessage;
                if (val != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken tk = ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoWriter.EndSubItem(tk, dest);
                }
            }

            {
                int val = obj.itemId;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }

            {
                // A quantity of 0 is still emitted as 0x18 0x00, so a reader can tell an explicit
                // zero from a field that is absent only on a new instance.
                int val = obj.quantity;
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }

        /// <summary>
        /// Reads a single-item purchase. The same method is reused for the nested event inside
        /// buy-and-store messages.
        /// </summary>
        private static BuyItemChangeEventMessage Read(BuyItemChangeEventMessage value, ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                case 1:
                case 2:
                case 3:
                    {
                        if (value == null) {
                            value = new BuyItemChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                    }
                    break;
                }
                switch (field) {
                case 1:
                    {
                        // The common event data is merged into any existing ChangeEventMessage, so
                        // its own Read determines how repeated headers combine.
                        ChangeEventMessage val = value.ChangeEventMessage;
                        SubItemToken tk = ProtoReader.StartSubItem(source);
                        val = Read(val, source);
                        ProtoReader.EndSubItem(tk, source);
                        if (val != null) {
                            value.ChangeEventMessage = val;
                        }
                    }
                    break;
                case 2:
                    {
                        int val = source.ReadInt32();
                        value.itemId = val;
                    }
                    break;
                case 3:
                    {
                        // The quantity is not range-checked here, and zero or negative values pass
                        // through unchanged.
                        int val = source.ReadInt32();
                        value.quantity = val;
                    }
                    break;
                default:
                    {
                        if (value == null) {
                            value = new BuyItemChangeEventMessage();
                            ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                    }
                    break;
                }
            }
            // As with every Read here, an empty input still returns a fresh default instance, so
            // callers never receive null.
            if (value == null) {
                value = new BuyItemChangeEventMessage();
                ProtoReader.NoteObject(value, source);
            }
            return value;
        }
    }
}
