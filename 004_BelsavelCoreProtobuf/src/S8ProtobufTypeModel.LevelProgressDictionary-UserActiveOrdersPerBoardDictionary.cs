/*
 * Converts several keyed collections to and from the protobuf wire format, each collection held as
 * two parallel arrays with keys in field 1 and values in field 2. Each Write calls the message's
 * BeforeProtbufSerialize hook, rejects subclasses, and then emits every key followed by every
 * value as repeated fields. Values that are messages are nested as length-delimited sub-items,
 * written by the Write overload for their element type. Each Read walks field headers until the
 * end of the current message or sub-item, gathers each run of a repeated field into a fresh array,
 * and skips unknown fields. Reads always return an instance, after AfterProtobufDeserialize has
 * run on it.
 */
using System;
using Belsavel.Levels;
using Belsavel.Core.GameContext;
using Belsavel.UserStat;
using Belsavel.Energy;
using Belsavel.OrderBoard;

namespace Belsavel.Core.Protobuf
{
	// This class handles taking generated protobuf message classes from
	// S8Protobuf and serializing/deserializing them.
	public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
	{
		// Custom serialization/deserializaiton logic for protobuf messages below.

#pragma warning disable 162

		private static LevelProgressDictionaryMessage Read(LevelProgressDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			// Loops until ReadFieldHeader returns 0, which marks the end of the whole stream or of
			// the sub-item the caller opened around this message.
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					// The instance is created on the first field and registered with NoteObject so
					// the reader can track it; every branch repeats this so obj is set before
					// anything is assigned to it.
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new LevelProgressDictionaryMessage(), reader);
					}
					int[] keys__s8tmp;
					System.Collections.Generic.List<int> keys__s8list = new System.Collections.Generic.List<int>();
					// Integer keys may arrive unpacked, as one Variant field per key, or packed,
					// as one length-delimited block; the wire type tells which, and both forms are
					// accepted.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int keys__s8field = reader.FieldNumber;
						// TryReadFieldHeader consumes the next header only if it has the same
						// field number, so headers 1, 1, 1 then 2 yield three keys and leave field
						// 2 for the next pass of the outer loop.
						do {
							keys__s8list.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(keys__s8field));
					} else {
						// StartSubItem bounds reading to the packed block's length, HasSubValue
						// reports whether Variant values remain inside it, and EndSubItem must
						// follow to restore the outer limit.
						ProtoBuf.SubItemToken keys__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							keys__s8list.Add(reader.ReadInt32());
						}
						ProtoBuf.ProtoReader.EndSubItem(keys__s8sub, reader);
					}
					// The list is copied into an array sized to what was read, so three keys give
					// an array of length 3.
					keys__s8tmp = new int[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new LevelProgressDictionaryMessage(), reader);
					}
					object[] values__s8tmp;
					System.Collections.Generic.List<object> values__s8list = new System.Collections.Generic.List<object>();
					// Values are only read unpacked, because each one is an object with its own
					// length-delimited payload.
					int values__s8field = reader.FieldNumber;
					do {
						// Each value is read as a protobuf-net net object with DynamicType, so its
						// concrete type travels in the stream and values of different types can
						// share the object array.
						values__s8list.Add(ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
					} while (reader.TryReadFieldHeader(values__s8field));
					values__s8tmp = new object[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				// Unknown field numbers are skipped rather than rejected, so data carrying extra
				// fields still reads.
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new LevelProgressDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// An empty message yields no field headers, so obj would still be null here; creating
			// it means callers never receive null.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new LevelProgressDictionaryMessage(), reader);
			}
			// Runs only after both arrays are assigned, so the hook sees the keys and values
			// together.
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes all keys as field 1 and then all values as field 2, so a reader meets each field
		/// as one consecutive run.
		/// </summary>
		private static void Write(OutOfEnergyPromotionDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			// Called before the type check and before any output, so whatever it leaves in keys
			// and values is what gets written.
			obj.BeforeProtbufSerialize();
			// The type must match exactly; a subclass instance throws through
			// ThrowUnexpectedSubtype rather than being written with only the base fields.
			if (((object)obj).GetType() != typeof(OutOfEnergyPromotionDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OutOfEnergyPromotionDictionaryMessage), ((object)obj).GetType());
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					// A null key writes nothing, not even a field header.
					if (obj.keys[i] == null) continue;
					// For field 1 with wire type String the header byte is (1 << 3) | 2 = 10,
					// followed by the UTF-8 byte length and the bytes of the key.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					if (obj.values[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					// StartSubItem reserves the length prefix for the nested message and
					// EndSubItem fills it in once the nested Write returns, so the two must always
					// be paired around that call.
					ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoWriter.StartSubItem(obj.values[i], writer);
					// The cast selects the Write overload for the promotion element type.
					Write((OutOfEnergyPromotionMessage)obj.values[i], writer);
					ProtoBuf.ProtoWriter.EndSubItem(values__s8sub, writer);
				}
		}

