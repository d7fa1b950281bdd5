/*
 * Static Write and Read overload pairs, one pair per message type, turn the preload settings and
 * the promotion-ad settings objects into protobuf wire fields and back. The Write methods emit
 * each member under a fixed field number. For nested or repeated members, they frame a sub-message
 * and call the matching Write overload, which is how PromotionAdDialogMessage and
 * PromotionAdIconMessage reach PromotionAdDialogItemMessage, and how PrefabPreloadInfoMessage
 * reaches PreloadedPrefabEntryMessage. The Read methods loop over field headers until the current
 * message ends, create the target object on the first field if none was passed in, append repeated
 * entries after any existing array, and skip unknown fields. Field numbers and wire types must
 * match between each Write and its Read, because they are the only link between what is written
 * and where it is stored.
 */
namespace Belsavel.Core.Protobuf {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        
        private static void Write(Belsavel.Core.Initialization.PrefabPreloadInfoMessage a, ProtoWriter b) {
            // Only the exact type's members are serialized, so a subclass instance is rejected
            // through ThrowUnexpectedSubtype instead of being written without its extra members.
            if ((a.GetType() != typeof(Belsavel.Core.Initialization.PrefabPreloadInfoMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Initialization.PrefabPreloadInfoMessage), a.GetType());
            }
			{
			// Each non-null entry becomes its own field 1 record, one record per entry. Null
			// entries are skipped, so an array {e0, null, e1} is written as two records and reads
			// back with length 2. A null or empty array writes nothing for field 1.
			Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[] typedValue = a.preloadedPrefabEntries;
			if ((typedValue != null))
			{
				Belsavel.Core.Initialization.PreloadedPrefabEntryMessage value0;
				for (int i0=0; (i0 < typedValue.Length); i0 = (i0 + 1))
				{
					value0 = typedValue[i0];
					if ((value0 != null))
					{
						// Field 1 uses the length-delimited wire type because each entry is a
						// nested message rather than a scalar.
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						// StartSubItem and EndSubItem must bracket the nested Write so the entry's
						// bytes are framed with their length; the reader relies on that frame to
						// know where one entry stops and the next field begins.
						SubItemToken tok0 = ProtoWriter.StartSubItem(value0, b);
						Write(value0, b);
						ProtoWriter.EndSubItem(tok0, b);
					}
				}
			}
			}
			{
			// Integers are written even when zero, so both timing fields are always present. As
			// plain varint int32 values, a negative number takes ten bytes on the wire, while
			// small positive ones take one or two.
			int typedValue = a.amortizeOverMiliseconds;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.delayMiliseconds;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
		}
        
        /// <summary>
        /// Deserializes into a, or into a new object when a is null. A non-null object is returned
        /// in every case, including when the message holds no fields.
        /// </summary>
        private static Belsavel.Core.Initialization.PrefabPreloadInfoMessage Read(Belsavel.Core.Initialization.PrefabPreloadInfoMessage a, ProtoReader b) {
            // ReadFieldHeader yields 0 once the current message or the current framed sub-item is
            // exhausted, which ends the loop.
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num) {
                    case 1:
                    {
						// The object is created lazily on the first field seen, so a
						// caller-supplied instance is updated in place instead. NoteObject
						// registers a freshly built instance with the reader immediately after
						// construction, before any of its fields are read.
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage();
							ProtoReader.NoteObject(a, b);
						}
						// A run of consecutive field 1 records is gathered into a list and then
						// appended after any entries already in the array, rather than replacing
						// them.
						Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[] oldValue0 = a.preloadedPrefabEntries;
						List<Belsavel.Core.Initialization.PreloadedPrefabEntryMessage> newValue0 = new List<Belsavel.Core.Initialization.PreloadedPrefabEntryMessage>();
						// field0 first holds the field number, so TryReadFieldHeader continues the
						// run only while the next header is field 1 again. A later, separate run
						// of field 1 re-enters this case and appends a second time.
						int field0 = b.FieldNumber;
						do
						{
							SubItemToken tok0 = ProtoReader.StartSubItem(b);
							// Passing null makes each entry a fresh object, so incoming entries
							// are never merged into existing ones.
							Belsavel.Core.Initialization.PreloadedPrefabEntryMessage newValue1 = Read((Belsavel.Core.Initialization.PreloadedPrefabEntryMessage)null, b);
							ProtoReader.EndSubItem(tok0, b);
							newValue0.Add(newValue1);
						}
						while (b.TryReadFieldHeader(field0));
						int oldLen0 = ((oldValue0 == null) 
									? 0
									: oldValue0.Length);
						// field0 is reused to hold the old length, which is the offset where new
						// entries start. For example, 2 existing entries plus a run of 3 gives an
						// array of 5: the old entries sit at 0 and 1, and the new ones at 2 to 4.
						field0 = oldLen0;
						Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[] typedValue0 = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[(oldLen0 + newValue0.Count)];
						if ((field0 != 0))
						{
							oldValue0.CopyTo(typedValue0, 0);
						}
						newValue0.CopyTo(typedValue0, field0);
						typedValue0 = typedValue0;
						if ((typedValue0 != null))
						{
							a.preloadedPrefabEntries = typedValue0;
						}
						break;
					}
                    case 2:
                    {
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage();
							ProtoReader.NoteObject(a, b);
						}
						// Scalars follow last-value-wins, so if field 2 appears twice, the later
						// value overwrites the earlier one.
						int typedValue1 = b.ReadInt32();
						a.amortizeOverMiliseconds = typedValue1;
						break;
					}
                    case 3:
                    {
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue2 = b.ReadInt32();
						a.delayMiliseconds = typedValue2;
						break;
					}
                    // Unknown field numbers are skipped rather than treated as errors, so data
                    // carrying fields this reader does not know still decodes; the object is still
                    // created first.
                    default:
                    {
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage();
							ProtoReader.NoteObject(a, b);
						}
						b.SkipField();
						break;
					}
                }
            }
            // Reached when the message had no fields at all, so empty input reads as a freshly
            // constructed object rather than null.
            if ((a == null))
            {
                a = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }
        
        private static void Write(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage a, ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage), a.GetType());
            }
			{
			// Strings are written only when non-null. A null name leaves no field 1 on the wire,
			// and reading that data then leaves prefabName untouched.
			string typedValue = a.prefabName;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			// preloadedAmount is always written, zero included, unlike the name, which depends on
			// being non-null.
			int typedValue = a.preloadedAmount;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
		}
        
        /// <summary>
        /// The entry loop in the PrefabPreloadInfoMessage reader calls this with a null a inside a
        /// sub-item frame, so here the field loop ends at the entry's frame rather than at the end
        /// of the outer message.
        /// </summary>
        private static Belsavel.Core.Initialization.PreloadedPrefabEntryMessage Read(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage a, ProtoReader b) {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num) {
                    case 1:
                    {
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage();
							ProtoReader.NoteObject(a, b);
						}
						// A null result leaves the existing name in place, so decoding never
						// clears a string member that already has a value.
						string typedValue0 = b.ReadString();
						if ((typedValue0 != null))
						{
							a.prefabName = typedValue0;
						}
						break;
					}
                    case 2:
                    {
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue1 = b.ReadInt32();
						a.preloadedAmount = typedValue1;
						break;
					}
                    default:
                    {
						if ((a == null))
						{
							a = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage();
							ProtoReader.NoteObject(a, b);
						}
						b.SkipField();
						break;
					}
                }
            }
            if ((a == null))
            {
                a = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }
        
        /// <summary>
        /// Writes the dialog item's 21 members in field-number order. Every int, bool and float
        /// member is emitted unconditionally; each string is emitted only when non-null.
        /// </summary>
        private static void Write(Belsavel.Ads.PromotionAdDialogItemMessage a, ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Ads.PromotionAdDialogItemMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdDialogItemMessage), a.GetType());
            }
			{
			string typedValue = a.type;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			string typedValue = a.appleAppId;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			string typedValue = a.androidAppId;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			// The bool goes out as a varint holding 0 or 1.
			bool typedValue = a.isScreenTappable;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteBoolean(typedValue, b);
			}
			{
			// Field numbers 5 to 8 for the button and 13 to 16 for the close control are the only
			// wire identity of these coordinates. Renumbering one side without the other would
			// land the values in the wrong members.
			int typedValue = a.buttonX;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.buttonY;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.buttonW;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.buttonH;
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			string typedValue = a.backgroundImageUrl;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			// Floats use Fixed32, taking four bytes each whatever their value, and must be read
			// back with ReadSingle under the same field numbers.
			float typedValue = a.width;
			ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, b);
			ProtoWriter.WriteSingle(typedValue, b);
			}
			{
			float typedValue = a.height;
			ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, b);
			ProtoWriter.WriteSingle(typedValue, b);
			}
			{
			string typedValue = a.closeButtonImageUrl;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(12, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			int typedValue = a.closeX;
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.closeY;
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.closeW;
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			int typedValue = a.closeH;
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			// closeDelay follows the same always-written varint rule as the coordinates, so a zero
			// delay is still sent explicitly.
			int typedValue = a.closeDelay;
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, b);
			ProtoWriter.WriteInt32(typedValue, b);
			}
			{
			// The URL and id strings from field 18 onward are each optional on the wire, so a
			// partly filled item writes only the strings it has.
			string typedValue = a.installUrl;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(18, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			string typedValue = a.engagementUrl;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(19, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			string typedValue = a.appHandler;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(20, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
			{
			string typedValue = a.iconName;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(21, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
		}
        
        /// <summary>
        /// Follows the same lazy-create and last-value-wins pattern as the other readers. Each case
        /// number here must stay paired with the header the writer above uses for the same member.
        /// </summary>
        private static Belsavel.Ads.PromotionAdDialogItemMessage Read(Belsavel.Ads.PromotionAdDialogItemMessage a, ProtoReader b) {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num) {
                    case 1:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue0 = b.ReadString();
						if ((typedValue0 != null))
						{
							a.type = typedValue0;
						}
						break;
					}
                    case 2:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue1 = b.ReadString();
						if ((typedValue1 != null))
						{
							a.appleAppId = typedValue1;
						}
						break;
					}
                    case 3:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue2 = b.ReadString();
						if ((typedValue2 != null))
						{
							a.androidAppId = typedValue2;
						}
						break;
					}
                    case 4:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						// Field 4 is read as a boolean varint, matching the Variant header the
						// writer emits for isScreenTappable.
						bool typedValue3 = b.ReadBoolean();
						a.isScreenTappable = typedValue3;
						break;
					}
                    case 5:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue4 = b.ReadInt32();
						a.buttonX = typedValue4;
						break;
					}
                    case 6:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue5 = b.ReadInt32();
						a.buttonY = typedValue5;
						break;
					}
                    case 7:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue6 = b.ReadInt32();
						a.buttonW = typedValue6;
						break;
					}
                    case 8:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue7 = b.ReadInt32();
						a.buttonH = typedValue7;
						break;
					}
                    case 9:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue8 = b.ReadString();
						if ((typedValue8 != null))
						{
							a.backgroundImageUrl = typedValue8;
						}
						break;
					}
                    case 10:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						// ReadSingle consumes exactly four bytes, pairing with the writer's
						// Fixed32 headers for fields 10 and 11.
						float typedValue9 = b.ReadSingle();
						a.width = typedValue9;
						break;
					}
                    case 11:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						float typedValue10 = b.ReadSingle();
						a.height = typedValue10;
						break;
					}
                    case 12:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue11 = b.ReadString();
						if ((typedValue11 != null))
						{
							a.closeButtonImageUrl = typedValue11;
						}
						break;
					}
                    case 13:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue12 = b.ReadInt32();
						a.closeX = typedValue12;
						break;
					}
                    case 14:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue13 = b.ReadInt32();
						a.closeY = typedValue13;
						break;
					}
                    case 15:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue14 = b.ReadInt32();
						a.closeW = typedValue14;
						break;
					}
                    case 16:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue15 = b.ReadInt32();
						a.closeH = typedValue15;
						break;
					}
                    case 17:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						int typedValue16 = b.ReadInt32();
						a.closeDelay = typedValue16;
						break;
					}
                    case 18:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue17 = b.ReadString();
						if ((typedValue17 != null))
						{
							a.installUrl = typedValue17;
						}
						break;
					}
                    case 19:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue18 = b.ReadString();
						if ((typedValue18 != null))
						{
							a.engagementUrl = typedValue18;
						}
						break;
					}
                    case 20:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue19 = b.ReadString();
						if ((typedValue19 != null))
						{
							a.appHandler = typedValue19;
						}
						break;
					}
                    case 21:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						string typedValue20 = b.ReadString();
						if ((typedValue20 != null))
						{
							a.iconName = typedValue20;
						}
						break;
					}
                    // Field numbers above 21, or any number not listed, are skipped, so an item
                    // carrying extra fields still decodes its known members.
                    default:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						b.SkipField();
						break;
					}
                }
            }
            if ((a == null))
            {
                a = new Belsavel.Ads.PromotionAdDialogItemMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }
        
        /// <summary>
        /// The whole message is just the repeated list, so a null or empty ads array produces zero
        /// bytes, and null items inside it are dropped.
        /// </summary>
        private static void Write(Belsavel.Ads.PromotionAdDialogMessage a, ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Ads.PromotionAdDialogMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdDialogMessage), a.GetType());
            }
			{
			Belsavel.Ads.PromotionAdDialogItemMessage[] typedValue = a.ads;
			if ((typedValue != null))
			{
				Belsavel.Ads.PromotionAdDialogItemMessage value0;
				for (int i0=0; (i0 < typedValue.Length); i0 = (i0 + 1))
				{
					value0 = typedValue[i0];
					if ((value0 != null))
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken tok0 = ProtoWriter.StartSubItem(value0, b);
						Write(value0, b);
						ProtoWriter.EndSubItem(tok0, b);
					}
				}
			}
			}
		}
        
        private static Belsavel.Ads.PromotionAdDialogMessage Read(Belsavel.Ads.PromotionAdDialogMessage a, ProtoReader b) {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num) {
                    case 1:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogMessage();
							ProtoReader.NoteObject(a, b);
						}
						// Uses the same append rule as the preload reader: each run of field 1
						// records is added after whatever ads array the object already holds, with
						// every item read into a fresh object.
						Belsavel.Ads.PromotionAdDialogItemMessage[] oldValue0 = a.ads;
						List<Belsavel.Ads.PromotionAdDialogItemMessage> newValue0 = new List<Belsavel.Ads.PromotionAdDialogItemMessage>();
						int field0 = b.FieldNumber;
						do
						{
							SubItemToken tok0 = ProtoReader.StartSubItem(b);
							Belsavel.Ads.PromotionAdDialogItemMessage newValue1 = Read((Belsavel.Ads.PromotionAdDialogItemMessage)null, b);
							ProtoReader.EndSubItem(tok0, b);
							newValue0.Add(newValue1);
						}
						while (b.TryReadFieldHeader(field0));
						int oldLen0 = ((oldValue0 == null) 
									? 0
									: oldValue0.Length);
						// The old length becomes the copy offset for the new items; with no old
						// array it is 0, and the existing-array copy is skipped.
						field0 = oldLen0;
						Belsavel.Ads.PromotionAdDialogItemMessage[] typedValue0 = new Belsavel.Ads.PromotionAdDialogItemMessage[(oldLen0 + newValue0.Count)];
						if ((field0 != 0))
						{
							oldValue0.CopyTo(typedValue0, 0);
						}
						newValue0.CopyTo(typedValue0, field0);
						typedValue0 = typedValue0;
						if ((typedValue0 != null))
						{
							a.ads = typedValue0;
						}
						break;
					}
                    default:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdDialogMessage();
							ProtoReader.NoteObject(a, b);
						}
						b.SkipField();
						break;
					}
                }
            }
            // Zero-byte input still produces an object, with ads left untouched.
            if ((a == null))
            {
                a = new Belsavel.Ads.PromotionAdDialogMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }
        
        /// <summary>
        /// The nested dialog item is written as a framed field 1 only when non-null, followed by
        /// imageUrl as field 2 when that is non-null.
        /// </summary>
        private static void Write(Belsavel.Ads.PromotionAdIconItemMessage a, ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Ads.PromotionAdIconItemMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdIconItemMessage), a.GetType());
            }
			{
			Belsavel.Ads.PromotionAdDialogItemMessage typedValue = a.dialogAd;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				// The nested item gets its own length frame, so its fields from 1 to 21 do not
				// collide with this message's own field numbers 1 and 2.
				SubItemToken tok0 = ProtoWriter.StartSubItem(typedValue, b);
				Write(typedValue, b);
				ProtoWriter.EndSubItem(tok0, b);
			}
			}
			{
			string typedValue = a.imageUrl;
			if ((typedValue != null))
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				ProtoWriter.WriteString(typedValue, b);
			}
			}
		}
        
        private static Belsavel.Ads.PromotionAdIconItemMessage Read(Belsavel.Ads.PromotionAdIconItemMessage a, ProtoReader b) {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num) {
                    case 1:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdIconItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						// Unlike the list readers, this passes the existing dialogAd to Read, so
						// its members are updated in place, and members absent from this record
						// keep their old values. When dialogAd is null, the nested reader creates
						// one.
						Belsavel.Ads.PromotionAdDialogItemMessage oldValue0 = a.dialogAd;
						SubItemToken tok0 = ProtoReader.StartSubItem(b);
						Belsavel.Ads.PromotionAdDialogItemMessage newValue0 = Read(oldValue0, b);
						ProtoReader.EndSubItem(tok0, b);
						Belsavel.Ads.PromotionAdDialogItemMessage typedValue0 = newValue0;
						if ((typedValue0 != null))
						{
							a.dialogAd = typedValue0;
						}
						break;
					}
                    case 2:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdIconItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						// As with the other strings, a null result keeps any imageUrl already set.
						string typedValue1 = b.ReadString();
						if ((typedValue1 != null))
						{
							a.imageUrl = typedValue1;
						}
						break;
					}
                    default:
                    {
						if ((a == null))
						{
							a = new Belsavel.Ads.PromotionAdIconItemMessage();
							ProtoReader.NoteObject(a, b);
						}
						b.SkipField();
						break;
					}
                }
            }
            if ((a == null))
            {
                a = new Belsavel.Ads.PromotionAdIconItemMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }
        
        /// <summary>
        /// Each non-null icon item becomes a field 1 sub-message, which in turn nests its dialogAd
        /// as another framed sub-message, giving two levels of length framing.
        /// </summary>
        private static void Write(Belsavel.Ads.PromotionAdIconMessage a, ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Ads.PromotionAdIconMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdIconMessage), a.GetType());
            }
			{
			Belsavel.Ads.PromotionAdIconItemMessage[] typedValue = a.ads;
			if ((typedValue != null))
			{
				Belsavel.Ads.PromotionAdIconItemMessage value0;
				for (int i0=0; (i0 < typedValue.Length); i0 = (i0 + 1))
				{
					value0 = typedValue[i0];
					if ((value0 != null))
					{
						// Null icon items are skipped, so the count on the wire can be smaller
						// than the array length.
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken tok0 = ProtoWriter.StartSubItem(value0, b);
						Write(value0, b);
						ProtoWriter.EndSubItem(tok0, b);
					}
				}
			}
			}
		}
    }
}
