/*
 * Converts the promotion messages (icon, menu, menu item, and the container holding a menu, dialog
 * and news icon), the puzzle hint change event and the puzzle user info message to and from the
 * protobuf wire format. Each message type has a static Write and a static Read. Write emits the
 * fields in ascending field-number order. Read loops over incoming field headers, dispatches on
 * the field number and skips any number it does not know. Nested messages are handled by calling
 * the child type's overload between a StartSubItem and EndSubItem pair, so one top-level call
 * walks the whole tree depth-first. Repeated fields are appended to whatever array the target
 * already holds, and every Read creates its target on first use, so it returns an object even for
 * empty input.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf {
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        /// <summary>
        /// Decodes an icon message, whose only known field is the repeated item list at number 1.
        /// Passing an existing value merges into it. Passing null makes a new object, created the
        /// first time any field header arrives, or at the end if none does.
        /// </summary>
        private static global::Belsavel.Ads.PromotionAdIconMessage Read(global::Belsavel.Ads.PromotionAdIconMessage value, ProtoReader source) {
            int num;
            // ReadFieldHeader returns 0 once the current message or sub-item has no more bytes,
            // which ends the loop. It also records the field number and wire type that the cases
            // below and SkipField rely on.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        // The target is built only here, on the first field seen, and NoteObject
                        // registers it with the reader before any child data is read into it.
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdIconMessage obj = new global::Belsavel.Ads.PromotionAdIconMessage();
                            ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        // Captured before reading so the new items are appended after the ones the
                        // object already carried instead of replacing them.
                        global::Belsavel.Ads.PromotionAdIconItemMessage[] oldArray = value.ads;
                        global::Belsavel.Ads.PromotionAdIconItemMessage[] arg0;
                        global::System.Collections.Generic.List<global::Belsavel.Ads.PromotionAdIconItemMessage> newList = new global::System.Collections.Generic.List<global::Belsavel.Ads.PromotionAdIconItemMessage>();
                        // Remembers the field number so the do/while keeps consuming back-to-back
                        // entries of the same repeated field in one pass.
                        int fieldNum = source.FieldNumber;
                        // Each entry is a length-prefixed sub-message. StartSubItem limits the
                        // reader to that length so the nested Read stops at the entry's end, and
                        // EndSubItem moves past it. Passing null as the target makes every entry a
                        // new object.
                        do {
                            global::System.Collections.Generic.List<global::Belsavel.Ads.PromotionAdIconItemMessage> list = newList;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            global::Belsavel.Ads.PromotionAdIconItemMessage item = Read((global::Belsavel.Ads.PromotionAdIconItemMessage)null, source);
                            ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(fieldNum));
                        int oldLength;
                        if (oldArray == null) {
                            oldLength = 0;
                        }
                        else {
                            oldLength = oldArray.Length;
                        }
                        // fieldNum is reused here to hold the old length, which is also the index
                        // where the new items start. Example: an object already holding 2 items
                        // that receives 3 more gets an array of 5, with the old items at 0 and 1
                        // and the new ones at 2 through 4.
                        fieldNum = oldLength;
                        // A new array is allocated every time, sized old plus new, even when there
                        // were no old items.
                        arg0 = new global::Belsavel.Ads.PromotionAdIconItemMessage[oldLength + newList.Count];
                        if (fieldNum != 0) {
                            oldArray.CopyTo(arg0, 0);
                        }
                        // When the old length is 0, the new items start at index 0 and the old
                        // array is never touched, which is why the copy above is guarded.
                        newList.CopyTo(arg0, fieldNum);
                        if (arg0 != null) {
                            value.ads = arg0;
                        }
                        // If field 1 appears again later, after other fields, this case runs once
                        // more and appends that run too. Split runs therefore end up in one array,
                        // in wire order.
                        continue;
                    // Unknown field numbers are skipped using the wire type from their header, so
                    // messages carrying extra fields still decode. The object is still created
                    // here, so the caller gets a non-null result.
                    default:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdIconMessage obj3 = new global::Belsavel.Ads.PromotionAdIconMessage();
                            ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // Reached when the input held no fields at all, for example a zero-length sub-item. An
            // empty new object is returned instead of null.
            if (value == null) {
                global::Belsavel.Ads.PromotionAdIconMessage obj5 = new global::Belsavel.Ads.PromotionAdIconMessage();
                ProtoReader.NoteObject(obj5, source);
                value = obj5;
            }
            return value;
        }
        /// <summary>
        /// Encodes one menu item as fields 1 to 14 in ascending order. The first check rejects a
        /// subtype of the message class, since only the declared type's fields would be written.
        /// </summary>
        private static void Write(global::Belsavel.Ads.PromotionAdMenuItemMessage instance, ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Ads.PromotionAdMenuItemMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Ads.PromotionAdMenuItemMessage), instance.GetType());
            // Each string field is written only when it is non-null. A null string produces no
            // bytes, and on reading the target keeps its own value for that member. An empty
            // string, by contrast, is written with a zero length.
            string type = instance.type;
            if (type != null) {
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(type, dest);
                }
            }
            string appleAppId = instance.appleAppId;
            if (appleAppId != null) {
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    ProtoWriter.WriteString(appleAppId, dest);
                }
            }
            string androidAppId = instance.androidAppId;
            if (androidAppId != null) {
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    ProtoWriter.WriteString(androidAppId, dest);
                }
            }
            string iconImageUrl = instance.iconImageUrl;
            if (iconImageUrl != null) {
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    ProtoWriter.WriteString(iconImageUrl, dest);
                }
            }
            string title = instance.title;
            if (title != null) {
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    ProtoWriter.WriteString(title, dest);
                }
            }
            string description = instance.description;
            if (description != null) {
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    ProtoWriter.WriteString(description, dest);
                }
            }
            string installButtonText = instance.installButtonText;
            if (installButtonText != null) {
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                    ProtoWriter.WriteString(installButtonText, dest);
                }
            }
            // Numeric and boolean fields are written unconditionally, zero or false included, so
            // they always appear on the wire. A negative notificationBubble takes ten bytes as a
            // plain int32 varint.
            int notificationBubble = instance.notificationBubble;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(notificationBubble, dest);
            string appHandler = instance.appHandler;
            if (appHandler != null) {
                {
                    ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                    ProtoWriter.WriteString(appHandler, dest);
                }
            }
            string installUrl = instance.installUrl;
            if (installUrl != null) {
                {
                    ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                    ProtoWriter.WriteString(installUrl, dest);
                }
            }
            string engagementUrl = instance.engagementUrl;
            if (engagementUrl != null) {
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                    ProtoWriter.WriteString(engagementUrl, dest);
                }
            }
            // Booleans go out as a one-byte varint, 1 for true and 0 for false.
            bool isBackgroundTappable = instance.isBackgroundTappable;
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isBackgroundTappable, dest);
            string playButtonText = instance.playButtonText;
            if (playButtonText != null) {
                {
                    ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
                    ProtoWriter.WriteString(playButtonText, dest);
                }
            }
            bool appInstalledByUser = instance.appInstalledByUser;
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(appInstalledByUser, dest);
        }
        /// <summary>
        /// Decodes a menu item, mapping field numbers 1 to 14 back to the same members that Write
        /// emits them from. Fields may arrive in any order, and a field that occurs twice ends with
        /// the later value.
        /// </summary>
        private static global::Belsavel.Ads.PromotionAdMenuItemMessage Read(global::Belsavel.Ads.PromotionAdMenuItemMessage value, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                // Shared scratch value for every string case. Each case reads into it and assigns
                // only when the reader returned a non-null string, so a merged target otherwise
                // keeps its current value.
                string str;
                switch (num) {
                    case 1:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.type = str;
                        }
                        continue;
                    case 2:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj2 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.appleAppId = str;
                        }
                        continue;
                    case 3:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj3 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.androidAppId = str;
                        }
                        continue;
                    case 4:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj4 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj4, source);
                            value = obj4;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.iconImageUrl = str;
                        }
                        continue;
                    case 5:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj5 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj5, source);
                            value = obj5;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.title = str;
                        }
                        continue;
                    case 6:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj6 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj6, source);
                            value = obj6;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.description = str;
                        }
                        continue;
                    case 7:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj7 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj7, source);
                            value = obj7;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.installButtonText = str;
                        }
                        continue;
                    // Field 8 is read as a plain int32 varint, matching the WriteInt32 in Write.
                    // The value is assigned as it is, with no range check.
                    case 8:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj8 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj8, source);
                            value = obj8;
                        }
                        int notificationBubble = source.ReadInt32();
                        value.notificationBubble = notificationBubble;
                        continue;
                    case 9:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj9 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj9, source);
                            value = obj9;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.appHandler = str;
                        }
                        continue;
                    case 10:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj10 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj10, source);
                            value = obj10;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.installUrl = str;
                        }
                        continue;
                    case 11:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj11 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj11, source);
                            value = obj11;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.engagementUrl = str;
                        }
                        continue;
                    case 12:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj12 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj12, source);
                            value = obj12;
                        }
                        bool isBackgroundTappable = source.ReadBoolean();
                        value.isBackgroundTappable = isBackgroundTappable;
                        continue;
                    case 13:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj13 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj13, source);
                            value = obj13;
                        }
                        str = source.ReadString();
                        if (str != null) {
                            value.playButtonText = str;
                        }
                        continue;
                    case 14:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj14 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj14, source);
                            value = obj14;
                        }
                        bool appInstalledByUser = source.ReadBoolean();
                        value.appInstalledByUser = appInstalledByUser;
                        continue;
                    // Unknown numbers, including any above 14, are skipped.
                    default:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuItemMessage obj15 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                            ProtoReader.NoteObject(obj15, source);
                            value = obj15;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // Empty input still yields a new item object.
            if (value == null) {
                global::Belsavel.Ads.PromotionAdMenuItemMessage obj16 = new global::Belsavel.Ads.PromotionAdMenuItemMessage();
                ProtoReader.NoteObject(obj16, source);
                value = obj16;
            }
            return value;
        }
        /// <summary>
        /// Encodes a menu: repeated items under field 1, the two animation timing values under
        /// fields 2 and 3, then the repeated frame strings under field 4.
        /// </summary>
        private static void Write(global::Belsavel.Ads.PromotionAdMenuMessage instance, ProtoWriter dest) {
            // Same exact-type check as the other writers: a subclass instance throws before any
            // bytes are written.
            if (instance.GetType() != typeof(global::Belsavel.Ads.PromotionAdMenuMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Ads.PromotionAdMenuMessage), instance.GetType());
            global::Belsavel.Ads.PromotionAdMenuItemMessage[] ads = instance.ads;
            // A null array writes nothing for field 1. Each entry becomes its own field-1 record,
            // not a packed block.
            if (ads != null) {
                for (int i = 0; i < ads.Length; i++) {
                    {
                        global::Belsavel.Ads.PromotionAdMenuItemMessage item = ads[i];
                        // Null entries are skipped, so the count can shrink on a round trip.
                        // Example: an array of 3 with a null in the middle is written as 2 records
                        // and reads back as an array of 2, with the last item now at index 1.
                        if (item != null) {
                            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                            // StartSubItem reserves a length prefix for the nested item, and
                            // EndSubItem fills it in once the item's bytes are known. The pair
                            // must therefore wrap exactly one nested Write.
                            SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                            Write(item, dest);
                            ProtoWriter.EndSubItem(token, dest);
                        }
                    }
                }
            }
            // Both timing values are written even when zero.
            int animationRepeatDelay = instance.animationRepeatDelay;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(animationRepeatDelay, dest);
            // The single-precision value is written as 4 fixed little-endian bytes, which is why
            // the header says Fixed32 and not Variant.
            float nextFrameInterval = instance.nextFrameInterval;
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(nextFrameInterval, dest);
            // Frames are repeated plain strings with no nested message around them. As with the
            // items, null entries are dropped, so the indexes after a null shift down by one when
            // read back.
            string[] animationFrames = instance.animationFrames;
            if (animationFrames != null) {
                for (int j = 0; j < animationFrames.Length; j++) {
                    {
                        string s = animationFrames[j];
                        if (s != null) {
                            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                            ProtoWriter.WriteString(s, dest);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Decodes a menu, merging into value when one is given. Items and frames are appended to
        /// the existing arrays, while the two timing fields are overwritten.
        /// </summary>
        private static global::Belsavel.Ads.PromotionAdMenuMessage Read(global::Belsavel.Ads.PromotionAdMenuMessage value, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuMessage obj = new global::Belsavel.Ads.PromotionAdMenuMessage();
                            ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        // Captured before reading so the new items are appended after the existing
                        // ones.
                        global::Belsavel.Ads.PromotionAdMenuItemMessage[] oldArray = value.ads;
                        global::Belsavel.Ads.PromotionAdMenuItemMessage[] arg0;
                        global::System.Collections.Generic.List<global::Belsavel.Ads.PromotionAdMenuItemMessage> newList = new global::System.Collections.Generic.List<global::Belsavel.Ads.PromotionAdMenuItemMessage>();
                        int fieldNum = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::Belsavel.Ads.PromotionAdMenuItemMessage> list = newList;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Each item is decoded by the menu item Read above with a null target.
                            // Every entry is a new object, even when the menu itself is being
                            // merged.
                            global::Belsavel.Ads.PromotionAdMenuItemMessage item = Read((global::Belsavel.Ads.PromotionAdMenuItemMessage)null, source);
                            ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(fieldNum));
                        int oldLength;
                        if (oldArray == null) {
                            oldLength = 0;
                        }
                        else {
                            oldLength = oldArray.Length;
                        }
                        fieldNum = oldLength;
                        // Same append rule as for the icon items: old entries keep their indexes
                        // and new ones follow in wire order.
                        arg0 = new global::Belsavel.Ads.PromotionAdMenuItemMessage[oldLength + newList.Count];
                        if (fieldNum != 0) {
                            oldArray.CopyTo(arg0, 0);
                        }
                        newList.CopyTo(arg0, fieldNum);
                        if (arg0 != null) {
                            value.ads = arg0;
                        }
                        continue;
                    case 2:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuMessage obj3 = new global::Belsavel.Ads.PromotionAdMenuMessage();
                            ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        // Read as an int32 varint, matching the Write side.
                        int animationRepeatDelay = source.ReadInt32();
                        value.animationRepeatDelay = animationRepeatDelay;
                        continue;
                    case 3:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuMessage obj4 = new global::Belsavel.Ads.PromotionAdMenuMessage();
                            ProtoReader.NoteObject(obj4, source);
                            value = obj4;
                        }
                        // Reads the 4-byte fixed value, so the field must have been written as
                        // Fixed32, as Write does.
                        float nextFrameInterval = source.ReadSingle();
                        value.nextFrameInterval = nextFrameInterval;
                        continue;
                    case 4:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuMessage obj5 = new global::Belsavel.Ads.PromotionAdMenuMessage();
                            ProtoReader.NoteObject(obj5, source);
                            value = obj5;
                        }
                        string[] oldArray3 = value.animationFrames;
                        string[] arg1;
                        global::System.Collections.Generic.List<string> newList2 = new global::System.Collections.Generic.List<string>();
                        // Consecutive field-4 strings are read in one pass. Each record holds a
                        // single string, not a packed list.
                        int fieldNum3 = source.FieldNumber;
                        do {
                            string item3 = source.ReadString();
                            newList2.Add(item3);
                        } while (source.TryReadFieldHeader(fieldNum3));
                        int oldLength3;
                        if (oldArray3 == null) {
                            oldLength3 = 0;
                        }
                        else {
                            oldLength3 = oldArray3.Length;
                        }
                        // Example: 1 existing frame plus 2 read now gives an array of 3, with the
                        // old frame at index 0 and the new ones at 1 and 2.
                        fieldNum3 = oldLength3;
                        arg1 = new string[oldLength3 + newList2.Count];
                        if (fieldNum3 != 0) {
                            oldArray3.CopyTo(arg1, 0);
                        }
                        newList2.CopyTo(arg1, fieldNum3);
                        if (arg1 != null) {
                            value.animationFrames = arg1;
                        }
                        continue;
                    default:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdMenuMessage obj7 = new global::Belsavel.Ads.PromotionAdMenuMessage();
                            ProtoReader.NoteObject(obj7, source);
                            value = obj7;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // Empty input yields a new menu with nothing read into it.
            if (value == null) {
                global::Belsavel.Ads.PromotionAdMenuMessage obj9 = new global::Belsavel.Ads.PromotionAdMenuMessage();
                ProtoReader.NoteObject(obj9, source);
                value = obj9;
            }
            return value;
        }
        /// <summary>
        /// Encodes the container of the three promotion parts. Each part is written only when it is
        /// set, as a length-prefixed nested message under fields 1 to 3.
        /// </summary>
        private static void Write(global::Belsavel.Ads.PromotionAdsMessage instance, ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Ads.PromotionAdsMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Ads.PromotionAdsMessage), instance.GetType());
            global::Belsavel.Ads.PromotionAdMenuMessage menu = instance.menu;
            // A missing part is simply absent from the output, and a reader merging into an
            // existing container then leaves that member as it was.
            if (menu != null) {
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(menu, dest);
                    Write(menu, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            global::Belsavel.Ads.PromotionAdDialogMessage dialog = instance.dialog;
            if (dialog != null) {
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token2 = ProtoWriter.StartSubItem(dialog, dest);
                    Write(dialog, dest);
                    ProtoWriter.EndSubItem(token2, dest);
                }
            }
            global::Belsavel.Ads.PromotionAdIconMessage newsIcon = instance.newsIcon;
            if (newsIcon != null) {
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token3 = ProtoWriter.StartSubItem(newsIcon, dest);
                    Write(newsIcon, dest);
                    ProtoWriter.EndSubItem(token3, dest);
                }
            }
        }
        /// <summary>
        /// Decodes the container. Each part is read into its existing object when there is one, so
        /// a second occurrence of the same field merges into the first and does not replace it.
        /// </summary>
        private static global::Belsavel.Ads.PromotionAdsMessage Read(global::Belsavel.Ads.PromotionAdsMessage value, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdsMessage obj = new global::Belsavel.Ads.PromotionAdsMessage();
                            ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        // Passing the current menu in makes the nested Read merge into it. When
                        // the current menu is null, that Read builds a new one.
                        global::Belsavel.Ads.PromotionAdMenuMessage oldValue = value.menu;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The menu Read shown above never returns null, so after field 1 is seen
                        // the menu member is always set, even for an empty sub-message.
                        global::Belsavel.Ads.PromotionAdMenuMessage newVal = Read(oldValue, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Ads.PromotionAdMenuMessage value2 = newVal;
                        if (value2 != null) {
                            value.menu = value2;
                        }
                        continue;
                    case 2:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdsMessage obj3 = new global::Belsavel.Ads.PromotionAdsMessage();
                            ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        // The dialog follows the same pattern: its current object is handed to its
                        // own Read overload.
                        global::Belsavel.Ads.PromotionAdDialogMessage oldValue2 = value.dialog;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        global::Belsavel.Ads.PromotionAdDialogMessage newVal2 = Read(oldValue2, source);
                        ProtoReader.EndSubItem(token2, source);
                        global::Belsavel.Ads.PromotionAdDialogMessage value3 = newVal2;
                        if (value3 != null) {
                            value.dialog = value3;
                        }
                        continue;
                    case 3:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdsMessage obj5 = new global::Belsavel.Ads.PromotionAdsMessage();
                            ProtoReader.NoteObject(obj5, source);
                            value = obj5;
                        }
                        global::Belsavel.Ads.PromotionAdIconMessage oldValue3 = value.newsIcon;
                        SubItemToken token3 = ProtoReader.StartSubItem(source);
                        // The icon Read shown above always returns an object, so the newsIcon
                        // member is set whenever field 3 is present.
                        global::Belsavel.Ads.PromotionAdIconMessage newVal3 = Read(oldValue3, source);
                        ProtoReader.EndSubItem(token3, source);
                        global::Belsavel.Ads.PromotionAdIconMessage value4 = newVal3;
                        if (value4 != null) {
                            value.newsIcon = value4;
                        }
                        continue;
                    default:
                        if (value == null) {
                            global::Belsavel.Ads.PromotionAdsMessage obj7 = new global::Belsavel.Ads.PromotionAdsMessage();
                            ProtoReader.NoteObject(obj7, source);
                            value = obj7;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // No fields at all gives an empty container.
            if (value == null) {
                global::Belsavel.Ads.PromotionAdsMessage obj9 = new global::Belsavel.Ads.PromotionAdsMessage();
                ProtoReader.NoteObject(obj9, source);
                value = obj9;
            }
            return value;
        }
        /// <summary>
        /// Encodes a hint change event: the nested change event under field 1 when it is present,
        /// then the hintsEnabled flag under field 2, which is always written.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage instance, ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage), instance.GetType());
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
            if (changeEventMessage != null) {
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
                    // Overload resolution sends this call to the ChangeEventMessage writer, whose
                    // fields land inside the length-prefixed block opened just above.
                    Write(changeEventMessage, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Written even when false, so a reader always sees an explicit value for field 2.
            bool hintsEnabled = instance.hintsEnabled;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(hintsEnabled, dest);
        }
        /// <summary>
        /// Decodes a hint change event. The nested change event is merged into any existing one,
        /// and the flag is overwritten by the last value read.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage value, ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value == null) {
                            global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage obj = new global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue = value.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The existing change event, if any, is the merge target. Otherwise the
                        // nested Read decides what to create.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage newVal = Read(oldValue, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage value2 = newVal;
                        if (value2 != null) {
                            value.ChangeEventMessage = value2;
                        }
                        continue;
                    case 2:
                        if (value == null) {
                            global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage obj3 = new global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage();
                            ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        // If field 2 is missing, hintsEnabled keeps whatever value the target
                        // already had.
                        bool hintsEnabled = source.ReadBoolean();
                        value.hintsEnabled = hintsEnabled;
                        continue;
                    default:
                        if (value == null) {
                            global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage obj2 = new global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage();
                            ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // Empty input yields a new event object.
            if (value == null) {
                global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage obj4 = new global::Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage();
                ProtoReader.NoteObject(obj4, source);
                value = obj4;
            }
            return value;
        }
        /// <summary>
        /// Encodes a puzzle player's state. Level progress (field 1) and inventory (field 3) are
        /// written as nested messages when set. The hint flag and three int32 values go under
        /// fields 2, 4, 5 and 6 and are always written.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.PuzzleUserInfoMessage instance, ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.PuzzleUserInfoMessage), instance.GetType());
            // The level progress and inventory writers are other Write overloads of this class,
            // chosen by the argument type.
            global::Belsavel.Levels.LevelProgressDictionaryMessage levelProgress = instance.levelProgress;
            if (levelProgress != null) {
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(levelProgress, dest);
                    Write(levelProgress, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Field 2 is written between the two nested fields so the output stays in ascending
            // field-number order.
            bool isHintsEnabled = instance.isHintsEnabled;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(isHintsEnabled, dest);
            IntToIntDictionaryMessage inventory = instance.inventory;
            if (inventory != null) {
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token2 = ProtoWriter.StartSubItem(inventory, dest);
                    Write(inventory, dest);
                    ProtoWriter.EndSubItem(token2, dest);
                }
            }
            // The three int32 fields are written as varints with no range check. Zero is emitted
            // too, so each of these fields is always present in the output.
            int timeForInfiniteEnergy = instance.timeForInfiniteEnergy;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(timeForInfiniteEnergy, dest);
            int infiniteEnergyLastCheckPoint = instance.infiniteEnergyLastCheckPoint;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(infiniteEnergyLastCheckPoint, dest);
            int lastPurchaseTime = instance.lastPurchaseTime;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(lastPurchaseTime, dest);
        }
    }
}
