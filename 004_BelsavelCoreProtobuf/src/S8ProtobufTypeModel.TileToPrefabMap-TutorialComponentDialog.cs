/*
 * Serializes and deserializes tile-to-asset maps and tutorial action and component messages with
 * protobuf-net's low-level ProtoReader and ProtoWriter, as part of a TypeModel. Each Read overload
 * loops over field headers and creates its target on first use, registering it with NoteObject. It
 * hands nested messages to the matching Read overload between StartSubItem and EndSubItem. Each
 * Write overload emits headers in field-number order and recurses the same way. Overloads are
 * picked by static type, so TutorialActionMessage flows into the swap and boost-on-slot overloads,
 * and the arrow's key points flow through TileSlotMessage's. Reading merges into an instance
 * passed in, and always returns a non-null object, even for an empty message.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Merges fields from the reader into instance, or into a new object when instance is null;
		/// fields absent from the input keep whatever value instance already had. Fields 1-5, 7-14
		/// and 16 are nested IntToStringDictionaryMessage maps, while 6, 15 and 17 are plain
		/// strings.
		/// </summary>
		private static global::Belsavel.Game.TileToPrefabMapMessage Read(global::Belsavel.Game.TileToPrefabMapMessage instance, ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, so when
			// this runs nested the loop stops at the enclosing sub-item's length boundary, not at
			// the end of the whole stream.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					// Every case creates the object lazily and registers it with NoteObject before
					// reading into it, so reference tracking knows the object before any of its
					// children are read.
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t, source);
						instance = t;
					}
					// The current map is passed in so its Read overload can merge into it;
					// StartSubItem and EndSubItem bound the length-prefixed nested message so the
					// inner read stops at its end.
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage = S8ProtobufTypeModel.Read(instance.normalTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage;
					// The field is assigned only for a non-null result, so a null never overwrites
					// the map already held.
					if (value != null)
					{
						instance.normalTiles = value;
					}
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t2 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t2, source);
						instance = t2;
					}
					// Fields 2 to 5, and below 7 to 14 and 16, repeat field 1's pattern for other
					// maps, each merging into its own current value.
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage2 = S8ProtobufTypeModel.Read(instance.rowBlasterTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage2;
					if (value != null)
					{
						instance.rowBlasterTiles = value;
					}
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t3 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t3, source);
						instance = t3;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage3 = S8ProtobufTypeModel.Read(instance.columnBlasterTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage3;
					if (value != null)
					{
						instance.columnBlasterTiles = value;
					}
					break;
				}
				case 4:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t4 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t4, source);
						instance = t4;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage4 = S8ProtobufTypeModel.Read(instance.crossBlasterTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage4;
					if (value != null)
					{
						instance.crossBlasterTiles = value;
					}
					break;
				}
				case 5:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t5 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t5, source);
						instance = t5;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage5 = S8ProtobufTypeModel.Read(instance.bombTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage5;
					if (value != null)
					{
						instance.bombTiles = value;
					}
					break;
				}
				case 6:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage newInstance = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(newInstance, source);
						instance = newInstance;
					}
					// Field 6 is a single string read inline with no sub-item framing; if field 6
					// appears more than once, the last value read wins.
					string value2 = source.ReadString();
					if (value2 != null)
					{
						instance.typeDestroyerTile = value2;
					}
					break;
				}
				case 7:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t6 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t6, source);
						instance = t6;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage6 = S8ProtobufTypeModel.Read(instance.propertyTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage6;
					if (value != null)
					{
						instance.propertyTiles = value;
					}
					break;
				}
				case 8:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t7 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t7, source);
						instance = t7;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage7 = S8ProtobufTypeModel.Read(instance.blasterExplodeArmParticles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage7;
					if (value != null)
					{
						instance.blasterExplodeArmParticles = value;
					}
					break;
				}
				case 9:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t8 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t8, source);
						instance = t8;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage8 = S8ProtobufTypeModel.Read(instance.blasterExplodeCenterParticles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage8;
					if (value != null)
					{
						instance.blasterExplodeCenterParticles = value;
					}
					break;
				}
				case 10:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t9 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t9, source);
						instance = t9;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage9 = S8ProtobufTypeModel.Read(instance.bombExplodeParticles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage9;
					if (value != null)
					{
						instance.bombExplodeParticles = value;
					}
					break;
				}
				case 11:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t10 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t10, source);
						instance = t10;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage10 = S8ProtobufTypeModel.Read(instance.blasterSquishCenterParticles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage10;
					if (value != null)
					{
						instance.blasterSquishCenterParticles = value;
					}
					break;
				}
				case 12:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t11 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t11, source);
						instance = t11;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage11 = S8ProtobufTypeModel.Read(instance.vortexColoredTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage11;
					if (value != null)
					{
						instance.vortexColoredTiles = value;
					}
					break;
				}
				case 13:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t12 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t12, source);
						instance = t12;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage12 = S8ProtobufTypeModel.Read(instance.vortexTileSlotPropertyTiles, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage12;
					if (value != null)
					{
						instance.vortexTileSlotPropertyTiles = value;
					}
					break;
				}
				case 14:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t13 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t13, source);
						instance = t13;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage13 = S8ProtobufTypeModel.Read(instance.blasterTileMaterial, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage13;
					if (value != null)
					{
						instance.blasterTileMaterial = value;
					}
					break;
				}
				case 15:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage newInstance2 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(newInstance2, source);
						instance = newInstance2;
					}
					// As with field 6, a later occurrence of field 15 overwrites an earlier one,
					// and field 17 below behaves the same way.
					string value3 = source.ReadString();
					if (value3 != null)
					{
						instance.blasterTilePrefabName = value3;
					}
					break;
				}
				case 16:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t14 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t14, source);
						instance = t14;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage intToStringDictionaryMessage14 = S8ProtobufTypeModel.Read(instance.bombTileMaterial, source);
					ProtoReader.EndSubItem(token, source);
					IntToStringDictionaryMessage value = intToStringDictionaryMessage14;
					if (value != null)
					{
						instance.bombTileMaterial = value;
					}
					break;
				}
				case 17:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage newInstance3 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(newInstance3, source);
						instance = newInstance3;
					}
					string value4 = source.ReadString();
					if (value4 != null)
					{
						instance.bombTilePrefabName = value4;
					}
					break;
				}
				// Unknown field numbers are skipped according to their wire type, so input with
				// extra fields still loads; the object is still created here so the result is
				// never null.
				default:
					if (instance == null)
					{
						global::Belsavel.Game.TileToPrefabMapMessage t15 = new global::Belsavel.Game.TileToPrefabMapMessage();
						ProtoReader.NoteObject(t15, source);
						instance = t15;
					}
					source.SkipField();
					break;
				}
			}
			// An empty message never enters the loop, so this is where it gets its object; a
			// caller always receives an instance back.
			if (instance == null)
			{
				global::Belsavel.Game.TileToPrefabMapMessage t16 = new global::Belsavel.Game.TileToPrefabMapMessage();
				ProtoReader.NoteObject(t16, source);
				instance = t16;
			}
			return instance;
		}
		/// <summary>
		/// Writes actionType first, then the swap and boost-on-slot payloads only when they are
		/// set; nothing here stops both from being written together.
		/// </summary>
		private static void Write(global::Belsavel.Game.TutorialActionMessage instance, ProtoWriter dest)
		{
			// An instance of a derived type throws instead of being written with only this type's
			// fields.
			if (instance.GetType() != typeof(global::Belsavel.Game.TutorialActionMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TutorialActionMessage), instance.GetType());
			}
			// actionType is written even when it is 0, so a reader always sees field 1.
			int actionType = instance.actionType;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(actionType, dest);
			global::Belsavel.Game.TutorialActionSwapMessage swap = instance.swap;
			if (swap != null)
			{
				// Nested messages use the length-delimited wire type; StartSubItem and EndSubItem
				// frame the bytes the inner Write produces so its length prefix is correct.
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(swap, dest);
				S8ProtobufTypeModel.Write(swap, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage useBoostOnSlot = instance.useBoostOnSlot;
			if (useBoostOnSlot != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(useBoostOnSlot, dest);
				S8ProtobufTypeModel.Write(useBoostOnSlot, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Counterpart of the Write above: actionType is overwritten, while swap and useBoostOnSlot
		/// merge into any sub-objects already present.
		/// </summary>
		private static global::Belsavel.Game.TutorialActionMessage Read(global::Belsavel.Game.TutorialActionMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionMessage t = new global::Belsavel.Game.TutorialActionMessage();
						ProtoReader.NoteObject(t, source);
						instance = t;
					}
					// An int field is assigned unconditionally, so the last occurrence of field 1
					// wins.
					int actionType = source.ReadInt32();
					instance.actionType = actionType;
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionMessage t2 = new global::Belsavel.Game.TutorialActionMessage();
						ProtoReader.NoteObject(t2, source);
						instance = t2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Passing instance.swap lets the nested Read update that object in place when
					// one exists, or create a new one when it is null.
					global::Belsavel.Game.TutorialActionSwapMessage tutorialActionSwapMessage = S8ProtobufTypeModel.Read(instance.swap, source);
					ProtoReader.EndSubItem(token, source);
					global::Belsavel.Game.TutorialActionSwapMessage value = tutorialActionSwapMessage;
					if (value != null)
					{
						instance.swap = value;
					}
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionMessage t3 = new global::Belsavel.Game.TutorialActionMessage();
						ProtoReader.NoteObject(t3, source);
						instance = t3;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage tutorialActionUseBoostOnSlotMessage = S8ProtobufTypeModel.Read(instance.useBoostOnSlot, source);
					ProtoReader.EndSubItem(token, source);
					global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage value = tutorialActionUseBoostOnSlotMessage;
					if (value != null)
					{
						instance.useBoostOnSlot = value;
					}
					break;
				}
				default:
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionMessage t4 = new global::Belsavel.Game.TutorialActionMessage();
						ProtoReader.NoteObject(t4, source);
						instance = t4;
					}
					source.SkipField();
					break;
				}
			}
			if (instance == null)
			{
				global::Belsavel.Game.TutorialActionMessage t5 = new global::Belsavel.Game.TutorialActionMessage();
				ProtoReader.NoteObject(t5, source);
				instance = t5;
			}
			return instance;
		}
		/// <summary>
		/// Writes both slot coordinates, x then y for the first slot and then the second, all four
		/// as varints even when zero. WriteInt32 follows the standard encoding, so 3 takes one byte
		/// while -1 takes ten.
		/// </summary>
		private static void Write(global::Belsavel.Game.TutorialActionSwapMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.TutorialActionSwapMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TutorialActionSwapMessage), instance.GetType());
			}
			int slot1X = instance.slot1X;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slot1X, dest);
			int slot1Y = instance.slot1Y;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slot1Y, dest);
			int slot2X = instance.slot2X;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slot2X, dest);
			int slot2Y = instance.slot2Y;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slot2Y, dest);
		}
		/// <summary>
		/// Reads fields 1-4 into the two slot coordinates; a missing field keeps its prior value on
		/// a passed instance, or the value a fresh object starts with.
		/// </summary>
		private static global::Belsavel.Game.TutorialActionSwapMessage Read(global::Belsavel.Game.TutorialActionSwapMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionSwapMessage t = new global::Belsavel.Game.TutorialActionSwapMessage();
						ProtoReader.NoteObject(t, source);
						instance = t;
					}
					int slot1X = source.ReadInt32();
					instance.slot1X = slot1X;
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionSwapMessage t2 = new global::Belsavel.Game.TutorialActionSwapMessage();
						ProtoReader.NoteObject(t2, source);
						instance = t2;
					}
					int slot1Y = source.ReadInt32();
					instance.slot1Y = slot1Y;
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionSwapMessage t3 = new global::Belsavel.Game.TutorialActionSwapMessage();
						ProtoReader.NoteObject(t3, source);
						instance = t3;
					}
					int slot2X = source.ReadInt32();
					instance.slot2X = slot2X;
					break;
				}
				case 4:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionSwapMessage t4 = new global::Belsavel.Game.TutorialActionSwapMessage();
						ProtoReader.NoteObject(t4, source);
						instance = t4;
					}
					int slot2Y = source.ReadInt32();
					instance.slot2Y = slot2Y;
					break;
				}
				default:
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionSwapMessage t5 = new global::Belsavel.Game.TutorialActionSwapMessage();
						ProtoReader.NoteObject(t5, source);
						instance = t5;
					}
					source.SkipField();
					break;
				}
			}
			if (instance == null)
			{
				global::Belsavel.Game.TutorialActionSwapMessage t6 = new global::Belsavel.Game.TutorialActionSwapMessage();
				ProtoReader.NoteObject(t6, source);
				instance = t6;
			}
			return instance;
		}
		/// <summary>
		/// Same shape as the swap writer but for one slot: x as field 1 and y as field 2, both
		/// always written.
		/// </summary>
		private static void Write(global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage), instance.GetType());
			}
			int slotX = instance.slotX;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slotX, dest);
			int slotY = instance.slotY;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slotY, dest);
		}
		/// <summary>
		/// Reads the single slot's x and y; unknown fields are skipped and an empty message still
		/// yields an object.
		/// </summary>
		private static global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage Read(global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage t = new global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage();
						ProtoReader.NoteObject(t, source);
						instance = t;
					}
					int slotX = source.ReadInt32();
					instance.slotX = slotX;
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage t2 = new global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage();
						ProtoReader.NoteObject(t2, source);
						instance = t2;
					}
					int slotY = source.ReadInt32();
					instance.slotY = slotY;
					break;
				}
				default:
					if (instance == null)
					{
						global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage t3 = new global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage();
						ProtoReader.NoteObject(t3, source);
						instance = t3;
					}
					source.SkipField();
					break;
				}
			}
			if (instance == null)
			{
				global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage t4 = new global::Belsavel.Game.TutorialActionUseBoostOnSlotMessage();
				ProtoReader.NoteObject(t4, source);
				instance = t4;
			}
			return instance;
		}
		/// <summary>
		/// Writes the key points as a repeated field 1, then pointerAction and the optional
		/// imageName.
		/// </summary>
		private static void Write(global::Belsavel.Game.TutorialComponentArrowMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.TutorialComponentArrowMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TutorialComponentArrowMessage), instance.GetType());
			}
			// The list is written unpacked: each point gets its own field-1 header and length
			// prefix, so three points emit three field-1 entries, and a null list writes nothing.
			List<global::Belsavel.Puzzle.TileSlotMessage> keyPoints = instance.keyPoints;
			if (keyPoints != null)
			{
				foreach (global::Belsavel.Puzzle.TileSlotMessage current in keyPoints)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(current, dest);
					S8ProtobufTypeModel.Write(current, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			// pointerAction is always written, even when it is 0.
			int num = instance.pointerAction;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
			// imageName is skipped only when null; an empty string is still written as a
			// zero-length field.
			string imageName = instance.imageName;
			if (imageName != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(imageName, dest);
			}
		}
		/// <summary>
		/// Reads the arrow, appending key points to any existing list and overwriting pointerAction
		/// and imageName on each occurrence.
		/// </summary>
		private static global::Belsavel.Game.TutorialComponentArrowMessage Read(global::Belsavel.Game.TutorialComponentArrowMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialComponentArrowMessage t = new global::Belsavel.Game.TutorialComponentArrowMessage();
						ProtoReader.NoteObject(t, source);
						instance = t;
					}
					// Items are appended to the list already on the instance when there is one, so
					// reading into a populated instance merges rather than replaces: an instance
					// holding 2 points that reads 3 more ends with 5.
					List<global::Belsavel.Puzzle.TileSlotMessage> list = instance.keyPoints;
					List<global::Belsavel.Puzzle.TileSlotMessage> value = list;
					if (list == null)
					{
						list = new List<global::Belsavel.Puzzle.TileSlotMessage>();
					}
					// TryReadFieldHeader consumes the next header only when it carries the same
					// field number, so one pass of the do-while gathers a consecutive run of
					// points; a separate later run re-enters this case and is appended too.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<global::Belsavel.Puzzle.TileSlotMessage> items = list;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// default of this class type is null, so each element is read into a fresh
						// object rather than merged into an existing one.
						global::Belsavel.Puzzle.TileSlotMessage item = S8ProtobufTypeModel.Read(default(global::Belsavel.Puzzle.TileSlotMessage), source);
						ProtoReader.EndSubItem(token, source);
						items.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					// When the list already existed it was filled in place, so the comparison
					// gives null and no assignment happens; only a newly created list is stored
					// back.
					value = ((value == list) ? null : list);
					if (value != null)
					{
						instance.keyPoints = value;
					}
					break;
				}
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialComponentArrowMessage t2 = new global::Belsavel.Game.TutorialComponentArrowMessage();
						ProtoReader.NoteObject(t2, source);
						instance = t2;
					}
					int num2 = source.ReadInt32();
					instance.pointerAction = num2;
					break;
				}
				case 3:
				{
					if (instance == null)
					{
						global::Belsavel.Game.TutorialComponentArrowMessage t3 = new global::Belsavel.Game.TutorialComponentArrowMessage();
						ProtoReader.NoteObject(t3, source);
						instance = t3;
					}
					string value2 = source.ReadString();
					if (value2 != null)
					{
						instance.imageName = value2;
					}
					break;
				}
				default:
					if (instance == null)
					{
						global::Belsavel.Game.TutorialComponentArrowMessage t4 = new global::Belsavel.Game.TutorialComponentArrowMessage();
						ProtoReader.NoteObject(t4, source);
						instance = t4;
					}
					source.SkipField();
					break;
				}
			}
			if (instance == null)
			{
				global::Belsavel.Game.TutorialComponentArrowMessage t5 = new global::Belsavel.Game.TutorialComponentArrowMessage();
				ProtoReader.NoteObject(t5, source);
				instance = t5;
			}
			return instance;
		}
		/// <summary>
		/// Writes the content type, eight layout coordinates, three optional strings and a repeated
		/// list of image names, in field-number order 1 to 13.
		/// </summary>
		private static void Write(global::Belsavel.Game.TutorialComponentDialogMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.TutorialComponentDialogMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TutorialComponentDialogMessage), instance.GetType());
			}
			global::Belsavel.Game.TutorialContentType contentType = instance.contentType;
			// The header is written before the switch; contentType is mapped explicitly to wire
			// values 0-3, and any other value, such as an integer cast to the enum, makes
			// ThrowEnumException raise.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			switch (contentType)
			{
			case global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageDisplay:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageSequence:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case global::Belsavel.Game.TutorialContentType.TutorialContentTypeImageSlideshow:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case global::Belsavel.Game.TutorialContentType.TutorialContentTypeVideo:
				ProtoWriter.WriteInt32(3, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, contentType);
				break;
			}
			// Fields 2-9 are written unconditionally, pairing x and y for portrait, retina
			// portrait, tablet landscape and tablet portrait.
			int portraitX = instance.portraitX;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(portraitX, dest);
			int portraitY = instance.portraitY;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(portraitY, dest);
			int retinaPortraitX = instance.retinaPortraitX;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(retinaPortraitX, dest);
			int retinaPortraitY = instance.retinaPortraitY;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(retinaPortraitY, dest);
			int tabletLandscapeX = instance.tabletLandscapeX;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(tabletLandscapeX, dest);
			int tabletLandscapeY = instance.tabletLandscapeY;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(tabletLandscapeY, dest);
			int tabletPortraitX = instance.tabletPortraitX;
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(tabletPortraitX, dest);
			int tabletPortraitY = instance.tabletPortraitY;
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(tabletPortraitY, dest);
			// Fields 10-12 are skipped when null, so a reader merging into an existing object
			// keeps its own values for them.
			string text = instance.text;
			if (text != null)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
				ProtoWriter.WriteString(text, dest);
			}
			string headerText = instance.headerText;
			if (headerText != null)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
				ProtoWriter.WriteString(headerText, dest);
			}
			string dialogVideo = instance.dialogVideo;
			if (dialogVideo != null)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
				ProtoWriter.WriteString(dialogVideo, dest);
			}
			// Each image name becomes its own field-13 entry in list order; a null list writes no
			// entries.
			List<string> dialogSequenceImages = instance.dialogSequenceImages;
			if (dialogSequenceImages != null)
			{
				foreach (string current in dialogSequenceImages)
				{
					ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
					ProtoWriter.WriteString(current, dest);
				}
			}
		}
	}
}