#pragma warning disable 162

		/// <summary>
		/// Reads the format written above: string keys in field 1 and nested promotion messages in
		/// field 2.
		/// </summary>
		private static OutOfEnergyPromotionDictionaryMessage Read(OutOfEnergyPromotionDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new OutOfEnergyPromotionDictionaryMessage(), reader);
					}
					string[] keys__s8tmp;
					System.Collections.Generic.List<string> keys__s8list = new System.Collections.Generic.List<string>();
					// String keys are only read unpacked, since each string is itself
					// length-delimited.
					int keys__s8field = reader.FieldNumber;
					do {
						keys__s8list.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(keys__s8field));
					keys__s8tmp = new string[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new OutOfEnergyPromotionDictionaryMessage(), reader);
					}
					OutOfEnergyPromotionMessage[] values__s8tmp;
					System.Collections.Generic.List<OutOfEnergyPromotionMessage> values__s8list = new System.Collections.Generic.List<OutOfEnergyPromotionMessage>();
					int values__s8field = reader.FieldNumber;
					do {
						// StartSubItem limits the nested Read to this element's bytes, so its loop
						// stops at the element's end instead of consuming the rest of the
						// dictionary.
						ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing a typed null selects the promotion overload and has it build a
						// fresh instance for each element.
						OutOfEnergyPromotionMessage values__s8item = Read((OutOfEnergyPromotionMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(values__s8sub, reader);
						values__s8list.Add(values__s8item);
					} while (reader.TryReadFieldHeader(values__s8field));
					values__s8tmp = new OutOfEnergyPromotionMessage[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new OutOfEnergyPromotionDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// Guarantees a non-null, empty dictionary when the message carried no fields.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new OutOfEnergyPromotionDictionaryMessage(), reader);
			}
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes integer keys as Variant fields and quests as nested messages.
		/// </summary>
		private static void Write(QuestDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			obj.BeforeProtbufSerialize();
			if (((object)obj).GetType() != typeof(QuestDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(QuestDictionaryMessage), ((object)obj).GetType());
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					// Integer keys need no null check. Key 5 becomes header byte (1 << 3) | 0 = 8
					// followed by byte 5, while a negative key such as -1 takes ten bytes because
					// WriteInt32 sign-extends it.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					if (obj.values[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					// Each quest gets its own length prefix, so a reader can bound the nested
					// message.
					ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoWriter.StartSubItem(obj.values[i], writer);
					Write((QuestMessage)obj.values[i], writer);
					ProtoBuf.ProtoWriter.EndSubItem(values__s8sub, writer);
				}
		}

#pragma warning disable 162

		/// <summary>
		/// Reads integer keys in either packed or unpacked form and quest values as nested
		/// messages.
		/// </summary>
		private static QuestDictionaryMessage Read(QuestDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new QuestDictionaryMessage(), reader);
					}
					int[] keys__s8tmp;
					System.Collections.Generic.List<int> keys__s8list = new System.Collections.Generic.List<int>();
					// A String wire type on an integer field can only mean the packed form.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int keys__s8field = reader.FieldNumber;
						do {
							keys__s8list.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(keys__s8field));
					} else {
						ProtoBuf.SubItemToken keys__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							keys__s8list.Add(reader.ReadInt32());
						}
						ProtoBuf.ProtoReader.EndSubItem(keys__s8sub, reader);
					}
					keys__s8tmp = new int[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new QuestDictionaryMessage(), reader);
					}
					QuestMessage[] values__s8tmp;
					System.Collections.Generic.List<QuestMessage> values__s8list = new System.Collections.Generic.List<QuestMessage>();
					int values__s8field = reader.FieldNumber;
					// Consecutive field-2 headers each carry one quest, read until a different
					// field number appears.
					do {
						ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						// A typed null selects the quest overload and yields a new QuestMessage
						// for each element.
						QuestMessage values__s8item = Read((QuestMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(values__s8sub, reader);
						values__s8list.Add(values__s8item);
					} while (reader.TryReadFieldHeader(values__s8field));
					values__s8tmp = new QuestMessage[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new QuestDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// An empty quest dictionary still comes back as an instance whose arrays were never
			// assigned by this method.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new QuestDictionaryMessage(), reader);
			}
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes string keys and, as values, UserStatSubkeyDictionaryMessage instances, so each
		/// value is itself a keyed collection nested one level down.
		/// </summary>
		private static void Write(SharedUserStatDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			obj.BeforeProtbufSerialize();
			if (((object)obj).GetType() != typeof(SharedUserStatDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SharedUserStatDictionaryMessage), ((object)obj).GetType());
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					if (obj.keys[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					// A null value writes nothing.
					if (obj.values[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoWriter.StartSubItem(obj.values[i], writer);
					// The overload for the subkey dictionary type writes the inner collection
					// inside this sub-item.
					Write((UserStatSubkeyDictionaryMessage)obj.values[i], writer);
					ProtoBuf.ProtoWriter.EndSubItem(values__s8sub, writer);
				}
		}

#pragma warning disable 162

		/// <summary>
		/// Reads string keys and nested subkey dictionaries.
		/// </summary>
		private static SharedUserStatDictionaryMessage Read(SharedUserStatDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new SharedUserStatDictionaryMessage(), reader);
					}
					string[] keys__s8tmp;
					System.Collections.Generic.List<string> keys__s8list = new System.Collections.Generic.List<string>();
					int keys__s8field = reader.FieldNumber;
					do {
						keys__s8list.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(keys__s8field));
					keys__s8tmp = new string[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new SharedUserStatDictionaryMessage(), reader);
					}
					UserStatSubkeyDictionaryMessage[] values__s8tmp;
					System.Collections.Generic.List<UserStatSubkeyDictionaryMessage> values__s8list = new System.Collections.Generic.List<UserStatSubkeyDictionaryMessage>();
					int values__s8field = reader.FieldNumber;
					// Each inner dictionary is bounded by its own sub-item, so its field numbers 1
					// and 2 do not mix with the outer ones.
					do {
						ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						UserStatSubkeyDictionaryMessage values__s8item = Read((UserStatSubkeyDictionaryMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(values__s8sub, reader);
						values__s8list.Add(values__s8item);
					} while (reader.TryReadFieldHeader(values__s8field));
					values__s8tmp = new UserStatSubkeyDictionaryMessage[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new SharedUserStatDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// Ensures a non-null result for a message with no fields.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new SharedUserStatDictionaryMessage(), reader);
			}
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes string keys and float values.
		/// </summary>
		private static void Write(StringToFloatDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			obj.BeforeProtbufSerialize();
			if (((object)obj).GetType() != typeof(StringToFloatDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StringToFloatDictionaryMessage), ((object)obj).GetType());
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					if (obj.keys[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					// Float values use Fixed32: header (2 << 3) | 5 = 21, then exactly four bytes,
					// so each value costs five bytes including its header.
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
					ProtoBuf.ProtoWriter.WriteSingle(obj.values[i], writer);
				}
		}

#pragma warning disable 162

		/// <summary>
		/// Reads string keys and float values, the values in either packed or unpacked form.
		/// </summary>
		private static StringToFloatDictionaryMessage Read(StringToFloatDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToFloatDictionaryMessage(), reader);
					}
					string[] keys__s8tmp;
					System.Collections.Generic.List<string> keys__s8list = new System.Collections.Generic.List<string>();
					int keys__s8field = reader.FieldNumber;
					do {
						keys__s8list.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(keys__s8field));
					keys__s8tmp = new string[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToFloatDictionaryMessage(), reader);
					}
					float[] values__s8tmp;
					System.Collections.Generic.List<float> values__s8list = new System.Collections.Generic.List<float>();
					// Floats may also arrive packed; HasSubValue with Fixed32 reads four-byte
					// values until the block is used up, so a 12-byte block yields three floats.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int values__s8field = reader.FieldNumber;
						do {
							values__s8list.Add(reader.ReadSingle());
						} while (reader.TryReadFieldHeader(values__s8field));
					} else {
						ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader)) {
							values__s8list.Add(reader.ReadSingle());
						}
						ProtoBuf.ProtoReader.EndSubItem(values__s8sub, reader);
					}
					values__s8tmp = new float[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToFloatDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// Ensures a non-null result for a message with no fields.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new StringToFloatDictionaryMessage(), reader);
			}
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes string keys and integer values.
		/// </summary>
		private static void Write(StringToIntDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			obj.BeforeProtbufSerialize();
			if (((object)obj).GetType() != typeof(StringToIntDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StringToIntDictionaryMessage), ((object)obj).GetType());
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					if (obj.keys[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					// Integer values are Variant fields with header (2 << 3) | 0 = 16, so the
					// value 300 is written as byte 16 followed by the two varint bytes of 300.
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(obj.values[i], writer);
				}
		}

#pragma warning disable 162

		/// <summary>
		/// Reads string keys and integer values, the values in either packed or unpacked form.
		/// </summary>
		private static StringToIntDictionaryMessage Read(StringToIntDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToIntDictionaryMessage(), reader);
					}
					string[] keys__s8tmp;
					System.Collections.Generic.List<string> keys__s8list = new System.Collections.Generic.List<string>();
					int keys__s8field = reader.FieldNumber;
					do {
						keys__s8list.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(keys__s8field));
					keys__s8tmp = new string[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToIntDictionaryMessage(), reader);
					}
					int[] values__s8tmp;
					System.Collections.Generic.List<int> values__s8list = new System.Collections.Generic.List<int>();
					// Unpacked values come one Variant field each; a String wire type means they
					// arrived packed.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int values__s8field = reader.FieldNumber;
						do {
							values__s8list.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(values__s8field));
					} else {
						ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Reads varints until the packed block's length is exhausted.
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							values__s8list.Add(reader.ReadInt32());
						}
						ProtoBuf.ProtoReader.EndSubItem(values__s8sub, reader);
					}
					values__s8tmp = new int[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToIntDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// Ensures a non-null result for a message with no fields.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new StringToIntDictionaryMessage(), reader);
			}
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes both keys and values as length-delimited UTF-8 strings.
		/// </summary>
		private static void Write(StringToStringDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			obj.BeforeProtbufSerialize();
			if (((object)obj).GetType() != typeof(StringToStringDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StringToStringDictionaryMessage), ((object)obj).GetType());
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					if (obj.keys[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					// A null value writes nothing.
					if (obj.values[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(obj.values[i], writer);
				}
		}

#pragma warning disable 162

		/// <summary>
		/// Reads both keys and values as unpacked strings, each run collected until a different
		/// field number appears.
		/// </summary>
		private static StringToStringDictionaryMessage Read(StringToStringDictionaryMessage obj, ProtoBuf.ProtoReader reader) {
			while (reader.ReadFieldHeader() > 0) {
				switch (reader.FieldNumber) {
				case 1:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToStringDictionaryMessage(), reader);
					}
					string[] keys__s8tmp;
					System.Collections.Generic.List<string> keys__s8list = new System.Collections.Generic.List<string>();
					int keys__s8field = reader.FieldNumber;
					do {
						keys__s8list.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(keys__s8field));
					keys__s8tmp = new string[keys__s8list.Count];
					keys__s8list.CopyTo(keys__s8tmp, 0);
					keys__s8tmp = keys__s8tmp;
					if (keys__s8tmp != null) {
						obj.keys = keys__s8tmp;
					}
					break;
				case 2:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToStringDictionaryMessage(), reader);
					}
					string[] values__s8tmp;
					System.Collections.Generic.List<string> values__s8list = new System.Collections.Generic.List<string>();
					// Only the unpacked form is handled, since strings are length-delimited and
					// are not packed.
					int values__s8field = reader.FieldNumber;
					do {
						values__s8list.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(values__s8field));
					values__s8tmp = new string[values__s8list.Count];
					values__s8list.CopyTo(values__s8tmp, 0);
					values__s8tmp = values__s8tmp;
					if (values__s8tmp != null) {
						obj.values = values__s8tmp;
					}
					break;
				default:
					if (obj == null) {
						ProtoBuf.ProtoReader.NoteObject(obj = new StringToStringDictionaryMessage(), reader);
					}
					reader.SkipField();
					break;
				}
			}
			// Ensures a non-null result for a message with no fields.
			if (obj == null) {
				ProtoBuf.ProtoReader.NoteObject(obj = new StringToStringDictionaryMessage(), reader);
			}
			obj.AfterProtobufDeserialize();
			return obj;
		}

