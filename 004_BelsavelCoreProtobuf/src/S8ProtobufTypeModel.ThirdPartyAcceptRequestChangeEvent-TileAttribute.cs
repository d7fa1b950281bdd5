/*
 * Converts several third-party change-event messages, a third-party constants message, per-user
 * third-party data and a tile-attribute message to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader. Each Write rejects subclasses, then emits fields in
 * ascending field-number order. Nested ChangeEventMessage and StringToIntDictionaryMessage values
 * go to the matching Write overload of this partial class, inside a length-prefixed sub-item. Each
 * Read walks field headers until the current message ends and creates its target lazily on the
 * first header. It returns an empty instance rather than null, and appends repeated fields to the
 * existing list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Writes field 1 as a nested length-delimited message and field 2 as repeated strings. No
		/// header is written for the object itself, so the caller must already have opened its
		/// sub-item or be at the stream root.
		/// </summary>
		private static void Write(Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage obj, ProtoBuf.ProtoWriter writer)
		{
			// Uses exact type equality, so any subclass instance is rejected through
			// ThrowUnexpectedSubtype instead of being written in the base shape. A null obj fails
			// earlier, because GetType is called on it.
			if (obj.GetType() != typeof(Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage31 = obj.ChangeEventMessage;
			// A null nested message writes nothing, not even the header, so field 1 is simply
			// absent when the bytes are read back.
			if (ChangeEventMessage31 != null)
			{
				// WireType.String is protobuf's length-delimited wire type. StartSubItem opens a
				// length-prefixed region that EndSubItem closes once the nested Write has produced
				// its bytes, so these three calls must stay paired in this order.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(ChangeEventMessage31, writer);
				// Overload resolution picks the ChangeEventMessage Write of this partial class
				// from the static type of the argument.
				Write(ChangeEventMessage31, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			List<string> requestIds23 = obj.requestIds;
			// A null list and an empty list both produce no bytes, so a reader cannot tell them
			// apart and will see the list as absent.
			if (requestIds23 != null)
			{
				// The struct enumerator avoids boxing. Adding or removing items while this loop
				// runs makes MoveNext throw InvalidOperationException.
				List<string>.Enumerator enumerator10 = requestIds23.GetEnumerator();
				while (enumerator10.MoveNext())
				{
					string requestIds17 = enumerator10.Current;
					// Unpacked encoding gives every element its own header, (2 << 3) | 2 = 0x12.
					// For example, ["a","b"] becomes 0x12 0x01 'a' 0x12 0x01 'b'.
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(requestIds17, writer);
				}
			}
		}
		/// <summary>
		/// Fills obj from the reader, or builds a new instance when obj is null. Reading stops when
		/// ReadFieldHeader yields zero, which marks the end of the enclosing sub-item or of the
		/// stream.
		/// </summary>
		private static Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage Read(Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			// Fields may arrive in any order and any number of times. Each header is dispatched on
			// its own, so for scalar fields the last occurrence wins.
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					{
						// The object is created only when a field is actually seen. NoteObject
						// registers it with the reader before any of its members are read.
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage newObj6 = new Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage();
							ProtoReader.NoteObject(newObj6, reader);
							obj = newObj6;
						}
						Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue6 = obj.ChangeEventMessage;
						// The token bounds this read to the length prefix of field 1. After
						// EndSubItem the reader is back at this message's level, ready for its
						// next header.
						SubItemToken token10 = ProtoReader.StartSubItem(reader);
						Belsavel.Core.ChangeEvents.ChangeEventMessage objectValue20 = Read(oldValue6, reader);
						ProtoReader.EndSubItem(token10, reader);
						continue;
					}
				case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage newObj5 = new Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage();
							ProtoReader.NoteObject(newObj5, reader);
							obj = newObj5;
						}
						// newValue27 keeps the original reference so that, after reading, the code
						// can tell whether a fresh list had to be created.
						List<string> oldValue5 = obj.requestIds;
						List<string> newValue27 = oldValue5;
						if (oldValue5 == null)
						{
							oldValue5 = new List<string>();
						}
						// Remembers the current field number so that TryReadFieldHeader consumes
						// only immediately following headers with that number. A different header
						// is left for the outer loop.
						int num5 = reader.FieldNumber;
						do
						{
							oldValue5.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(num5));
						// If requestIds was null, a new list was filled; the references differ and
						// the list is assigned. If requestIds already held ["x"], reading "a","b"
						// appends in place to give ["x","a","b"]; the references match and no
						// assignment happens. Non-adjacent field-2 entries re-enter this case and
						// append to the same list.
						newValue27 = ((newValue27 == oldValue5) ? null : oldValue5);
						if (newValue27 != null)
						{
							obj.requestIds = newValue27;
						}
						continue;
					}
				}
				// Unknown field numbers still force creation of the object, so a message holding
				// only unrecognized fields yields an empty instance rather than null.
				if (obj == null)
				{
					Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage newObj4 = new Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage();
					ProtoReader.NoteObject(newObj4, reader);
					obj = newObj4;
				}
				// SkipField discards the value according to its wire type, so bytes containing
				// extra field numbers remain readable.
				reader.SkipField();
			}
			// Reached when the message had no fields at all, for example a zero-length sub-item.
			// The caller still receives a default instance.
			if (obj == null)
			{
				Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage newObj3 = new Belsavel.Game.ChangeEvents.ThirdPartyAcceptRequestChangeEventMessage();
				ProtoReader.NoteObject(newObj3, reader);
				obj = newObj3;
			}
			return obj;
		}
		/// <summary>
		/// Same layout as the accept-request writer, plus field 3: a nested string-to-int
		/// dictionary message written as its own length-delimited sub-item.
		/// </summary>
		private static void Write(Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage obj, ProtoBuf.ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage18 = obj.ChangeEventMessage;
			if (ChangeEventMessage18 != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(ChangeEventMessage18, writer);
				Write(ChangeEventMessage18, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			List<string> giftIds19 = obj.giftIds;
			// As with requestIds, null and empty giftIds both write nothing for field 2.
			if (giftIds19 != null)
			{
				List<string>.Enumerator enumerator7 = giftIds19.GetEnumerator();
				while (enumerator7.MoveNext())
				{
					string giftIds17 = enumerator7.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(giftIds17, writer);
				}
			}
			StringToIntDictionaryMessage fbuidToGiftItemIdMap6 = obj.fbuidToGiftItemIdMap;
			// The dictionary is written last and is omitted entirely when null.
			if (fbuidToGiftItemIdMap6 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(fbuidToGiftItemIdMap6, writer);
				// Dispatches to the StringToIntDictionaryMessage overload of Write. token2 keeps
				// this length prefix separate from the one used for field 1.
				Write(fbuidToGiftItemIdMap6, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
		}
		/// <summary>
		/// Reads fields 1 to 3 back. Like the other readers, it tolerates missing, repeated and
		/// reordered fields and skips unknown ones.
		/// </summary>
		private static Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage Read(Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage newObj8 = new Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage();
							ProtoReader.NoteObject(newObj8, reader);
							obj = newObj8;
						}
						Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue8 = obj.ChangeEventMessage;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Belsavel.Core.ChangeEvents.ChangeEventMessage objectValue22 = Read(oldValue8, reader);
						ProtoReader.EndSubItem(token, reader);
						continue;
					}
				case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage newObj7 = new Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage();
							ProtoReader.NoteObject(newObj7, reader);
							obj = newObj7;
						}
						List<string> oldValue7 = obj.giftIds;
						List<string> newValue30 = oldValue7;
						if (oldValue7 == null)
						{
							oldValue7 = new List<string>();
						}
						// Adjacent field-2 headers are gathered in this do-while. The first string
						// is always read, because the current header already announced one.
						int num7 = reader.FieldNumber;
						do
						{
							oldValue7.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(num7));
						// When giftIds already existed, the strings were appended in place.
						// Otherwise the freshly created list is stored on obj.
						newValue30 = ((newValue30 == oldValue7) ? null : oldValue7);
						if (newValue30 != null)
						{
							obj.giftIds = newValue30;
						}
						continue;
					}
				case 3:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage newObj6 = new Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage();
							ProtoReader.NoteObject(newObj6, reader);
							obj = newObj6;
						}
						// The current dictionary is handed to the dictionary reader. The result
						// replaces the property only when it is non-null, so a null result leaves
						// the previous value.
						StringToIntDictionaryMessage oldValue6 = obj.fbuidToGiftItemIdMap;
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						StringToIntDictionaryMessage objectValue23 = Read(oldValue6, reader);
						ProtoReader.EndSubItem(token2, reader);
						StringToIntDictionaryMessage newValue28 = objectValue23;
						if (newValue28 != null)
						{
							obj.fbuidToGiftItemIdMap = newValue28;
						}
						continue;
					}
				}
				// Any field number other than 1, 2 or 3 lands here.
				if (obj == null)
				{
					Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage newObj5 = new Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage();
					ProtoReader.NoteObject(newObj5, reader);
					obj = newObj5;
				}
				reader.SkipField();
			}
			if (obj == null)
			{
				Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage newObj4 = new Belsavel.Game.ChangeEvents.ThirdPartyCollectAndResendGiftChangeEventMessage();
				ProtoReader.NoteObject(newObj4, reader);
				obj = newObj4;
			}
			return obj;
		}
		/// <summary>
		/// Writes all six integers unconditionally, so zero values still cost a header and a varint
		/// each. For example, giftCooldown 0 emits the two bytes 0x08 0x00.
		/// </summary>
		private static void Write(Belsavel.Game.ThirdPartyConstantsMessage obj, ProtoBuf.ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ThirdPartyConstantsMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ThirdPartyConstantsMessage), obj.GetType());
			}
			int giftCooldown15 = obj.giftCooldown;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			// With the Variant wire type, a negative value is sign-extended to 64 bits and takes
			// ten bytes. The value 300 takes two bytes, 0xAC 0x02.
			ProtoWriter.WriteInt32(giftCooldown15, writer);
			int requestCooldown15 = obj.requestCooldown;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(requestCooldown15, writer);
			int invitationCooldown15 = obj.invitationCooldown;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(invitationCooldown15, writer);
			int thirdPartyMessageCenterGiftRedeemHistoryLookback15 = obj.thirdPartyMessageCenterGiftRedeemHistoryLookback;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(thirdPartyMessageCenterGiftRedeemHistoryLookback15, writer);
			int thirdPartyMessageCenterDailyGiftRedeemLimit15 = obj.thirdPartyMessageCenterDailyGiftRedeemLimit;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(thirdPartyMessageCenterDailyGiftRedeemLimit15, writer);
			int viralGateRequestItemId15 = obj.viralGateRequestItemId;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(viralGateRequestItemId15, writer);
		}
		/// <summary>
		/// Reads the six constants in whatever order they arrive. A field that never appears keeps
		/// the value obj already had, or the type's default when a fresh instance is created here.
		/// </summary>
		private static Belsavel.Game.ThirdPartyConstantsMessage Read(Belsavel.Game.ThirdPartyConstantsMessage obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyConstantsMessage newObj7 = new Belsavel.Game.ThirdPartyConstantsMessage();
							ProtoReader.NoteObject(newObj7, reader);
							obj = newObj7;
						}
						// Each occurrence overwrites the property, so two field-1 entries of 5 and
						// then 7 leave giftCooldown at 7.
						int num8 = reader.ReadInt32();
						obj.giftCooldown = num8;
						continue;
					}
				case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyConstantsMessage newObj6 = new Belsavel.Game.ThirdPartyConstantsMessage();
							ProtoReader.NoteObject(newObj6, reader);
							obj = newObj6;
						}
						int num6 = reader.ReadInt32();
						obj.requestCooldown = num6;
						continue;
					}
				case 3:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyConstantsMessage newObj5 = new Belsavel.Game.ThirdPartyConstantsMessage();
							ProtoReader.NoteObject(newObj5, reader);
							obj = newObj5;
						}
						int num5 = reader.ReadInt32();
						obj.invitationCooldown = num5;
						continue;
					}
				case 4:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyConstantsMessage newObj4 = new Belsavel.Game.ThirdPartyConstantsMessage();
							ProtoReader.NoteObject(newObj4, reader);
							obj = newObj4;
						}
						int num4 = reader.ReadInt32();
						obj.thirdPartyMessageCenterGiftRedeemHistoryLookback = num4;
						continue;
					}
				case 5:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyConstantsMessage newObj3 = new Belsavel.Game.ThirdPartyConstantsMessage();
							ProtoReader.NoteObject(newObj3, reader);
							obj = newObj3;
						}
						int num3 = reader.ReadInt32();
						obj.thirdPartyMessageCenterDailyGiftRedeemLimit = num3;
						continue;
					}
				case 6:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyConstantsMessage newObj2 = new Belsavel.Game.ThirdPartyConstantsMessage();
							ProtoReader.NoteObject(newObj2, reader);
							obj = newObj2;
						}
						int num2 = reader.ReadInt32();
						obj.viralGateRequestItemId = num2;
						continue;
					}
				}
				if (obj == null)
				{
					Belsavel.Game.ThirdPartyConstantsMessage newObj = new Belsavel.Game.ThirdPartyConstantsMessage();
					ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
				}
				// Any field number other than 1 through 6 is skipped here after the object is
				// ensured.
				reader.SkipField();
			}
			if (obj == null)
			{
				Belsavel.Game.ThirdPartyConstantsMessage newObj8 = new Belsavel.Game.ThirdPartyConstantsMessage();
				ProtoReader.NoteObject(newObj8, reader);
				obj = newObj8;
			}
			return obj;
		}
		/// <summary>
		/// Field 3, giftItemId, is always written, unlike fields 1 and 2, which are skipped when
		/// null.
		/// </summary>
		private static void Write(Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage obj, ProtoBuf.ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage18 = obj.ChangeEventMessage;
			if (ChangeEventMessage18 != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(ChangeEventMessage18, writer);
				Write(ChangeEventMessage18, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			List<string> fbuids26 = obj.fbuids;
			// Each fbuid is written as its own field-2 string. A null or empty list leaves field 2
			// out entirely.
			if (fbuids26 != null)
			{
				List<string>.Enumerator enumerator8 = fbuids26.GetEnumerator();
				while (enumerator8.MoveNext())
				{
					string fbuids17 = enumerator8.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(fbuids17, writer);
				}
			}
			int giftItemId31 = obj.giftItemId;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(giftItemId31, writer);
		}
		/// <summary>
		/// Reads the send-gift event. Field 2 strings are appended to any existing fbuids list, and
		/// field 3 sets giftItemId, with the last value winning.
		/// </summary>
		private static Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage Read(Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage newObj10 = new Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage();
							ProtoReader.NoteObject(newObj10, reader);
							obj = newObj10;
						}
						Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue10 = obj.ChangeEventMessage;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Belsavel.Core.ChangeEvents.ChangeEventMessage objectValue17 = Read(oldValue10, reader);
						ProtoReader.EndSubItem(token, reader);
						continue;
					}
				case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage newObj9 = new Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage();
							ProtoReader.NoteObject(newObj9, reader);
							obj = newObj9;
						}
						List<string> oldValue9 = obj.fbuids;
						List<string> newValue24 = oldValue9;
						if (oldValue9 == null)
						{
							oldValue9 = new List<string>();
						}
						int num6 = reader.FieldNumber;
						do
						{
							oldValue9.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(num6));
						// A null fbuids list is replaced by the newly filled one. An existing list
						// was extended in place and needs no assignment.
						newValue24 = ((newValue24 == oldValue9) ? null : oldValue9);
						if (newValue24 != null)
						{
							obj.fbuids = newValue24;
						}
						continue;
					}
				case 3:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage newObj8 = new Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage();
							ProtoReader.NoteObject(newObj8, reader);
							obj = newObj8;
						}
						int num5 = reader.ReadInt32();
						obj.giftItemId = num5;
						continue;
					}
				}
				if (obj == null)
				{
					Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage newObj7 = new Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage();
					ProtoReader.NoteObject(newObj7, reader);
					obj = newObj7;
				}
				reader.SkipField();
			}
			if (obj == null)
			{
				Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage newObj6 = new Belsavel.Game.ChangeEvents.ThirdPartySendGiftChangeEventMessage();
				ProtoReader.NoteObject(newObj6, reader);
				obj = newObj6;
			}
			return obj;
		}
		/// <summary>
		/// Same wire layout as the send-gift writer, except that field 3 carries requestItemId.
		/// Bytes of either type therefore decode as the other, with field 3 mapped across.
		/// </summary>
		private static void Write(Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage obj, ProtoBuf.ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage18 = obj.ChangeEventMessage;
			if (ChangeEventMessage18 != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(ChangeEventMessage18, writer);
				Write(ChangeEventMessage18, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			List<string> fbuids26 = obj.fbuids;
			if (fbuids26 != null)
			{
				List<string>.Enumerator enumerator8 = fbuids26.GetEnumerator();
				while (enumerator8.MoveNext())
				{
					string fbuids17 = enumerator8.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(fbuids17, writer);
				}
			}
			int requestItemId31 = obj.requestItemId;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(requestItemId31, writer);
		}
		/// <summary>
		/// Reads the send-request event. It follows the send-gift reader step for step, storing
		/// field 3 in requestItemId.
		/// </summary>
		private static Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage Read(Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage newObj10 = new Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage();
							ProtoReader.NoteObject(newObj10, reader);
							obj = newObj10;
						}
						Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue10 = obj.ChangeEventMessage;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Belsavel.Core.ChangeEvents.ChangeEventMessage objectValue17 = Read(oldValue10, reader);
						ProtoReader.EndSubItem(token, reader);
						continue;
					}
				case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage newObj9 = new Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage();
							ProtoReader.NoteObject(newObj9, reader);
							obj = newObj9;
						}
						List<string> oldValue9 = obj.fbuids;
						List<string> newValue24 = oldValue9;
						if (oldValue9 == null)
						{
							oldValue9 = new List<string>();
						}
						int num6 = reader.FieldNumber;
						do
						{
							oldValue9.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(num6));
						newValue24 = ((newValue24 == oldValue9) ? null : oldValue9);
						if (newValue24 != null)
						{
							obj.fbuids = newValue24;
						}
						continue;
					}
				case 3:
					{
						if (obj == null)
						{
							Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage newObj8 = new Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage();
							ProtoReader.NoteObject(newObj8, reader);
							obj = newObj8;
						}
						int num5 = reader.ReadInt32();
						obj.requestItemId = num5;
						continue;
					}
				}
				// Unrecognized fields are skipped only after the instance exists, so the returned
				// object is never null.
				if (obj == null)
				{
					Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage newObj7 = new Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage();
					ProtoReader.NoteObject(newObj7, reader);
					obj = newObj7;
				}
				reader.SkipField();
			}
			if (obj == null)
			{
				Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage newObj6 = new Belsavel.Game.ChangeEvents.ThirdPartySendRequestChangeEventMessage();
				ProtoReader.NoteObject(newObj6, reader);
				obj = newObj6;
			}
			return obj;
		}
		/// <summary>
		/// Writes three optional dictionary messages as fields 1 to 3, then the redemption history
		/// as unpacked repeated varints in field 4.
		/// </summary>
		private static void Write(Belsavel.Game.ThirdPartyUserDataMessage obj, ProtoBuf.ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ThirdPartyUserDataMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ThirdPartyUserDataMessage), obj.GetType());
			}
			StringToIntDictionaryMessage invitationsSent31 = obj.invitationsSent;
			// Each dictionary gets its own token and length prefix. A null dictionary omits its
			// field completely.
			if (invitationsSent31 != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(invitationsSent31, writer);
				Write(invitationsSent31, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			StringToIntDictionaryMessage giftRequestsSent33 = obj.giftRequestsSent;
			if (giftRequestsSent33 != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(giftRequestsSent33, writer);
				Write(giftRequestsSent33, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
			StringToIntDictionaryMessage giftsSent35 = obj.giftsSent;
			if (giftsSent35 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(giftsSent35, writer);
				Write(giftsSent35, writer);
				ProtoWriter.EndSubItem(token3, writer);
			}
			List<int> giftRedeemHistory35 = obj.giftRedeemHistory;
			if (giftRedeemHistory35 != null)
			{
				List<int>.Enumerator enumerator9 = giftRedeemHistory35.GetEnumerator();
				while (enumerator9.MoveNext())
				{
					int giftRedeemHistory25 = enumerator9.Current;
					// Unpacked encoding gives every int its own header byte, (4 << 3) | 0 = 0x20.
					// The reader below also accepts the packed form.
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(giftRedeemHistory25, writer);
				}
			}
		}
		/// <summary>
		/// Reads the three dictionaries and the history. Field 4 is accepted in both packed and
		/// unpacked form, so either encoding of the same list decodes to the same values.
		/// </summary>
		private static Belsavel.Game.ThirdPartyUserDataMessage Read(Belsavel.Game.ThirdPartyUserDataMessage obj, ProtoBuf.ProtoReader reader)
		{
			int fieldNumber = 0;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyUserDataMessage newObj18 = new Belsavel.Game.ThirdPartyUserDataMessage();
							ProtoReader.NoteObject(newObj18, reader);
							obj = newObj18;
						}
						StringToIntDictionaryMessage oldValue18 = obj.invitationsSent;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						StringToIntDictionaryMessage objectValue51 = Read(oldValue18, reader);
						ProtoReader.EndSubItem(token, reader);
						// invitationsSent is replaced only by a non-null result. The same rule
						// applies to fields 2 and 3 below.
						StringToIntDictionaryMessage newValue32 = objectValue51;
						if (newValue32 != null)
						{
							obj.invitationsSent = newValue32;
						}
						continue;
					}
				case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyUserDataMessage newObj17 = new Belsavel.Game.ThirdPartyUserDataMessage();
							ProtoReader.NoteObject(newObj17, reader);
							obj = newObj17;
						}
						StringToIntDictionaryMessage oldValue17 = obj.giftRequestsSent;
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						StringToIntDictionaryMessage objectValue52 = Read(oldValue17, reader);
						ProtoReader.EndSubItem(token2, reader);
						StringToIntDictionaryMessage newValue29 = objectValue52;
						if (newValue29 != null)
						{
							obj.giftRequestsSent = newValue29;
						}
						continue;
					}
				case 3:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyUserDataMessage newObj16 = new Belsavel.Game.ThirdPartyUserDataMessage();
							ProtoReader.NoteObject(newObj16, reader);
							obj = newObj16;
						}
						StringToIntDictionaryMessage oldValue16 = obj.giftsSent;
						SubItemToken token3 = ProtoReader.StartSubItem(reader);
						StringToIntDictionaryMessage objectValue53 = Read(oldValue16, reader);
						ProtoReader.EndSubItem(token3, reader);
						StringToIntDictionaryMessage newValue26 = objectValue53;
						if (newValue26 != null)
						{
							obj.giftsSent = newValue26;
						}
						continue;
					}
				case 4:
					{
						if (obj == null)
						{
							Belsavel.Game.ThirdPartyUserDataMessage newObj15 = new Belsavel.Game.ThirdPartyUserDataMessage();
							ProtoReader.NoteObject(newObj15, reader);
							obj = newObj15;
						}
						List<int> oldValue15 = obj.giftRedeemHistory;
						List<int> newValue30 = oldValue15;
						if (oldValue15 == null)
						{
							oldValue15 = new List<int>();
						}
						// Field 4 has two accepted encodings. In unpacked form, each value has its
						// own Variant header and adjacent ones are gathered by TryReadFieldHeader.
						// In packed form, a single length-delimited header wraps all the varints
						// back to back.
						if (reader.WireType != WireType.String)
						{
							int num15 = reader.FieldNumber;
							do
							{
								oldValue15.Add(reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(num15));
						}
						else
						{
							SubItemToken token4 = ProtoReader.StartSubItem(reader);
							// HasSubValue stays true while bytes remain inside the packed block.
							// For example, a block of length 3 holding 0x01 0x96 0x01 yields 1 and
							// then 150.
							while (ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								oldValue15.Add(reader.ReadInt32());
							}
							// Closing the token makes the reader resume right after the packed
							// block, at the next header of this message.
							ProtoReader.EndSubItem(token4, reader);
						}
						// As with the string lists, a freshly created list is assigned, while an
						// existing one was extended in place.
						newValue30 = ((newValue30 == oldValue15) ? null : oldValue15);
						if (newValue30 != null)
						{
							obj.giftRedeemHistory = newValue30;
						}
						continue;
					}
				}
				if (obj == null)
				{
					Belsavel.Game.ThirdPartyUserDataMessage newObj14 = new Belsavel.Game.ThirdPartyUserDataMessage();
					ProtoReader.NoteObject(newObj14, reader);
					obj = newObj14;
				}
				reader.SkipField();
			}
			if (obj == null)
			{
				Belsavel.Game.ThirdPartyUserDataMessage newObj13 = new Belsavel.Game.ThirdPartyUserDataMessage();
				ProtoReader.NoteObject(newObj13, reader);
				obj = newObj13;
			}
			return obj;
		}
		/// <summary>
		/// Writes the tile attribute's nine fields unconditionally, in field-number order: two
		/// floats as 4-byte Fixed32 values and seven integers as varints.
		/// </summary>
		private static void Write(Belsavel.Game.TileAttributeMessage obj, ProtoBuf.ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Belsavel.Game.TileAttributeMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.TileAttributeMessage), obj.GetType());
			}
			float fillProbability53 = obj.fillProbability;
			// WireType.Fixed32 with WriteSingle stores the IEEE 754 single exactly. A probability
			// such as 0.25 therefore costs one header byte plus four bytes, whatever its
			// magnitude.
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(fillProbability53, writer);
			float fallProbability53 = obj.fallProbability;
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(fallProbability53, writer);
			int refillIntervalMin53 = obj.refillIntervalMin;
			// No relation between the min and max values is checked here; each field is written as
			// it stands.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(refillIntervalMin53, writer);
			int refillIntervalMax53 = obj.refillIntervalMax;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(refillIntervalMax53, writer);
			int numberToSkip53 = obj.numberToSkip;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numberToSkip53, writer);
			int numberOnBoardMin53 = obj.numberOnBoardMin;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numberOnBoardMin53, writer);
			int numberOnBoardMax53 = obj.numberOnBoardMax;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numberOnBoardMax53, writer);
			int numberOnBoardFillMax53 = obj.numberOnBoardFillMax;
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(numberOnBoardFillMax53, writer);
			int obstacleValue53 = obj.obstacleValue;
			// obstacleValue is written last, as field 9 with a one-byte header 0x48, (9 << 3) | 0.
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obstacleValue53, writer);
		}
	}
}
