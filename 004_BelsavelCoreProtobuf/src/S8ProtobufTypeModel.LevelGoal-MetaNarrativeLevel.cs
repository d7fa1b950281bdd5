/*
 * Serializes and deserializes several game message types in the protocol buffers wire format
 * through paired static Write and Read overloads on a partial TypeModel, each overload picked by
 * the static type of its first argument. Each Write emits fields in ascending field-number order.
 * It always writes numeric and boolean fields, and skips null strings, lists and nested messages.
 * Each Read loops over field headers until none remain, creates its message on the first field or
 * at the end, merges into a passed-in instance when one is given, and skips unknown field numbers.
 * Nested messages are handled between StartSubItem and EndSubItem calls, which must stay paired,
 * and the MetaBaby, properties, world-map and narrative-level overloads call one another for their
 * nested fields.
 */
#pragma warning disable 1591, 0612

using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
namespace Belsavel.Core.Protobuf {
	public sealed partial class S8ProtobufTypeModel : TypeModel {
		
		/// <summary>
		/// Rebuilds a LevelGoalMessage from field 1, the level type as a varint enum, and field 2,
		/// a repeated list of length-delimited recipe entries. Fields may arrive in any order, and
		/// a scalar field seen twice keeps its last value.
		/// </summary>
		private static global::Belsavel.Game.LevelGoalMessage Read(global::Belsavel.Game.LevelGoalMessage instance, ProtoReader source) {
			// Every branch of the inner switch either assigns this local or throws, so only a
			// mapped LevelType is ever stored on the instance.
			global::Belsavel.Game.LevelType Levelvalue = default(global::Belsavel.Game.LevelType);


			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop; any positive number is a field number to dispatch on.
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						// The message is created only when a field actually arrives. A caller
						// passing an existing instance has its fields overwritten in place instead
						// of getting a new object.
						if ((object)instance == null) {
							global::Belsavel.Game.LevelGoalMessage val = new global::Belsavel.Game.LevelGoalMessage();
							// Registers the new object with the reader before any field is stored
							// on it, the same step every creation site in these readers performs.
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						int levelTypeValue = source.ReadInt32();
						// Wire values 0 to 4 map to the five LevelType members in order; for
						// example 3 becomes Mining. A value such as 7 reaches ThrowEnumException,
						// and the read fails instead of storing an unnamed enum value.
						switch (levelTypeValue) {
							case 0: Levelvalue = global::Belsavel.Game.LevelType.Sequential; break;
							case 1: Levelvalue = global::Belsavel.Game.LevelType.Wave; break;
							case 2: Levelvalue = global::Belsavel.Game.LevelType.Sleepy; break;
							case 3: Levelvalue = global::Belsavel.Game.LevelType.Mining; break;
							case 4: Levelvalue = global::Belsavel.Game.LevelType.Orangutan; break;
							default: source.ThrowEnumException(typeof(global::Belsavel.Game.LevelType), levelTypeValue); break;
						}
						instance.levelType = Levelvalue;
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.LevelGoalMessage val2 = new global::Belsavel.Game.LevelGoalMessage();
							ProtoReader.NoteObject((object)val2, source);
							instance = val2;
						}
						// Reuses the list already on the instance, so reading into a populated
						// message appends to its recipes rather than replacing them.
						List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage> recipes = instance.recipes;
						// Keeps the original reference so the check after the loop can tell
						// whether a new list was created.
						List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage> val3 = recipes;
						if (recipes == null) {
							recipes = new List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage>();
						}
						// Each recipe arrives as its own length-delimited field 2. The loop keeps
						// consuming while the next header has this same number; entries split by
						// other fields re-enter this case later and append again.
						int fieldNumber = source.FieldNumber;
						do {
							List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage> obj = recipes;
							SubItemToken token = ProtoReader.StartSubItem(source);
							// Each element is read fresh with a null instance through the
							// RecipeAmountToIntDictionaryMessage overload, and StartSubItem and
							// EndSubItem confine that read to the element's length prefix.
							global::Belsavel.Game.RecipeAmountToIntDictionaryMessage item = Read((global::Belsavel.Game.RecipeAmountToIntDictionaryMessage)null, source);
							ProtoReader.EndSubItem(token, source);
							obj.Add(item);
						} while (source.TryReadFieldHeader(fieldNumber));
						// Writes the list back only when it was newly created; a reused list
						// already holds the appended items.
						val3 = ((val3 == recipes) ? null : recipes);
						if (val3 != null) {
							instance.recipes = val3;
						}
						continue;
					 }
				}
				// Unknown field numbers fall out of the switch. The instance is still created, so
				// the result is never null, and then the field's payload is skipped whatever its
				// wire type.
				if ((object)instance == null) {
					global::Belsavel.Game.LevelGoalMessage val4 = new global::Belsavel.Game.LevelGoalMessage();
					ProtoReader.NoteObject((object)val4, source);
					instance = val4;
				}
				source.SkipField();
			}
			// Empty input, or a sub-item with no fields, yields a new default message rather than
			// null.
			if ((object)instance == null) {
				global::Belsavel.Game.LevelGoalMessage val5 = new global::Belsavel.Game.LevelGoalMessage();
				ProtoReader.NoteObject((object)val5, source);
				instance = val5;
			}
			return instance;
		}
		/// <summary>
		/// Writes both window times as varint int32 fields 1 and 2 on every call, even when they
		/// are zero, so a default message still produces four bytes.
		/// </summary>
		private static void Write(global::Belsavel.Game.LocalNotificationConstantsMessage instance, ProtoWriter dest) {
			// Exact type check: an instance of a derived class is rejected, because only this
			// class's two fields would be written for it.
			if ((object)instance.GetType() != typeof(global::Belsavel.Game.LocalNotificationConstantsMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.LocalNotificationConstantsMessage), instance.GetType());
			}
			int sendingWindowStartTime = instance.sendingWindowStartTime;
			// The header for field 1 with varint wire type is the single byte (1<<3)|0 = 8. Under
			// standard int32 varint rules a negative time takes ten bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(sendingWindowStartTime, dest);
			int sendingWindowEndTime = instance.sendingWindowEndTime;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(sendingWindowEndTime, dest);
		}
		/// <summary>
		/// Reads fields 1 and 2 back into the window times. A missing field leaves whatever value
		/// the instance already had, and a repeated one keeps the last value read.
		/// </summary>
		private static global::Belsavel.Game.LocalNotificationConstantsMessage Read(global::Belsavel.Game.LocalNotificationConstantsMessage instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationConstantsMessage val = new global::Belsavel.Game.LocalNotificationConstantsMessage();
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						int sendingWindowStartTime = source.ReadInt32();
						instance.sendingWindowStartTime = sendingWindowStartTime;
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationConstantsMessage val2 = new global::Belsavel.Game.LocalNotificationConstantsMessage();
							ProtoReader.NoteObject((object)val2, source);
							instance = val2;
						}
						int sendingWindowEndTime = source.ReadInt32();
						instance.sendingWindowEndTime = sendingWindowEndTime;
						continue;
					 }
				}
				// Same lazy creation as in the switch cases. A field 3 in the input is skipped
				// without error and does not change the result.
				if ((object)instance == null) {
					global::Belsavel.Game.LocalNotificationConstantsMessage val3 = new global::Belsavel.Game.LocalNotificationConstantsMessage();
					ProtoReader.NoteObject((object)val3, source);
					instance = val3;
				}
				source.SkipField();
			}
			// With no fields at all the caller still receives a new message, matching the other
			// readers.
			if ((object)instance == null) {
				global::Belsavel.Game.LocalNotificationConstantsMessage val4 = new global::Belsavel.Game.LocalNotificationConstantsMessage();
				ProtoReader.NoteObject((object)val4, source);
				instance = val4;
			}
			return instance;
		}
		/// <summary>
		/// Writes the id, type, interval and priority as fields 1 to 4 unconditionally, then each
		/// text as a separate field 5. A null list writes nothing, and so does an empty one, so the
		/// reader cannot tell the two apart.
		/// </summary>
		private static void Write(global::Belsavel.Game.LocalNotificationMessage instance, ProtoWriter dest) {
			if ((object)instance.GetType() != typeof(global::Belsavel.Game.LocalNotificationMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.LocalNotificationMessage), instance.GetType());
			}
			int notificationId = instance.notificationId;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(notificationId, dest);
			global::Belsavel.Game.LocalNotificationType NotificationTypevalue = instance.notificationType;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

			// The enum-to-number mapping must match the reader's switch exactly: None is 0,
			// EnergyRefilled is 1 and Lapsed is 2. Any other value throws, after the field header
			// has already been written to dest.
			switch (NotificationTypevalue) {
				 
				case global::Belsavel.Game.LocalNotificationType.None:  ProtoWriter.WriteInt32(0, dest); break;
				case global::Belsavel.Game.LocalNotificationType.EnergyRefilled:  ProtoWriter.WriteInt32(1, dest); break;
				case global::Belsavel.Game.LocalNotificationType.Lapsed:  ProtoWriter.WriteInt32(2, dest); break;
				default: ProtoWriter.ThrowEnumException(dest, (object)NotificationTypevalue); break;
			}
			// Interval and priority use the same plain varint encoding as the id; no range is
			// checked on any of them.
			int interval = instance.interval;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(interval, dest);
			int priority = instance.priority;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(priority, dest);
			List<string> texts = instance.texts;
			if (texts == null) {
			} else {
				List<string> val = texts;
				// Strings are not packed: every element repeats the header byte (5<<3)|2 = 42,
				// followed by a length-prefixed UTF-8 string. Three texts therefore produce three
				// separate field 5 entries.
				for (int i = 0; i < val.Count; i++) {
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					ProtoWriter.WriteString(val[i], dest);
				}
			}
		}
		/// <summary>
		/// Mirrors the writer. Fields 1, 3 and 4 are plain ints, field 2 passes through the enum
		/// switch, and field 5 appends strings to the texts list.
		/// </summary>
		private static global::Belsavel.Game.LocalNotificationMessage Read(global::Belsavel.Game.LocalNotificationMessage instance, ProtoReader source) {
			// Only assigned inside the switch below, and every branch of that switch assigns or
			// throws.
			global::Belsavel.Game.LocalNotificationType NotificationTypevalue = default(global::Belsavel.Game.LocalNotificationType);

			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationMessage val = new global::Belsavel.Game.LocalNotificationMessage();
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						int notificationId = source.ReadInt32();
						instance.notificationId = notificationId;
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationMessage val2 = new global::Belsavel.Game.LocalNotificationMessage();
							ProtoReader.NoteObject((object)val2, source);
							instance = val2;
						}
						int notificationTypeValue = source.ReadInt32();
						// Decoding is the inverse of the writer's switch: 1 gives EnergyRefilled,
						// and an out-of-range value such as 3 throws, so the two switches must be
						// changed together.
						switch (notificationTypeValue) {
							case 0: NotificationTypevalue = global::Belsavel.Game.LocalNotificationType.None; break;
							case 1: NotificationTypevalue = global::Belsavel.Game.LocalNotificationType.EnergyRefilled; break;
							case 2: NotificationTypevalue = global::Belsavel.Game.LocalNotificationType.Lapsed; break;
							default: source.ThrowEnumException(typeof(global::Belsavel.Game.LocalNotificationType), notificationTypeValue); break;
						}
						instance.notificationType = NotificationTypevalue;
						continue;
					 }
					case 3: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationMessage val3 = new global::Belsavel.Game.LocalNotificationMessage();
							ProtoReader.NoteObject((object)val3, source);
							instance = val3;
						}
						int interval = source.ReadInt32();
						instance.interval = interval;
						continue;
					 }
					case 4: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationMessage val4 = new global::Belsavel.Game.LocalNotificationMessage();
							ProtoReader.NoteObject((object)val4, source);
							instance = val4;
						}
						int priority = source.ReadInt32();
						instance.priority = priority;
						continue;
					 }
					case 5: {
						if ((object)instance == null) {
							global::Belsavel.Game.LocalNotificationMessage val5 = new global::Belsavel.Game.LocalNotificationMessage();
							ProtoReader.NoteObject((object)val5, source);
							instance = val5;
						}
						// As with recipes, existing texts are kept and new ones appended, so
						// reading the same bytes twice into one instance doubles the list.
						List<string> texts = instance.texts;
						List<string> val6 = texts;
						if (texts == null) {
							texts = new List<string>();
						}
						// Consecutive field 5 entries are drained in this one loop;
						// TryReadFieldHeader consumes the next header only when it carries the
						// same field number.
						int fieldNumber = source.FieldNumber;
						do {
							texts.Add(source.ReadString());
						} while (source.TryReadFieldHeader(fieldNumber));
						// The list is assigned back only when it was created here, because a
						// reused list was already filled in place.
						val6 = ((val6 == texts) ? null : texts);
						if (val6 != null) {
							instance.texts = val6;
						}
						continue;
					 }
				}
				if ((object)instance == null) {
					global::Belsavel.Game.LocalNotificationMessage val7 = new global::Belsavel.Game.LocalNotificationMessage();
					ProtoReader.NoteObject((object)val7, source);
					instance = val7;
				}
				source.SkipField();
			}
			if ((object)instance == null) {
				global::Belsavel.Game.LocalNotificationMessage val8 = new global::Belsavel.Game.LocalNotificationMessage();
				ProtoReader.NoteObject((object)val8, source);
				instance = val8;
			}
			return instance;
		}
		/// <summary>
		/// Writes ten fields in order. Ints and bools are always written; the three strings and the
		/// nested properties are written only when they are non-null.
		/// </summary>
		private static void Write(global::Belsavel.Game.MetaBabyMessage instance, ProtoWriter dest) {
			if ((object)instance.GetType() != typeof(global::Belsavel.Game.MetaBabyMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MetaBabyMessage), instance.GetType());
			}
			int id = instance.id;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
			string name = instance.name;
			if (name == null) {
			} else {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(name, dest);
			}
			string animationPrefix = instance.animationPrefix;
			if (animationPrefix == null) {
			} else {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(animationPrefix, dest);
			}
			string texturePrefix = instance.texturePrefix;
			if (texturePrefix == null) {
			} else {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(texturePrefix, dest);
			}
			int region = instance.region;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(region, dest);
			int worldId = instance.worldId;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(worldId, dest);
			// Booleans go out as varints under wire type Variant, so locked and rare take two
			// bytes each, header and value.
			bool locked = instance.locked;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(locked, dest);
			int weight = instance.weight;
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(weight, dest);
			global::Belsavel.Game.MetaBabyPropertiesMessage properties = instance.properties;
			if (properties == null) {
			} else {
				// Header byte (9<<3)|2 = 74 marks a length-delimited field. StartSubItem opens the
				// length-prefixed block and EndSubItem closes it after the nested Write, using the
				// token from the same pair.
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem((object)properties, dest);
				Write(properties, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			bool rare = instance.rare;
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(rare, dest);
		}
		/// <summary>
		/// Reads the ten MetaBabyMessage fields in any order, merging into the given instance when
		/// there is one. Field 9 is delegated to the properties reader, and unknown fields are
		/// skipped.
		/// </summary>
		private static global::Belsavel.Game.MetaBabyMessage Read(global::Belsavel.Game.MetaBabyMessage instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						int id = source.ReadInt32();
						instance.id = id;
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val2 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val2, source);
							instance = val2;
						}
						// Stored only when non-null, so an existing name is replaced only by a
						// real string; an empty string is still stored.
						string text = source.ReadString();
						if (text != null) {
							instance.name = text;
						}
						continue;
					 }
					case 3: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val3 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val3, source);
							instance = val3;
						}
						string text2 = source.ReadString();
						if (text2 != null) {
							instance.animationPrefix = text2;
						}
						continue;
					 }
					case 4: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val4 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val4, source);
							instance = val4;
						}
						string text3 = source.ReadString();
						if (text3 != null) {
							instance.texturePrefix = text3;
						}
						continue;
					 }
					case 5: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val5 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val5, source);
							instance = val5;
						}
						int region = source.ReadInt32();
						instance.region = region;
						continue;
					 }
					case 6: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val6 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val6, source);
							instance = val6;
						}
						int worldId = source.ReadInt32();
						instance.worldId = worldId;
						continue;
					 }
					case 7: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val7 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val7, source);
							instance = val7;
						}
						bool locked = source.ReadBoolean();
						instance.locked = locked;
						continue;
					 }
					case 8: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val8 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val8, source);
							instance = val8;
						}
						int weight = source.ReadInt32();
						instance.weight = weight;
						continue;
					 }
					case 9: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val9 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val9, source);
							instance = val9;
						}
						// The current properties object is passed in, so field 9 merges into it:
						// sub-fields present in the input overwrite, absent ones keep their
						// values. When it is null, the nested Read creates a new one.
						global::Belsavel.Game.MetaBabyPropertiesMessage properties = instance.properties;
						SubItemToken token = ProtoReader.StartSubItem(source);
						global::Belsavel.Game.MetaBabyPropertiesMessage val10 = Read(properties, source);
						ProtoReader.EndSubItem(token, source);
						global::Belsavel.Game.MetaBabyPropertiesMessage val11 = val10;
						// The nested Read never returns null, because it creates a message when
						// none exists, so this assignment always runs and is how a newly created
						// properties object reaches the parent.
						if ((object)val11 != null) {
							instance.properties = val11;
						}
						continue;
					 }
					case 10: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyMessage val12 = new global::Belsavel.Game.MetaBabyMessage();
							ProtoReader.NoteObject((object)val12, source);
							instance = val12;
						}
						bool rare = source.ReadBoolean();
						instance.rare = rare;
						continue;
					 }
				}
				if ((object)instance == null) {
					global::Belsavel.Game.MetaBabyMessage val13 = new global::Belsavel.Game.MetaBabyMessage();
					ProtoReader.NoteObject((object)val13, source);
					instance = val13;
				}
				source.SkipField();
			}
			if ((object)instance == null) {
				global::Belsavel.Game.MetaBabyMessage val14 = new global::Belsavel.Game.MetaBabyMessage();
				ProtoReader.NoteObject((object)val14, source);
				instance = val14;
			}
			return instance;
		}
		/// <summary>
		/// Writes four optional strings as fields 1 to 4 and the optional world-map info as nested
		/// field 5. If all of them are null the sub-message has zero length and reads back as a
		/// default object.
		/// </summary>
		private static void Write(global::Belsavel.Game.MetaBabyPropertiesMessage instance, ProtoWriter dest) {
			if ((object)instance.GetType() != typeof(global::Belsavel.Game.MetaBabyPropertiesMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MetaBabyPropertiesMessage), instance.GetType());
			}
			string motionFilePrefix = instance.motionFilePrefix;
			if (motionFilePrefix == null) {
			} else {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(motionFilePrefix, dest);
			}
			string assetType = instance.assetType;
			if (assetType == null) {
			} else {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(assetType, dest);
			}
			string unlockedText = instance.unlockedText;
			if (unlockedText == null) {
			} else {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(unlockedText, dest);
			}
			string acquiredText = instance.acquiredText;
			if (acquiredText == null) {
			} else {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(acquiredText, dest);
			}
			global::Belsavel.Game.MetaBabyWorldMapInfoMessage worldMapDisplayInfo = instance.worldMapDisplayInfo;
			if (worldMapDisplayInfo == null) {
			} else {
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem((object)worldMapDisplayInfo, dest);
				Write(worldMapDisplayInfo, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Mirrors the writer above, with the same non-null rule for strings and the same merge
		/// rule for the nested field 5.
		/// </summary>
		private static global::Belsavel.Game.MetaBabyPropertiesMessage Read(global::Belsavel.Game.MetaBabyPropertiesMessage instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyPropertiesMessage val = new global::Belsavel.Game.MetaBabyPropertiesMessage();
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						string text = source.ReadString();
						if (text != null) {
							instance.motionFilePrefix = text;
						}
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyPropertiesMessage val2 = new global::Belsavel.Game.MetaBabyPropertiesMessage();
							ProtoReader.NoteObject((object)val2, source);
							instance = val2;
						}
						string text2 = source.ReadString();
						if (text2 != null) {
							instance.assetType = text2;
						}
						continue;
					 }
					case 3: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyPropertiesMessage val3 = new global::Belsavel.Game.MetaBabyPropertiesMessage();
							ProtoReader.NoteObject((object)val3, source);
							instance = val3;
						}
						string text3 = source.ReadString();
						if (text3 != null) {
							instance.unlockedText = text3;
						}
						continue;
					 }
					case 4: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyPropertiesMessage val4 = new global::Belsavel.Game.MetaBabyPropertiesMessage();
							ProtoReader.NoteObject((object)val4, source);
							instance = val4;
						}
						string text4 = source.ReadString();
						if (text4 != null) {
							instance.acquiredText = text4;
						}
						continue;
					 }
					case 5: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyPropertiesMessage val5 = new global::Belsavel.Game.MetaBabyPropertiesMessage();
							ProtoReader.NoteObject((object)val5, source);
							instance = val5;
						}
						// As with properties, the existing world-map info is merged into rather
						// than replaced, and the returned object is always non-null.
						global::Belsavel.Game.MetaBabyWorldMapInfoMessage worldMapDisplayInfo = instance.worldMapDisplayInfo;
						SubItemToken token = ProtoReader.StartSubItem(source);
						global::Belsavel.Game.MetaBabyWorldMapInfoMessage val6 = Read(worldMapDisplayInfo, source);
						ProtoReader.EndSubItem(token, source);
						global::Belsavel.Game.MetaBabyWorldMapInfoMessage val7 = val6;
						if ((object)val7 != null) {
							instance.worldMapDisplayInfo = val7;
						}
						continue;
					 }
				}
				if ((object)instance == null) {
					global::Belsavel.Game.MetaBabyPropertiesMessage val8 = new global::Belsavel.Game.MetaBabyPropertiesMessage();
					ProtoReader.NoteObject((object)val8, source);
					instance = val8;
				}
				source.SkipField();
			}
			if ((object)instance == null) {
				global::Belsavel.Game.MetaBabyPropertiesMessage val9 = new global::Belsavel.Game.MetaBabyPropertiesMessage();
				ProtoReader.NoteObject((object)val9, source);
				instance = val9;
			}
			return instance;
		}
		/// <summary>
		/// Field 1 is always written, so even a default world-map info occupies two bytes, header 8
		/// and value 0, while the two strings appear only when they are set.
		/// </summary>
		private static void Write(global::Belsavel.Game.MetaBabyWorldMapInfoMessage instance, ProtoWriter dest) {
			if ((object)instance.GetType() != typeof(global::Belsavel.Game.MetaBabyWorldMapInfoMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MetaBabyWorldMapInfoMessage), instance.GetType());
			}
			bool horizontalFlip = instance.horizontalFlip;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(horizontalFlip, dest);
			string lockTexture = instance.lockTexture;
			if (lockTexture == null) {
			} else {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(lockTexture, dest);
			}
			string unlockParticle = instance.unlockParticle;
			if (unlockParticle == null) {
			} else {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(unlockParticle, dest);
			}
		}
		/// <summary>
		/// Reads the flip flag and the two optional texture and particle strings. The field number
		/// decides the target, so the order of fields in the input does not matter.
		/// </summary>
		private static global::Belsavel.Game.MetaBabyWorldMapInfoMessage Read(global::Belsavel.Game.MetaBabyWorldMapInfoMessage instance, ProtoReader source) {
			int num;

			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyWorldMapInfoMessage val = new global::Belsavel.Game.MetaBabyWorldMapInfoMessage();
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						bool horizontalFlip = source.ReadBoolean();
						instance.horizontalFlip = horizontalFlip;
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyWorldMapInfoMessage val2 = new global::Belsavel.Game.MetaBabyWorldMapInfoMessage();
							ProtoReader.NoteObject((object)val2, source);
							instance = val2;
						}
						string text = source.ReadString();
						if (text != null) {
							instance.lockTexture = text;
						}
						continue;
					 }
					case 3: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaBabyWorldMapInfoMessage val3 = new global::Belsavel.Game.MetaBabyWorldMapInfoMessage();
							ProtoReader.NoteObject((object)val3, source);
							instance = val3;
						}
						string text2 = source.ReadString();
						if (text2 != null) {
							instance.unlockParticle = text2;
						}
						continue;
					 }
				}
				// Skipping unknown fields here keeps an enclosing properties read aligned, because
				// SkipField consumes the whole payload of the unrecognized field.
				if ((object)instance == null) {
					global::Belsavel.Game.MetaBabyWorldMapInfoMessage val4 = new global::Belsavel.Game.MetaBabyWorldMapInfoMessage();
					ProtoReader.NoteObject((object)val4, source);
					instance = val4;
				}
				source.SkipField();
			}
			if ((object)instance == null) {
				global::Belsavel.Game.MetaBabyWorldMapInfoMessage val5 = new global::Belsavel.Game.MetaBabyWorldMapInfoMessage();
				ProtoReader.NoteObject((object)val5, source);
				instance = val5;
			}
			return instance;
		}
		/// <summary>
		/// Writes the optional before and after narratives as fields 1 and 2 through the
		/// MetaNarrativeMessage Write overload. Sharing one token variable works because each
		/// sub-item is closed before the next one opens.
		/// </summary>
		private static void Write(global::Belsavel.Game.MetaNarrativeLevelMessage instance, ProtoWriter dest) {
			if ((object)instance.GetType() != typeof(global::Belsavel.Game.MetaNarrativeLevelMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MetaNarrativeLevelMessage), instance.GetType());
			}
			global::Belsavel.Game.MetaNarrativeMessage beforeLevel = instance.beforeLevel;
			SubItemToken val;
			if (beforeLevel == null) {
			} else {
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				val = ProtoWriter.StartSubItem((object)beforeLevel, dest);
				Write(beforeLevel, dest);
				ProtoWriter.EndSubItem(val, dest);
			}
			global::Belsavel.Game.MetaNarrativeMessage afterLevel = instance.afterLevel;
			if (afterLevel == null) {
			} else {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				val = ProtoWriter.StartSubItem((object)afterLevel, dest);
				Write(afterLevel, dest);
				ProtoWriter.EndSubItem(val, dest);
			}
		}
		/// <summary>
		/// Reads each narrative into the instance's existing one, so the same merge rules as the
		/// MetaBaby nested fields apply. Input containing only field 2 leaves beforeLevel
		/// unchanged.
		/// </summary>
		private static global::Belsavel.Game.MetaNarrativeLevelMessage Read(global::Belsavel.Game.MetaNarrativeLevelMessage instance, ProtoReader source) {
			int num;
			while ((num = source.ReadFieldHeader()) > 0) {
				switch (num) {
					case 1: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaNarrativeLevelMessage val = new global::Belsavel.Game.MetaNarrativeLevelMessage();
							ProtoReader.NoteObject((object)val, source);
							instance = val;
						}
						global::Belsavel.Game.MetaNarrativeMessage beforeLevel = instance.beforeLevel;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// The reader merges into beforeLevel when it is set and creates a new
						// message when it is null.
						global::Belsavel.Game.MetaNarrativeMessage val2 = Read(beforeLevel, source);
						ProtoReader.EndSubItem(token, source);
						global::Belsavel.Game.MetaNarrativeMessage val3 = val2;
						if ((object)val3 != null) {
							instance.beforeLevel = val3;
						}
						continue;
					 }
					case 2: {
						if ((object)instance == null) {
							global::Belsavel.Game.MetaNarrativeLevelMessage val4 = new global::Belsavel.Game.MetaNarrativeLevelMessage();
							ProtoReader.NoteObject((object)val4, source);
							instance = val4;
						}
						global::Belsavel.Game.MetaNarrativeMessage afterLevel = instance.afterLevel;
						SubItemToken token2 = ProtoReader.StartSubItem(source);
						global::Belsavel.Game.MetaNarrativeMessage val5 = Read(afterLevel, source);
						ProtoReader.EndSubItem(token2, source);
						global::Belsavel.Game.MetaNarrativeMessage val6 = val5;
						if ((object)val6 != null) {
							instance.afterLevel = val6;
						}
						continue;
					 }
				}
				if ((object)instance == null) {
					global::Belsavel.Game.MetaNarrativeLevelMessage val7 = new global::Belsavel.Game.MetaNarrativeLevelMessage();
					ProtoReader.NoteObject((object)val7, source);
					instance = val7;
				}
				source.SkipField();
			}
			// Empty narrative-level input still returns a new object, so a parent that passes this
			// result on never receives null.
			if ((object)instance == null) {
				global::Belsavel.Game.MetaNarrativeLevelMessage val8 = new global::Belsavel.Game.MetaNarrativeLevelMessage();
				ProtoReader.NoteObject((object)val8, source);
				instance = val8;
			}
			return instance;
		}
	}
}
