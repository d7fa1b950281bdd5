/*
 * Decodes a buy-item change event from a protobuf-net reader and encodes the app-constants message
 * to a protobuf-net writer, as two static members of a partial TypeModel. Read takes tagged fields
 * one at a time until the reader reports no more. It fills a target it creates lazily and skips
 * any tag it does not map. Write emits tags 1 through 66 in ascending order and recurses into
 * sibling Write overloads for nested messages, each bracketed by a StartSubItem/EndSubItem pair.
 * The two methods share no state and work only through the reader or writer passed in.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic; 

namespace Belsavel.Core.Protobuf 
{
	public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
	{
        /// <summary>
        /// Returns a filled in, or a new instance when a is null. Fields already set on a that are
        /// absent from the stream keep their values, and a tag that appears twice ends with the
        /// later value, since each case simply assigns.
        /// </summary>
        private static Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage Read(Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            int num;
            // ReadFieldHeader yields the tag number of the next field, and zero or less at the end
            // of the current message or sub-item, which ends the loop.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                           
                            // Each case creates the target on first use and calls NoteObject right
                            // after construction, so the reader has the new instance before any
                            // field is applied. Later cases find a non-null and skip this.
                            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                            
                                // field starts as the current ChangeEventMessage, so the recursive
                                // Read is handed the existing object rather than null when one is
                                // already present.
                                Belsavel.Core.ChangeEvents.ChangeEventMessage field = a.ChangeEventMessage;
                				// Field 1 is a length-delimited nested message. StartSubItem
                				// bounds the reader to its bytes so the recursive Read stops at
                				// its end, and EndSubItem must get the same token to return to the
                				// outer message.
                				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                				field = Read(field, b);
                				ProtoBuf.ProtoReader.EndSubItem(token, b);
                				break;
                        }
					case 2:
                        {
                           
                            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                            
                            
                            // Tags 2 to 5 are plain varint integers; ReadInt32 already returns
                            // int, so the cast changes nothing.
                            a.itemId = (int)b.ReadInt32();
                            break;
                        }
					case 3:
                        {
                           
                            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                            
                            
                            a.quantity = (int)b.ReadInt32();
                            break;
                        }
					case 4:
                        {
                           
                            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                            
                            
                            a.endGameBundleId = (int)b.ReadInt32();
                            break;
                        }
					case 5:
                        {
                           
                            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                            
                            
                            a.levelId = (int)b.ReadInt32();
                            break;
                        }
     
                    default:
                        {
                           
                            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                            
                            // Unknown tags are skipped by their wire type rather than rejected, so
                            // a stream carrying extra fields still decodes. The target is still
                            // created, so a message made only of unknown fields returns an
                            // instance.
                            b.SkipField();
                            break;
                        }
                }
            }
            // An empty message yields no field headers, so the loop body never runs. Without this
            // line a null a would be returned as null; here it becomes a fresh default instance,
            // while a non-null a comes back unchanged.
            if(null == a) { a = new Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(a, b); }
            return a;
        }
         /// <summary>
         /// Value-type fields are always written, even at zero or false, while strings, lists and
         /// nested messages are left out entirely when null.
         /// </summary>
         private static void Write(Belsavel.Game.AppConstantsMessage a, ProtoBuf.ProtoWriter b)
        {
        
            // Only the exact type is accepted. A subclass instance throws here before any byte is
            // written, since this method emits only the fields declared on AppConstantsMessage.
            if(((object)a).GetType() != typeof(Belsavel.Game.AppConstantsMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppConstantsMessage), ((object)a).GetType());
            }
            {
                { Belsavel.Core.AppConstants.SharedConstantsMessage n = a.sharedConstants;
            // Nested messages use wire type String, meaning length-delimited. StartSubItem and
            // EndSubItem bracket the recursive Write, chosen by the field's static type, so the
            // nested bytes end up prefixed with their length.
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.leaderboardCacheTime;
            // Each header is the varint of (tag << 3) | wire type. For leaderboardCacheTime = 300
            // the bytes are 0x10 (tag 2, Variant) followed by 0xAC 0x02 for 300. Under the
            // protobuf encoding a negative int written as Variant takes ten bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { Belsavel.Game.TileToPrefabMapMessage n = a.tilePrefabs;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.energyRefillItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.energyRecoveryTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.energyIncrement;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)6, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { IntToIntDictionaryMessage n = a.scores;
            // The dictionary wrappers are sent as ordinary nested messages through their own Write
            // overloads and are dropped when null.
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)7, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { bool n = (bool)a.autoLoginSocialPlatform;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)8, ProtoBuf.WireType.Variant, b);
                // Booleans are varints of 0 or 1, so false still costs a header byte plus one
                // value byte.
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { StringToStringDictionaryMessage n = a.qualityTieredAssets;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)9, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            {global::AssetQuality n = a.deviceTier;
            // The enum is written through explicit case-to-number mapping rather than a cast, so
            // the wire values are the literals 0 to 3. For example, High under tag 10 gives the
            // bytes 0x50 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)10, ProtoBuf.WireType.Variant, b);
                switch(n)
                {
                case global::AssetQuality.None: ProtoBuf.ProtoWriter.WriteInt32((int)0, b); break;
case global::AssetQuality.Low: ProtoBuf.ProtoWriter.WriteInt32((int)1, b); break;
case global::AssetQuality.Medium: ProtoBuf.ProtoWriter.WriteInt32((int)2, b); break;
case global::AssetQuality.High: ProtoBuf.ProtoWriter.WriteInt32((int)3, b); break;
// A deviceTier outside the four named members fails here, after the tag-10 header has already been
// written above the switch.
default: ProtoBuf.ProtoWriter.ThrowEnumException(b, n); break;
                } }
            { Belsavel.Game.LocalNotificationConstantsMessage n = a.localNotificationConstants;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)11, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { System.Collections.Generic.List<Belsavel.Game.LocalNotificationMessage> n = a.localNotifications;
            // Repeated messages get one header and one length-prefixed body per element, with no
            // outer wrapper. Tag 12 as String gives header byte 0x62 before each element. A null
            // list and an empty list both write nothing, so the output does not tell them apart.
            if(null != n) { foreach(var en in n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)12, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(en, b); Write(en,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } } }
            { int n = (int)a.facebookInitialLoginBonusFavor;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)13, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.giftItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)14, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { Belsavel.Game.FacebookDialogConstantsMessage n = a.facebookDialogConstants;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)15, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.extraMovesItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)16, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.boostSlotsMaxCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)17, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.maxGiftsAcceptedPerDay;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)18, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.newsRefreshInterval;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)19, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.groupDataRefreshInterval;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)20, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { IntToStringDictionaryMessage n = a.bigText;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)21, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { bool n = (bool)a.disableFBInvites;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)22, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { string n = (string)a.saleProductId;
            // The string is written only when non-null, as a length prefix followed by its encoded
            // text.
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)23, ProtoBuf.WireType.String, b);
                 ProtoBuf.ProtoWriter.WriteString(n, b); } }
            { int n = (int)a.saleDialogCooldown;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)24, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.minPackageDownloadLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)25, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { System.Collections.Generic.List<string> n = a.loadingScreenImages;
            // Repeated strings are emitted one by one under tag 26, each with its own header, in
            // list order.
            if(null != n) { foreach(var en in n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)26, ProtoBuf.WireType.String, b);
                 ProtoBuf.ProtoWriter.WriteString(en, b); } } }
            { bool n = (bool)a.disableUpsellFBIncentivization;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)27, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { int n = (int)a.minLevelForQuests;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)28, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.minLevelForReplayKit;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)29, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { Belsavel.Game.AnimationsMessage n = a.animations;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)30, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.miningMinScrollPreventingRowsAtBottom;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)31, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.miningMinScrollRows;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)32, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { float n = (float)a.defaultDeformRadius;
            // Floats use Fixed32 and always take four bytes after the header. From tag 16 upward
            // the header needs two bytes: tag 33 with Fixed32 is (33 << 3) | 5 = 269, written as
            // 0x8D 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)33, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.matchDeformRadius;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)34, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.bombDeformRadius;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)35, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.lineBlastDeformRadius;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)36, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.swapDeformRadius;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)37, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.defaultDeformMagnitude;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)38, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.matchDeformMagnitude;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)39, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.bombDeformMagnitude;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)40, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { float n = (float)a.swapDeformMagnitude;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)41, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { System.Collections.Generic.List<string> n = a.fakeLeaderboardNames;
            if(null != n) { foreach(var en in n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)42, ProtoBuf.WireType.String, b);
                 ProtoBuf.ProtoWriter.WriteString(en, b); } } }
            { System.Collections.Generic.List<float> n = a.fakeLeaderboardMultipliers;
            // Float lists are not packed, so every element repeats the header. Three multipliers
            // cost 3 × (2 header bytes + 4 value bytes) = 18 bytes.
            if(null != n) { foreach(var en in n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)43, ProtoBuf.WireType.Fixed32, b);
                 ProtoBuf.ProtoWriter.WriteSingle((float)en, b); } } }
            { int n = (int)a.infiniteEnergyItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)44, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.defaultVortexCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)45, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { Belsavel.Game.ThirdPartyConstantsMessage n = a.thirdPartyConstants;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)46, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { StringToIntDictionaryMessage n = a.idleAnimationProbabilities;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)47, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.butterflyMoveRestoreCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)48, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.gateVisibleLevelDistance;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)49, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { IntToIntArrayDictionaryMessage n = a.targetScoresOverride;
            // The int-to-int-array map goes out the same way as the other dictionary wrappers:
            // under its tag as a nested message, and nothing when null.
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)50, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { bool n = (bool)a.eventsEnabled;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)51, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { float n = (float)a.levelCompleteMusicDelay;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)52, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { IntToStringDictionaryMessage n = a.itemIconMapping;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)53, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.replayEventLevelCooldown;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)54, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.replayEventMinLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)55, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.replayEventLowestReplayLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)56, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.replayEventNumberOfPreviousLevelsInForceAddWindow;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)57, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.replayEventNumberOfLevelsToForceAdd;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)58, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.replayEventMaxWindow;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)59, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { int n = (int)a.replayEventMaxNumberOfReplayLevels;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)60, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); }
            { float n = (float)a.replayEventProportionOfEligibleLevels;
            // The proportion is sent as a raw single-precision value with no range check, so
            // whatever the field holds goes out as four bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)61, ProtoBuf.WireType.Fixed32, b);
                ProtoBuf.ProtoWriter.WriteSingle((float)n, b); }
            { bool n = (bool)a.useOutOfEnergyPromotion;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)62, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { bool n = (bool)a.outOfEnergyPromotionOnMap;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)63, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { bool n = (bool)a.outOfEnergyBundlePackDisplayEnabled;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)64, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteBoolean(n, b); }
            { StringToIntDictionaryMessage n = a.objectPoolLimits;
            if(null != n) { ProtoBuf.ProtoWriter.WriteFieldHeader((int)65, ProtoBuf.WireType.String, b);
                 ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(n, b); Write(n,b); ProtoBuf.ProtoWriter.EndSubItem(token, b); } }
            { int n = (int)a.maxSecondsToWaitForBoardLoading;
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)66, ProtoBuf.WireType.Variant, b);
                ProtoBuf.ProtoWriter.WriteInt32(n, b); } }
        }
    }
}
#pragma warning restore 1591
