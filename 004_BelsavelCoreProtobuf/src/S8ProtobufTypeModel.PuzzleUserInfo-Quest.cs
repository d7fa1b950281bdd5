/*
 * Reads and writes protobuf wire data for a few message types through static overloads of Read and
 * Write that call each other for nested messages. Each Read loops over field headers until the
 * reader reports the end of the current message. It fills an instance that it is either given or
 * creates on first need, and it skips any field number it does not know. Each Write first rejects
 * subclasses, then emits fields in ascending field-number order. Nested messages are framed by a
 * StartSubItem/EndSubItem token pair on the same reader or writer.
 */
using System;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Merges wire data into obj when one is passed, or builds a new instance otherwise. Fields
		/// 1 and 3 are nested dictionary messages, field 2 is a bool and fields 4 to 6 are int32
		/// values. The loop stops when ReadFieldHeader returns 0 or less, which marks the end of
		/// this message or sub-item. A field number that appears twice overwrites the earlier
		/// value, so the last one wins.
		/// </summary>
		private static Belsavel.Core.GameContext.PuzzleUserInfoMessage Read(Belsavel.Core.GameContext.PuzzleUserInfoMessage obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					// The instance is only created once a field actually arrives. NoteObject
					// registers it with the reader before anything is read into it.
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
						obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
					}
					// The current levelProgress is handed to the nested Read, so incoming entries
					// merge into the existing dictionary instead of replacing it. A null result
					// leaves the field as it was.
					global::Belsavel.Levels.LevelProgressDictionaryMessage obj2 = obj.levelProgress;
					// StartSubItem reads the length prefix and limits the reader to that
					// sub-message. EndSubItem must receive this same token after the nested Read,
					// or the outer message's remaining fields would be read from the wrong
					// position.
					global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					Belsavel.Levels.LevelProgressDictionaryMessage val2 = Read(obj2, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(val, reader);
					global::Belsavel.Levels.LevelProgressDictionaryMessage val3 = val2;
					if (val3 != null)
					{
						obj.levelProgress = val3;
					}
					continue;
				}
				case 2:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
						obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
					}
					// A bool arrives as a varint, and any nonzero value reads as true.
					bool flag = reader.ReadBoolean();
					obj.isHintsEnabled = flag;
					continue;
				}
				case 3:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
						obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
					}
					// Same merge pattern as field 1: the existing inventory dictionary receives
					// the nested entries, and a null result keeps the old reference.
					IntToIntDictionaryMessage obj4 = obj.inventory;
					global::ProtoBuf.SubItemToken val4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					IntToIntDictionaryMessage val5 = Read(obj4, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(val4, reader);
					IntToIntDictionaryMessage val6 = val5;
					if (val6 != null)
					{
						obj.inventory = val6;
					}
					continue;
				}
				case 4:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
						obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
					}
					// All three timer fields are plain int32 varints. A field absent from the
					// stream keeps whatever value obj already held.
					int num2 = reader.ReadInt32();
					obj.timeForInfiniteEnergy = num2;
					continue;
				}
				case 5:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
						obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
					}
					int num4 = reader.ReadInt32();
					obj.infiniteEnergyLastCheckPoint = num4;
					continue;
				}
				case 6:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
						obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
					}
					int num6 = reader.ReadInt32();
					obj.lastPurchaseTime = num6;
					continue;
				}
				}
				// Field numbers outside 1 to 6 fall out of the switch to here. The instance is
				// still created, so a stream holding only unknown fields yields a default object
				// rather than null.
				if ((object)obj == null)
				{
					object o;
					global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
					obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
				}
				// SkipField consumes the unknown field according to its wire type, so extra fields
				// from another sender do not stop the read.
				reader.SkipField();
			}
			// Reached for an empty message with no fields at all; the method therefore never
			// returns null.
			if ((object)obj == null)
			{
				object o;
				global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage()), reader);
				obj = (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage)o;
			}
			return obj;
		}
		/// <summary>
		/// Writes the change event as field 1, a nested message, and questId as field 2. Only the
		/// exact type is accepted: any subclass makes ThrowUnexpectedSubtype throw, because its
		/// extra data would be silently dropped.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage obj, global::ProtoBuf.ProtoWriter writer)
		{
			if ((object)((object)obj).GetType() != (object)typeof(global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage), ((object)obj).GetType());
			}
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
			// A null ChangeEventMessage writes no field 1. The matching Read then leaves that
			// property untouched rather than clearing it.
			if ((object)changeEventMessage != null)
			{
				// WireType.String means length-delimited. The StartSubItem/EndSubItem pair around
				// the nested Write produces that length prefix.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)changeEventMessage, writer);
				Write(changeEventMessage, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
			// questId is always written, even when it is 0. For example, questId 7 becomes header
			// byte 0x10 ((2 << 3) | 0) followed by varint 0x07.
			int num = obj.questId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		/// <summary>
		/// Mirrors the Write above, merging field 1 into the existing ChangeEventMessage and
		/// reading field 2 as questId. Unknown fields are skipped, and the method always returns an
		/// instance.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage Read(Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage()), reader);
						obj = (global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage)o;
					}
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj2 = obj.ChangeEventMessage;
					global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing the current ChangeEventMessage lets the nested Read fill it in
					// place. It creates a new one only when that property is null.
					Belsavel.Core.ChangeEvents.ChangeEventMessage val2 = Read(obj2, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(val, reader);
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage val3 = val2;
					if (val3 != null)
					{
						obj.ChangeEventMessage = val3;
					}
					continue;
				}
				case 2:
				{
					if ((object)obj == null)
					{
						object o;
						global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage()), reader);
						obj = (global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage)o;
					}
					int questId = reader.ReadInt32();
					obj.questId = questId;
					continue;
				}
				}
				if ((object)obj == null)
				{
					object o;
					global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage()), reader);
					obj = (global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage)o;
				}
				reader.SkipField();
			}
			if ((object)obj == null)
			{
				object o;
				global::ProtoBuf.ProtoReader.NoteObject((o = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage()), reader);
				obj = (global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage)o;
			}
			return obj;
		}
		/// <summary>
		/// Writes a quest definition as fields 1 to 43 in ascending order. Numeric and bool fields
		/// are written on every call, including zero values. Strings and nested messages are
		/// omitted when null. Arrays become repeated, unpacked fields that carry one header per
		/// element.
		/// </summary>
		private static void Write(Belsavel.Core.GameContext.QuestMessage obj, global::ProtoBuf.ProtoWriter writer)
		{
			if ((object)((object)obj).GetType() != (object)typeof(global::Belsavel.Core.GameContext.QuestMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.QuestMessage), ((object)obj).GetType());
			}
			int num = obj.questId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
			string text = obj.title;
			if (text != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
			// Each parent id gets its own field-3 header; for example, [5, 9] writes 0x18 0x05
			// 0x18 0x09. A null array and an empty array both write nothing, so a reader cannot
			// tell them apart.
			int[] array = obj.parentIds;
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					int num2 = array[i];
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
				}
			}
			// orParentIds uses the same unpacked layout under field 4. It stays separate from
			// parentIds even when both hold the same ids.
			int[] array2 = obj.orParentIds;
			if (array2 != null)
			{
				for (int j = 0; j < array2.Length; j++)
				{
					int num3 = array2[j];
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
				}
			}
			int num4 = obj.customType;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
			string text2 = obj.chainName;
			if (text2 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(text2, writer);
			}
			int num5 = obj.displayPriority;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
			int num6 = obj.externalPriority;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
			int num7 = obj.expirationRewardFavorCost;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
			// Both long time fields, here and in field 16, use WriteInt64 as varints. A negative
			// value sign-extends and takes ten bytes.
			long num8 = obj.expirationTime;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(num8, writer);
			string text3 = obj.icon;
			if (text3 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(text3, writer);
			}
			int num9 = obj.guideId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num9, writer);
			// The short fields 13 to 15 and 22 to 23 go through WriteInt16 but share the Variant
			// wire type with the int fields.
			short num10 = obj.maxLevel;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(num10, writer);
			short num11 = obj.minLevel;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(num11, writer);
			short num12 = obj.minRating;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(num12, writer);
			long num13 = obj.releaseTime;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(num13, writer);
			int num14 = obj.rewardCash;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num14, writer);
			int num15 = obj.rewardSecondary;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num15, writer);
			int num16 = obj.rewardExperience;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num16, writer);
			int num17 = obj.rewardFavorPoints;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num17, writer);
			int num18 = obj.rewardFood;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num18, writer);
			short num19 = obj.rewardStars;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(num19, writer);
			short num20 = obj.rewardEnergy;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt16(num20, writer);
			int num21 = obj.rewardItemId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num21, writer);
			string text4 = obj.rewardImageName;
			if (text4 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(text4, writer);
			}
			// rewardHidden is written as a varint 0 or 1 on every call, including when it is
			// false.
			bool flag = obj.rewardHidden;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
			int num22 = obj.rewardItemQuantity;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num22, writer);
			int num23 = obj.rewardUnlockItemId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num23, writer);
			int num24 = obj.rewardUnlockCraftId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num24, writer);
			int num25 = obj.rewardUnlockExpansionId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num25, writer);
			string text5 = obj.rewardAction;
			if (text5 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(text5, writer);
			}
			// Each task is written as its own length-delimited field-32 entry. Null elements are
			// skipped without a placeholder, so [a, null, b] writes two entries, and a reader sees
			// b at index 1.
			Belsavel.Core.GameContext.QuestTaskMessage[] array3 = obj.tasks;
			if (array3 != null)
			{
				Belsavel.Core.GameContext.QuestTaskMessage[] array4 = array3;
				foreach (Belsavel.Core.GameContext.QuestTaskMessage questTaskMessage in array4)
				{
					if (questTaskMessage != null)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)questTaskMessage, writer);
						Write(questTaskMessage, writer);
						global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
					}
				}
			}
			int num26 = obj.timeLimit;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num26, writer);
			// The four single view messages, fields 34 to 37, are each written only when set. Each
			// is framed by its own sub-item token, which is declared fresh in every block.
			global::DetailsViewMessage detailsView = obj.detailsView;
			if (detailsView != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)detailsView, writer);
				Write(detailsView, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
			global::RewardViewMessage rewardView = obj.rewardView;
			if (rewardView != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)rewardView, writer);
				Write(rewardView, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
			global::IntroViewMessage introView = obj.introView;
			if (introView != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)introView, writer);
				Write(introView, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
			global::ExpirationViewMessage expirationView = obj.expirationView;
			if (expirationView != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)expirationView, writer);
				Write(expirationView, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
			global::IllustrationViewMessage[] illustrationViews = obj.illustrationViews;
			if (illustrationViews != null)
			{
				global::IllustrationViewMessage[] array5 = illustrationViews;
				// Same layout as tasks, under field 38: null illustration views are dropped, and
				// the positions of the remaining entries shift.
				foreach (global::IllustrationViewMessage illustrationViewMessage in array5)
				{
					if (illustrationViewMessage != null)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, writer);
						global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)illustrationViewMessage, writer);
						Write(illustrationViewMessage, writer);
						global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
					}
				}
			}
			// childIds uses the same unpacked layout as parentIds. It is written here, after the
			// views, because the output follows field-number order.
			int[] childIds = obj.childIds;
			if (childIds != null)
			{
				for (int k = 0; k < childIds.Length; k++)
				{
					int num27 = childIds[k];
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(num27, writer);
				}
			}
			// flags is written as a raw int32 varint with no interpretation of its bits.
			int num28 = obj.flags;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num28, writer);
			int num29 = obj.mutuallyExclusiveGroupId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num29, writer);
			string text6 = obj.achievementId;
			if (text6 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(text6, writer);
			}
			// The currency group is the last field, number 43. It is written only when non-null,
			// through the Write overload for its own type.
			global::Belsavel.Currency.GameCurrencyAmountGroupMessage rewardCurrencyGroup = obj.rewardCurrencyGroup;
			if (rewardCurrencyGroup != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken val = global::ProtoBuf.ProtoWriter.StartSubItem((object)rewardCurrencyGroup, writer);
				Write(rewardCurrencyGroup, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
		}

		private static global::Belsavel.Core.GameContext.QuestMessage Read(global::Belsavel.Core.GameContext.QuestMessage obj, global::ProtoBuf.ProtoReader source) {
			int num;
			while (((num = source.ReadFieldHeader()) > 0)) {
				switch (num) {
					case 1: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created1 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created1, source);
							obj = created1;
						}
						obj.questId = source.ReadInt32();
						break;
					}
					case 2: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created2 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created2, source);
							obj = created2;
						}
						obj.title = source.ReadString();
						break;
					}
					case 3: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created3 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created3, source);
							obj = created3;
						}
						global::System.Collections.Generic.List<int> list4 = new global::System.Collections.Generic.List<int>();
						if ((source.WireType == global::ProtoBuf.WireType.String)) {
							global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
							while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
								list4.Add(source.ReadInt32());
							}
							global::ProtoBuf.ProtoReader.EndSubItem(token6, source);
						}
						else {
							int field5 = source.FieldNumber;
							do {
								list4.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(field5));
						}
						int[] array7 = new int[list4.Count];
						list4.CopyTo(array7, 0);
						obj.parentIds = array7;
						break;
					}
					case 4: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created8 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created8, source);
							obj = created8;
						}
						global::System.Collections.Generic.List<int> list9 = new global::System.Collections.Generic.List<int>();
						if ((source.WireType == global::ProtoBuf.WireType.String)) {
							global::ProtoBuf.SubItemToken token11 = global::ProtoBuf.ProtoReader.StartSubItem(source);
							while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
								list9.Add(source.ReadInt32());
							}
							global::ProtoBuf.ProtoReader.EndSubItem(token11, source);
						}
						else {
							int field10 = source.FieldNumber;
							do {
								list9.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(field10));
						}
						int[] array12 = new int[list9.Count];
						list9.CopyTo(array12, 0);
						obj.orParentIds = array12;
						break;
					}
					case 5: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created13 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created13, source);
							obj = created13;
						}
						obj.customType = source.ReadInt32();
						break;
					}
					case 6: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created14 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created14, source);
							obj = created14;
						}
						obj.chainName = source.ReadString();
						break;
					}
					case 7: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created15 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created15, source);
							obj = created15;
						}
						obj.displayPriority = source.ReadInt32();
						break;
					}
					case 8: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created16 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created16, source);
							obj = created16;
						}
						obj.externalPriority = source.ReadInt32();
						break;
					}
					case 9: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created17 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created17, source);
							obj = created17;
						}
						obj.expirationRewardFavorCost = source.ReadInt32();
						break;
					}
					case 10: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created18 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created18, source);
							obj = created18;
						}
						obj.expirationTime = source.ReadInt64();
						break;
					}
					case 11: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created19 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created19, source);
							obj = created19;
						}
						obj.icon = source.ReadString();
						break;
					}
					case 12: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created20 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created20, source);
							obj = created20;
						}
						obj.guideId = source.ReadInt32();
						break;
					}
					case 13: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created21 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created21, source);
							obj = created21;
						}
						obj.maxLevel = source.ReadInt16();
						break;
					}
					case 14: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created22 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created22, source);
							obj = created22;
						}
						obj.minLevel = source.ReadInt16();
						break;
					}
					case 15: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created23 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created23, source);
							obj = created23;
						}
						obj.minRating = source.ReadInt16();
						break;
					}
					case 16: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created24 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created24, source);
							obj = created24;
						}
						obj.releaseTime = source.ReadInt64();
						break;
					}
					case 17: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created25 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created25, source);
							obj = created25;
						}
						obj.rewardCash = source.ReadInt32();
						break;
					}
					case 18: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created26 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created26, source);
							obj = created26;
						}
						obj.rewardSecondary = source.ReadInt32();
						break;
					}
					case 19: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created27 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created27, source);
							obj = created27;
						}
						obj.rewardExperience = source.ReadInt32();
						break;
					}
					case 20: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created28 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created28, source);
							obj = created28;
						}
						obj.rewardFavorPoints = source.ReadInt32();
						break;
					}
					case 21: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created29 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created29, source);
							obj = created29;
						}
						obj.rewardFood = source.ReadInt32();
						break;
					}
					case 22: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created30 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created30, source);
							obj = created30;
						}
						obj.rewardStars = source.ReadInt16();
						break;
					}
					case 23: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created31 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created31, source);
							obj = created31;
						}
						obj.rewardEnergy = source.ReadInt16();
						break;
					}
					case 24: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created32 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created32, source);
							obj = created32;
						}
						obj.rewardItemId = source.ReadInt32();
						break;
					}
					case 25: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created33 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created33, source);
							obj = created33;
						}
						obj.rewardImageName = source.ReadString();
						break;
					}
					case 26: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created34 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created34, source);
							obj = created34;
						}
						obj.rewardHidden = source.ReadBoolean();
						break;
					}
					case 27: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created35 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created35, source);
							obj = created35;
						}
						obj.rewardItemQuantity = source.ReadInt32();
						break;
					}
					case 28: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created36 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created36, source);
							obj = created36;
						}
						obj.rewardUnlockItemId = source.ReadInt32();
						break;
					}
					case 29: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created37 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created37, source);
							obj = created37;
						}
						obj.rewardUnlockCraftId = source.ReadInt32();
						break;
					}
					case 30: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created38 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created38, source);
							obj = created38;
						}
						obj.rewardUnlockExpansionId = source.ReadInt32();
						break;
					}
					case 31: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created39 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created39, source);
							obj = created39;
						}
						obj.rewardAction = source.ReadString();
						break;
					}
					case 32: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created40 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created40, source);
							obj = created40;
						}
						global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.QuestTaskMessage> list41 = new global::System.Collections.Generic.List<global::Belsavel.Core.GameContext.QuestTaskMessage>();
						int field42 = source.FieldNumber;
						do {
							global::ProtoBuf.SubItemToken token44 = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::Belsavel.Core.GameContext.QuestTaskMessage value43 = Read(((global::Belsavel.Core.GameContext.QuestTaskMessage)(null)), source);
							global::ProtoBuf.ProtoReader.EndSubItem(token44, source);
							list41.Add(value43);
						}
						while (source.TryReadFieldHeader(field42));
						global::Belsavel.Core.GameContext.QuestTaskMessage[] array45 = new global::Belsavel.Core.GameContext.QuestTaskMessage[list41.Count];
						list41.CopyTo(array45, 0);
						obj.tasks = array45;
						break;
					}
					case 33: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created46 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created46, source);
							obj = created46;
						}
						obj.timeLimit = source.ReadInt32();
						break;
					}
					case 34: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created47 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created47, source);
							obj = created47;
						}
						global::ProtoBuf.SubItemToken token49 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::DetailsViewMessage value48 = Read(obj.detailsView, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token49, source);
						if ((value48 != null)) {
							obj.detailsView = value48;
						}
						break;
					}
					case 35: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created50 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created50, source);
							obj = created50;
						}
						global::ProtoBuf.SubItemToken token52 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::RewardViewMessage value51 = Read(obj.rewardView, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token52, source);
						if ((value51 != null)) {
							obj.rewardView = value51;
						}
						break;
					}
					case 36: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created53 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created53, source);
							obj = created53;
						}
						global::ProtoBuf.SubItemToken token55 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::IntroViewMessage value54 = Read(obj.introView, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token55, source);
						if ((value54 != null)) {
							obj.introView = value54;
						}
						break;
					}
					case 37: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created56 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created56, source);
							obj = created56;
						}
						global::ProtoBuf.SubItemToken token58 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::ExpirationViewMessage value57 = Read(obj.expirationView, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token58, source);
						if ((value57 != null)) {
							obj.expirationView = value57;
						}
						break;
					}
					case 38: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created59 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created59, source);
							obj = created59;
						}
						global::System.Collections.Generic.List<global::IllustrationViewMessage> list60 = new global::System.Collections.Generic.List<global::IllustrationViewMessage>();
						int field61 = source.FieldNumber;
						do {
							global::ProtoBuf.SubItemToken token63 = global::ProtoBuf.ProtoReader.StartSubItem(source);
							global::IllustrationViewMessage value62 = Read(((global::IllustrationViewMessage)(null)), source);
							global::ProtoBuf.ProtoReader.EndSubItem(token63, source);
							list60.Add(value62);
						}
						while (source.TryReadFieldHeader(field61));
						global::IllustrationViewMessage[] array64 = new global::IllustrationViewMessage[list60.Count];
						list60.CopyTo(array64, 0);
						obj.illustrationViews = array64;
						break;
					}
					case 39: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created65 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created65, source);
							obj = created65;
						}
						global::System.Collections.Generic.List<int> list66 = new global::System.Collections.Generic.List<int>();
						if ((source.WireType == global::ProtoBuf.WireType.String)) {
							global::ProtoBuf.SubItemToken token68 = global::ProtoBuf.ProtoReader.StartSubItem(source);
							while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
								list66.Add(source.ReadInt32());
							}
							global::ProtoBuf.ProtoReader.EndSubItem(token68, source);
						}
						else {
							int field67 = source.FieldNumber;
							do {
								list66.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(field67));
						}
						int[] array69 = new int[list66.Count];
						list66.CopyTo(array69, 0);
						obj.childIds = array69;
						break;
					}
					case 40: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created70 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created70, source);
							obj = created70;
						}
						obj.flags = source.ReadInt32();
						break;
					}
					case 41: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created71 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created71, source);
							obj = created71;
						}
						obj.mutuallyExclusiveGroupId = source.ReadInt32();
						break;
					}
					case 42: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created72 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created72, source);
							obj = created72;
						}
						obj.achievementId = source.ReadString();
						break;
					}
					case 43: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created73 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created73, source);
							obj = created73;
						}
						global::ProtoBuf.SubItemToken token75 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::Belsavel.Currency.GameCurrencyAmountGroupMessage value74 = Read(obj.rewardCurrencyGroup, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token75, source);
						if ((value74 != null)) {
							obj.rewardCurrencyGroup = value74;
						}
						break;
					}
					default: {
						if ((obj == null)) {
							global::Belsavel.Core.GameContext.QuestMessage created76 = new global::Belsavel.Core.GameContext.QuestMessage();
							global::ProtoBuf.ProtoReader.NoteObject(created76, source);
							obj = created76;
						}
						source.SkipField();
						break;
					}
				}
			}
			if ((obj == null)) {
				global::Belsavel.Core.GameContext.QuestMessage created77 = new global::Belsavel.Core.GameContext.QuestMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created77, source);
				obj = created77;
			}
			return obj;
		}
	}
}
