/*
 * Writes one SharedConstantsMessage into the protobuf binary wire format through the caller's
 * ProtoWriter, emitting fields in ascending field-number order from 1 to 404. String members and
 * nested messages are written only when non-null, so a null simply leaves that field out of the
 * output. Booleans, integers and the deviceTier enum are always written, even when they hold
 * default values. Nested messages are framed by StartSubItem and EndSubItem around a call to the
 * Write overload chosen by the member's type, so each one becomes a length-prefixed block. The
 * only state involved is the writer, which the caller owns and keeps open throughout.
 */
#pragma warning disable 1591, 0612, 3021
using ProtoBuf;
using ProtoBuf.Meta;
using System;
namespace Belsavel.Core.Protobuf {
	public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
		
		/// <summary>
		/// Static and private, so it is reached only from inside this partial type model, with the
		/// writer already positioned where this message's content belongs.
		/// </summary>
		private static void Write(global::Belsavel.Core.AppConstants.SharedConstantsMessage obj, global::ProtoBuf.ProtoWriter dest) {
			// The type must match exactly, so any subclass instance throws here before anything is
			// written, rather than being encoded without its extra members.
			if(obj.GetType() != typeof(global::Belsavel.Core.AppConstants.SharedConstantsMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.AppConstants.SharedConstantsMessage), obj.GetType());
			// A null check is used rather than an emptiness check, so an empty string is still
			// written as a header plus a zero-length payload, which keeps it distinct from an
			// absent field.
			if(obj.helpUrl != null) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(obj.helpUrl, dest);
			}
			if(obj.backgroundPrefab != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(obj.backgroundPrefab, dest);
			}
			if(obj.questRewardIconCash != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconCash, dest);
			}
			if(obj.questRewardIconCash2 != null) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconCash2, dest);
			}
			if(obj.questRewardIconExp != null) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconExp, dest);
			}
			if(obj.questRewardIconFavor != null) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconFavor, dest);
			}
			if(obj.questRewardIconFood != null) {
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconFood, dest);
			}
			if(obj.questRewardIconStars != null) {
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconStars, dest);
			}
			if(obj.questRewardIconEnergy != null) {
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconEnergy, dest);
			}
			if(obj.questRewardIconExpansion != null) {
				ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
				ProtoWriter.WriteString(obj.questRewardIconExpansion, dest);
			}
			// This field has no guard, so false is still encoded: the header byte is (11 << 3) | 0
			// = 88, followed by a single varint byte of 0 or 1.
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.performanceTrackingEnabled, dest);
			if(obj.androidPublicKey != null) {
				ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
				ProtoWriter.WriteString(obj.androidPublicKey, dest);
			}
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.disableBugsnag, dest);
			if(obj.androidProjectId != null) {
				ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
				ProtoWriter.WriteString(obj.androidProjectId, dest);
			}
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.checkStorageCapacityForLoot, dest);
			if(obj.interactiveRewardIconCash != null) {
				// From field 16 upward, a header needs two varint bytes, because (16 << 3) | 2 =
				// 130 is larger than 127.
				ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
				ProtoWriter.WriteString(obj.interactiveRewardIconCash, dest);
			}
			if(obj.interactiveRewardIconCash2 != null) {
				ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
				ProtoWriter.WriteString(obj.interactiveRewardIconCash2, dest);
			}
			if(obj.interactiveRewardIconExp != null) {
				ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
				ProtoWriter.WriteString(obj.interactiveRewardIconExp, dest);
			}
			if(obj.interactiveRewardIconFavor != null) {
				ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
				ProtoWriter.WriteString(obj.interactiveRewardIconFavor, dest);
			}
			if(obj.proratedFertilizeCostParameters != null) {
				ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
				// The token returned here must be passed to the matching EndSubItem. Everything
				// the nested Write emits in between becomes the length-delimited payload of field
				// 20.
				SubItemToken token_proratedFertilizeCostParameters = ProtoWriter.StartSubItem(obj.proratedFertilizeCostParameters, dest);
				S8ProtobufTypeModel.Write(obj.proratedFertilizeCostParameters, dest);
				ProtoWriter.EndSubItem(token_proratedFertilizeCostParameters, dest);
			}
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.useCurvedProratedFertilizeCost, dest);
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
			// WriteInt32 uses plain varint encoding, not zigzag, so a negative delay such as -1 is
			// sign-extended and takes ten bytes, while 30 takes one.
			ProtoWriter.WriteInt32(obj.timedOutLoginDelay, dest);
			if(obj.trackingPreference != null) {
				ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
				SubItemToken token_trackingPreference = ProtoWriter.StartSubItem(obj.trackingPreference, dest);
				S8ProtobufTypeModel.Write(obj.trackingPreference, dest);
				ProtoWriter.EndSubItem(token_trackingPreference, dest);
			}
			if(obj.crossPromoQuestThumbnailImagePath != null) {
				ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
				ProtoWriter.WriteString(obj.crossPromoQuestThumbnailImagePath, dest);
			}
			if(obj.fontsDowngradeLanguages != null) {
				// A repeated field is written as one header per element, all carrying field number
				// 25. A null collection and an empty collection both produce no bytes for this
				// field.
				foreach(var item in obj.fontsDowngradeLanguages) {
					ProtoWriter.WriteFieldHeader(25, WireType.String, dest);
					ProtoWriter.WriteString(item, dest);
				}
			}
			ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.downgradeFontsIfMissingCharacters, dest);
			if(obj.qualityTieredAssets != null) {
				ProtoWriter.WriteFieldHeader(27, WireType.String, dest);
				SubItemToken token_qualityTieredAssets = ProtoWriter.StartSubItem(obj.qualityTieredAssets, dest);
				S8ProtobufTypeModel.Write(obj.qualityTieredAssets, dest);
				ProtoWriter.EndSubItem(token_qualityTieredAssets, dest);
			}
			ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
			// The enum is mapped explicitly to wire values 0 to 3 rather than cast. For example,
			// High is written as 3. Any value outside the four named cases, such as an integer
			// cast to AssetQuality, reaches the default branch and throws after header 28 has
			// already been written.
			switch(obj.deviceTier) {
				default: ProtoWriter.ThrowEnumException(dest, obj.deviceTier); break;
				case global::AssetQuality.None: ProtoWriter.WriteInt32((int)0, dest); break;
				case global::AssetQuality.Low: ProtoWriter.WriteInt32((int)1, dest); break;
				case global::AssetQuality.Medium: ProtoWriter.WriteInt32((int)2, dest); break;
				case global::AssetQuality.High: ProtoWriter.WriteInt32((int)3, dest); break;
			}
			ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.targetFrameRate, dest);
			if(obj.audioFileForAction != null) {
				ProtoWriter.WriteFieldHeader(30, WireType.String, dest);
				SubItemToken token_audioFileForAction = ProtoWriter.StartSubItem(obj.audioFileForAction, dest);
				S8ProtobufTypeModel.Write(obj.audioFileForAction, dest);
				ProtoWriter.EndSubItem(token_audioFileForAction, dest);
			}
			ProtoWriter.WriteFieldHeader(31, WireType.Variant, dest);
			// Like the other integer settings below, these are written even when zero, so a reader
			// always receives an explicit value for each.
			ProtoWriter.WriteInt32(obj.antiAliasing, dest);
			ProtoWriter.WriteFieldHeader(32, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.minLevelForShareSheet, dest);
			ProtoWriter.WriteFieldHeader(33, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.shouldShowShareSheet, dest);
			ProtoWriter.WriteFieldHeader(34, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.useAsyncLoading, dest);
			ProtoWriter.WriteFieldHeader(35, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.cacheMaximumAvailableDiskSpace, dest);
			ProtoWriter.WriteFieldHeader(36, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.cacheExpirationDelay, dest);
			ProtoWriter.WriteFieldHeader(37, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.shouldLNConvertUnicodePointToUTF8, dest);
			ProtoWriter.WriteFieldHeader(38, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.maxDailyBonusCount, dest);
			ProtoWriter.WriteFieldHeader(39, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.totalPrefabLoadFailureTrackingThreshold, dest);
			ProtoWriter.WriteFieldHeader(40, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.distinctPrefabLoadFailureTrackingThreshold, dest);
			// Field numbers jump from 40 to 100 here. Header (100 << 3) | 0 = 800 encodes as the
			// two varint bytes 0xA0 0x06.
			ProtoWriter.WriteFieldHeader(100, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.fbInvitableFriendRefreshDelay, dest);
			ProtoWriter.WriteFieldHeader(101, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.facebookInitialLoginBonusEnabled, dest);
			// The permissions and requested fields are each sent as one string, so any list
			// structure they hold is left to their consumers.
			if(obj.fbPermissions != null) {
				ProtoWriter.WriteFieldHeader(102, WireType.String, dest);
				ProtoWriter.WriteString(obj.fbPermissions, dest);
			}
			if(obj.fbFieldsRequested != null) {
				ProtoWriter.WriteFieldHeader(103, WireType.String, dest);
				ProtoWriter.WriteString(obj.fbFieldsRequested, dest);
			}
			ProtoWriter.WriteFieldHeader(104, WireType.Variant, dest);
			ProtoWriter.WriteInt32(obj.fbFriendsPlayingGameRefreshDelay, dest);
			if(obj.fbAppInviteAppLinkUrl != null) {
				ProtoWriter.WriteFieldHeader(105, WireType.String, dest);
				ProtoWriter.WriteString(obj.fbAppInviteAppLinkUrl, dest);
			}
			if(obj.fbAppInvitePreviewImageUrl != null) {
				ProtoWriter.WriteFieldHeader(106, WireType.String, dest);
				ProtoWriter.WriteString(obj.fbAppInvitePreviewImageUrl, dest);
			}
			// Fields 200 and 300 are nested messages written through the same token bracket as
			// field 20, so their size is known only after their own Write calls return.
			if(obj.boardPositionFinderMap != null) {
				ProtoWriter.WriteFieldHeader(200, WireType.String, dest);
				SubItemToken token_boardPositionFinderMap = ProtoWriter.StartSubItem(obj.boardPositionFinderMap, dest);
				S8ProtobufTypeModel.Write(obj.boardPositionFinderMap, dest);
				ProtoWriter.EndSubItem(token_boardPositionFinderMap, dest);
			}
			if(obj.localizationDeviceFontMap != null) {
				ProtoWriter.WriteFieldHeader(300, WireType.String, dest);
				SubItemToken token_localizationDeviceFontMap = ProtoWriter.StartSubItem(obj.localizationDeviceFontMap, dest);
				S8ProtobufTypeModel.Write(obj.localizationDeviceFontMap, dest);
				ProtoWriter.EndSubItem(token_localizationDeviceFontMap, dest);
			}
			// Fields 400 to 404 mix unconditional booleans with optional nested messages. The
			// order is kept ascending so the output stays deterministic for a given object.
			ProtoWriter.WriteFieldHeader(400, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.socialSignOnEnabled, dest);
			ProtoWriter.WriteFieldHeader(401, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.shouldSignoutOfAllNetworks, dest);
			// If this member is null, field 402 is omitted entirely. A reader then sees the same
			// result as if the sender never set it.
			if(obj.socialSignOnSuppressMessages != null) {
				ProtoWriter.WriteFieldHeader(402, WireType.String, dest);
				SubItemToken token_socialSignOnSuppressMessages = ProtoWriter.StartSubItem(obj.socialSignOnSuppressMessages, dest);
				S8ProtobufTypeModel.Write(obj.socialSignOnSuppressMessages, dest);
				ProtoWriter.EndSubItem(token_socialSignOnSuppressMessages, dest);
			}
			ProtoWriter.WriteFieldHeader(403, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(obj.automaticLoginToGameCenter, dest);
			// This is the last field written. After the call returns, the caller's writer sits
			// just past this message's content, which an enclosing EndSubItem, if any, then
			// closes.
			if(obj.socialSignOnNetworkDisplayNames != null) {
				ProtoWriter.WriteFieldHeader(404, WireType.String, dest);
				SubItemToken token_socialSignOnNetworkDisplayNames = ProtoWriter.StartSubItem(obj.socialSignOnNetworkDisplayNames, dest);
				S8ProtobufTypeModel.Write(obj.socialSignOnNetworkDisplayNames, dest);
				ProtoWriter.EndSubItem(token_socialSignOnNetworkDisplayNames, dest);
			}
		}
	}
}
#pragma warning restore 1591, 0612, 3021
