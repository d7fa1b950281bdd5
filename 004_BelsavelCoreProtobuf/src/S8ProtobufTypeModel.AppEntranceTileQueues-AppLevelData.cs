/*
 * Hand-written protobuf-net serialization for five message types, each as a pair of static Write
 * and Read overloads in this partial TypeModel. Each Write emits the fields in ascending
 * field-number order. Nested messages are wrapped in StartSubItem/EndSubItem and handed to the
 * Write overload for their type. Each Read loops over field headers until none are left, creating
 * its target lazily on the first field and registering it with NoteObject, then assigning or
 * merging each field and skipping unknown ones. AppLevelDataMessage reads end with a call to
 * AfterProtobufDeserialize.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Game;
using Belsavel.Game.Gate;
using Belsavel.Gate;
using Belsavel.Items;
using Belsavel.Levels;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Writes x as field 1 and y as field 2 every time, even when zero. Each tile then goes out
		/// as its own length-delimited field 3. A null tile list writes nothing, and so does an
		/// empty one.
		/// </summary>
		private static void Write(AppEntranceTileQueuesMessage message, ProtoWriter writer)
		{
			// The exact runtime type must match, so a subclass instance throws instead of being
			// written with this layout. The same check opens every Write here.
			if (message.GetType() != typeof(AppEntranceTileQueuesMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppEntranceTileQueuesMessage), message.GetType());
			}
			int x = message.x;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(x, writer);
			int y = message.y;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(y, writer);
			List<AppTileMessage> tileDescriptors = message.tileDescriptors;
			if (tileDescriptors != null)
			{
				// Each element gets its own field-3 header because message elements cannot be
				// packed. A reader sees them as consecutive occurrences of field 3.
				List<AppTileMessage> list = tileDescriptors;
				foreach (AppTileMessage item in list)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					// The token from StartSubItem must go back to EndSubItem after the nested
					// Write. The length prefix then covers exactly the bytes the tile wrote, and
					// unbalanced calls corrupt the framing.
					SubItemToken subItemToken = ProtoWriter.StartSubItem(item, writer);
					S8ProtobufTypeModel.Write(item, writer);
					ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
		}

		/// <summary>
		/// message is either null, which builds a fresh instance, or an existing instance that
		/// incoming fields are merged into. The loop stops when ReadFieldHeader returns zero or
		/// less, at the end of the stream or of the enclosing sub-item.
		/// </summary>
		private static AppEntranceTileQueuesMessage Read(AppEntranceTileQueuesMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				case 1:
				{
					// The instance is only created once a field arrives, and NoteObject registers
					// it with the reader before any field value is stored. Every case repeats this
					// block because any field may come first.
					if (message == null)
					{
						AppEntranceTileQueuesMessage created = new AppEntranceTileQueuesMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Fields 1 and 2 overwrite the current value. If a field appears twice, the
					// last occurrence wins.
					int number = reader.ReadInt32();
					message.x = number;
					break;
				}
				case 2:
				{
					if (message == null)
					{
						AppEntranceTileQueuesMessage created = new AppEntranceTileQueuesMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int number = reader.ReadInt32();
					message.y = number;
					break;
				}
				case 3:
				{
					if (message == null)
					{
						AppEntranceTileQueuesMessage created = new AppEntranceTileQueuesMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// The existing list is reused and appended to, so merging into a message that
					// already holds tiles keeps them. A null list is replaced by a new one.
					List<AppTileMessage> tileDescriptors = message.tileDescriptors;
					List<AppTileMessage> original = tileDescriptors;
					List<AppTileMessage> list = tileDescriptors ?? new List<AppTileMessage>();
					// The field number is captured so that the do/while consumes a run of
					// consecutive field-3 entries in one pass.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<AppTileMessage> target = list;
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						// null is passed, so every element is a brand-new AppTileMessage and never
						// merged into an earlier element.
						AppTileMessage item = S8ProtobufTypeModel.Read((AppTileMessage)null, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						target.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was created; an existing list
					// was filled in place. Example: a null list plus two entries yields a new
					// two-item list that is assigned. An existing one-item list simply grows to
					// three items with no assignment.
					List<AppTileMessage> assigned = original != list ? list : null;
					if (assigned != null)
					{
						message.tileDescriptors = assigned;
					}
					break;
				}
				default:
				{
					if (message == null)
					{
						AppEntranceTileQueuesMessage created = new AppEntranceTileQueuesMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// Unknown field numbers are read past and discarded, so they are lost on a
					// later Write.
					reader.SkipField();
					break;
				}
				}
			}
			// An input with no fields at all still returns a new, registered instance rather than
			// null.
			if (message == null)
			{
				AppEntranceTileQueuesMessage created = new AppEntranceTileQueuesMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}

		/// <summary>
		/// The nested gateMessage is written as field 1 only when it is non-null. goldPerFriend is
		/// always written as field 2.
		/// </summary>
		private static void Write(AppGateMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(AppGateMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppGateMessage), message.GetType());
			}
			GateMessage gateMessage = message.gateMessage;
			if (gateMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(gateMessage, writer);
				Write(gateMessage, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
			float goldPerFriend = message.goldPerFriend;
			// Fixed32 stores the float as four raw bytes, which matches the ReadSingle call in
			// Read case 2.
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(goldPerFriend, writer);
		}

		private static AppGateMessage Read(AppGateMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				case 1:
				{
					if (message == null)
					{
						AppGateMessage created = new AppGateMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// The current gateMessage is passed to the nested Read, so a repeated field 1
					// merges into the same object instead of replacing it. When the property is
					// null, the nested Read creates a new instance.
					GateMessage gateMessage = message.gateMessage;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					GateMessage result = Read(gateMessage, reader);
					ProtoReader.EndSubItem(token, reader);
					GateMessage updated = result;
					// Only a non-null result is assigned, so the existing reference is left in
					// place otherwise.
					if (updated != null)
					{
						message.gateMessage = updated;
					}
					break;
				}
				case 2:
				{
					if (message == null)
					{
						AppGateMessage created = new AppGateMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					float floatValue = reader.ReadSingle();
					message.goldPerFriend = floatValue;
					break;
				}
				default:
				{
					if (message == null)
					{
						AppGateMessage created = new AppGateMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (message == null)
			{
				AppGateMessage created = new AppGateMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}

		/// <summary>
		/// Writes baseItem (only when non-null), then bonusType, bonusAmount, cost and favorCost,
		/// which are always written, then description only when non-null.
		/// </summary>
		private static void Write(AppItemMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(AppItemMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppItemMessage), message.GetType());
			}
			ItemMessage baseItem = message.baseItem;
			if (baseItem != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(baseItem, writer);
				Write(baseItem, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
			BonusType bonusType = message.bonusType;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			// BonusType values go on the wire as fixed numbers, equal to the enum's own integer
			// values. This mapping must match the one in Read case 2 number for number; for
			// example, BonusTypeExtraMoves is always written as 300 and read back from 300.
			switch (bonusType)
			{
			// Each case writes a literal number rather than casting, so reordering enum members
			// does not change the wire format as long as these literals stay put.
			case BonusType.BonusTypeNone:
				ProtoWriter.WriteInt32(0, writer);
				break;
			case BonusType.BonusTypeExtraMoves:
				ProtoWriter.WriteInt32(300, writer);
				break;
			case BonusType.BonusTypeEnergy:
				ProtoWriter.WriteInt32(31, writer);
				break;
			case BonusType.BonusTypePreGameBomb:
				ProtoWriter.WriteInt32(100, writer);
				break;
			case BonusType.BonusTypePreGameCrossBlast:
				ProtoWriter.WriteInt32(101, writer);
				break;
			case BonusType.BonusTypePreGameRainbow:
				ProtoWriter.WriteInt32(102, writer);
				break;
			case BonusType.BonusTypeTileRemover:
				ProtoWriter.WriteInt32(200, writer);
				break;
			case BonusType.BonusTypeCrossBlaster:
				ProtoWriter.WriteInt32(201, writer);
				break;
			case BonusType.BonusTypeTypeDestroyer:
				ProtoWriter.WriteInt32(202, writer);
				break;
			case BonusType.BonusTypeGemKey:
				ProtoWriter.WriteInt32(6, writer);
				break;
			case BonusType.BonusTypeGems:
				ProtoWriter.WriteInt32(26, writer);
				break;
			case BonusType.BonusTypeInfiniteEnergy:
				ProtoWriter.WriteInt32(35, writer);
				break;
			case BonusType.BonusTypeUnused:
				ProtoWriter.WriteInt32(21, writer);
				break;
			case BonusType.BonusTypeUnused2:
				ProtoWriter.WriteInt32(22, writer);
				break;
			case BonusType.BonusTypeUnused3:
				ProtoWriter.WriteInt32(28, writer);
				break;
			case BonusType.BonusTypeUnused5:
				ProtoWriter.WriteInt32(53, writer);
				break;
			case BonusType.BonusTypeUnused6:
				ProtoWriter.WriteInt32(301, writer);
				break;
			case BonusType.BonusTypeUnused7:
				ProtoWriter.WriteInt32(302, writer);
				break;
			// Any value not listed above, such as an integer cast to BonusType, throws through
			// ThrowEnumException instead of being written.
			default:
				ProtoWriter.ThrowEnumException(writer, bonusType);
				break;
			}
			float bonusAmount = message.bonusAmount;
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(bonusAmount, writer);
			int cost = message.cost;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(cost, writer);
			int favorCost = message.favorCost;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(favorCost, writer);
			string description = message.description;
			// A null description omits field 6 entirely. An empty string is still written as a
			// zero-length field, so it reads back as empty rather than null.
			if (description != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				ProtoWriter.WriteString(description, writer);
			}
		}

		private static AppItemMessage Read(AppItemMessage message, ProtoReader reader)
		{
			// This local starts at default(BonusType), the enum's zero value, and is only copied
			// to the message when field 2 is read. A missing field 2 leaves message.bonusType as
			// it was.
			BonusType bonusType = default(BonusType);
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				case 1:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					ItemMessage baseItem = message.baseItem;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					ItemMessage result = Read(baseItem, reader);
					ProtoReader.EndSubItem(token, reader);
					ItemMessage updated = result;
					if (updated != null)
					{
						message.baseItem = updated;
					}
					break;
				}
				case 2:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int number = reader.ReadInt32();
					// Maps the wire number back to a member with the same literals Write uses. For
					// example, 201 becomes BonusTypeCrossBlaster. A number not listed, such as 7,
					// makes reader.ThrowEnumException fail the whole read.
					switch (number)
					{
					default:
						reader.ThrowEnumException(typeof(BonusType), number);
						break;
					case 0:
						bonusType = BonusType.BonusTypeNone;
						break;
					case 300:
						bonusType = BonusType.BonusTypeExtraMoves;
						break;
					case 31:
						bonusType = BonusType.BonusTypeEnergy;
						break;
					case 100:
						bonusType = BonusType.BonusTypePreGameBomb;
						break;
					case 101:
						bonusType = BonusType.BonusTypePreGameCrossBlast;
						break;
					case 102:
						bonusType = BonusType.BonusTypePreGameRainbow;
						break;
					case 200:
						bonusType = BonusType.BonusTypeTileRemover;
						break;
					case 201:
						bonusType = BonusType.BonusTypeCrossBlaster;
						break;
					case 202:
						bonusType = BonusType.BonusTypeTypeDestroyer;
						break;
					case 6:
						bonusType = BonusType.BonusTypeGemKey;
						break;
					case 26:
						bonusType = BonusType.BonusTypeGems;
						break;
					case 35:
						bonusType = BonusType.BonusTypeInfiniteEnergy;
						break;
					case 21:
						bonusType = BonusType.BonusTypeUnused;
						break;
					case 22:
						bonusType = BonusType.BonusTypeUnused2;
						break;
					case 28:
						bonusType = BonusType.BonusTypeUnused3;
						break;
					case 53:
						bonusType = BonusType.BonusTypeUnused5;
						break;
					case 301:
						bonusType = BonusType.BonusTypeUnused6;
						break;
					case 302:
						bonusType = BonusType.BonusTypeUnused7;
						break;
					}
					message.bonusType = bonusType;
					break;
				}
				case 3:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// ReadSingle reads the four-byte Fixed32 value that Write produced for
					// bonusAmount.
					float floatValue = reader.ReadSingle();
					message.bonusAmount = floatValue;
					break;
				}
				case 4:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int number = reader.ReadInt32();
					message.cost = number;
					break;
				}
				case 5:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int number = reader.ReadInt32();
					message.favorCost = number;
					break;
				}
				case 6:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					string text = reader.ReadString();
					// A null text does not overwrite an existing description.
					if (text != null)
					{
						message.description = text;
					}
					break;
				}
				default:
				{
					if (message == null)
					{
						AppItemMessage created = new AppItemMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (message == null)
			{
				AppItemMessage created = new AppItemMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}

		/// <summary>
		/// Each criterion is written as its own length-delimited field 1, and a null list writes
		/// nothing.
		/// </summary>
		private static void Write(AppLevelDataEndGameBundleCriteriaMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(AppLevelDataEndGameBundleCriteriaMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppLevelDataEndGameBundleCriteriaMessage), message.GetType());
			}
			List<AppLevelDataEndGameBundleCriterionMessage> entries = message.entries;
			if (entries != null)
			{
				List<AppLevelDataEndGameBundleCriterionMessage> list = entries;
				foreach (AppLevelDataEndGameBundleCriterionMessage item in list)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(item, writer);
					S8ProtobufTypeModel.Write(item, writer);
					ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
		}

		private static AppLevelDataEndGameBundleCriteriaMessage Read(AppLevelDataEndGameBundleCriteriaMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				case 1:
				{
					if (message == null)
					{
						AppLevelDataEndGameBundleCriteriaMessage created = new AppLevelDataEndGameBundleCriteriaMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// The pattern matches the tile list: append to the existing list or create
					// one, read each consecutive field-1 entry as a fresh criterion, and assign
					// only a newly created list.
					List<AppLevelDataEndGameBundleCriterionMessage> entries = message.entries;
					List<AppLevelDataEndGameBundleCriterionMessage> original = entries;
					List<AppLevelDataEndGameBundleCriterionMessage> list = entries ?? new List<AppLevelDataEndGameBundleCriterionMessage>();
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<AppLevelDataEndGameBundleCriterionMessage> target = list;
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						AppLevelDataEndGameBundleCriterionMessage item = S8ProtobufTypeModel.Read((AppLevelDataEndGameBundleCriterionMessage)null, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						target.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					List<AppLevelDataEndGameBundleCriterionMessage> assigned = original != list ? list : null;
					if (assigned != null)
					{
						message.entries = assigned;
					}
					break;
				}
				default:
				{
					if (message == null)
					{
						AppLevelDataEndGameBundleCriteriaMessage created = new AppLevelDataEndGameBundleCriteriaMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (message == null)
			{
				AppLevelDataEndGameBundleCriteriaMessage created = new AppLevelDataEndGameBundleCriteriaMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}

		/// <summary>
		/// Writes fields 1 to 9. Nested messages and the raw byte array are omitted when null.
		/// endGameUpsellItemId (5) and appLevelRevision (7) are always written. Both id lists go
		/// out unpacked, one header per id.
		/// </summary>
		private static void Write(AppLevelDataMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(AppLevelDataMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppLevelDataMessage), message.GetType());
			}
			LevelDataMessage levelData = message.levelData;
			if (levelData != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(levelData, writer);
				Write(levelData, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
			AppLevelMessage appLevel = message.appLevel;
			if (appLevel != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(appLevel, writer);
				Write(appLevel, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
			List<int> preGameItemIds = message.preGameItemIds;
			if (preGameItemIds != null)
			{
				List<int> list = preGameItemIds;
				foreach (int itemId in list)
				{
					// Each id gets its own field-3 header. Read accepts both this form and the
					// packed form.
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
					ProtoWriter.WriteInt32(itemId, writer);
				}
			}
			List<int> inGameItemIds = message.inGameItemIds;
			if (inGameItemIds != null)
			{
				List<int> list = inGameItemIds;
				foreach (int itemId in list)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(itemId, writer);
				}
			}
			int endGameUpsellItemId = message.endGameUpsellItemId;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(endGameUpsellItemId, writer);
			TutorialMessage tutorial = message.tutorial;
			if (tutorial != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(tutorial, writer);
				Write(tutorial, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
			int appLevelRevision = message.appLevelRevision;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(appLevelRevision, writer);
			// The byte array is written verbatim as a length-delimited field, with no further
			// encoding.
			byte[] appLevelRawMessage = message.appLevelRawMessage;
			if (appLevelRawMessage != null)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				ProtoWriter.WriteBytes(appLevelRawMessage, writer);
			}
			AppLevelDataEndGameBundlesMessage endGameBundles = message.endGameBundles;
			if (endGameBundles != null)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(endGameBundles, writer);
				Write(endGameBundles, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}

		private static AppLevelDataMessage Read(AppLevelDataMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				switch (field)
				{
				case 1:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// The existing levelData is passed in, so repeated field-1 occurrences merge
					// into one object. The same merge-then-assign-if-non-null pattern is used for
					// appLevel, tutorial and endGameBundles.
					LevelDataMessage levelData = message.levelData;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					LevelDataMessage result = Read(levelData, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					LevelDataMessage updated = result;
					if (updated != null)
					{
						message.levelData = updated;
					}
					break;
				}
				case 2:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					AppLevelMessage appLevel = message.appLevel;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					AppLevelMessage result = S8ProtobufTypeModel.Read(appLevel, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					AppLevelMessage updated = result;
					if (updated != null)
					{
						message.appLevel = updated;
					}
					break;
				}
				case 3:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					List<int> preGameItemIds = message.preGameItemIds;
					List<int> original = preGameItemIds;
					List<int> list = preGameItemIds ?? new List<int>();
					// The wire type selects the encoding. A String wire type means a packed block:
					// one header, a length, then back-to-back varints. Any other type means one
					// varint per header. Example: ids [3, 5] arrive either as two field-3 headers,
					// each followed by a varint, or as one field-3 header with length 2 and bytes
					// 03 05.
					if (reader.WireType != WireType.String)
					{
						// The unpacked branch keeps reading while the next header is also field 3,
						// then leaves other headers to the outer loop.
						int fieldNumber = reader.FieldNumber;
						do
						{
							list.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						SubItemToken packedToken = ProtoReader.StartSubItem(reader);
						// HasSubValue stays true until the packed block's length is used up.
						// EndSubItem then returns the reader to the enclosing message.
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
						{
							list.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(packedToken, reader);
					}
					// As with the message lists, only a newly created list is assigned back. An
					// existing list has already been extended in place, so repeated occurrences
					// accumulate ids instead of replacing them.
					List<int> assigned = original != list ? list : null;
					if (assigned != null)
					{
						message.preGameItemIds = assigned;
					}
					break;
				}
				case 4:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					List<int> inGameItemIds = message.inGameItemIds;
					List<int> original = inGameItemIds;
					List<int> list = inGameItemIds ?? new List<int>();
					if (reader.WireType != WireType.String)
					{
						int fieldNumber = reader.FieldNumber;
						do
						{
							list.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						SubItemToken packedToken = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
						{
							list.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(packedToken, reader);
					}
					List<int> assigned = original != list ? list : null;
					if (assigned != null)
					{
						message.inGameItemIds = assigned;
					}
					break;
				}
				case 5:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int number = reader.ReadInt32();
					message.endGameUpsellItemId = number;
					break;
				}
				case 6:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					TutorialMessage tutorial = message.tutorial;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					TutorialMessage result = Read(tutorial, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					TutorialMessage updated = result;
					if (updated != null)
					{
						message.tutorial = updated;
					}
					break;
				}
				case 7:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					int number = reader.ReadInt32();
					message.appLevelRevision = number;
					break;
				}
				case 8:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// AppendBytes adds the incoming bytes to the end of the current array. A
					// second field-8 occurrence therefore concatenates onto the first instead of
					// replacing it, and a null current array just yields the new bytes.
					byte[] bytes = ProtoReader.AppendBytes(message.appLevelRawMessage, reader);
					if (bytes != null)
					{
						message.appLevelRawMessage = bytes;
					}
					break;
				}
				case 9:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					AppLevelDataEndGameBundlesMessage endGameBundles = message.endGameBundles;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					AppLevelDataEndGameBundlesMessage result = S8ProtobufTypeModel.Read(endGameBundles, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					AppLevelDataEndGameBundlesMessage updated = result;
					if (updated != null)
					{
						message.endGameBundles = updated;
					}
					break;
				}
				default:
				{
					if (message == null)
					{
						AppLevelDataMessage created = new AppLevelDataMessage();
						ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (message == null)
			{
				AppLevelDataMessage created = new AppLevelDataMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			// Runs once, after every field has been applied and after the empty-input instance is
			// created, so it always sees the final state of the message.
			message.AfterProtobufDeserialize();
			return message;
		}
	}
}