#pragma warning restore 162

		/// <summary>
		/// Writes integer keys and, as values, ActiveOrdersDictionaryMessage instances nested as
		/// length-delimited sub-items.
		/// </summary>
		private static void Write(UserActiveOrdersPerBoardDictionaryMessage obj, ProtoBuf.ProtoWriter writer) {
			obj.BeforeProtbufSerialize();
			if (((object)obj).GetType() != typeof(UserActiveOrdersPerBoardDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UserActiveOrdersPerBoardDictionaryMessage), ((object)obj).GetType());
			// Keys go out as Variant fields with no null check, since an int cannot be null.
			if (obj.keys != null) for (int i = 0; i < obj.keys.Length; i++) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(obj.keys[i], writer);
				}
			if (obj.values != null) for (int i = 0; i < obj.values.Length; i++) {
					// A null value writes nothing.
					if (obj.values[i] == null) continue;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken values__s8sub = ProtoBuf.ProtoWriter.StartSubItem(obj.values[i], writer);
					// The overload for ActiveOrdersDictionaryMessage writes the inner collection
					// between StartSubItem and EndSubItem, which fix its length prefix.
					Write((ActiveOrdersDictionaryMessage)obj.values[i], writer);
					ProtoBuf.ProtoWriter.EndSubItem(values__s8sub, writer);
				}
		}
	}

}
