/*
 * Reads the shared-constants settings message, and writes and reads the shown-pack change event,
 * by driving protobuf-net's ProtoReader and ProtoWriter directly as static members of a partial
 * TypeModel. Each Read loops over field headers until the current message or sub-item ends and
 * dispatches on the field number. It creates the target object lazily on the first field, so an
 * instance passed in is merged into rather than replaced, and it skips unknown numbers. Nested
 * dictionary and preference messages are bracketed by StartSubItem and EndSubItem and handed to
 * other Read overloads together with the existing nested value. Write for the change event emits
 * fields 1 to 3 in ascending order, and the matching Read accepts them in any order.
 */
namespace Belsavel.Core.Protobuf
{
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Belsavel.Core;
    using Belsavel.Core.AppConstants;
    using Belsavel.Core.ChangeEvents;
    using Belsavel.Core.Protobuf;

    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Merges the fields found in the stream into value, or into a new SharedConstantsMessage
        /// when value is null, and returns the result. It never returns null, because the tail
        /// creates an empty instance when no field arrived. Fields that are absent from the stream
        /// keep what value already held, or the type's own defaults for a new instance. When a
        /// field repeats, the last occurrence wins for scalars, while nested messages and the
        /// string list accumulate.
        /// </summary>
        private static SharedConstantsMessage Read(SharedConstantsMessage value, ProtoReader reader)
        {
            // Declared outside the loop so the enum switch for field 28 can assign it. If the
            // reader ever returns after a failed enum, the default value, None, is what would be
            // stored.
            global::AssetQuality tier = default(global::AssetQuality);
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, and that
            // ends the loop. Every branch must consume its field's payload, either by a read or by
            // SkipField, before it continues. Otherwise the next header read would start in the
            // middle of data and misparse it.
            while (reader.ReadFieldHeader() > 0)
            {
                // Shared scratch variable for every string branch below; each branch assigns it
                // before testing it, so no value leaks from one field to another.
                string str;
                // Each recognised field starts with the same null check. The object is only
                // created once a field actually arrives, and NoteObject records it with the
                // reader, which protobuf-net uses for reference tracking, before any data is
                // stored in it.
                if (reader.FieldNumber == 1)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message2 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message2, reader);
                        value = message2;
                    }
                    str = reader.ReadString();
                    // A null result leaves the previous helpUrl in place instead of clearing it.
                    // The same guard is repeated on every plain string field below, so a string
                    // field can be overwritten by a later occurrence but never nulled.
                    if (str != null)
                    {
                        value.helpUrl = str;
                    }
                    continue;
                }
                // Field 2, a string, follows the same create-then-guard pattern as field 1; the
                // last non-null occurrence in the stream is kept.
                if (reader.FieldNumber == 2)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message3 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message3, reader);
                        value = message3;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.backgroundPrefab = str;
                    }
                    continue;
                }
                // Fields 3 through 10 are all plain strings with the identical pattern, each
                // storing into its own questRewardIcon member.
                if (reader.FieldNumber == 3)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message4 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message4, reader);
                        value = message4;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconCash = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 4)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message5 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message5, reader);
                        value = message5;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconCash2 = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 5)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message6 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message6, reader);
                        value = message6;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconExp = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 6)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message7 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message7, reader);
                        value = message7;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconFavor = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 7)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message8 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message8, reader);
                        value = message8;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconFood = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 8)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message9 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message9, reader);
                        value = message9;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconStars = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 9)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message10 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message10, reader);
                        value = message10;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconEnergy = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 10)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message11 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message11, reader);
                        value = message11;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.questRewardIconExpansion = str;
                    }
                    continue;
                }
                // Field 11 is the first boolean; ReadBoolean consumes a varint, and a later
                // occurrence of field 11 overwrites an earlier one with no null guard needed.
                if (reader.FieldNumber == 11)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message12 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message12, reader);
                        value = message12;
                    }
                    value.performanceTrackingEnabled = reader.ReadBoolean();
                    continue;
                }
                if (reader.FieldNumber == 12)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message13 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message13, reader);
                        value = message13;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.androidPublicKey = str;
                    }
                    continue;
                }
                // Field 13 is a boolean like field 11; field 12 before it and field 14 after it
                // are guarded strings.
                if (reader.FieldNumber == 13)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message14 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message14, reader);
                        value = message14;
                    }
                    value.disableBugsnag = reader.ReadBoolean();
                    continue;
                }
                if (reader.FieldNumber == 14)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message15 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message15, reader);
                        value = message15;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.androidProjectId = str;
                    }
                    continue;
                }
                // Field 15 is a boolean; a message that omits it leaves
                // checkStorageCapacityForLoot at whatever value already held or the new instance's
                // default.
                if (reader.FieldNumber == 15)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message16 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message16, reader);
                        value = message16;
                    }
                    value.checkStorageCapacityForLoot = reader.ReadBoolean();
                    continue;
                }
                // 0x10 is field 16. Numbering runs contiguously from 1 to 40, then jumps to
                // 100–106, 200, 300 and 400–404. Only these numbers are recognised; anything else
                // falls through to SkipField.
                if (reader.FieldNumber == 0x10)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message17 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message17, reader);
                        value = message17;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.interactiveRewardIconCash = str;
                    }
                    continue;
                }
                // Fields 17 to 19 (0x11 to 0x13) are guarded strings for the interactive reward
                // icons, mirroring fields 3 to 6.
                if (reader.FieldNumber == 0x11)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message18 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message18, reader);
                        value = message18;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.interactiveRewardIconCash2 = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 0x12)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message19 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message19, reader);
                        value = message19;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.interactiveRewardIconExp = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 0x13)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message20 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message20, reader);
                        value = message20;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.interactiveRewardIconFavor = str;
                    }
                    continue;
                }
                // Field 20 is a length-delimited nested message. StartSubItem limits the reader to
                // its bytes so the inner Read's header loop stops at its end, and EndSubItem
                // returns the reader to the outer message. The current
                // proratedFertilizeCostParameters is passed in so that new entries merge into it
                // rather than replacing it.
                if (reader.FieldNumber == 20)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message21 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message21, reader);
                        value = message21;
                    }
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    IntToIntDictionaryMessage proratedFertilizeCostParameters = Read(value.proratedFertilizeCostParameters, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // The assignment only happens on a non-null result, so an existing nested
                    // object is never swapped for null; when one was passed in, the merge has
                    // already happened in place.
                    if (proratedFertilizeCostParameters != null)
                    {
                        value.proratedFertilizeCostParameters = proratedFertilizeCostParameters;
                    }
                    continue;
                }
                // 0x15 is field 21, a boolean stored with no guard.
                if (reader.FieldNumber == 0x15)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message22 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message22, reader);
                        value = message22;
                    }
                    value.useCurvedProratedFertilizeCost = reader.ReadBoolean();
                    continue;
                }
                // 0x16 is field 22, an int32 varint. With repeats the last wins: if field 22
                // arrives first as 5 and later as 10, timedOutLoginDelay ends as 10.
                if (reader.FieldNumber == 0x16)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message23 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message23, reader);
                        value = message23;
                    }
                    value.timedOutLoginDelay = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x17)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message24 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message24, reader);
                        value = message24;
                    }
                    // Field 23 uses the same sub-item bracketing as field 20, but hands the bytes
                    // to the TrackingPreferenceMessage overload of Read.
                    SubItemToken token2 = ProtoReader.StartSubItem(reader);
                    TrackingPreferenceMessage trackingPreference = Read(value.trackingPreference, reader);
                    ProtoReader.EndSubItem(token2, reader);
                    if (trackingPreference != null)
                    {
                        value.trackingPreference = trackingPreference;
                    }
                    continue;
                }
                // 0x18 is field 24, a guarded string like the others.
                if (reader.FieldNumber == 0x18)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message25 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message25, reader);
                        value = message25;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.crossPromoQuestThumbnailImagePath = str;
                    }
                    continue;
                }
                // 0x19 is field 25, a repeated string written as one field header per element
                // rather than packed.
                if (reader.FieldNumber == 0x19)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message26 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message26, reader);
                        value = message26;
                    }
                    // list2 keeps the original reference, which may be null, so that after reading
                    // the code can tell whether a fresh list had to be created.
                    List<string> fontsDowngradeLanguages = value.fontsDowngradeLanguages;
                    List<string> list2 = fontsDowngradeLanguages;
                    if (fontsDowngradeLanguages == null)
                    {
                        fontsDowngradeLanguages = new List<string>();
                    }
                    // The field number is kept so that TryReadFieldHeader only consumes the next
                    // header when it repeats field 25. Any other header is left in place for the
                    // outer loop to dispatch.
                    int field = reader.FieldNumber;
                    do
                    {
                        // Unlike the scalar string fields, there is no null check here; every
                        // value read is appended.
                        fontsDowngradeLanguages.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(field));
                    // Worked case: if value already held the list ["en"] and the stream carries
                    // field 25 twice, with "ja" and then "ko", the same list object becomes
                    // ["en","ja","ko"] and list2 becomes null, so no reassignment happens. If
                    // value had no list, list2 ends up as the new list and is stored. If field 25
                    // appears again later, after other fields, this branch runs again and keeps
                    // appending.
                    list2 = ((list2 == fontsDowngradeLanguages) ? null : fontsDowngradeLanguages);
                    if (list2 != null)
                    {
                        value.fontsDowngradeLanguages = list2;
                    }
                    continue;
                }
                // 0x1a is field 26, a boolean.
                if (reader.FieldNumber == 0x1a)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message28 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message28, reader);
                        value = message28;
                    }
                    value.downgradeFontsIfMissingCharacters = reader.ReadBoolean();
                    continue;
                }
                // 0x1b is field 27, a string-to-string dictionary merged through its own Read
                // overload.
                if (reader.FieldNumber == 0x1b)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message29 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message29, reader);
                        value = message29;
                    }
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    StringToStringDictionaryMessage qualityTieredAssets = Read(value.qualityTieredAssets, reader);
                    ProtoReader.EndSubItem(token3, reader);
                    if (qualityTieredAssets != null)
                    {
                        value.qualityTieredAssets = qualityTieredAssets;
                    }
                    continue;
                }
                // 0x1c is field 28. Its integer is mapped onto AssetQuality through the switch
                // below instead of being cast.
                if (reader.FieldNumber == 0x1c)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message30 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message30, reader);
                        value = message30;
                    }
                    // The explicit mapping accepts only 0 to 3. For example, a wire value of 2
                    // becomes Medium, while a value such as 7 falls to the default branch.
                    int tierValue = reader.ReadInt32();
                    switch (tierValue)
                    {
                        case 0:
                            tier = global::AssetQuality.None;
                            break;

                        case 1:
                            tier = global::AssetQuality.Low;
                            break;

                        case 2:
                            tier = global::AssetQuality.Medium;
                            break;

                        case 3:
                            tier = global::AssetQuality.High;
                            break;

                        default:
                            // The enum type and the raw out-of-range number are passed so that the
                            // reported problem names both.
                            reader.ThrowEnumException(typeof(global::AssetQuality), tierValue);
                            break;
                    }
                    // The store sits after the switch, so on a normal path it always holds the
                    // value mapped from this occurrence of field 28, and a repeated field 28
                    // overwrites deviceTier.
                    value.deviceTier = tier;
                    continue;
                }
                // 0x1d is field 29, an int32 where the last occurrence wins.
                if (reader.FieldNumber == 0x1d)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message31 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message31, reader);
                        value = message31;
                    }
                    value.targetFrameRate = reader.ReadInt32();
                    continue;
                }
                // Field 30 is another nested string-to-string dictionary, merged into the existing
                // audioFileForAction.
                if (reader.FieldNumber == 30)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message32 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message32, reader);
                        value = message32;
                    }
                    SubItemToken token4 = ProtoReader.StartSubItem(reader);
                    StringToStringDictionaryMessage audioFileForAction = Read(value.audioFileForAction, reader);
                    ProtoReader.EndSubItem(token4, reader);
                    if (audioFileForAction != null)
                    {
                        value.audioFileForAction = audioFileForAction;
                    }
                    continue;
                }
                // Fields 31 to 40 (0x1f to 0x27, then 40) are scalar int32s and booleans, each
                // read directly into its member with no guard.
                if (reader.FieldNumber == 0x1f)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message33 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message33, reader);
                        value = message33;
                    }
                    value.antiAliasing = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x20)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message34 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message34, reader);
                        value = message34;
                    }
                    value.minLevelForShareSheet = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x21)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message35 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message35, reader);
                        value = message35;
                    }
                    value.shouldShowShareSheet = reader.ReadBoolean();
                    continue;
                }
                if (reader.FieldNumber == 0x22)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message36 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message36, reader);
                        value = message36;
                    }
                    value.useAsyncLoading = reader.ReadBoolean();
                    continue;
                }
                if (reader.FieldNumber == 0x23)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message37 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message37, reader);
                        value = message37;
                    }
                    value.cacheMaximumAvailableDiskSpace = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x24)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message38 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message38, reader);
                        value = message38;
                    }
                    value.cacheExpirationDelay = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x25)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message39 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message39, reader);
                        value = message39;
                    }
                    value.shouldLNConvertUnicodePointToUTF8 = reader.ReadBoolean();
                    continue;
                }
                if (reader.FieldNumber == 0x26)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message40 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message40, reader);
                        value = message40;
                    }
                    value.maxDailyBonusCount = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x27)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message41 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message41, reader);
                        value = message41;
                    }
                    value.totalPrefabLoadFailureTrackingThreshold = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 40)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message42 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message42, reader);
                        value = message42;
                    }
                    value.distinctPrefabLoadFailureTrackingThreshold = reader.ReadInt32();
                    continue;
                }
                // Field 100 starts the second numbered block; like the other int32 fields, a
                // missing field 100 leaves fbInvitableFriendRefreshDelay unchanged.
                if (reader.FieldNumber == 100)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message43 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message43, reader);
                        value = message43;
                    }
                    value.fbInvitableFriendRefreshDelay = reader.ReadInt32();
                    continue;
                }
                // 0x65 is field 101, a boolean.
                if (reader.FieldNumber == 0x65)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message44 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message44, reader);
                        value = message44;
                    }
                    value.facebookInitialLoginBonusEnabled = reader.ReadBoolean();
                    continue;
                }
                // Fields 102, 103, 105 and 106 (0x66, 0x67, 0x69, 0x6a) are guarded strings; 104
                // (0x68) is an int32.
                if (reader.FieldNumber == 0x66)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message45 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message45, reader);
                        value = message45;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.fbPermissions = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 0x67)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message46 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message46, reader);
                        value = message46;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.fbFieldsRequested = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 0x68)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message47 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message47, reader);
                        value = message47;
                    }
                    value.fbFriendsPlayingGameRefreshDelay = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 0x69)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message48 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message48, reader);
                        value = message48;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.fbAppInviteAppLinkUrl = str;
                    }
                    continue;
                }
                if (reader.FieldNumber == 0x6a)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message49 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message49, reader);
                        value = message49;
                    }
                    str = reader.ReadString();
                    if (str != null)
                    {
                        value.fbAppInvitePreviewImageUrl = str;
                    }
                    continue;
                }
                // Field 200 is a nested int-to-string dictionary merged into the existing
                // boardPositionFinderMap.
                if (reader.FieldNumber == 200)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message50 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message50, reader);
                        value = message50;
                    }
                    SubItemToken token5 = ProtoReader.StartSubItem(reader);
                    IntToStringDictionaryMessage boardPositionFinderMap = Read(value.boardPositionFinderMap, reader);
                    ProtoReader.EndSubItem(token5, reader);
                    if (boardPositionFinderMap != null)
                    {
                        value.boardPositionFinderMap = boardPositionFinderMap;
                    }
                    continue;
                }
                // Field 300 is a nested string-to-string dictionary for localizationDeviceFontMap.
                if (reader.FieldNumber == 300)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message51 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message51, reader);
                        value = message51;
                    }
                    SubItemToken token6 = ProtoReader.StartSubItem(reader);
                    StringToStringDictionaryMessage localizationDeviceFontMap = Read(value.localizationDeviceFontMap, reader);
                    ProtoReader.EndSubItem(token6, reader);
                    if (localizationDeviceFontMap != null)
                    {
                        value.localizationDeviceFontMap = localizationDeviceFontMap;
                    }
                    continue;
                }
                // Field 400 starts the last block; fields 400, 401 (0x191) and 403 (0x193) are
                // booleans.
                if (reader.FieldNumber == 400)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message52 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message52, reader);
                        value = message52;
                    }
                    value.socialSignOnEnabled = reader.ReadBoolean();
                    continue;
                }
                if (reader.FieldNumber == 0x191)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message53 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message53, reader);
                        value = message53;
                    }
                    value.shouldSignoutOfAllNetworks = reader.ReadBoolean();
                    continue;
                }
                // 0x192 is field 402, a nested string-to-int dictionary merged through the
                // StringToIntDictionaryMessage overload.
                if (reader.FieldNumber == 0x192)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message54 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message54, reader);
                        value = message54;
                    }
                    SubItemToken token7 = ProtoReader.StartSubItem(reader);
                    StringToIntDictionaryMessage socialSignOnSuppressMessages = Read(value.socialSignOnSuppressMessages, reader);
                    ProtoReader.EndSubItem(token7, reader);
                    if (socialSignOnSuppressMessages != null)
                    {
                        value.socialSignOnSuppressMessages = socialSignOnSuppressMessages;
                    }
                    continue;
                }
                if (reader.FieldNumber == 0x193)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message55 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message55, reader);
                        value = message55;
                    }
                    value.automaticLoginToGameCenter = reader.ReadBoolean();
                    continue;
                }
                // 0x194 is field 404, the last recognised number; any other field number reaches
                // the fallback below.
                if (reader.FieldNumber == 0x194)
                {
                    if (value == null)
                    {
                        SharedConstantsMessage message56 = new SharedConstantsMessage();
                        ProtoReader.NoteObject(message56, reader);
                        value = message56;
                    }
                    SubItemToken token8 = ProtoReader.StartSubItem(reader);
                    StringToStringDictionaryMessage socialSignOnNetworkDisplayNames = Read(value.socialSignOnNetworkDisplayNames, reader);
                    ProtoReader.EndSubItem(token8, reader);
                    if (socialSignOnNetworkDisplayNames != null)
                    {
                        value.socialSignOnNetworkDisplayNames = socialSignOnNetworkDisplayNames;
                    }
                    continue;
                }
                // An unrecognised field still forces creation of the instance, so a message made
                // only of unknown fields yields an empty object rather than null.
                if (value == null)
                {
                    SharedConstantsMessage message58 = new SharedConstantsMessage();
                    ProtoReader.NoteObject(message58, reader);
                    value = message58;
                }
                // SkipField consumes the payload according to the header's wire type. This keeps
                // the reader aligned on the next header and lets newer senders add fields that
                // this reader ignores.
                reader.SkipField();
            }
            // This covers an empty message or a zero-length sub-item: no header was read, so a
            // default instance is created here.
            if (value == null)
            {
                SharedConstantsMessage message60 = new SharedConstantsMessage();
                ProtoReader.NoteObject(message60, reader);
                value = message60;
            }
            return value;
        }

        /// <summary>
        /// Serialises a ShownPackChangeEventMessage as up to three fields. The wrapped
        /// ChangeEventMessage is written as field 1, packId as a varint in field 2, and seenTime as
        /// a 64-bit varint in field 3.
        /// </summary>
        private static void Write(ShownPackChangeEventMessage message, ProtoWriter writer)
        {
            // Only the exact type is accepted; an instance of a derived type is handed to
            // ThrowUnexpectedSubtype along with its actual runtime type.
            if (message.GetType() != typeof(ShownPackChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(ShownPackChangeEventMessage), message.GetType());
            }
            // The property is read once. Field 1 is omitted entirely when it is null, and Read
            // then leaves the target's ChangeEventMessage untouched.
            ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                // WireType.String marks a length-delimited payload. StartSubItem and EndSubItem
                // wrap the nested bytes so they are emitted as one length-prefixed block, the
                // shape Read's StartSubItem expects.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                // The static type of changeEventMessage selects the ChangeEventMessage overload of
                // Write.
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // Fields 2 and 3 are always written, even when zero. For example, packId 0 and
            // seenTime 0 still produce two headers, each followed by a single zero varint.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(message.packId, writer);
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // seenTime goes out as a 64-bit varint, which Read picks up with ReadInt64 on field 3.
            ProtoWriter.WriteInt64(message.seenTime, writer);
        }

        /// <summary>
        /// Mirror of Write: it merges fields 1 to 3 into value, or into a new
        /// ShownPackChangeEventMessage, and returns a non-null result even for an empty message.
        /// </summary>
        private static ShownPackChangeEventMessage Read(ShownPackChangeEventMessage value, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                if (reader.FieldNumber == 1)
                {
                    if (value == null)
                    {
                        ShownPackChangeEventMessage message2 = new ShownPackChangeEventMessage();
                        ProtoReader.NoteObject(message2, reader);
                        value = message2;
                    }
                    // The existing nested message is fetched after the null check, so a freshly
                    // created instance passes its own current ChangeEventMessage, and data from
                    // several field-1 occurrences merges into the same object.
                    ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Delegates to the ChangeEventMessage overload of Read, which is confined by
                    // StartSubItem to the nested bytes.
                    ChangeEventMessage toMerge = Read(changeEventMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (toMerge != null)
                    {
                        // Only a non-null result is stored, so the target never loses an existing
                        // ChangeEventMessage to a null.
                        value.ChangeEventMessage = toMerge;
                    }
                    continue;
                }
                if (reader.FieldNumber == 2)
                {
                    if (value == null)
                    {
                        ShownPackChangeEventMessage message3 = new ShownPackChangeEventMessage();
                        ProtoReader.NoteObject(message3, reader);
                        value = message3;
                    }
                    // Field 2 is an int32 where the last occurrence wins; a stream without it
                    // leaves packId as it was.
                    value.packId = reader.ReadInt32();
                    continue;
                }
                if (reader.FieldNumber == 3)
                {
                    if (value == null)
                    {
                        ShownPackChangeEventMessage message4 = new ShownPackChangeEventMessage();
                        ProtoReader.NoteObject(message4, reader);
                        value = message4;
                    }
                    // Field 3 is read as int64 to match WriteInt64, so values beyond the 32-bit
                    // range survive the round trip.
                    value.seenTime = reader.ReadInt64();
                    continue;
                }
                // Unknown fields still create the instance, as in the shared-constants Read.
                if (value == null)
                {
                    ShownPackChangeEventMessage message5 = new ShownPackChangeEventMessage();
                    ProtoReader.NoteObject(message5, reader);
                    value = message5;
                }
                // Skipping unrecognised fields keeps the reader aligned and tolerates fields added
                // by other writers.
                reader.SkipField();
            }
            // A message with no fields at all still yields a default instance, so callers can
            // always dereference the result.
            if (value == null)
            {
                ShownPackChangeEventMessage message6 = new ShownPackChangeEventMessage();
                ProtoReader.NoteObject(message6, reader);
                value = message6;
            }
            return value;
        }
    }
}
