/*
 * Converts dictionary-shaped game messages to and from the protobuf wire format with
 * protobuf-net's ProtoWriter and ProtoReader, using one static Write and one static Read overload
 * per message type. Each message holds its entries as two parallel arrays, keys and values. On the
 * wire these become repeated field 1 for the keys followed by repeated field 2 for the values, and
 * they are rebuilt as two separate arrays. Each Write calls BeforeProtbufSerialize before emitting
 * any field, and each Read calls AfterProtobufDeserialize on the finished object, so those two
 * hooks bracket a round trip. Nested message values are framed as sub-items and handed to the
 * overload for their type, while plain object values go through BclHelpers with dynamic type
 * information.
 */
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using Belsavel.EndGameBundles;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Writes the keys as unpacked varints under field 1, one header per key, and then each
		/// non-null value as a length-delimited field 2 sub-item. For example, keys [4, 9] produce
		/// header, 4, header, 9 before any value bytes.
		/// </summary>
		private static void Write(EndGameBundleDictionaryMessage a, ProtoWriter b)
		{
			// BeforeProtbufSerialize runs first, even before the subtype check, so any change it
			// makes to keys or values is what gets written.
			a.BeforeProtbufSerialize();
			// Only the exact type passes this check; a derived instance raises an error through
			// ThrowUnexpectedSubtype instead of being written as the base type.
			if (a.GetType() != typeof(EndGameBundleDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(EndGameBundleDictionaryMessage), a.GetType());
			}
			// keys and values are reached through the ProtobufDictionary base type. A null array
			// writes nothing for that field.
			int[] array = ((ProtobufDictionary<int, EndGameBundleInfoMessage>)a).keys;
			if (array != null)
			{
				int[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					int num = array2[i];
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteInt32(num, b);
				}
			}
			// Values are written after all the keys rather than interleaved with them, so the
			// stream holds every field 1 before any field 2.
			EndGameBundleInfoMessage[] array3 = ((ProtobufDictionary<int, EndGameBundleInfoMessage>)a).values;
			if (array3 != null)
			{
				EndGameBundleInfoMessage[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					EndGameBundleInfoMessage endGameBundleInfoMessage = array4[j];
					// A null value is left off the wire entirely, with no header.
					if (endGameBundleInfoMessage != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, b);
						// StartSubItem, the EndGameBundleInfoMessage overload and EndSubItem must
						// stay in this order so that the length prefix matches the bytes written
						// between them.
						SubItemToken token = ProtoWriter.StartSubItem(endGameBundleInfoMessage, b);
						S8ProtobufTypeModel.Write(endGameBundleInfoMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}
		
		/// <summary>
		/// Builds or fills an EndGameBundleDictionaryMessage from the current message or sub-item.
		/// Each run of field 1 or field 2 replaces the whole keys or values array instead of
		/// appending to it. If field 1 appears again after another field, only the keys from the
		/// later run remain.
		/// </summary>
		private static EndGameBundleDictionaryMessage Read(EndGameBundleDictionaryMessage a, ProtoReader b)
		{
			int num;
			// ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item,
			// which ends the loop.
			while ((num = b.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					// On the first field the object is created and registered with the reader
					// through NoteObject, so a Read called with null still has a target. Every
					// case repeats this step.
					if (a == null)
					{
						EndGameBundleDictionaryMessage endGameBundleDictionaryMessage = new EndGameBundleDictionaryMessage();
						ProtoReader.NoteObject(endGameBundleDictionaryMessage, b);
						a = endGameBundleDictionaryMessage;
					}
					List<int> list = new List<int>();
					// Keys are accepted packed or unpacked. WireType.String marks one
					// length-delimited block of varints, read until HasSubValue reports the block
					// used up. Any other wire type means one varint per header.
					if (b.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt32());
						}
						ProtoReader.EndSubItem(token, b);
					}
					else
					{
						// TryReadFieldHeader consumes the next header only if it carries this same
						// field number. Unpacked keys 1:3, 1:5 followed by field 2 therefore give
						// [3, 5] and leave field 2 for the outer loop.
						int fieldNumber = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt32());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					// The gathered list is copied into an exact-size array, which is never null.
					// keys is therefore always replaced, even by an empty array when the packed
					// block had length zero.
					int[] array = new int[list.Count];
					list.CopyTo(array, 0);
					int[] array2 = array;
					if (array2 != null)
					{
						((ProtobufDictionary<int, EndGameBundleInfoMessage>)a).keys = array2;
					}
					continue;
				}
				case 2:
				{
					if (a == null)
					{
						EndGameBundleDictionaryMessage endGameBundleDictionaryMessage2 = new EndGameBundleDictionaryMessage();
						ProtoReader.NoteObject(endGameBundleDictionaryMessage2, b);
						a = endGameBundleDictionaryMessage2;
					}
					List<EndGameBundleInfoMessage> list2 = new List<EndGameBundleInfoMessage>();
					// Values are always length-delimited sub-items, so there is no packed branch;
					// consecutive field 2 headers are gathered into one batch.
					int fieldNumber = b.FieldNumber;
					do
					{
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						// Each element is read from a null start, so every entry becomes a new
						// EndGameBundleInfoMessage rather than merging into an existing value.
						EndGameBundleInfoMessage item = S8ProtobufTypeModel.Read((EndGameBundleInfoMessage)null, b);
						ProtoReader.EndSubItem(token2, b);
						list2.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					EndGameBundleInfoMessage[] array3 = new EndGameBundleInfoMessage[list2.Count];
					list2.CopyTo(array3, 0);
					EndGameBundleInfoMessage[] array4 = array3;
					if (array4 != null)
					{
						((ProtobufDictionary<int, EndGameBundleInfoMessage>)a).values = array4;
					}
					continue;
				}
				}
				// Reached only for field numbers other than 1 and 2, since both of those cases
				// continue the loop. Unknown fields are skipped by wire type after the object is
				// made to exist.
				if (a == null)
				{
					EndGameBundleDictionaryMessage endGameBundleDictionaryMessage3 = new EndGameBundleDictionaryMessage();
					ProtoReader.NoteObject(endGameBundleDictionaryMessage3, b);
					a = endGameBundleDictionaryMessage3;
				}
				b.SkipField();
			}
			// A message with no fields at all still yields an object. AfterProtobufDeserialize
			// then runs on it, whether the object was passed in or created here.
			if (a == null)
			{
				EndGameBundleDictionaryMessage endGameBundleDictionaryMessage4 = new EndGameBundleDictionaryMessage();
				ProtoReader.NoteObject(endGameBundleDictionaryMessage4, b);
				a = endGameBundleDictionaryMessage4;
			}
			((ProtobufDictionary<int, EndGameBundleInfoMessage>)a).AfterProtobufDeserialize();
			return a;
		}
		
		/// <summary>
		/// Uses the same layout as the other dictionaries, but the values are plain objects written
		/// through BclHelpers.WriteNetObject with DynamicType. That option stores each value's
		/// runtime type alongside its data, so the reader can rebuild the concrete type.
		/// </summary>
		private static void Write(EntityDictionaryMessage a, ProtoWriter b)
		{
			a.BeforeProtbufSerialize();
			if (a.GetType() != typeof(EntityDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(EntityDictionaryMessage), a.GetType());
			}
			int[] array = ((ProtobufDictionary<int, object>)a).keys;
			if (array != null)
			{
				int[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					int num = array2[i];
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteInt32(num, b);
				}
			}
			object[] array3 = ((ProtobufDictionary<int, object>)a).values;
			if (array3 != null)
			{
				object[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					object obj = array4[j];
					if (obj != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, b);
						BclHelpers.WriteNetObject(obj, b, -1, BclHelpers.NetObjectOptions.DynamicType);
					}
				}
			}
		}
		
		/// <summary>
		/// Reads an EntityDictionaryMessage with the same rules as the EndGameBundle reader: each
		/// run of field 1 or field 2 replaces its array, and unknown fields are skipped.
		/// </summary>
		private static EntityDictionaryMessage Read(EntityDictionaryMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (a == null)
					{
						EntityDictionaryMessage entityDictionaryMessage = new EntityDictionaryMessage();
						ProtoReader.NoteObject(entityDictionaryMessage, b);
						a = entityDictionaryMessage;
					}
					List<int> list = new List<int>();
					if (b.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt32());
						}
						ProtoReader.EndSubItem(token, b);
					}
					else
					{
						int fieldNumber = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt32());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					int[] array = new int[list.Count];
					list.CopyTo(array, 0);
					int[] array2 = array;
					if (array2 != null)
					{
						((ProtobufDictionary<int, object>)a).keys = array2;
					}
					continue;
				}
				case 2:
				{
					if (a == null)
					{
						EntityDictionaryMessage entityDictionaryMessage2 = new EntityDictionaryMessage();
						ProtoReader.NoteObject(entityDictionaryMessage2, b);
						a = entityDictionaryMessage2;
					}
					List<object> list2 = new List<object>();
					int fieldNumber = b.FieldNumber;
					do
					{
						// ReadNetObject with DynamicType reads back the type recorded by
						// WriteNetObject and creates a value of that type, so field 2 must be
						// written with matching options.
						list2.Add(BclHelpers.ReadNetObject(null, b, -1, null, BclHelpers.NetObjectOptions.DynamicType));
					}
					while (b.TryReadFieldHeader(fieldNumber));
					object[] array3 = new object[list2.Count];
					list2.CopyTo(array3, 0);
					object[] array4 = array3;
					if (array4 != null)
					{
						((ProtobufDictionary<int, object>)a).values = array4;
					}
					continue;
				}
				}
				if (a == null)
				{
					EntityDictionaryMessage entityDictionaryMessage3 = new EntityDictionaryMessage();
					ProtoReader.NoteObject(entityDictionaryMessage3, b);
					a = entityDictionaryMessage3;
				}
				b.SkipField();
			}
			if (a == null)
			{
				EntityDictionaryMessage entityDictionaryMessage4 = new EntityDictionaryMessage();
				ProtoReader.NoteObject(entityDictionaryMessage4, b);
				a = entityDictionaryMessage4;
			}
			((ProtobufDictionary<int, object>)a).AfterProtobufDeserialize();
			return a;
		}
		
		/// <summary>
		/// Uses the same wire layout as the EntityDictionaryMessage writer: varint keys in field 1,
		/// then dynamically typed non-null objects in field 2.
		/// </summary>
		private static void Write(ExpansionDictionaryMessage a, ProtoWriter b)
		{
			a.BeforeProtbufSerialize();
			if (a.GetType() != typeof(ExpansionDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(ExpansionDictionaryMessage), a.GetType());
			}
			int[] array = ((ProtobufDictionary<int, object>)a).keys;
			if (array != null)
			{
				int[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					int num = array2[i];
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteInt32(num, b);
				}
			}
			object[] array3 = ((ProtobufDictionary<int, object>)a).values;
			if (array3 != null)
			{
				object[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					object obj = array4[j];
					if (obj != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, b);
						BclHelpers.WriteNetObject(obj, b, -1, BclHelpers.NetObjectOptions.DynamicType);
					}
				}
			}
		}
		
		/// <summary>
		/// Mirrors the EntityDictionaryMessage reader: keys are replaced per run, and values are
		/// read as dynamically typed objects.
		/// </summary>
		private static ExpansionDictionaryMessage Read(ExpansionDictionaryMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (a == null)
					{
						ExpansionDictionaryMessage expansionDictionaryMessage = new ExpansionDictionaryMessage();
						ProtoReader.NoteObject(expansionDictionaryMessage, b);
						a = expansionDictionaryMessage;
					}
					List<int> list = new List<int>();
					if (b.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt32());
						}
						ProtoReader.EndSubItem(token, b);
					}
					else
					{
						int fieldNumber = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt32());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					int[] array = new int[list.Count];
					list.CopyTo(array, 0);
					int[] array2 = array;
					if (array2 != null)
					{
						((ProtobufDictionary<int, object>)a).keys = array2;
					}
					continue;
				}
				case 2:
				{
					if (a == null)
					{
						ExpansionDictionaryMessage expansionDictionaryMessage2 = new ExpansionDictionaryMessage();
						ProtoReader.NoteObject(expansionDictionaryMessage2, b);
						a = expansionDictionaryMessage2;
					}
					List<object> list2 = new List<object>();
					int fieldNumber = b.FieldNumber;
					do
					{
						list2.Add(BclHelpers.ReadNetObject(null, b, -1, null, BclHelpers.NetObjectOptions.DynamicType));
					}
					while (b.TryReadFieldHeader(fieldNumber));
					object[] array3 = new object[list2.Count];
					list2.CopyTo(array3, 0);
					object[] array4 = array3;
					if (array4 != null)
					{
						((ProtobufDictionary<int, object>)a).values = array4;
					}
					continue;
				}
				}
				if (a == null)
				{
					ExpansionDictionaryMessage expansionDictionaryMessage3 = new ExpansionDictionaryMessage();
					ProtoReader.NoteObject(expansionDictionaryMessage3, b);
					a = expansionDictionaryMessage3;
				}
				b.SkipField();
			}
			if (a == null)
			{
				ExpansionDictionaryMessage expansionDictionaryMessage4 = new ExpansionDictionaryMessage();
				ProtoReader.NoteObject(expansionDictionaryMessage4, b);
				a = expansionDictionaryMessage4;
			}
			((ProtobufDictionary<int, object>)a).AfterProtobufDeserialize();
			return a;
		}
		
		/// <summary>
		/// String keys cannot be packed, so each non-null key gets its own length-delimited field 1
		/// header. A null key is skipped, so a keys array [a, null, b] is written as two entries.
		/// </summary>
		private static void Write(FacebookFriendPlayingGameDictionaryMessage a, ProtoWriter b)
		{
			a.BeforeProtbufSerialize();
			if (a.GetType() != typeof(FacebookFriendPlayingGameDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(FacebookFriendPlayingGameDictionaryMessage), a.GetType());
			}
			string[] array = a.keys;
			if (array != null)
			{
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string text = array2[i];
					if (text != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						ProtoWriter.WriteString(text, b);
					}
				}
			}
			FacebookFriendPlayingGameMessage[] array3 = a.values;
			if (array3 != null)
			{
				FacebookFriendPlayingGameMessage[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					FacebookFriendPlayingGameMessage facebookFriendPlayingGameMessage = array4[j];
					if (facebookFriendPlayingGameMessage != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(facebookFriendPlayingGameMessage, b);
						S8ProtobufTypeModel.Write(facebookFriendPlayingGameMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}
		
		/// <summary>
		/// Reads a FacebookFriendPlayingGameDictionaryMessage. String keys have only the unpacked
		/// form, so field 1 is gathered header by header with no WireType.String check.
		/// </summary>
		private static FacebookFriendPlayingGameDictionaryMessage Read(FacebookFriendPlayingGameDictionaryMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (a == null)
					{
						FacebookFriendPlayingGameDictionaryMessage facebookFriendPlayingGameDictionaryMessage = new FacebookFriendPlayingGameDictionaryMessage();
						ProtoReader.NoteObject(facebookFriendPlayingGameDictionaryMessage, b);
						a = facebookFriendPlayingGameDictionaryMessage;
					}
					List<string> list = new List<string>();
					// TryReadFieldHeader stops at the first header with a different number, so
					// only adjacent field 1 strings join this batch.
					int fieldNumber = b.FieldNumber;
					do
					{
						list.Add(b.ReadString());
					}
					while (b.TryReadFieldHeader(fieldNumber));
					string[] array = new string[list.Count];
					list.CopyTo(array, 0);
					string[] array2 = array;
					if (array2 != null)
					{
						a.keys = array2;
					}
					continue;
				}
				case 2:
				{
					if (a == null)
					{
						FacebookFriendPlayingGameDictionaryMessage facebookFriendPlayingGameDictionaryMessage2 = new FacebookFriendPlayingGameDictionaryMessage();
						ProtoReader.NoteObject(facebookFriendPlayingGameDictionaryMessage2, b);
						a = facebookFriendPlayingGameDictionaryMessage2;
					}
					List<FacebookFriendPlayingGameMessage> list2 = new List<FacebookFriendPlayingGameMessage>();
					int fieldNumber = b.FieldNumber;
					do
					{
						// Each friend entry is a sub-item read from a null start into a new
						// FacebookFriendPlayingGameMessage; EndSubItem returns the reader to the
						// outer message.
						SubItemToken token = ProtoReader.StartSubItem(b);
						FacebookFriendPlayingGameMessage item = S8ProtobufTypeModel.Read((FacebookFriendPlayingGameMessage)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					FacebookFriendPlayingGameMessage[] array3 = new FacebookFriendPlayingGameMessage[list2.Count];
					list2.CopyTo(array3, 0);
					FacebookFriendPlayingGameMessage[] array4 = array3;
					if (array4 != null)
					{
						a.values = array4;
					}
					continue;
				}
				}
				if (a == null)
				{
					FacebookFriendPlayingGameDictionaryMessage facebookFriendPlayingGameDictionaryMessage3 = new FacebookFriendPlayingGameDictionaryMessage();
					ProtoReader.NoteObject(facebookFriendPlayingGameDictionaryMessage3, b);
					a = facebookFriendPlayingGameDictionaryMessage3;
				}
				b.SkipField();
			}
			if (a == null)
			{
				FacebookFriendPlayingGameDictionaryMessage facebookFriendPlayingGameDictionaryMessage4 = new FacebookFriendPlayingGameDictionaryMessage();
				ProtoReader.NoteObject(facebookFriendPlayingGameDictionaryMessage4, b);
				a = facebookFriendPlayingGameDictionaryMessage4;
			}
			((ProtobufDictionary<string, FacebookFriendPlayingGameMessage>)a).AfterProtobufDeserialize();
			return a;
		}
		
		/// <summary>
		/// Uses the same layout as the Entity and Expansion writers, with object values written
		/// through WriteNetObject with DynamicType.
		/// </summary>
		private static void Write(GlobalCraftQueueDictionaryMessage a, ProtoWriter b)
		{
			a.BeforeProtbufSerialize();
			if (a.GetType() != typeof(GlobalCraftQueueDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GlobalCraftQueueDictionaryMessage), a.GetType());
			}
			int[] array = ((ProtobufDictionary<int, object>)a).keys;
			if (array != null)
			{
				int[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					int num = array2[i];
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteInt32(num, b);
				}
			}
			object[] array3 = ((ProtobufDictionary<int, object>)a).values;
			if (array3 != null)
			{
				object[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					object obj = array4[j];
					if (obj != null)
					{
						ProtoWriter.WriteFieldHeader(2, WireType.String, b);
						BclHelpers.WriteNetObject(obj, b, -1, BclHelpers.NetObjectOptions.DynamicType);
					}
				}
			}
		}
		
		/// <summary>
		/// Reads back the layout above. As in the other readers, a later run of field 1 or field 2
		/// overwrites the array built from an earlier run.
		/// </summary>
		private static GlobalCraftQueueDictionaryMessage Read(GlobalCraftQueueDictionaryMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (a == null)
					{
						GlobalCraftQueueDictionaryMessage globalCraftQueueDictionaryMessage = new GlobalCraftQueueDictionaryMessage();
						ProtoReader.NoteObject(globalCraftQueueDictionaryMessage, b);
						a = globalCraftQueueDictionaryMessage;
					}
					List<int> list = new List<int>();
					if (b.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt32());
						}
						ProtoReader.EndSubItem(token, b);
					}
					else
					{
						int fieldNumber = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt32());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					int[] array = new int[list.Count];
					list.CopyTo(array, 0);
					int[] array2 = array;
					if (array2 != null)
					{
						((ProtobufDictionary<int, object>)a).keys = array2;
					}
					continue;
				}
				case 2:
				{
					if (a == null)
					{
						GlobalCraftQueueDictionaryMessage globalCraftQueueDictionaryMessage2 = new GlobalCraftQueueDictionaryMessage();
						ProtoReader.NoteObject(globalCraftQueueDictionaryMessage2, b);
						a = globalCraftQueueDictionaryMessage2;
					}
					List<object> list2 = new List<object>();
					int fieldNumber = b.FieldNumber;
					do
					{
						list2.Add(BclHelpers.ReadNetObject(null, b, -1, null, BclHelpers.NetObjectOptions.DynamicType));
					}
					while (b.TryReadFieldHeader(fieldNumber));
					object[] array3 = new object[list2.Count];
					list2.CopyTo(array3, 0);
					object[] array4 = array3;
					if (array4 != null)
					{
						((ProtobufDictionary<int, object>)a).values = array4;
					}
					continue;
				}
				}
				if (a == null)
				{
					GlobalCraftQueueDictionaryMessage globalCraftQueueDictionaryMessage3 = new GlobalCraftQueueDictionaryMessage();
					ProtoReader.NoteObject(globalCraftQueueDictionaryMessage3, b);
					a = globalCraftQueueDictionaryMessage3;
				}
				b.SkipField();
			}
			if (a == null)
			{
				GlobalCraftQueueDictionaryMessage globalCraftQueueDictionaryMessage4 = new GlobalCraftQueueDictionaryMessage();
				ProtoReader.NoteObject(globalCraftQueueDictionaryMessage4, b);
				a = globalCraftQueueDictionaryMessage4;
			}
			((ProtobufDictionary<int, object>)a).AfterProtobufDeserialize();
			return a;
		}

		/// <summary>
		/// Writes int keys as varints and float values unpacked, each value with a field 2 header
		/// and four Fixed32 bytes. Floats cannot be null, so every value is written, including 0.
		/// </summary>
		private static void Write(IntToFloatDictionaryMessage a, ProtoWriter b)
		{
			a.BeforeProtbufSerialize();
			if (a.GetType() != typeof(IntToFloatDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IntToFloatDictionaryMessage), a.GetType());
			}
			int[] array = a.keys;
			if (array != null)
			{
				int[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					int num = array2[i];
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteInt32(num, b);
				}
			}
			float[] array3 = a.values;
			if (array3 != null)
			{
				float[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					float num2 = array4[j];
					ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, b);
					ProtoWriter.WriteSingle(num2, b);
				}
			}
		}
		
		/// <summary>
		/// Reads an IntToFloatDictionaryMessage, accepting both packed and unpacked encodings for
		/// the keys and for the values.
		/// </summary>
		private static IntToFloatDictionaryMessage Read(IntToFloatDictionaryMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
				{
					if (a == null)
					{
						IntToFloatDictionaryMessage intToFloatDictionaryMessage = new IntToFloatDictionaryMessage();
						ProtoReader.NoteObject(intToFloatDictionaryMessage, b);
						a = intToFloatDictionaryMessage;
					}
					List<int> list = new List<int>();
					if (b.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt32());
						}
						ProtoReader.EndSubItem(token, b);
					}
					else
					{
						int fieldNumber = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt32());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					int[] array = new int[list.Count];
					list.CopyTo(array, 0);
					int[] array2 = array;
					if (array2 != null)
					{
						a.keys = array2;
					}
					continue;
				}
				case 2:
				{
					if (a == null)
					{
						IntToFloatDictionaryMessage intToFloatDictionaryMessage2 = new IntToFloatDictionaryMessage();
						ProtoReader.NoteObject(intToFloatDictionaryMessage2, b);
						a = intToFloatDictionaryMessage2;
					}
					List<float> list2 = new List<float>();
					// A length-delimited field 2 is a packed block of floats. HasSubValue with
					// Fixed32 reads four bytes per value, so a 12-byte block yields three floats.
					if (b.WireType == WireType.String)
					{
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						while (ProtoReader.HasSubValue(WireType.Fixed32, b))
						{
							list2.Add(b.ReadSingle());
						}
						ProtoReader.EndSubItem(token2, b);
					}
					else
					{
						int fieldNumber = b.FieldNumber;
						do
						{
							list2.Add(b.ReadSingle());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					float[] array3 = new float[list2.Count];
					list2.CopyTo(array3, 0);
					float[] array4 = array3;
					if (array4 != null)
					{
						a.values = array4;
					}
					continue;
				}
				}
				if (a == null)
				{
					IntToFloatDictionaryMessage intToFloatDictionaryMessage3 = new IntToFloatDictionaryMessage();
					ProtoReader.NoteObject(intToFloatDictionaryMessage3, b);
					a = intToFloatDictionaryMessage3;
				}
				b.SkipField();
			}
			if (a == null)
			{
				IntToFloatDictionaryMessage intToFloatDictionaryMessage4 = new IntToFloatDictionaryMessage();
				ProtoReader.NoteObject(intToFloatDictionaryMessage4, b);
				a = intToFloatDictionaryMessage4;
			}
			((ProtobufDictionary<int, float>)a).AfterProtobufDeserialize();
			return a;
		}

		/// <summary>
		/// Writes an IntToIntArrayDictionaryMessage: varint keys in field 1, then each non-null
		/// IntArrayMessage as a field 2 sub-item encoded by the IntArrayMessage overload.
		/// </summary>
		private static void Write(IntToIntArrayDictionaryMessage a, ProtoWriter b)
		{
			a.BeforeProtbufSerialize();
			if (a.GetType() != typeof(IntToIntArrayDictionaryMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(IntToIntArrayDictionaryMessage), a.GetType());
			}
			int[] array = ((ProtobufDictionary<int, IntArrayMessage>)a).keys;
			if (array != null)
			{
				int[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					int num = array2[i];
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
					ProtoWriter.WriteInt32(num, b);
				}
			}
			IntArrayMessage[] array3 = ((ProtobufDictionary<int, IntArrayMessage>)a).values;
			if (array3 != null)
			{
				IntArrayMessage[] array4 = array3;
				for (int j = 0; j < array4.Length; j++)
				{
					IntArrayMessage intArrayMessage = array4[j];
					if (intArrayMessage != null)
					{
						// An IntArrayMessage whose data is null or empty writes no bytes inside
						// its sub-item. The header and a zero length are still emitted, so the
						// entry remains present on the wire.
						ProtoWriter.WriteFieldHeader(2, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(intArrayMessage, b);
						S8ProtobufTypeModel.Write(intArrayMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}
	}
}
