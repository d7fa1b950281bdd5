/*
 * Deserializes an AppConstantsMessage from a protobuf-net ProtoReader into either an object the
 * caller passes in or one created on demand. The single Read method loops over field headers and
 * dispatches on the field number. Scalar fields are decoded directly and overwrite the current
 * member. Nested messages are bracketed by StartSubItem/EndSubItem and handed to the Read overload
 * for their type. Repeated fields append to the existing list or to a new one, and unknown field
 * numbers are skipped. The reader's position is the only state shared with the nested Read calls,
 * so every sub-item must be opened and closed in matching pairs.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
	/** Manages Protocol Buffers **/
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Merges every field found in source into instance and returns it, creating the object
		/// lazily when instance is null. Fields absent from the stream keep whatever values
		/// instance already had, so passing an existing object fills it in rather than replacing
		/// it. The reader must be positioned at the start of this message's fields. The method
		/// stops at the end of the current message or sub-item, leaving the outer reader where the
		/// caller expects it.
		/// </summary>
		private static Belsavel.Game.AppConstantsMessage Read(Belsavel.Game.AppConstantsMessage instance, global::ProtoBuf.ProtoReader source)
		{
			// Holds the decoded deviceTier for field 10. It is declared once outside the loop and
			// set by one of the four valid branches before it is stored. It starts at the enum's
			// default.
			global::AssetQuality enumtmp = default(global::AssetQuality);
			// Field number of the header just read. Values 1 through 66 are mapped below; any
			// other positive number falls through to the skip branch.
			int num;
			// ReadFieldHeader returns 0 when no field remains, which ends the loop. Every branch
			// ends with continue, so one field, or one run of a repeated field, is consumed per
			// pass. If a field number appears more than once, scalars keep the last value and
			// sub-messages are merged again.
			while ((num = source.ReadFieldHeader ()) > 0)
			{
			if (num == 1)
			{
			// Every branch repeats this check, so the object is created only once a field is
			// actually seen. NoteObject registers the new object with the reader before any of its
			// fields are filled in.
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// The current sharedConstants is passed to the nested Read so it can merge into an
			// existing sub-object. Whatever that call returns is what gets stored.
			Belsavel.Core.AppConstants.SharedConstantsMessage subItem = instance.sharedConstants;
			// StartSubItem reads the length prefix and confines the reader to this sub-message.
			// The returned token must go to EndSubItem after the nested Read; otherwise the outer
			// loop would resume at the wrong byte.
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem (source);
			Belsavel.Core.AppConstants.SharedConstantsMessage value = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token, source);
			Belsavel.Core.AppConstants.SharedConstantsMessage value1 = value;
			// A null result leaves the existing member untouched rather than clearing it.
			if (value1 != (Belsavel.Core.AppConstants.SharedConstantsMessage) null)
			{
				instance.sharedConstants = value1;
			}
			continue;
			}
			else if (num == 2)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// ReadInt32 decodes according to the header's wire type and the value overwrites the
			// member. A second occurrence of field 2 simply replaces the first. No range check is
			// applied, so zero or negative cache times pass through unchanged.
			int value2 = source.ReadInt32 ();
			instance.leaderboardCacheTime = value2;
			continue;
			}
			else if (num == 3)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Uses the same merge pattern as field 1: the existing tilePrefabs goes into the
			// nested Read, token1 brackets the sub-message, and only a non-null result is stored.
			Belsavel.Game.TileToPrefabMapMessage subItem1 = instance.tilePrefabs;
			global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			Belsavel.Game.TileToPrefabMapMessage value3 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem1, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token1, source);
			Belsavel.Game.TileToPrefabMapMessage value4 = value3;
			if (value4 != (Belsavel.Game.TileToPrefabMapMessage) null)
			{
				instance.tilePrefabs = value4;
			}
			continue;
			}
			else if (num == 4)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value5 = source.ReadInt32 ();
			instance.energyRefillItemId = value5;
			continue;
			}
			else if (num == 5)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value6 = source.ReadInt32 ();
			instance.energyRecoveryTime = value6;
			continue;
			}
			else if (num == 6)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value7 = source.ReadInt32 ();
			instance.energyIncrement = value7;
			continue;
			}
			else if (num == 7)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Overload resolution on the static type of subItem2 picks the
			// IntToIntDictionaryMessage Read. Changing this member's declared type would route the
			// same bytes to a different overload without any error here.
			IntToIntDictionaryMessage subItem2 = instance.scores;
			global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			IntToIntDictionaryMessage value8 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem2, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token2, source);
			IntToIntDictionaryMessage value9 = value8;
			if (value9 != (IntToIntDictionaryMessage) null)
			{
				instance.scores = value9;
			}
			continue;
			}
			else if (num == 8)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Each occurrence of field 8 overwrites autoLoginSocialPlatform, so the last boolean
			// in the stream wins.
			bool value10 = source.ReadBoolean ();
			instance.autoLoginSocialPlatform = value10;
			continue;
			}
			else if (num == 9)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// qualityTieredAssets is a string-to-string dictionary message, read through its own
			// overload with the same bracket-and-merge steps as the other sub-messages.
			StringToStringDictionaryMessage subItem3 = instance.qualityTieredAssets;
			global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			StringToStringDictionaryMessage value11 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem3, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token3, source);
			StringToStringDictionaryMessage value12 = value11;
			if (value12 != (StringToStringDictionaryMessage) null)
			{
				instance.qualityTieredAssets = value12;
			}
			continue;
			}
			else if (num == 10)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// The wire value is tested against each known tier in turn: 0 gives None, 1 Low, 2
			// Medium and 3 High. For example, a stored 2 passes the first two inequality tests,
			// fails value13 != 2 and sets Medium. Any other number, such as 7 or -1, reaches
			// ThrowEnumException, so an unknown tier aborts the whole read instead of being
			// stored.
			int value13 = source.ReadInt32 ();
			if (value13 != 0)
			{
				if (value13 != 1)
				{
					if (value13 != 2)
					{
						if (value13 != 3) source.ThrowEnumException (typeof (global::AssetQuality), value13);
						else enumtmp = global::AssetQuality.High;
					}
					else enumtmp = global::AssetQuality.Medium;
				}
				else enumtmp = global::AssetQuality.Low;
			} else enumtmp = global::AssetQuality.None;
			// Reached only after one of the four matches, because ThrowEnumException throws for
			// unmatched values. enumtmp therefore always holds a defined tier here.
			instance.deviceTier = (enumtmp);
			continue;
			}
			else if (num == 11)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// localNotificationConstants is a single nested message and is merged in place like
			// field 1. Contrast this with field 12, whose entries are always created fresh.
			Belsavel.Game.LocalNotificationConstantsMessage subItem4 = instance.localNotificationConstants;
			global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			Belsavel.Game.LocalNotificationConstantsMessage value14 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem4, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token4, source);
			Belsavel.Game.LocalNotificationConstantsMessage value15 = value14;
			if (value15 != (Belsavel.Game.LocalNotificationConstantsMessage) null)
			{
				instance.localNotificationConstants = value15;
			}
			continue;
			}
			else if (num == 12)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Repeated sub-messages are appended to the existing list when there is one. oldVal
			// keeps the original reference so that the assignment below can be skipped when the
			// list was changed in place.
			List<global::Belsavel.Game.LocalNotificationMessage> localNotifications = instance.localNotifications;
			List<global::Belsavel.Game.LocalNotificationMessage> oldVal = localNotifications;
			if (localNotifications == null)
			{
				localNotifications = new List<global::Belsavel.Game.LocalNotificationMessage>();
			}
			// FieldNumber captures 12, so TryReadFieldHeader consumes the next header only when it
			// is also field 12. A different header is left for the outer loop. For example, three
			// consecutive field-12 entries followed by field 13 add three elements and then hand
			// field 13 back to ReadFieldHeader.
			int field = source.FieldNumber;
			do
			{
				global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem (source);
				// Each element is read with a null instance, so every entry is a new object and
				// never a merge into an element already in the list.
				global::Belsavel.Game.LocalNotificationMessage value16 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read ((Belsavel.Game.LocalNotificationMessage) null, source);
				global::ProtoBuf.ProtoReader.EndSubItem (token5, source);
				localNotifications.Add (value16);
			} while (source.TryReadFieldHeader (field));
			List<global::Belsavel.Game.LocalNotificationMessage> value17 = localNotifications;
			// value18 is null when the existing list was reused, because its items were already
			// added in place. It is the new list otherwise. So instance.localNotifications is
			// assigned only when it was null before this field.
			List<global::Belsavel.Game.LocalNotificationMessage> value18 = oldVal == value17 ? null : localNotifications;
			if (value18 != (List<global::Belsavel.Game.LocalNotificationMessage>) null)
			{
				instance.localNotifications = value18;
			}
			continue;
			}
			else if (num == 13)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value19 = source.ReadInt32 ();
			instance.facebookInitialLoginBonusFavor = value19;
			continue;
			}
			else if (num == 14)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value20 = source.ReadInt32 ();
			// giftItemId is stored exactly as read. Like the other item-id fields here, it is not
			// checked against any table of items.
			instance.giftItemId = value20;
			continue;
			}
			else if (num == 15)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// facebookDialogConstants follows the sub-message pattern, with token6 pairing
			// StartSubItem and EndSubItem around the nested Read.
			Belsavel.Game.FacebookDialogConstantsMessage subItem5 = instance.facebookDialogConstants;
			global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			Belsavel.Game.FacebookDialogConstantsMessage value21 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem5, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token6, source);
			Belsavel.Game.FacebookDialogConstantsMessage value22 = value21;
			if (value22 != (Belsavel.Game.FacebookDialogConstantsMessage) null)
			{
				instance.facebookDialogConstants = value22;
			}
			continue;
			}
			else if (num == 16)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value23 = source.ReadInt32 ();
			instance.extraMovesItemId = value23;
			continue;
			}
			else if (num == 17)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value24 = source.ReadInt32 ();
			// The maximum slot count is taken as read, with no clamp; a zero or negative value is
			// stored unchanged.
			instance.boostSlotsMaxCount = value24;
			continue;
			}
			else if (num == 18)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value25 = source.ReadInt32 ();
			instance.maxGiftsAcceptedPerDay = value25;
			continue;
			}
			else if (num == 19)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value26 = source.ReadInt32 ();
			instance.newsRefreshInterval = value26;
			continue;
			}
			else if (num == 20)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value27 = source.ReadInt32 ();
			instance.groupDataRefreshInterval = value27;
			continue;
			}
			else if (num == 21)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// bigText uses the IntToStringDictionaryMessage overload, the same one used for
			// itemIconMapping in field 53.
			IntToStringDictionaryMessage subItem6 = instance.bigText;
			global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			IntToStringDictionaryMessage value28 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem6, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token7, source);
			IntToStringDictionaryMessage value29 = value28;
			if (value29 != (IntToStringDictionaryMessage) null)
			{
				instance.bigText = value29;
			}
			continue;
			}
			else if (num == 22)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Each boolean flag is independent; nothing here relates disableFBInvites to
			// disableUpsellFBIncentivization in field 27.
			bool value30 = source.ReadBoolean ();
			instance.disableFBInvites = value30;
			continue;
			}
			else if (num == 23)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// ReadString decodes the length-delimited UTF-8 text. The null check means only a
			// non-null string replaces saleProductId, while an empty string still overwrites it.
			string value31 = source.ReadString ();
			if (value31 != null)
			{
				instance.saleProductId = value31;
			}
			continue;
			}
			else if (num == 24)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value32 = source.ReadInt32 ();
			instance.saleDialogCooldown = value32;
			continue;
			}
			else if (num == 25)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value33 = source.ReadInt32 ();
			instance.minPackageDownloadLevel = value33;
			continue;
			}
			else if (num == 26)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Repeated strings use the same reuse-or-create list logic as field 12. Each element
			// is read directly with ReadString, so every occurrence of field 26 adds exactly one
			// entry and existing entries are never removed.
			List<string> loadingScreenImages = instance.loadingScreenImages;
			List<string> oldVal1 = loadingScreenImages;
			if (loadingScreenImages == null)
			{
				loadingScreenImages = new List<string>();
			}
			// As with field 12, the loop keeps reading while the next header repeats field 26. The
			// strings are appended in stream order.
			int field1 = source.FieldNumber;
			do
			{
				loadingScreenImages.Add(source.ReadString());
			} while (source.TryReadFieldHeader (field1));
			List<string> value34 = loadingScreenImages;
			// Assigns the list only when it was newly created; a reused list already holds the
			// added strings.
			List<string> value35 = oldVal1 == value34 ? null : loadingScreenImages;
			if (value35 != (List<string>) null)
			{
				instance.loadingScreenImages = value35;
			}
			continue;
			}
			else if (num == 27)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			bool value36 = source.ReadBoolean ();
			instance.disableUpsellFBIncentivization = value36;
			continue;
			}
			else if (num == 28)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value37 = source.ReadInt32 ();
			instance.minLevelForQuests = value37;
			continue;
			}
			else if (num == 29)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value38 = source.ReadInt32 ();
			instance.minLevelForReplayKit = value38;
			continue;
			}
			else if (num == 30)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// animations is merged into any existing AnimationsMessage through its own Read
			// overload. A null return keeps the previous object.
			Belsavel.Game.AnimationsMessage subItem7 = instance.animations;
			global::ProtoBuf.SubItemToken token8 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			Belsavel.Game.AnimationsMessage value39 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem7, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token8, source);
			Belsavel.Game.AnimationsMessage value40 = value39;
			if (value40 != (Belsavel.Game.AnimationsMessage) null)
			{
				instance.animations = value40;
			}
			continue;
			}
			else if (num == 31)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value41 = source.ReadInt32 ();
			instance.miningMinScrollPreventingRowsAtBottom = value41;
			continue;
			}
			else if (num == 32)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value42 = source.ReadInt32 ();
			instance.miningMinScrollRows = value42;
			continue;
			}
			else if (num == 33)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Fields 33 through 41 are single-precision values read with ReadSingle. Each radius
			// and magnitude is stored independently, and no relation between them is enforced
			// here.
			float value43 = source.ReadSingle ();
			instance.defaultDeformRadius = value43;
			continue;
			}
			else if (num == 34)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value44 = source.ReadSingle ();
			instance.matchDeformRadius = value44;
			continue;
			}
			else if (num == 35)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value45 = source.ReadSingle ();
			instance.bombDeformRadius = value45;
			continue;
			}
			else if (num == 36)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value46 = source.ReadSingle ();
			instance.lineBlastDeformRadius = value46;
			continue;
			}
			else if (num == 37)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value47 = source.ReadSingle ();
			instance.swapDeformRadius = value47;
			continue;
			}
			else if (num == 38)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// The magnitude fields mirror the radius fields but are set separately. A stream may
			// carry one without the other, in which case the missing one keeps its prior value.
			float value48 = source.ReadSingle ();
			instance.defaultDeformMagnitude = value48;
			continue;
			}
			else if (num == 39)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value49 = source.ReadSingle ();
			instance.matchDeformMagnitude = value49;
			continue;
			}
			else if (num == 40)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value50 = source.ReadSingle ();
			instance.bombDeformMagnitude = value50;
			continue;
			}
			else if (num == 41)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			float value51 = source.ReadSingle ();
			instance.swapDeformMagnitude = value51;
			continue;
			}
			else if (num == 42)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Names (field 42) and multipliers (field 43) are filled as separate lists. Nothing
			// here checks that they end up the same length.
			List<string> fakeLeaderboardNames = instance.fakeLeaderboardNames;
			List<string> oldVal2 = fakeLeaderboardNames;
			if (fakeLeaderboardNames == null)
			{
				fakeLeaderboardNames = new List<string>();
			}
			int field2 = source.FieldNumber;
			do
			{
				fakeLeaderboardNames.Add(source.ReadString());
			} while (source.TryReadFieldHeader (field2));
			List<string> value52 = fakeLeaderboardNames;
			List<string> value53 = oldVal2 == value52 ? null : fakeLeaderboardNames;
			if (value53 != (List<string>) null)
			{
				instance.fakeLeaderboardNames = value53;
			}
			continue;
			}
			else if (num == 43)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			List<float> fakeLeaderboardMultipliers = instance.fakeLeaderboardMultipliers;
			List<float> oldVal3 = fakeLeaderboardMultipliers;
			if (fakeLeaderboardMultipliers == null)
			{
				fakeLeaderboardMultipliers = new List<float>();
			}
			// A repeated float may arrive unpacked, with one header per value, or packed as a
			// single length-delimited block. The wire type of the current header decides which
			// path runs, and both paths append to the same list.
			if (source.WireType != global::ProtoBuf.WireType.String)
			{
				// Unpacked path: one float per header, continuing while the next header is still
				// field 43.
				int field3 = source.FieldNumber;
				do
				{
					fakeLeaderboardMultipliers.Add(source.ReadSingle());
				} while (source.TryReadFieldHeader (field3));
			}
			else
			{
				// Packed path: the block is opened as a sub-item, and HasSubValue stays true until
				// its bytes are used up. For example, a 12-byte block yields three 4-byte floats.
				global::ProtoBuf.SubItemToken token9 = global::ProtoBuf.ProtoReader.StartSubItem (source);
				while (global::ProtoBuf.ProtoReader.HasSubValue (global::ProtoBuf.WireType.Fixed32, source))
				{
					fakeLeaderboardMultipliers.Add(source.ReadSingle());
				}
				global::ProtoBuf.ProtoReader.EndSubItem (token9, source);
			}
			List<float> value54 = fakeLeaderboardMultipliers;
			// As with the other lists, the member is assigned only when the list was created
			// during this read.
			List<float> value55 = oldVal3 == value54 ? null : fakeLeaderboardMultipliers;
			if (value55 != (List<float>) null)
			{
				instance.fakeLeaderboardMultipliers = value55;
			}
			continue;
			}
			else if (num == 44)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value56 = source.ReadInt32 ();
			instance.infiniteEnergyItemId = value56;
			continue;
			}
			else if (num == 45)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value57 = source.ReadInt32 ();
			// defaultVortexCount is stored as read. A negative count is not rejected here.
			instance.defaultVortexCount = value57;
			continue;
			}
			else if (num == 46)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// thirdPartyConstants is merged through its own overload; token10 must be closed
			// before the next header is read.
			Belsavel.Game.ThirdPartyConstantsMessage subItem8 = instance.thirdPartyConstants;
			global::ProtoBuf.SubItemToken token10 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			Belsavel.Game.ThirdPartyConstantsMessage value58 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem8, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token10, source);
			Belsavel.Game.ThirdPartyConstantsMessage value59 = value58;
			if (value59 != (Belsavel.Game.ThirdPartyConstantsMessage) null)
			{
				instance.thirdPartyConstants = value59;
			}
			continue;
			}
			else if (num == 47)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// idleAnimationProbabilities is a string-to-int dictionary message read by the same
			// overload as objectPoolLimits in field 65. The integers are stored as they arrive,
			// with no normalization.
			StringToIntDictionaryMessage subItem9 = instance.idleAnimationProbabilities;
			global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			StringToIntDictionaryMessage value60 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem9, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token11, source);
			StringToIntDictionaryMessage value61 = value60;
			if (value61 != (StringToIntDictionaryMessage) null)
			{
				instance.idleAnimationProbabilities = value61;
			}
			continue;
			}
			else if (num == 48)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value62 = source.ReadInt32 ();
			instance.butterflyMoveRestoreCount = value62;
			continue;
			}
			else if (num == 49)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value63 = source.ReadInt32 ();
			instance.gateVisibleLevelDistance = value63;
			continue;
			}
			else if (num == 50)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// targetScoresOverride maps integers to integer arrays and is merged in place like
			// every other nested message in this method.
			IntToIntArrayDictionaryMessage subItem10 = instance.targetScoresOverride;
			global::ProtoBuf.SubItemToken token12 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			IntToIntArrayDictionaryMessage value64 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem10, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token12, source);
			IntToIntArrayDictionaryMessage value65 = value64;
			if (value65 != (IntToIntArrayDictionaryMessage) null)
			{
				instance.targetScoresOverride = value65;
			}
			continue;
			}
			else if (num == 51)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			bool value66 = source.ReadBoolean ();
			instance.eventsEnabled = value66;
			continue;
			}
			else if (num == 52)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// The delay is a raw float, stored with no clamp, so a negative value passes through
			// unchanged.
			float value67 = source.ReadSingle ();
			instance.levelCompleteMusicDelay = value67;
			continue;
			}
			else if (num == 53)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// itemIconMapping reuses the IntToStringDictionaryMessage overload, so both fields
			// share one decoding path.
			IntToStringDictionaryMessage subItem11 = instance.itemIconMapping;
			global::ProtoBuf.SubItemToken token13 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			IntToStringDictionaryMessage value68 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem11, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token13, source);
			IntToStringDictionaryMessage value69 = value68;
			if (value69 != (IntToStringDictionaryMessage) null)
			{
				instance.itemIconMapping = value69;
			}
			continue;
			}
			else if (num == 54)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Fields 54 through 60 are separate integer settings. Each overwrites its own member,
			// and none is validated against the others; for example, a minimum level above a
			// maximum window is accepted.
			int value70 = source.ReadInt32 ();
			instance.replayEventLevelCooldown = value70;
			continue;
			}
			else if (num == 55)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value71 = source.ReadInt32 ();
			instance.replayEventMinLevel = value71;
			continue;
			}
			else if (num == 56)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value72 = source.ReadInt32 ();
			instance.replayEventLowestReplayLevel = value72;
			continue;
			}
			else if (num == 57)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value73 = source.ReadInt32 ();
			instance.replayEventNumberOfPreviousLevelsInForceAddWindow = value73;
			continue;
			}
			else if (num == 58)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value74 = source.ReadInt32 ();
			instance.replayEventNumberOfLevelsToForceAdd = value74;
			continue;
			}
			else if (num == 59)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value75 = source.ReadInt32 ();
			instance.replayEventMaxWindow = value75;
			continue;
			}
			else if (num == 60)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			int value76 = source.ReadInt32 ();
			instance.replayEventMaxNumberOfReplayLevels = value76;
			continue;
			}
			else if (num == 61)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// The proportion is read as a raw float and is not clamped to the range 0 to 1 here.
			float value77 = source.ReadSingle ();
			instance.replayEventProportionOfEligibleLevels = value77;
			continue;
			}
			else if (num == 62)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Fields 62 through 64 are independent flags. The last occurrence of each in the
			// stream decides its value.
			bool value78 = source.ReadBoolean ();
			instance.useOutOfEnergyPromotion = value78;
			continue;
			}
			else if (num == 63)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			bool value79 = source.ReadBoolean ();
			instance.outOfEnergyPromotionOnMap = value79;
			continue;
			}
			else if (num == 64)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			bool value80 = source.ReadBoolean ();
			instance.outOfEnergyBundlePackDisplayEnabled = value80;
			continue;
			}
			else if (num == 65)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// objectPoolLimits is merged into any existing dictionary message, so limits already
			// present and absent from the stream are kept.
			StringToIntDictionaryMessage subItem12 = instance.objectPoolLimits;
			global::ProtoBuf.SubItemToken token14 = global::ProtoBuf.ProtoReader.StartSubItem (source);
			StringToIntDictionaryMessage value81 = Belsavel.Core.Protobuf.S8ProtobufTypeModel.Read (subItem12, source);
			global::ProtoBuf.ProtoReader.EndSubItem (token14, source);
			StringToIntDictionaryMessage value82 = value81;
			if (value82 != (StringToIntDictionaryMessage) null)
			{
				instance.objectPoolLimits = value82;
			}
			continue;
			}
			else if (num == 66)
			{
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			// Field 66 is the highest number mapped; any higher number goes to the skip branch
			// below.
			int value83 = source.ReadInt32 ();
			instance.maxSecondsToWaitForBoardLoading = value83;
			continue;
			}
			else
			{
			// A field number outside 1 to 66 is consumed by SkipField according to its wire type,
			// so data with extra fields still loads. The object is still created here, so a
			// message containing only unknown fields yields an instance with default members.
			if (instance == null)
			{
				global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
				global::ProtoBuf.ProtoReader.NoteObject (o, source);
				instance = o;
			}
			source.SkipField ();
			continue;
			}
			}
			// Covers a message with no fields at all and a null instance, so the method never
			// returns null.
			if (instance == null)
			{
			global::Belsavel.Game.AppConstantsMessage o = new global::Belsavel.Game.AppConstantsMessage ();
			global::ProtoBuf.ProtoReader.NoteObject (o, source);
			instance = o;
			}
			// Returns the caller's object when one was passed in, and the new one otherwise.
			// Callers must use this return value, since a null argument cannot be replaced in
			// place.
			return instance;
		}
	}
}
