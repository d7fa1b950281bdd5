/*
 * Reads and writes the protobuf wire format by hand for several message types, using
 * protobuf-net's ProtoReader and ProtoWriter directly. Every Read loops over field headers until
 * the reader reports no more, creates the instance when the first field arrives, picks a branch by
 * field number and skips unknown fields. Every Write first rejects subclasses, then emits each
 * field as a header followed by its value. Nested messages are bracketed by StartSubItem and
 * EndSubItem so they are length-prefixed, and they are handled by the overload for their own type.
 * List and dictionary messages keep their contents as arrays on their ProtobufList or
 * ProtobufDictionary base.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.CellBoard;
using Belsavel.CellBoard.ChangeEvents;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.Gate;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Social.ChangeEvents;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{

		/// <summary>
		/// Rebuilds a dictionary from two repeated fields: field 1 carries the int keys and field 2
		/// carries the nested vignette messages. Both are stored as whole arrays on the
		/// ProtobufDictionary base, and AfterProtobufDeserialize runs once all fields are consumed.
		/// Each run of a field replaces the stored array rather than appending to it, so if field 1
		/// appears in two separate runs, only the keys from the later run remain.
		/// </summary>
		private static WorldMapVignetteDictionaryMessage Read(WorldMapVignetteDictionaryMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, and
			// that ends the loop.
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					// The instance is created lazily and registered with the reader through
					// NoteObject before any field is stored on it, so a message that is never
					// touched costs nothing until a field shows up.
					if (instanceExisting == null)
					{
						WorldMapVignetteDictionaryMessage worldMapVignetteDictionaryMessage = new WorldMapVignetteDictionaryMessage();
						ProtoReader.NoteObject(worldMapVignetteDictionaryMessage, protoReader);
						instanceExisting = worldMapVignetteDictionaryMessage;
					}
					List<int> lst = new List<int>();
					// Both encodings of a repeated int are accepted. WireType.String means a
					// packed block: one length-prefixed run of varints, read until the sub-item
					// has no more data.
					if (protoReader.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(protoReader);
						while (ProtoReader.HasSubValue(WireType.Variant, protoReader))
						{
							lst.Add(protoReader.ReadInt32());
						}
						ProtoReader.EndSubItem(token, protoReader);
					}
					else
					{
						// Unpacked case: the current header is already consumed, so one value is
						// read and the loop continues while the next header carries the same field
						// number. For example, three field-1 headers in a row give three keys in
						// one pass. A following field-2 header does not match, so
						// TryReadFieldHeader leaves it for the outer loop.
						int fieldNumber = protoReader.FieldNumber;
						do
						{
							lst.Add(protoReader.ReadInt32());
						}
						while (protoReader.TryReadFieldHeader(fieldNumber));
					}
					// The list is copied to an array of exact size. A packed block of zero length
					// gives an empty array, and that still replaces any keys stored earlier.
					int[] array = new int[lst.Count];
					lst.CopyTo(array, 0);
					int[] keys = array;
					if (keys != null)
					{
						((ProtobufDictionary<int, WorldMapVignetteMessage>)instanceExisting).keys = keys;
					}
				}
				else if (num == 2)
				{
					if (instanceExisting == null)
					{
						WorldMapVignetteDictionaryMessage worldMapVignetteDictionaryMessage2 = new WorldMapVignetteDictionaryMessage();
						ProtoReader.NoteObject(worldMapVignetteDictionaryMessage2, protoReader);
						instanceExisting = worldMapVignetteDictionaryMessage2;
					}
					WorldMapVignetteMessage[] valueArray;
					List<WorldMapVignetteMessage> valueList = new List<WorldMapVignetteMessage>();
					// Field 2 is never packed, because each value is a length-prefixed nested
					// message with its own header.
					int fieldNumber = protoReader.FieldNumber;
					do
					{
						List<WorldMapVignetteMessage> list = valueList;
						SubItemToken token2 = ProtoReader.StartSubItem(protoReader);
						// Null is passed so that each vignette is built as a new object rather
						// than merged into an existing one.
						WorldMapVignetteMessage item = Read((WorldMapVignetteMessage)null, protoReader);
						ProtoReader.EndSubItem(token2, protoReader);
						list.Add(item);
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
					valueArray = new WorldMapVignetteMessage[valueList.Count];
					valueList.CopyTo(valueArray, 0);
					WorldMapVignetteMessage[] values = valueArray;
					if (values != null)
					{
						((ProtobufDictionary<int, WorldMapVignetteMessage>)instanceExisting).values = values;
					}
				}
				else
				{
					// Unknown fields still create the instance, so a message that holds only
					// unknown fields yields an empty object rather than null.
					if (instanceExisting == null)
					{
						WorldMapVignetteDictionaryMessage worldMapVignetteDictionaryMessage3 = new WorldMapVignetteDictionaryMessage();
						ProtoReader.NoteObject(worldMapVignetteDictionaryMessage3, protoReader);
						instanceExisting = worldMapVignetteDictionaryMessage3;
					}
					protoReader.SkipField();
				}
			}
			// Empty input, whether an empty stream or an empty sub-item, reaches this point with
			// no instance. One is created here so the caller never receives null.
			if (instanceExisting == null)
			{
				WorldMapVignetteDictionaryMessage worldMapVignetteDictionaryMessage4 = new WorldMapVignetteDictionaryMessage();
				ProtoReader.NoteObject(worldMapVignetteDictionaryMessage4, protoReader);
				instanceExisting = worldMapVignetteDictionaryMessage4;
			}
			((ProtobufDictionary<int, WorldMapVignetteMessage>)instanceExisting).AfterProtobufDeserialize();
			return instanceExisting;
		}
		/// <summary>
		/// Writes each non-null gate as a separate field-1 entry holding a length-prefixed
		/// sub-message. Null entries are dropped, so a list of a, null, b reads back as a, b, and
		/// the positions after the null shift down by one.
		/// </summary>
		private static void Write(AppGateListMessage value, ProtoWriter dest)
		{
			// Only the exact type is written. An instance of any subclass goes to
			// ThrowUnexpectedSubtype instead of being written with this layout.
			if (((object)value).GetType() != typeof(AppGateListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppGateListMessage), ((object)value).GetType());
			}
			// A null values array writes nothing, so on reading back the values field is left
			// untouched.
			AppGateMessage[] values = ((ProtobufList<AppGateMessage>)value).values;
			if (values != null)
			{
				AppGateMessage[] array = values;
				foreach (AppGateMessage appGateMessage in array)
				{
					if (appGateMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						// StartSubItem reserves room for the nested message's length prefix, and
						// EndSubItem fills it in once the content is written. The token ties the
						// two calls together, so they must stay paired around exactly one nested
						// write.
						SubItemToken token = ProtoWriter.StartSubItem(appGateMessage, dest);
						Write(appGateMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Mirrors the gate list writer: consecutive field-1 entries are collected into one array,
		/// and each gate is read by the AppGateMessage overload within the bounds of its own
		/// sub-item.
		/// </summary>
		private static AppGateListMessage Read(AppGateListMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (instanceExisting == null)
					{
						AppGateListMessage appGateListMessage = new AppGateListMessage();
						ProtoReader.NoteObject(appGateListMessage, protoReader);
						instanceExisting = appGateListMessage;
					}
					AppGateMessage[] array;
					List<AppGateMessage> lst = new List<AppGateMessage>();
					// The field number is captured so that TryReadFieldHeader continues only
					// through consecutive field-1 entries. Any other field ends the run and is
					// handled by the outer loop.
					int fieldNumber = protoReader.FieldNumber;
					do
					{
						List<AppGateMessage> list = lst;
						SubItemToken token = ProtoReader.StartSubItem(protoReader);
						// Each gate is read with null and therefore built as a new object. The
						// list reader never merges into existing elements.
						AppGateMessage item = Read((AppGateMessage)null, protoReader);
						ProtoReader.EndSubItem(token, protoReader);
						list.Add(item);
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
					// The collected gates replace the values array as a whole. A second, separate
					// run of field 1 discards the first run.
					array = new AppGateMessage[lst.Count];
					lst.CopyTo(array, 0);
					AppGateMessage[] values = array;
					if (values != null)
					{
						((ProtobufList<AppGateMessage>)instanceExisting).values = values;
					}
				}
				else
				{
					if (instanceExisting == null)
					{
						AppGateListMessage appGateListMessage2 = new AppGateListMessage();
						ProtoReader.NoteObject(appGateListMessage2, protoReader);
						instanceExisting = appGateListMessage2;
					}
					protoReader.SkipField();
				}
			}
			// Empty input still returns an instance. Its values array is left as the constructor
			// set it.
			if (instanceExisting == null)
			{
				AppGateListMessage appGateListMessage3 = new AppGateListMessage();
				ProtoReader.NoteObject(appGateListMessage3, protoReader);
				instanceExisting = appGateListMessage3;
			}
			return instanceExisting;
		}
		/// <summary>
		/// Has the same layout as the gate list writer, with SpecialWorldEventMessage elements
		/// under field 1. Null elements are skipped here as well.
		/// </summary>
		private static void Write(AppLimitedTimeEventListMessage value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(AppLimitedTimeEventListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AppLimitedTimeEventListMessage), ((object)value).GetType());
			}
			SpecialWorldEventMessage[] values = ((ProtobufList<SpecialWorldEventMessage>)value).values;
			if (values != null)
			{
				SpecialWorldEventMessage[] array = values;
				foreach (SpecialWorldEventMessage specialWorldEventMessage in array)
				{
					if (specialWorldEventMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(specialWorldEventMessage, dest);
						Write(specialWorldEventMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Collects consecutive field-1 entries into a new array of events, each read fresh within
		/// its own sub-item bounds, and assigns that array to the list base.
		/// </summary>
		private static AppLimitedTimeEventListMessage Read(AppLimitedTimeEventListMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (instanceExisting == null)
					{
						AppLimitedTimeEventListMessage appLimitedTimeEventListMessage = new AppLimitedTimeEventListMessage();
						ProtoReader.NoteObject(appLimitedTimeEventListMessage, protoReader);
						instanceExisting = appLimitedTimeEventListMessage;
					}
					SpecialWorldEventMessage[] array;
					List<SpecialWorldEventMessage> lst = new List<SpecialWorldEventMessage>();
					// Capturing the field number limits the run to repeated field-1 headers that
					// follow directly.
					int fieldNumber = protoReader.FieldNumber;
					do
					{
						List<SpecialWorldEventMessage> list = lst;
						SubItemToken token = ProtoReader.StartSubItem(protoReader);
						SpecialWorldEventMessage item = Read((SpecialWorldEventMessage)null, protoReader);
						ProtoReader.EndSubItem(token, protoReader);
						list.Add(item);
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
					// The new array replaces any events stored earlier rather than being appended
					// to them.
					array = new SpecialWorldEventMessage[lst.Count];
					lst.CopyTo(array, 0);
					SpecialWorldEventMessage[] values = array;
					if (values != null)
					{
						((ProtobufList<SpecialWorldEventMessage>)instanceExisting).values = values;
					}
				}
				else
				{
					if (instanceExisting == null)
					{
						AppLimitedTimeEventListMessage appLimitedTimeEventListMessage2 = new AppLimitedTimeEventListMessage();
						ProtoReader.NoteObject(appLimitedTimeEventListMessage2, protoReader);
						instanceExisting = appLimitedTimeEventListMessage2;
					}
					protoReader.SkipField();
				}
			}
			// Empty input yields a new, empty message rather than null.
			if (instanceExisting == null)
			{
				AppLimitedTimeEventListMessage appLimitedTimeEventListMessage3 = new AppLimitedTimeEventListMessage();
				ProtoReader.NoteObject(appLimitedTimeEventListMessage3, protoReader);
				instanceExisting = appLimitedTimeEventListMessage3;
			}
			return instanceExisting;
		}
		/// <summary>
		/// Field 1 holds the shared ChangeEventMessage data as a nested message. Fields 2 and 3 are
		/// repeated strings, each string with its own header, with no packing. For example, request
		/// ids a and b with profile id p write headers 2, 2 and then 3.
		/// </summary>
		private static void Write(AcceptRequestChangeEventMessage value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(AcceptRequestChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AcceptRequestChangeEventMessage), ((object)value).GetType());
			}
			ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// A null or empty request list writes no field 2 at all.
			List<string> requestIds = value.requestIds;
			if (requestIds != null)
			{
				List<string> list = requestIds;
				foreach (string item in list)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					ProtoWriter.WriteString(item, dest);
				}
			}
			List<string> profileIds = value.profileIds;
			// A null profile list returns early. It is the last field, so nothing after it is
			// lost.
			if (profileIds == null)
			{
				return;
			}
			List<string> profileIdList = profileIds;
			foreach (string profileId in profileIdList)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(profileId, dest);
			}
		}
		/// <summary>
		/// Unlike the list readers, this reader merges into what it is given. Field 1 is read into
		/// the existing ChangeEventMessage when one is present, and incoming strings are added to
		/// the existing lists.
		/// </summary>
		private static AcceptRequestChangeEventMessage Read(AcceptRequestChangeEventMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (instanceExisting == null)
					{
						AcceptRequestChangeEventMessage acceptRequestChangeEventMessage = new AcceptRequestChangeEventMessage();
						ProtoReader.NoteObject(acceptRequestChangeEventMessage, protoReader);
						instanceExisting = acceptRequestChangeEventMessage;
					}
					ChangeEventMessage changeEventMessage = instanceExisting.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(protoReader);
					// Passing the current value lets the nested Read fill it in place. The result
					// is assigned back only when it is not null.
					ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, protoReader);
					ProtoReader.EndSubItem(token, protoReader);
					ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						instanceExisting.ChangeEventMessage = changeEventMessage3;
					}
					continue;
				}
				if (num == 2)
				{
					if (instanceExisting == null)
					{
						AcceptRequestChangeEventMessage acceptRequestChangeEventMessage2 = new AcceptRequestChangeEventMessage();
						ProtoReader.NoteObject(acceptRequestChangeEventMessage2, protoReader);
						instanceExisting = acceptRequestChangeEventMessage2;
					}
					List<string> requestIds = instanceExisting.requestIds;
					List<string> originalRequestIds = requestIds;
					// A new list is created only when none exists yet, so strings from separate
					// runs of field 2 accumulate in one list instead of replacing each other.
					if (requestIds == null)
					{
						requestIds = new List<string>();
					}
					int fieldNumber = protoReader.FieldNumber;
					do
					{
						requestIds.Add(protoReader.ReadString());
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
					// The list is assigned back only if it was newly created. If an existing list
					// was appended to, the reference is already correct. For example, an existing
					// list holding a, plus an incoming b, leaves a and b in the same list object.
					List<string> newRequestIds = ((object)originalRequestIds == requestIds) ? null : requestIds;
					if (newRequestIds != null)
					{
						instanceExisting.requestIds = newRequestIds;
					}
					continue;
				}
				if (num == 3)
				{
					if (instanceExisting == null)
					{
						AcceptRequestChangeEventMessage acceptRequestChangeEventMessage3 = new AcceptRequestChangeEventMessage();
						ProtoReader.NoteObject(acceptRequestChangeEventMessage3, protoReader);
						instanceExisting = acceptRequestChangeEventMessage3;
					}
					List<string> profileIds = instanceExisting.profileIds;
					List<string> originalProfileIds = profileIds;
					// Uses the same rule as the request ids: profile ids are appended to an
					// existing list, or a new list is created and then stored.
					if (profileIds == null)
					{
						profileIds = new List<string>();
					}
					int fieldNumber = protoReader.FieldNumber;
					do
					{
						profileIds.Add(protoReader.ReadString());
					}
					while (protoReader.TryReadFieldHeader(fieldNumber));
					List<string> newProfileIds = ((object)originalProfileIds == profileIds) ? null : profileIds;
					if (newProfileIds != null)
					{
						instanceExisting.profileIds = newProfileIds;
					}
					continue;
				}
				// Unknown fields are skipped, and the instance is still created, so unknown data
				// never makes the result null.
				if (instanceExisting == null)
				{
					AcceptRequestChangeEventMessage acceptRequestChangeEventMessage4 = new AcceptRequestChangeEventMessage();
					ProtoReader.NoteObject(acceptRequestChangeEventMessage4, protoReader);
					instanceExisting = acceptRequestChangeEventMessage4;
				}
				protoReader.SkipField();
			}
			if (instanceExisting == null)
			{
				AcceptRequestChangeEventMessage acceptRequestChangeEventMessage5 = new AcceptRequestChangeEventMessage();
				ProtoReader.NoteObject(acceptRequestChangeEventMessage5, protoReader);
				instanceExisting = acceptRequestChangeEventMessage5;
			}
			return instanceExisting;
		}
		/// <summary>
		/// Field 1 is the nested cell change data. Fields 2 to 5 are plain int32 varints and are
		/// always written, even when they are zero, so each field costs at least two bytes. Under
		/// the protobuf int32 encoding, a negative coordinate or rotation takes ten bytes.
		/// </summary>
		private static void Write(AddCellChangeEventMessage value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(AddCellChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AddCellChangeEventMessage), ((object)value).GetType());
			}
			CellChangeEventMessage cellChangeEventMessage = value.cellChangeEventMessage;
			if (cellChangeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
				Write(cellChangeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// Field numbers 2 to 5 must match the branches in the reader: targetX, targetZ,
			// targetRotation and itemId, in that order.
			int targetX = value.targetX;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(targetX, dest);
			int targetZ = value.targetZ;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(targetZ, dest);
			int targetRotation = value.targetRotation;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(targetRotation, dest);
			int itemId = value.itemId;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(itemId, dest);
		}

		/// <summary>
		/// Scalar fields simply overwrite, so if a field number repeats, the last value wins. The
		/// nested cellChangeEventMessage is merged through its own Read.
		/// </summary>
		private static AddCellChangeEventMessage Read(AddCellChangeEventMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (instanceExisting == null)
					{
						AddCellChangeEventMessage addCellChangeEventMessage = new AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage, protoReader);
						instanceExisting = addCellChangeEventMessage;
					}
					CellChangeEventMessage cellChangeEventMessage = instanceExisting.cellChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(protoReader);
					// The existing nested value is passed in so that the data is merged, and it is
					// replaced only by a non-null result.
					CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, protoReader);
					ProtoReader.EndSubItem(token, protoReader);
					CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
					if (cellChangeEventMessage3 != null)
					{
						instanceExisting.cellChangeEventMessage = cellChangeEventMessage3;
					}
				}
				else if (num == 2)
				{
					if (instanceExisting == null)
					{
						AddCellChangeEventMessage addCellChangeEventMessage2 = new AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage2, protoReader);
						instanceExisting = addCellChangeEventMessage2;
					}
					// ReadInt32 decodes the varint written by WriteInt32, including the ten-byte
					// form of a negative number.
					int targetX = protoReader.ReadInt32();
					instanceExisting.targetX = targetX;
				}
				else if (num == 3)
				{
					if (instanceExisting == null)
					{
						AddCellChangeEventMessage addCellChangeEventMessage3 = new AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage3, protoReader);
						instanceExisting = addCellChangeEventMessage3;
					}
					int targetZ = protoReader.ReadInt32();
					instanceExisting.targetZ = targetZ;
				}
				else if (num == 4)
				{
					if (instanceExisting == null)
					{
						AddCellChangeEventMessage addCellChangeEventMessage4 = new AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage4, protoReader);
						instanceExisting = addCellChangeEventMessage4;
					}
					int targetRotation = protoReader.ReadInt32();
					instanceExisting.targetRotation = targetRotation;
				}
				else if (num == 5)
				{
					if (instanceExisting == null)
					{
						AddCellChangeEventMessage addCellChangeEventMessage5 = new AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage5, protoReader);
						instanceExisting = addCellChangeEventMessage5;
					}
					int itemId = protoReader.ReadInt32();
					instanceExisting.itemId = itemId;
				}
				else
				{
					// Unknown field numbers, for example a field 6 from a newer sender, are
					// skipped without error.
					if (instanceExisting == null)
					{
						AddCellChangeEventMessage addCellChangeEventMessage6 = new AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage6, protoReader);
						instanceExisting = addCellChangeEventMessage6;
					}
					protoReader.SkipField();
				}
			}
			if (instanceExisting == null)
			{
				AddCellChangeEventMessage addCellChangeEventMessage7 = new AddCellChangeEventMessage();
				ProtoReader.NoteObject(addCellChangeEventMessage7, protoReader);
				instanceExisting = addCellChangeEventMessage7;
			}
			return instanceExisting;
		}
		/// <summary>
		/// Field 3 is a bool sent as a varint 0 or 1. Field 4 is an unsigned 64-bit varint, so a
		/// cell id above 2^63 still round-trips with no sign problem, using up to ten bytes.
		/// </summary>
		private static void Write(AddExpansionChangeEventMessage value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(AddExpansionChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AddExpansionChangeEventMessage), ((object)value).GetType());
			}
			ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			int expansionId = value.expansionId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(expansionId, dest);
			bool withFavor = value.withFavor;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(withFavor, dest);
			ulong startingCellId = value.startingCellId;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(startingCellId, dest);
		}

		/// <summary>
		/// Each known field either overwrites a scalar or merges into the nested
		/// ChangeEventMessage. Missing fields keep whatever value the instance already had, or the
		/// constructor's default if the instance is new.
		/// </summary>
		private static AddExpansionChangeEventMessage Read(AddExpansionChangeEventMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (instanceExisting == null)
					{
						AddExpansionChangeEventMessage addExpansionChangeEventMessage = new AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage, protoReader);
						instanceExisting = addExpansionChangeEventMessage;
					}
					ChangeEventMessage changeEventMessage = instanceExisting.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(protoReader);
					ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, protoReader);
					ProtoReader.EndSubItem(token, protoReader);
					ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						instanceExisting.ChangeEventMessage = changeEventMessage3;
					}
				}
				else if (num == 2)
				{
					if (instanceExisting == null)
					{
						AddExpansionChangeEventMessage addExpansionChangeEventMessage2 = new AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage2, protoReader);
						instanceExisting = addExpansionChangeEventMessage2;
					}
					int expansionId = protoReader.ReadInt32();
					instanceExisting.expansionId = expansionId;
				}
				else if (num == 3)
				{
					if (instanceExisting == null)
					{
						AddExpansionChangeEventMessage addExpansionChangeEventMessage3 = new AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage3, protoReader);
						instanceExisting = addExpansionChangeEventMessage3;
					}
					// ReadBoolean expects a varint, matching the WriteBoolean in the writer.
					bool withFavor = protoReader.ReadBoolean();
					instanceExisting.withFavor = withFavor;
				}
				else if (num == 4)
				{
					if (instanceExisting == null)
					{
						AddExpansionChangeEventMessage addExpansionChangeEventMessage4 = new AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage4, protoReader);
						instanceExisting = addExpansionChangeEventMessage4;
					}
					// ReadUInt64 matches the WriteUInt64 in the writer. Reading this field as a
					// signed value would misread ids at or above 2^63.
					ulong startingCellId = protoReader.ReadUInt64();
					instanceExisting.startingCellId = startingCellId;
				}
				else
				{
					if (instanceExisting == null)
					{
						AddExpansionChangeEventMessage addExpansionChangeEventMessage5 = new AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage5, protoReader);
						instanceExisting = addExpansionChangeEventMessage5;
					}
					protoReader.SkipField();
				}
			}
			if (instanceExisting == null)
			{
				AddExpansionChangeEventMessage addExpansionChangeEventMessage6 = new AddExpansionChangeEventMessage();
				ProtoReader.NoteObject(addExpansionChangeEventMessage6, protoReader);
				instanceExisting = addExpansionChangeEventMessage6;
			}
			return instanceExisting;
		}
		/// <summary>
		/// Writes the nested change event data, then the experience value under field 2. The
		/// experience value is always written, even when it is zero, so the reader never falls back
		/// to a default for it.
		/// </summary>
		private static void Write(AddExperienceChangeEventMessage value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(AddExperienceChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AddExperienceChangeEventMessage), ((object)value).GetType());
			}
			ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			int experience = value.experience;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(experience, dest);
		}

		/// <summary>
		/// Merges field 1 into the existing ChangeEventMessage, overwrites experience from field 2,
		/// and skips any other field.
		/// </summary>
		private static AddExperienceChangeEventMessage Read(AddExperienceChangeEventMessage instanceExisting, ProtoReader protoReader)
		{
			int num;
			while ((num = protoReader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (instanceExisting == null)
					{
						AddExperienceChangeEventMessage addExperienceChangeEventMessage = new AddExperienceChangeEventMessage();
						ProtoReader.NoteObject(addExperienceChangeEventMessage, protoReader);
						instanceExisting = addExperienceChangeEventMessage;
					}
					ChangeEventMessage changeEventMessage = instanceExisting.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(protoReader);
					ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, protoReader);
					ProtoReader.EndSubItem(token, protoReader);
					ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						instanceExisting.ChangeEventMessage = changeEventMessage3;
					}
				}
				else if (num == 2)
				{
					if (instanceExisting == null)
					{
						AddExperienceChangeEventMessage addExperienceChangeEventMessage2 = new AddExperienceChangeEventMessage();
						ProtoReader.NoteObject(addExperienceChangeEventMessage2, protoReader);
						instanceExisting = addExperienceChangeEventMessage2;
					}
					// A negative experience value round-trips as a signed int32 varint.
					int experience = protoReader.ReadInt32();
					instanceExisting.experience = experience;
				}
				else
				{
					if (instanceExisting == null)
					{
						AddExperienceChangeEventMessage addExperienceChangeEventMessage3 = new AddExperienceChangeEventMessage();
						ProtoReader.NoteObject(addExperienceChangeEventMessage3, protoReader);
						instanceExisting = addExperienceChangeEventMessage3;
					}
					protoReader.SkipField();
				}
			}
			// Empty input gives a new message whose experience is the type's default value.
			if (instanceExisting == null)
			{
				AddExperienceChangeEventMessage addExperienceChangeEventMessage4 = new AddExperienceChangeEventMessage();
				ProtoReader.NoteObject(addExperienceChangeEventMessage4, protoReader);
				instanceExisting = addExperienceChangeEventMessage4;
			}
			return instanceExisting;
		}
		/// <summary>
		/// Writes the nested change data, the x and z coordinates, the item id, and then the
		/// orientation as an explicit wire number.
		/// </summary>
		private static void Write(AddWallDecoChangeEventMessage value, ProtoWriter dest)
		{
			if (((object)value).GetType() != typeof(AddWallDecoChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(AddWallDecoChangeEventMessage), ((object)value).GetType());
			}
			ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// Coordinates are written as signed varints, so negative positions are allowed but
			// cost ten bytes each.
			int x = value.x;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(x, dest);
			int z = value.z;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(z, dest);
			int itemId = value.itemId;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(itemId, dest);
			WallOrientation orientation = value.orientation;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			// The wire number comes from this switch and equals the enum's value: NONE is 0, X is
			// 1, Z is 2. The matching reader has to map these same numbers back.
			switch (orientation)
			{
			case WallOrientation.NONE:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case WallOrientation.X:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case WallOrientation.Z:
				ProtoWriter.WriteInt32(2, dest);
				break;
			// Any other orientation value throws through ThrowEnumException. By then the field-5
			// header has already been written to dest, so the output holds a header with no value.
			default:
				ProtoWriter.ThrowEnumException(dest, (object)orientation);
				break;
			}
		}
	}
}
