/*
 * Pairs of static Write and Read methods turn each game message type into protobuf bytes and back
 * for this TypeModel. Write accepts only the exact message type, then emits fields in ascending
 * field-number order, each as a header followed by its value. Read loops over field headers until
 * the end of the current message or sub-item. It creates the target object the first time a field
 * arrives, or at the end if none did, and registers it with the reader, skipping any field number
 * it does not know. Repeated fields are appended to whatever array the target already holds. The
 * group message nests amount messages through sub-item framing, and GameContextMessage reading is
 * bracketed by its BeforeDeserialization and AfterDeserialization hooks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Gate;
using Belsavel.PerformanceTracking.ChangeEvents;
using PerformanceTracking_CE = Belsavel.PerformanceTracking.ChangeEvents;

namespace Belsavel.Core.Protobuf
{
// Serializer for Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage
// Serializer for Belsavel.Core.GameContext.GameContextMessage
// Serializer for Belsavel.Currency.GameCurrencyAmountGroupMessage
// Serializer for Belsavel.Currency.GameCurrencyAmountMessage
// Serializer for Belsavel.Currency.GameCurrencyExchangeRateMessage
// Serializer for Belsavel.Currency.GameCurrencyMessage
// Serializer for Belsavel.Core.GameContext.GameSettingsMessage
// Serializer for Belsavel.Gate.GateMessage

public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Only the exact FPSSampleMessage type is accepted: a derived instance reaches
		/// ThrowUnexpectedSubtype before any bytes are written for it.
		/// </summary>
		private static void Write(PerformanceTracking_CE.FPSSampleMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(PerformanceTracking_CE.FPSSampleMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(PerformanceTracking_CE.FPSSampleMessage), obj.GetType());
			}
			// The three scalar floats are written unconditionally, so a value of 0 still costs a
			// header byte plus a four-byte Fixed32 payload, and a reader always sees the field.
			float num = obj.fpsAvg;
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num, dest);
			}
			float num2 = obj.fpsStdDeviation;
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num2, dest);
			}
			float num3 = obj.fpsMin;
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num3, dest);
			}
			// Repeated values are written unpacked, with one header per element. For example, [30,
			// 45, 60] becomes three field-4 headers, each followed by a varint. A null array and
			// an empty array both write nothing, so a reader cannot tell them apart.
			int[] array = obj.fpsBuckets;
			if (array != null)
			{
				foreach (int value in array)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
					ProtoWriter.WriteInt32(value, dest);
				}
			}
			// fpsBucketCounts uses the same unpacked layout under field 5. Nothing here checks
			// that its length matches fpsBuckets.
			int[] array2 = obj.fpsBucketCounts;
			if (array2 != null)
			{
				foreach (int value2 in array2)
				{
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
					ProtoWriter.WriteInt32(value2, dest);
				}
			}
			// Each bucket time is a Fixed32 float, so every element takes four bytes whatever its
			// value.
			float[] array3 = obj.fpsBucketTimes;
			if (array3 != null)
			{
				foreach (float num4 in array3)
				{
					ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
					ProtoWriter.WriteSingle(num4, dest);
				}
			}
		}

		/// <summary>
		/// obj may be null or an existing instance. Fields from the stream are merged into it, and
		/// the instance that was filled is returned, never null.
		/// </summary>
		private static PerformanceTracking_CE.FPSSampleMessage Read(PerformanceTracking_CE.FPSSampleMessage obj, ProtoReader source)
		{
			int num;
			float value;
			// ReadFieldHeader returns 0 at the end of the message or sub-item being read, which
			// ends the loop. Fields may arrive in any order and may repeat; a later scalar value
			// overwrites an earlier one.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						// The target is created only when a field is about to be assigned, and
						// NoteObject registers the new instance with the reader before any field
						// is set on it.
						if (obj == null)
						{
							PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage = new PerformanceTracking_CE.FPSSampleMessage();
							ProtoReader.NoteObject(FPSSampleMessage, source);
							obj = FPSSampleMessage;
						}
						value = source.ReadSingle();
						obj.fpsStdDeviation = value;
						continue;
					}
					else if (num == 3)
					{
						if (obj == null)
						{
							PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage2 = new PerformanceTracking_CE.FPSSampleMessage();
							ProtoReader.NoteObject(FPSSampleMessage2, source);
							obj = FPSSampleMessage2;
						}
						value = source.ReadSingle();
						obj.fpsMin = value;
						continue;
					}
					else if (num == 4)
					{
						if (obj == null)
						{
							PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage3 = new PerformanceTracking_CE.FPSSampleMessage();
							ProtoReader.NoteObject(FPSSampleMessage3, source);
							obj = FPSSampleMessage3;
						}
						// The existing array is kept so the incoming values can be appended after
						// its elements rather than replacing them.
						int[] fpsBuckets = obj.fpsBuckets;
						int[] array = null;
						List<int> list = new List<int>();
						int fieldNumber;
						// Both encodings are accepted. In the unpacked form, each element has its
						// own header; TryReadFieldHeader consumes the next header only if it is
						// field 4 again, so a consecutive run is drained in one pass and any other
						// header is left for the outer loop. In the packed form, the wire type is
						// String and a single length-prefixed block holds all the values.
						if (source.WireType != WireType.String)
						{
							fieldNumber = source.FieldNumber;
							do
							{
								list.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						else
						{
							// In the packed form, HasSubValue stays true while bytes remain inside
							// the length-prefixed block, and EndSubItem must follow so that
							// reading resumes after the block.
							SubItemToken token = ProtoReader.StartSubItem(source);
							while (ProtoReader.HasSubValue(WireType.Variant, source))
							{
								list.Add(source.ReadInt32());
							}
							ProtoReader.EndSubItem(token, source);
						}
						int[] array2 = fpsBuckets;
						// fieldNumber is reused here to hold the old array's length, which becomes
						// the offset for the new values. For example, an existing [10, 20] plus
						// three incoming values gives a length-5 array: the old values at indexes
						// 0–1 and the new ones at 2–4.
						int num2 = (array2 != null) ? array2.Length : 0;
						fieldNumber = num2;
						// A new array is always allocated and assigned, so the previous array
						// object is replaced rather than modified.
						array = new int[num2 + list.Count];
						if (fieldNumber != 0)
						{
							fpsBuckets.CopyTo(array, 0);
						}
						list.CopyTo(array, fieldNumber);
						if (array != null)
						{
							obj.fpsBuckets = array;
						}
						continue;
					}
					else if (num == 5)
					{
						if (obj == null)
						{
							PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage4 = new PerformanceTracking_CE.FPSSampleMessage();
							ProtoReader.NoteObject(FPSSampleMessage4, source);
							obj = FPSSampleMessage4;
						}
						int[] fpsBucketCounts = obj.fpsBucketCounts;
						int[] array3 = null;
						List<int> list2 = new List<int>();
						int fieldNumber;
						// Same dual decoding as field 4: unpacked headers repeated for field 5, or
						// one packed block of varints.
						if (source.WireType != WireType.String)
						{
							fieldNumber = source.FieldNumber;
							do
							{
								list2.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						else
						{
							SubItemToken token2 = ProtoReader.StartSubItem(source);
							while (ProtoReader.HasSubValue(WireType.Variant, source))
							{
								list2.Add(source.ReadInt32());
							}
							ProtoReader.EndSubItem(token2, source);
						}
						int[] array4 = fpsBucketCounts;
						int num3 = (array4 != null) ? array4.Length : 0;
						fieldNumber = num3;
						array3 = new int[num3 + list2.Count];
						if (fieldNumber != 0)
						{
							fpsBucketCounts.CopyTo(array3, 0);
						}
						list2.CopyTo(array3, fieldNumber);
						if (array3 != null)
						{
							obj.fpsBucketCounts = array3;
						}
						continue;
					}
					else if (num == 6)
					{
						if (obj == null)
						{
							PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage5 = new PerformanceTracking_CE.FPSSampleMessage();
							ProtoReader.NoteObject(FPSSampleMessage5, source);
							obj = FPSSampleMessage5;
						}
						float[] fpsBucketTimes = obj.fpsBucketTimes;
						float[] array5 = null;
						List<float> list3 = new List<float>();
						int fieldNumber;
						// The packed branch checks for Fixed32 sub-values because times are
						// four-byte floats, not varints.
						if (source.WireType != WireType.String)
						{
							fieldNumber = source.FieldNumber;
							do
							{
								list3.Add(source.ReadSingle());
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						else
						{
							SubItemToken token3 = ProtoReader.StartSubItem(source);
							while (ProtoReader.HasSubValue(WireType.Fixed32, source))
							{
								list3.Add(source.ReadSingle());
							}
							ProtoReader.EndSubItem(token3, source);
						}
						float[] array6 = fpsBucketTimes;
						int num4 = (array6 != null) ? array6.Length : 0;
						fieldNumber = num4;
						array5 = new float[num4 + list3.Count];
						if (fieldNumber != 0)
						{
							fpsBucketTimes.CopyTo(array5, 0);
						}
						list3.CopyTo(array5, fieldNumber);
						if (array5 != null)
						{
							obj.fpsBucketTimes = array5;
						}
						continue;
					}
				}
				else
				{
					// Field 1 lands in this else branch because the chain first tests num != 1.
					if (obj == null)
					{
						PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage6 = new PerformanceTracking_CE.FPSSampleMessage();
						ProtoReader.NoteObject(FPSSampleMessage6, source);
						obj = FPSSampleMessage6;
					}
					value = source.ReadSingle();
					obj.fpsAvg = value;
					continue;
				}
				// Only reached for field numbers outside 1–6, since every known branch ends in
				// continue. The object is still created, so a message holding only unknown fields
				// yields a non-null result.
				if (obj == null)
				{
					PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage7 = new PerformanceTracking_CE.FPSSampleMessage();
					ProtoReader.NoteObject(FPSSampleMessage7, source);
					obj = FPSSampleMessage7;
				}
				source.SkipField();
			}
			// A message with zero fields still produces a fresh, registered instance.
			if (obj == null)
			{
				PerformanceTracking_CE.FPSSampleMessage FPSSampleMessage8 = new PerformanceTracking_CE.FPSSampleMessage();
				ProtoReader.NoteObject(FPSSampleMessage8, source);
				obj = FPSSampleMessage8;
			}
			return obj;
		}

		/// <summary>
		/// Strings are written only when non-null, and ChangeEventVersion only when nonzero. The
		/// field numbers jump from 4 to 13.
		/// </summary>
		private static void Write(GameContextMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GameContextMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GameContextMessage), obj.GetType());
			}
			string text = obj.SystemDataVersion;
			if (text != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(text, dest);
			}
			string text2 = obj.contentCdnVersion;
			if (text2 != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(text2, dest);
			}
			string text3 = obj.cdnVersion;
			if (text3 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(text3, dest);
			}
			uint changeEventVersion = obj.ChangeEventVersion;
			// A zero version is omitted. So when reading into an existing object, a value it
			// already held is kept rather than reset to 0.
			if (changeEventVersion != 0U)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteUInt32(changeEventVersion, dest);
			}
			// SystemDataPatchId is the last field, so a null value simply returns early. Numbers
			// 5–12 are not used by this pair and would be skipped on read.
			string text4 = obj.SystemDataPatchId;
			if (text4 == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
			ProtoWriter.WriteString(text4, dest);
		}

		/// <summary>
		/// BeforeDeserialization runs exactly once on whichever instance ends up being filled:
		/// either the supplied one here, or a new one right after it is created.
		/// AfterDeserialization runs once after all fields are read.
		/// </summary>
		private static GameContextMessage Read(GameContextMessage obj, ProtoReader source)
		{
			if (obj != null)
			{
				obj.BeforeDeserialization();
			}
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						if (obj == null)
						{
							GameContextMessage GameContextMessage = new GameContextMessage();
							ProtoReader.NoteObject(GameContextMessage, source);
							GameContextMessage.BeforeDeserialization();
							obj = GameContextMessage;
						}
						string contentCdnVersion = source.ReadString();
						// A string is assigned only when ReadString returns non-null; otherwise
						// the instance keeps its existing value.
						if (contentCdnVersion != null)
						{
							obj.contentCdnVersion = contentCdnVersion;
						}
						continue;
					}
					else if (num == 3)
					{
						if (obj == null)
						{
							GameContextMessage GameContextMessage2 = new GameContextMessage();
							ProtoReader.NoteObject(GameContextMessage2, source);
							GameContextMessage2.BeforeDeserialization();
							obj = GameContextMessage2;
						}
						string cdnVersion = source.ReadString();
						if (cdnVersion != null)
						{
							obj.cdnVersion = cdnVersion;
						}
						continue;
					}
					else if (num == 4)
					{
						if (obj == null)
						{
							GameContextMessage GameContextMessage3 = new GameContextMessage();
							ProtoReader.NoteObject(GameContextMessage3, source);
							GameContextMessage3.BeforeDeserialization();
							obj = GameContextMessage3;
						}
						uint num2 = source.ReadUInt32();
						obj.ChangeEventVersion = num2;
						continue;
					}
					else if (num == 13)
					{
						if (obj == null)
						{
							GameContextMessage GameContextMessage4 = new GameContextMessage();
							ProtoReader.NoteObject(GameContextMessage4, source);
							GameContextMessage4.BeforeDeserialization();
							obj = GameContextMessage4;
						}
						string systemDataPatchId = source.ReadString();
						if (systemDataPatchId != null)
						{
							obj.SystemDataPatchId = systemDataPatchId;
						}
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						GameContextMessage GameContextMessage5 = new GameContextMessage();
						ProtoReader.NoteObject(GameContextMessage5, source);
						GameContextMessage5.BeforeDeserialization();
						obj = GameContextMessage5;
					}
					string systemDataVersion = source.ReadString();
					if (systemDataVersion != null)
					{
						obj.SystemDataVersion = systemDataVersion;
					}
					continue;
				}
				if (obj == null)
				{
					GameContextMessage GameContextMessage6 = new GameContextMessage();
					ProtoReader.NoteObject(GameContextMessage6, source);
					GameContextMessage6.BeforeDeserialization();
					obj = GameContextMessage6;
				}
				// Unknown fields, including numbers 5–12, are discarded according to their wire
				// type.
				source.SkipField();
			}
			// Even an empty message goes through BeforeDeserialization before
			// AfterDeserialization, because a fresh instance is created and prepared here.
			if (obj == null)
			{
				GameContextMessage GameContextMessage7 = new GameContextMessage();
				ProtoReader.NoteObject(GameContextMessage7, source);
				GameContextMessage7.BeforeDeserialization();
				obj = GameContextMessage7;
			}
			// This hook is reached only if the loop completes; an exception thrown while reading
			// leaves the object without it.
			obj.AfterDeserialization();
			return obj;
		}

		/// <summary>
		/// Each non-null element becomes its own length-delimited sub-item under field 1, and null
		/// entries are dropped. So [a, null, b] writes two sub-items and reads back as a
		/// two-element array.
		/// </summary>
		private static void Write(GameCurrencyAmountGroupMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GameCurrencyAmountGroupMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GameCurrencyAmountGroupMessage), obj.GetType());
			}
			GameCurrencyAmountMessage[] currencyAmounts = obj.currencyAmounts;
			if (currencyAmounts != null)
			{
				foreach (GameCurrencyAmountMessage gameCurrencyAmountMessage in currencyAmounts)
				{
					if (gameCurrencyAmountMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						// StartSubItem and EndSubItem must be paired around the nested Write so
						// that the length prefix covers exactly the amount message's bytes.
						SubItemToken token = ProtoWriter.StartSubItem(gameCurrencyAmountMessage, dest);
						Write(gameCurrencyAmountMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
			// requireAll is always written, so false is sent explicitly as field 2.
			bool requireAll = obj.requireAll;
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(requireAll, dest);
			}
		}

		private static GameCurrencyAmountGroupMessage Read(GameCurrencyAmountGroupMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						if (obj == null)
						{
							GameCurrencyAmountGroupMessage GameCurrencyAmountGroupMessage = new GameCurrencyAmountGroupMessage();
							ProtoReader.NoteObject(GameCurrencyAmountGroupMessage, source);
							obj = GameCurrencyAmountGroupMessage;
						}
						bool requireAll = source.ReadBoolean();
						obj.requireAll = requireAll;
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						GameCurrencyAmountGroupMessage GameCurrencyAmountGroupMessage2 = new GameCurrencyAmountGroupMessage();
						ProtoReader.NoteObject(GameCurrencyAmountGroupMessage2, source);
						obj = GameCurrencyAmountGroupMessage2;
					}
					// Elements read here are appended after any amounts the target already holds.
					GameCurrencyAmountMessage[] currencyAmounts = obj.currencyAmounts;
					GameCurrencyAmountMessage[] array = null;
					List<GameCurrencyAmountMessage> list = new List<GameCurrencyAmountMessage>();
					// Only the unpacked form is handled: each element is a length-delimited
					// message with its own field-1 header, so there is no packed branch.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<GameCurrencyAmountMessage> items = list;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Each element is read with a null target, so it becomes a new object. The
						// sub-item token bounds the nested loop so that its ReadFieldHeader
						// returns 0 at the end of that element.
						GameCurrencyAmountMessage gameCurrencyAmountMessage = Read((GameCurrencyAmountMessage)null, source);
						ProtoReader.EndSubItem(token, source);
						items.Add(gameCurrencyAmountMessage);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					GameCurrencyAmountMessage[] array2 = currencyAmounts;
					int num2 = (array2 != null) ? array2.Length : 0;
					fieldNumber = num2;
					// The combined array has the old length plus the new count, following the same
					// append layout as the FPS arrays.
					array = new GameCurrencyAmountMessage[num2 + list.Count];
					if (fieldNumber != 0)
					{
						currencyAmounts.CopyTo(array, 0);
					}
					list.CopyTo(array, fieldNumber);
					if (array != null)
					{
						obj.currencyAmounts = array;
					}
					continue;
				}
				if (obj == null)
				{
					GameCurrencyAmountGroupMessage GameCurrencyAmountGroupMessage3 = new GameCurrencyAmountGroupMessage();
					ProtoReader.NoteObject(GameCurrencyAmountGroupMessage3, source);
					obj = GameCurrencyAmountGroupMessage3;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				GameCurrencyAmountGroupMessage GameCurrencyAmountGroupMessage4 = new GameCurrencyAmountGroupMessage();
				ProtoReader.NoteObject(GameCurrencyAmountGroupMessage4, source);
				obj = GameCurrencyAmountGroupMessage4;
			}
			return obj;
		}

		/// <summary>
		/// Both fields are always written as varints. A negative currencyId or amount takes ten
		/// bytes, as standard protobuf varints do for negative numbers.
		/// </summary>
		private static void Write(GameCurrencyAmountMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GameCurrencyAmountMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GameCurrencyAmountMessage), obj.GetType());
			}
			int currencyId = obj.currencyId;
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(currencyId, dest);
			}
			long amount = obj.amount;
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(amount, dest);
			}
		}

		/// <summary>
		/// Reads currencyId from field 1 and amount from field 2. When called from the group
		/// reader, the loop stops at the end of the enclosing sub-item.
		/// </summary>
		private static GameCurrencyAmountMessage Read(GameCurrencyAmountMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						if (obj == null)
						{
							GameCurrencyAmountMessage GameCurrencyAmountMessage = new GameCurrencyAmountMessage();
							ProtoReader.NoteObject(GameCurrencyAmountMessage, source);
							obj = GameCurrencyAmountMessage;
						}
						long amount = source.ReadInt64();
						obj.amount = amount;
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						GameCurrencyAmountMessage GameCurrencyAmountMessage2 = new GameCurrencyAmountMessage();
						ProtoReader.NoteObject(GameCurrencyAmountMessage2, source);
						obj = GameCurrencyAmountMessage2;
					}
					int currencyId = source.ReadInt32();
					obj.currencyId = currencyId;
					continue;
				}
				if (obj == null)
				{
					GameCurrencyAmountMessage GameCurrencyAmountMessage3 = new GameCurrencyAmountMessage();
					ProtoReader.NoteObject(GameCurrencyAmountMessage3, source);
					obj = GameCurrencyAmountMessage3;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				GameCurrencyAmountMessage GameCurrencyAmountMessage4 = new GameCurrencyAmountMessage();
				ProtoReader.NoteObject(GameCurrencyAmountMessage4, source);
				obj = GameCurrencyAmountMessage4;
			}
			return obj;
		}

		/// <summary>
		/// All three integers are always written, so zero values still appear on the wire.
		/// </summary>
		private static void Write(GameCurrencyExchangeRateMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GameCurrencyExchangeRateMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GameCurrencyExchangeRateMessage), obj.GetType());
			}
			int currencyId = obj.currencyId;
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(currencyId, dest);
			}
			int level = obj.level;
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(level, dest);
			}
			int favorExchangeRate = obj.favorExchangeRate;
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(favorExchangeRate, dest);
			}
		}

		/// <summary>
		/// Field 1 is handled in the trailing else branch, and fields 2 and 3 in the first chain.
		/// Any other number falls through to SkipField.
		/// </summary>
		private static GameCurrencyExchangeRateMessage Read(GameCurrencyExchangeRateMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						if (obj == null)
						{
							GameCurrencyExchangeRateMessage GameCurrencyExchangeRateMessage = new GameCurrencyExchangeRateMessage();
							ProtoReader.NoteObject(GameCurrencyExchangeRateMessage, source);
							obj = GameCurrencyExchangeRateMessage;
						}
						int level = source.ReadInt32();
						obj.level = level;
						continue;
					}
					else if (num == 3)
					{
						if (obj == null)
						{
							GameCurrencyExchangeRateMessage GameCurrencyExchangeRateMessage2 = new GameCurrencyExchangeRateMessage();
							ProtoReader.NoteObject(GameCurrencyExchangeRateMessage2, source);
							obj = GameCurrencyExchangeRateMessage2;
						}
						int favorExchangeRate = source.ReadInt32();
						obj.favorExchangeRate = favorExchangeRate;
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						GameCurrencyExchangeRateMessage GameCurrencyExchangeRateMessage3 = new GameCurrencyExchangeRateMessage();
						ProtoReader.NoteObject(GameCurrencyExchangeRateMessage3, source);
						obj = GameCurrencyExchangeRateMessage3;
					}
					int currencyId = source.ReadInt32();
					obj.currencyId = currencyId;
					continue;
				}
				if (obj == null)
				{
					GameCurrencyExchangeRateMessage GameCurrencyExchangeRateMessage4 = new GameCurrencyExchangeRateMessage();
					ProtoReader.NoteObject(GameCurrencyExchangeRateMessage4, source);
					obj = GameCurrencyExchangeRateMessage4;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				GameCurrencyExchangeRateMessage GameCurrencyExchangeRateMessage5 = new GameCurrencyExchangeRateMessage();
				ProtoReader.NoteObject(GameCurrencyExchangeRateMessage5, source);
				obj = GameCurrencyExchangeRateMessage5;
			}
			return obj;
		}

		/// <summary>
		/// currencyId is always written; name and displayImage are written only when non-null, and
		/// the early return works because displayImage is the last field.
		/// </summary>
		private static void Write(GameCurrencyMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GameCurrencyMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GameCurrencyMessage), obj.GetType());
			}
			int currencyId = obj.currencyId;
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(currencyId, dest);
			}
			string text = obj.name;
			if (text != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(text, dest);
			}
			string text2 = obj.displayImage;
			if (text2 == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(text2, dest);
		}

		/// <summary>
		/// String fields are assigned only when ReadString returns non-null, so null never
		/// overwrites an existing name or image.
		/// </summary>
		private static GameCurrencyMessage Read(GameCurrencyMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						if (obj == null)
						{
							GameCurrencyMessage GameCurrencyMessage = new GameCurrencyMessage();
							ProtoReader.NoteObject(GameCurrencyMessage, source);
							obj = GameCurrencyMessage;
						}
						string name = source.ReadString();
						if (name != null)
						{
							obj.name = name;
						}
						continue;
					}
					else if (num == 3)
					{
						if (obj == null)
						{
							GameCurrencyMessage GameCurrencyMessage2 = new GameCurrencyMessage();
							ProtoReader.NoteObject(GameCurrencyMessage2, source);
							obj = GameCurrencyMessage2;
						}
						string displayImage = source.ReadString();
						if (displayImage != null)
						{
							obj.displayImage = displayImage;
						}
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						GameCurrencyMessage GameCurrencyMessage3 = new GameCurrencyMessage();
						ProtoReader.NoteObject(GameCurrencyMessage3, source);
						obj = GameCurrencyMessage3;
					}
					int currencyId = source.ReadInt32();
					obj.currencyId = currencyId;
					continue;
				}
				if (obj == null)
				{
					GameCurrencyMessage GameCurrencyMessage4 = new GameCurrencyMessage();
					ProtoReader.NoteObject(GameCurrencyMessage4, source);
					obj = GameCurrencyMessage4;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				GameCurrencyMessage GameCurrencyMessage5 = new GameCurrencyMessage();
				ProtoReader.NoteObject(GameCurrencyMessage5, source);
				obj = GameCurrencyMessage5;
			}
			return obj;
		}

		/// <summary>
		/// The single boolean is always written, so a disabled hints setting is sent explicitly as
		/// false.
		/// </summary>
		private static void Write(GameSettingsMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GameSettingsMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GameSettingsMessage), obj.GetType());
			}
			bool isHintsEnabled = obj.isHintsEnabled;
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(isHintsEnabled, dest);
			}
		}

		/// <summary>
		/// Only field 1 is recognized; every other field is skipped. The result is never null.
		/// </summary>
		private static GameSettingsMessage Read(GameSettingsMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						GameSettingsMessage GameSettingsMessage = new GameSettingsMessage();
						ProtoReader.NoteObject(GameSettingsMessage, source);
						obj = GameSettingsMessage;
					}
					bool isHintsEnabled = source.ReadBoolean();
					obj.isHintsEnabled = isHintsEnabled;
					continue;
				}
				if (obj == null)
				{
					GameSettingsMessage GameSettingsMessage2 = new GameSettingsMessage();
					ProtoReader.NoteObject(GameSettingsMessage2, source);
					obj = GameSettingsMessage2;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				GameSettingsMessage GameSettingsMessage3 = new GameSettingsMessage();
				ProtoReader.NoteObject(GameSettingsMessage3, source);
				obj = GameSettingsMessage3;
			}
			return obj;
		}

		/// <summary>
		/// The four integers are always written in field order 1–4, including zeros.
		/// </summary>
		private static void Write(GateMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(GateMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GateMessage), obj.GetType());
			}
			int sourceId = obj.sourceId;
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(sourceId, dest);
			}
			int requiredGems = obj.requiredGems;
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt32(requiredGems, dest);
			}
			int requiredFriends = obj.requiredFriends;
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				ProtoWriter.WriteInt32(requiredFriends, dest);
			}
			int maturityTime = obj.maturityTime;
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(maturityTime, dest);
			}
		}

		/// <summary>
		/// The branches test 1, 2 and 3 by inequality and 4 by equality. Every known branch ends in
		/// continue, so only unknown field numbers reach SkipField below.
		/// </summary>
		private static GateMessage Read(GateMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num == 4)
							{
								if (obj == null)
								{
									GateMessage GateMessage = new GateMessage();
									ProtoReader.NoteObject(GateMessage, source);
									obj = GateMessage;
								}
								int maturityTime = source.ReadInt32();
								obj.maturityTime = maturityTime;
								continue;
							}
						}
						else
						{
							if (obj == null)
							{
								GateMessage GateMessage2 = new GateMessage();
								ProtoReader.NoteObject(GateMessage2, source);
								obj = GateMessage2;
							}
							int requiredFriends = source.ReadInt32();
							obj.requiredFriends = requiredFriends;
							continue;
						}
					}
					else
					{
						if (obj == null)
						{
							GateMessage GateMessage3 = new GateMessage();
							ProtoReader.NoteObject(GateMessage3, source);
							obj = GateMessage3;
						}
						int requiredGems = source.ReadInt32();
						obj.requiredGems = requiredGems;
						continue;
					}
				}
				else
				{
					if (obj == null)
					{
						GateMessage GateMessage4 = new GateMessage();
						ProtoReader.NoteObject(GateMessage4, source);
						obj = GateMessage4;
					}
					int sourceId = source.ReadInt32();
					obj.sourceId = sourceId;
					continue;
				}
				// An unknown field still causes the target to be created, so the returned instance
				// is never null.
				if (obj == null)
				{
					GateMessage GateMessage5 = new GateMessage();
					ProtoReader.NoteObject(GateMessage5, source);
					obj = GateMessage5;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				GateMessage GateMessage6 = new GateMessage();
				ProtoReader.NoteObject(GateMessage6, source);
				obj = GateMessage6;
			}
			return obj;
		}
	}
}
