/*
 * Reads and writes several game message types in protocol-buffer form, by hand, through
 * protobuf-net's ProtoReader and ProtoWriter. Each Write method first rejects subclasses, then
 * emits the set fields in field-number order, wrapping nested messages between StartSubItem and
 * EndSubItem. Each Read method loops over field headers until the current message or sub-item
 * ends, and creates the target object only when it needs one. It skips unknown fields, merges
 * nested messages into objects already present, and adds repeated entries to what is already
 * there. Overloads call one another for nested types, so one call can walk a whole message tree.
 */
using System;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{	
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Fills a WallMessage from the reader, or creates one when obj is null. Fields 1 to 4 are
		/// int32 values (itemId, x, z, rotation), field 5 is a nested decoration, and any other
		/// field number is skipped. A value that appears twice overwrites the earlier one.
		/// </summary>
		private static Belsavel.CellBoard.WallMessage Read(Belsavel.CellBoard.WallMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns zero or less at the end of the message or sub-item, so this
			// loop reads exactly one message's fields.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					// The object is created lazily in every branch, so passing a live instance
					// merges into it and passing null yields a new one. NoteObject registers the
					// new instance with the reader before any field is stored.
					if (obj == null)
					{
						Belsavel.CellBoard.WallMessage wall;
						global::ProtoBuf.ProtoReader.NoteObject(wall = new Belsavel.CellBoard.WallMessage(), source);
						obj = wall;
					}
					// Plain int32 fields are assigned directly, so for a stream holding x=3 and
					// then x=8, x ends as 8.
					obj.itemId = source.ReadInt32();
				}
				else if (num == 2)
				{
					if (obj == null)
					{
						Belsavel.CellBoard.WallMessage wall2;
						global::ProtoBuf.ProtoReader.NoteObject(wall2 = new Belsavel.CellBoard.WallMessage(), source);
						obj = wall2;
					}
					obj.x = source.ReadInt32();
				}
				else if (num == 3)
				{		
					if (obj == null)
					{
						Belsavel.CellBoard.WallMessage wall3;
						global::ProtoBuf.ProtoReader.NoteObject(wall3 = new Belsavel.CellBoard.WallMessage(), source);
						obj = wall3;
					}
					obj.z = source.ReadInt32();
				}
				else if (num == 4)
				{
					if (obj == null)
					{
						Belsavel.CellBoard.WallMessage wall4;
						global::ProtoBuf.ProtoReader.NoteObject(wall4 = new Belsavel.CellBoard.WallMessage(), source);
						obj = wall4;
					}
					obj.rotation = source.ReadInt32();
				}
				else if (num != 5)
				{				
					// This branch handles every field number except 1 to 5, so unknown fields are
					// still consumed and the stream stays aligned for the next header.
					if (obj == null)
					{
						Belsavel.CellBoard.WallMessage wall5;
						global::ProtoBuf.ProtoReader.NoteObject(wall5 = new Belsavel.CellBoard.WallMessage(), source);
						obj = wall5;
					}
					source.SkipField();
				}
				else
				{
					if (obj == null)
					{
						Belsavel.CellBoard.WallMessage wall6;
						global::ProtoBuf.ProtoReader.NoteObject(wall6 = new Belsavel.CellBoard.WallMessage(), source);
						obj = wall6;
					}
					// The current decoration, which may be null, goes to the WallDecorationMessage
					// overload so that data already set is merged rather than replaced.
					Belsavel.CellBoard.WallDecorationMessage wallDecoration = obj.decoration;
					// StartSubItem bounds the nested read to the length prefix, and EndSubItem
					// must run after the nested Read so the outer loop resumes at the next outer
					// field.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					Belsavel.CellBoard.WallDecorationMessage wallDecoration2 = Read(wallDecoration, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					Belsavel.CellBoard.WallDecorationMessage wallDecoration3 = wallDecoration2;
					// The field is replaced only by a non-null result, so an existing decoration
					// is not cleared here.
					if (wallDecoration3 != null)
					{
						obj.decoration = wallDecoration3;
					}
				}
			}
			// An empty message (no fields at all) still yields a new, registered instance, so
			// callers never get null back.
			if (obj == null)
			{
				Belsavel.CellBoard.WallMessage wall7;
				global::ProtoBuf.ProtoReader.NoteObject(wall7 = new Belsavel.CellBoard.WallMessage(), source);
				obj = wall7;
			}
			return obj;
		}

		private static void Write(global::Belsavel.CellBoard.WallMessage obj, global::ProtoBuf.ProtoWriter dest) {
			if ((obj.GetType() != typeof(global::Belsavel.CellBoard.WallMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.WallMessage), obj.GetType());
			}
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.itemId, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.x, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.z, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.rotation, dest);
			global::Belsavel.CellBoard.WallDecorationMessage local1 = obj.decoration;
			if ((local1 != null)) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(local1, dest);
				Write(local1, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
			}
		}

		/// <summary>
		/// Writes each cached transaction as a repeated length-delimited field 1. A null list
		/// writes nothing, and an empty list also writes nothing.
		/// </summary>
		private static void Write(Belsavel.Shop.CachedTransactionListMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted. A derived instance throws through
			// ThrowUnexpectedSubtype, because its extra members would not be written.
			if (obj.GetType() != typeof(Belsavel.Shop.CachedTransactionListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.CachedTransactionListMessage), obj.GetType());
			}
			System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> transactions = obj.transactions;
			if (transactions != null)
			{
				// Entries are written in list order, one field header per entry, which keeps the
				// order they are later read back in.
				System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage>.Enumerator enumerator = transactions.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Belsavel.Shop.CachedTransactionMessage cachedTransaction = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					// StartSubItem opens a length-prefixed block for the nested message, and the
					// overload for CachedTransactionMessage fills it before EndSubItem closes it.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(cachedTransaction, dest);
					Write(cachedTransaction, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}

		/// <summary>
		/// Rebuilds a CachedTransactionListMessage, adding every field-1 entry to the transactions
		/// list. Other fields are skipped, and an empty input still returns a new instance.
		/// </summary>
		private static Belsavel.Shop.CachedTransactionListMessage Read(Belsavel.Shop.CachedTransactionListMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						Belsavel.Shop.CachedTransactionListMessage cachedTransactionList;
						global::ProtoBuf.ProtoReader.NoteObject(cachedTransactionList = new Belsavel.Shop.CachedTransactionListMessage(), source);
						obj = cachedTransactionList;
					}
					// originalTransactions keeps the list the object already held, so new entries
					// are added to it in place and existing items survive a merge.
					System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> transactions = obj.transactions;
					System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> originalTransactions = transactions;
					// A list is created only when none exists, and it is written back to the
					// object after the loop.
					if (transactions == null)
					{
						transactions = new System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage>();
					}
					// The field number is saved so that TryReadFieldHeader can keep taking
					// consecutive field-1 headers in this inner loop. It stops at the first
					// different header without consuming it.
					int fieldNumber = source.FieldNumber;
					do
					{
						System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> target = transactions;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Each entry starts from null, so every element is a new
						// CachedTransactionMessage rather than a merge into an earlier one.
						Belsavel.Shop.CachedTransactionMessage item = Read((Belsavel.Shop.CachedTransactionMessage)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					// The field is assigned only when a new list was made. When the existing list
					// was extended in place, the reference stays unchanged.
					System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> list = (originalTransactions == transactions) ? null : transactions;
					if (list != null)
					{
						obj.transactions = list;
					}
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Shop.CachedTransactionListMessage cachedTransactionList2;
						global::ProtoBuf.ProtoReader.NoteObject(cachedTransactionList2 = new Belsavel.Shop.CachedTransactionListMessage(), source);
						obj = cachedTransactionList2;
					}
					source.SkipField();
				}
			}
			if (obj == null)
			{
				Belsavel.Shop.CachedTransactionListMessage cachedTransactionList3;
				global::ProtoBuf.ProtoReader.NoteObject(cachedTransactionList3 = new Belsavel.Shop.CachedTransactionListMessage(), source);
				obj = cachedTransactionList3;
			}
			return obj;
		}

		/// <summary>
		/// Writes InstalledBinaryListMessage. Each id goes out as its own varint field 1 (not
		/// packed), followed by the optional idToUserLevelMap as nested field 2.
		/// </summary>
		private static void Write(Belsavel.Core.GameContext.InstalledBinaryListMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Core.GameContext.InstalledBinaryListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.InstalledBinaryListMessage), obj.GetType());
			}
			// A null ids array writes nothing for field 1. For ids {4, 7}, two separate
			// header-and-varint pairs are written.
			int[] ids = obj.ids;
			if (ids != null)
			{
				int[] array = ids;
				for (int i = 0; i < array.Length; i++)
				{
					int num = array[i];
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
				}
			}
			// The map is written as a length-delimited sub-item only when it is present, so an
			// absent map stays absent after a round trip.
			IntToIntDictionaryMessage idToUserLevelMap = obj.idToUserLevelMap;
			if (idToUserLevelMap != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(idToUserLevelMap, dest);
				Write(idToUserLevelMap, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// Reads InstalledBinaryListMessage. It accepts field 1 both packed and unpacked, adds the
		/// ids to any existing array, and merges field 2 into the current idToUserLevelMap.
		/// </summary>
		private static Belsavel.Core.GameContext.InstalledBinaryListMessage Read(Belsavel.Core.GameContext.InstalledBinaryListMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
					{		
						if (obj == null)
						{
							Belsavel.Core.GameContext.InstalledBinaryListMessage installedBinaryList;
							global::ProtoBuf.ProtoReader.NoteObject(installedBinaryList = new Belsavel.Core.GameContext.InstalledBinaryListMessage(), source);
							obj = installedBinaryList;
						}
						// The existing array is kept so that new values are placed after it rather
						// than replacing it.
						int[] ids = obj.ids;
						int[] array;
						System.Collections.Generic.List<int> items = new System.Collections.Generic.List<int>();
						int fieldNumber;
						// A length-delimited wire type means a packed block, and every varint
						// inside it is read until the sub-item ends. Any other wire type is one
						// value per header.
						if (source.WireType == global::ProtoBuf.WireType.String)
						{
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
							{
								items.Add(source.ReadInt32());
							}
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							// In the unpacked form, the first value's header has already been
							// read, and TryReadFieldHeader takes each following field-1 header in
							// turn.
							fieldNumber = source.FieldNumber;
							do
							{
								items.Add(source.ReadInt32());
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						int existingLength;
						if (ids != null)
						{
							existingLength = ids.Length;
						}
						else
						{
							existingLength = 0;
						}
						// fieldNumber is reused here to hold the existing length. Example:
						// existing {4, 7} and read {9} give a 3-slot array, with 4 and 7 copied to
						// slots 0 and 1 and 9 placed at slot 2.
						fieldNumber = existingLength;
						array = new int[fieldNumber + items.Count];
						if (fieldNumber != 0)
						{
							ids.CopyTo(array, 0);
						}
						// New items always follow the old ones, so their order on the wire is kept
						// after the existing ids.
						items.CopyTo(array, fieldNumber);
						if (array != null)
						{
							obj.ids = array;
						}
						break;
					}
					case 2:
					{	
						if (obj == null)
						{		
							Belsavel.Core.GameContext.InstalledBinaryListMessage installedBinaryList2;
							global::ProtoBuf.ProtoReader.NoteObject(installedBinaryList2 = new Belsavel.Core.GameContext.InstalledBinaryListMessage(), source);
							obj = installedBinaryList2;
						}
						// The current map, possibly null, is handed to the
						// IntToIntDictionaryMessage overload so repeated field-2 blocks merge into
						// one map object.
						IntToIntDictionaryMessage intToIntDictionaryMessage = obj.idToUserLevelMap;
						global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						IntToIntDictionaryMessage intToIntDictionaryMessage2 = Read(intToIntDictionaryMessage, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
						IntToIntDictionaryMessage intToIntDictionaryMessage3 = intToIntDictionaryMessage2;
						if (intToIntDictionaryMessage3 != null)
						{
							obj.idToUserLevelMap = intToIntDictionaryMessage3;
						}
						break;
					}
					default:
						if (obj == null)
						{
							Belsavel.Core.GameContext.InstalledBinaryListMessage installedBinaryList3;
							global::ProtoBuf.ProtoReader.NoteObject(installedBinaryList3 = new Belsavel.Core.GameContext.InstalledBinaryListMessage(), source);
							obj = installedBinaryList3;
						}
						// Unknown fields are skipped, but the object is still created, so a
						// message holding only unknown fields returns an empty instance.
						source.SkipField();
						break;
				}
			}
			// Ensures a non-null result when the sub-item had no fields.
			if (obj == null)
			{
				Belsavel.Core.GameContext.InstalledBinaryListMessage installedBinaryList4;
				global::ProtoBuf.ProtoReader.NoteObject(installedBinaryList4 = new Belsavel.Core.GameContext.InstalledBinaryListMessage(), source);
				obj = installedBinaryList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes each non-null order slot as a repeated nested field 1. Null entries in the array
		/// are dropped, so an array {a, null, b} is read back as {a, b}.
		/// </summary>
		private static void Write(Belsavel.OrderBoard.OrderSlotListMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.OrderBoard.OrderSlotListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.OrderSlotListMessage), obj.GetType());
			}
			Belsavel.OrderBoard.SingleOrderSlotMessage[] slots = obj.slots;
			if (slots != null)
			{
				Belsavel.OrderBoard.SingleOrderSlotMessage[] array = slots;
				for (int i = 0; i < array.Length; i++)
				{
					Belsavel.OrderBoard.SingleOrderSlotMessage singleOrderSlot = array[i];
					if (singleOrderSlot != null)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(singleOrderSlot, dest);
						Write(singleOrderSlot, dest);
						global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Reads OrderSlotListMessage. Each run of field-1 slots is collected into a list and then
		/// added to the end of the existing slots array.
		/// </summary>
		private static Belsavel.OrderBoard.OrderSlotListMessage Read(Belsavel.OrderBoard.OrderSlotListMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						Belsavel.OrderBoard.OrderSlotListMessage orderSlotList;
						global::ProtoBuf.ProtoReader.NoteObject(orderSlotList = new Belsavel.OrderBoard.OrderSlotListMessage(), source);
						obj = orderSlotList;
					}
					// The existing array is captured before reading so its slots can be copied to
					// the front of the larger array.
					Belsavel.OrderBoard.SingleOrderSlotMessage[] slots = obj.slots;
					System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderSlotMessage> list = new System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderSlotMessage>();
					int fieldNumber = source.FieldNumber;
					do
					{
						System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderSlotMessage> target = list;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// Each slot is read into a new SingleOrderSlotMessage, because null is
						// passed as the target.
						Belsavel.OrderBoard.SingleOrderSlotMessage item = Read((Belsavel.OrderBoard.SingleOrderSlotMessage)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					int existingLength;
					if (slots != null)
					{
						existingLength = slots.Length;
					}
					else
					{
						existingLength = 0;
					}
					// Example: an existing array of 2 slots plus 3 read slots gives a new 5-slot
					// array. The old slots go to indexes 0 and 1, and the new ones go to indexes 2
					// to 4.
					fieldNumber = existingLength;
					Belsavel.OrderBoard.SingleOrderSlotMessage[] array = new Belsavel.OrderBoard.SingleOrderSlotMessage[fieldNumber + list.Count];
					if (fieldNumber != 0)
					{
						slots.CopyTo(array, 0);
					}
					list.CopyTo(array, fieldNumber);
					if (array != null)
					{
						obj.slots = array;
					}
				}
				else
				{
					if (obj == null)
					{
						Belsavel.OrderBoard.OrderSlotListMessage orderSlotList2;
						global::ProtoBuf.ProtoReader.NoteObject(orderSlotList2 = new Belsavel.OrderBoard.OrderSlotListMessage(), source);
						obj = orderSlotList2;
					}
					source.SkipField();
				}
			}
			if (obj == null)
			{
				Belsavel.OrderBoard.OrderSlotListMessage orderSlotList3;
				global::ProtoBuf.ProtoReader.NoteObject(orderSlotList3 = new Belsavel.OrderBoard.OrderSlotListMessage(), source);
				obj = orderSlotList3;
			}
			return obj;
		}

		/// <summary>
		/// Writes OrderTicketListMessage. The tickets are written as repeated nested field 1, then
		/// minTickets as field 2 and maxTickets as field 3.
		/// </summary>
		private static void Write(Belsavel.OrderBoard.OrderTicketListMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.OrderBoard.OrderTicketListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.OrderTicketListMessage), obj.GetType());
			}
			System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> tickets = obj.tickets;
			if (tickets != null)
			{
				System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage>.Enumerator enumerator = tickets.GetEnumerator();
				while (enumerator.MoveNext())
				{
					// Unlike the slot and product writers, this loop has no null check on entries,
					// so every list element is handed to StartSubItem and the ticket overload.
					Belsavel.OrderBoard.SingleOrderTicketMessage singleOrderTicket = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(singleOrderTicket, dest);
					Write(singleOrderTicket, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
			// minTickets and maxTickets are always written, even when zero, so a reader always
			// sees both fields.
			int num = obj.minTickets;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
			int num2 = obj.maxTickets;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		}

		/// <summary>
		/// Reads OrderTicketListMessage. It adds field-1 tickets to the existing list, sets
		/// minTickets from field 2 and maxTickets from field 3, and skips everything else.
		/// </summary>
		private static Belsavel.OrderBoard.OrderTicketListMessage Read(Belsavel.OrderBoard.OrderTicketListMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						Belsavel.OrderBoard.OrderTicketListMessage orderTicketList;
						global::ProtoBuf.ProtoReader.NoteObject(orderTicketList = new Belsavel.OrderBoard.OrderTicketListMessage(), source);
						obj = orderTicketList;
					}
					// As with cached transactions, the existing list is extended in place, and a
					// new list is created and assigned only when none was present.
					System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> tickets = obj.tickets;
					System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> originalTickets = tickets;
					if (tickets == null)
					{
						tickets = new System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> target = tickets;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						Belsavel.OrderBoard.SingleOrderTicketMessage item = Read((Belsavel.OrderBoard.SingleOrderTicketMessage)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						target.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					// The reference is written back only for a list made here. An existing list
					// already holds the new items.
					System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> list = (originalTickets == tickets) ? null : tickets;
					if (list != null)
					{
						obj.tickets = list;
					}
				}
				else if (num != 2)
				{			
					// Field numbers other than 1 and 2 land here: 3 sets maxTickets and anything
					// else is skipped.
					if (num != 3)
					{
						if (obj == null)
						{
							Belsavel.OrderBoard.OrderTicketListMessage orderTicketList3;
							global::ProtoBuf.ProtoReader.NoteObject(orderTicketList3 = new Belsavel.OrderBoard.OrderTicketListMessage(), source);
							obj = orderTicketList3;
						}
						source.SkipField();
					}
					else
					{
						if (obj == null)
						{
							Belsavel.OrderBoard.OrderTicketListMessage orderTicketList4;
							global::ProtoBuf.ProtoReader.NoteObject(orderTicketList4 = new Belsavel.OrderBoard.OrderTicketListMessage(), source);
							obj = orderTicketList4;
						}
						// Last value wins, so a stream carrying field 3 twice keeps the later
						// maxTickets.
						obj.maxTickets = source.ReadInt32();
					}
				}
				else
				{			
					if (obj == null)
					{
						Belsavel.OrderBoard.OrderTicketListMessage orderTicketList5;
						global::ProtoBuf.ProtoReader.NoteObject(orderTicketList5 = new Belsavel.OrderBoard.OrderTicketListMessage(), source);
						obj = orderTicketList5;
					}
					// Field 2 is read as int32 into minTickets, which mirrors the order the writer
					// uses.
					obj.minTickets = source.ReadInt32();
				}
			}
			if (obj == null)
			{
				Belsavel.OrderBoard.OrderTicketListMessage orderTicketList6;
				global::ProtoBuf.ProtoReader.NoteObject(orderTicketList6 = new Belsavel.OrderBoard.OrderTicketListMessage(), source);
				obj = orderTicketList6;
			}
			return obj;
		}

		/// <summary>
		/// Writes StoreProductListMessage. Each non-null product goes out as repeated nested field
		/// 1, then the optional productsByType map as nested field 2.
		/// </summary>
		private static void Write(Belsavel.Shop.StoreProductListMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Shop.StoreProductListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.StoreProductListMessage), obj.GetType());
			}
			Belsavel.Shop.StoreProductMessage[] products = obj.products;
			if (products != null)
			{
				Belsavel.Shop.StoreProductMessage[] array = products;
				for (int i = 0; i < array.Length; i++)
				{
					Belsavel.Shop.StoreProductMessage storeProduct = array[i];
					// Null entries are skipped, so the number of products read back can be smaller
					// than the array length written.
					if (storeProduct != null)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(storeProduct, dest);
						Write(storeProduct, dest);
						global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
			// The type-to-products map is serialized separately from the array, and only when it
			// is present.
			Belsavel.Shop.StoreProductTypeToMapMessage productsByType = obj.productsByType;
			if (productsByType != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(productsByType, dest);
				Write(productsByType, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
			}
		}

		/// <summary>
		/// Reads StoreProductListMessage. Field 1 products replace the array, field 2 merges into
		/// productsByType, and other fields are skipped.
		/// </summary>
		private static Belsavel.Shop.StoreProductListMessage Read(Belsavel.Shop.StoreProductListMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
					{
						if (obj == null)
						{
							Belsavel.Shop.StoreProductListMessage storeProductList;
							global::ProtoBuf.ProtoReader.NoteObject(storeProductList = new Belsavel.Shop.StoreProductListMessage(), source);
							obj = storeProductList;
						}
						// Unlike the slot reader, the existing products array is never consulted.
						// Example: an object holding 3 products that reads a run of 2 ends with
						// exactly those 2.
						System.Collections.Generic.List<Belsavel.Shop.StoreProductMessage> list = new System.Collections.Generic.List<Belsavel.Shop.StoreProductMessage>();
						int fieldNumber = source.FieldNumber;
						do
						{
							System.Collections.Generic.List<Belsavel.Shop.StoreProductMessage> target = list;
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
							Belsavel.Shop.StoreProductMessage item = Read((Belsavel.Shop.StoreProductMessage)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(token, source);
							target.Add(item);
						}
						while (source.TryReadFieldHeader(fieldNumber));
						// The list is copied into an array sized exactly to the number of products
						// read in this run.
						Belsavel.Shop.StoreProductMessage[] array = new Belsavel.Shop.StoreProductMessage[list.Count];
						list.CopyTo(array, 0);
						if (array != null)
						{
							obj.products = array;
						}
						break;
					}
					case 2:
					{
						if (obj == null)
						{
							Belsavel.Shop.StoreProductListMessage storeProductList2;
							global::ProtoBuf.ProtoReader.NoteObject(storeProductList2 = new Belsavel.Shop.StoreProductListMessage(), source);
							obj = storeProductList2;
						}
						// The current map goes to the StoreProductTypeToMapMessage overload, so a
						// repeated field 2 merges into one map.
						Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage = obj.productsByType;
						global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage2 = Read(storeProductTypeToMapMessage, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
						Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage3 = storeProductTypeToMapMessage2;
						if (storeProductTypeToMapMessage3 != null)
						{
							obj.productsByType = storeProductTypeToMapMessage3;
						}
						break;
					}
					default:
						if (obj == null)
						{
							Belsavel.Shop.StoreProductListMessage storeProductList3;
							global::ProtoBuf.ProtoReader.NoteObject(storeProductList3 = new Belsavel.Shop.StoreProductListMessage(), source);
							obj = storeProductList3;
						}
						source.SkipField();
						break;
				}
			}
			if (obj == null)
			{
				Belsavel.Shop.StoreProductListMessage storeProductList4;
				global::ProtoBuf.ProtoReader.NoteObject(storeProductList4 = new Belsavel.Shop.StoreProductListMessage(), source);
				obj = storeProductList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes AnimationsMessage. Five string-to-string dictionaries go out as nested fields 1
		/// to 5 in fixed order, and each is skipped when it is null.
		/// </summary>
		private static void Write(Belsavel.Game.AnimationsMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Game.AnimationsMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AnimationsMessage), obj.GetType());
			}
			// Every field uses the same pattern: a length-delimited header, a sub-item token, the
			// dictionary overload, and then EndSubItem to close the block.
			StringToStringDictionaryMessage stringToStringDictionaryMessage = obj.baby_quad;
			if (stringToStringDictionaryMessage != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stringToStringDictionaryMessage, dest);
				Write(stringToStringDictionaryMessage, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			StringToStringDictionaryMessage stringToStringDictionaryMessage2 = obj.standard_biped;
			if (stringToStringDictionaryMessage2 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stringToStringDictionaryMessage2, dest);
				Write(stringToStringDictionaryMessage2, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			StringToStringDictionaryMessage stringToStringDictionaryMessage3 = obj.obstacle_gopher_recipe;
			if (stringToStringDictionaryMessage3 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stringToStringDictionaryMessage3, dest);
				Write(stringToStringDictionaryMessage3, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			StringToStringDictionaryMessage stringToStringDictionaryMessage4 = obj.gopherObstacle;
			if (stringToStringDictionaryMessage4 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stringToStringDictionaryMessage4, dest);
				Write(stringToStringDictionaryMessage4, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			StringToStringDictionaryMessage stringToStringDictionaryMessage5 = obj.obstacle_orangutan_recipe;
			if (stringToStringDictionaryMessage5 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(stringToStringDictionaryMessage5, dest);
				Write(stringToStringDictionaryMessage5, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// Reads AnimationsMessage. It maps fields 1 to 5 onto the five dictionary members, merging
		/// each into any dictionary already present, and skips unknown fields.
		/// </summary>
		private static Belsavel.Game.AnimationsMessage Read(Belsavel.Game.AnimationsMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
					{
						if (obj == null)
						{
							Belsavel.Game.AnimationsMessage animations;
							global::ProtoBuf.ProtoReader.NoteObject(animations = new Belsavel.Game.AnimationsMessage(), source);
							obj = animations;
						}
						// Passing the existing dictionary means a field that appears twice adds to
						// the same StringToStringDictionaryMessage rather than starting over.
						StringToStringDictionaryMessage baby_quad = obj.baby_quad;
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						StringToStringDictionaryMessage baby_quad2 = Read(baby_quad, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
						StringToStringDictionaryMessage baby_quad3 = baby_quad2;
						// A null result leaves the member as it was, matching the other
						// nested-field branches.
						if (baby_quad3 != null)
						{
							obj.baby_quad = baby_quad3;
						}
						break;
					}
					case 2:
					{
						if (obj == null)
						{
							Belsavel.Game.AnimationsMessage animations2;
							global::ProtoBuf.ProtoReader.NoteObject(animations2 = new Belsavel.Game.AnimationsMessage(), source);
							obj = animations2;
						}
						StringToStringDictionaryMessage standard_biped = obj.standard_biped;
						global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						StringToStringDictionaryMessage standard_biped2 = Read(standard_biped, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
						StringToStringDictionaryMessage standard_biped3 = standard_biped2;
						if (standard_biped3 != null)
						{
							obj.standard_biped = standard_biped3;
						}
						break;
					}
					case 3:
					{
						if (obj == null)
						{
							Belsavel.Game.AnimationsMessage animations3;
							global::ProtoBuf.ProtoReader.NoteObject(animations3 = new Belsavel.Game.AnimationsMessage(), source);
							obj = animations3;
						}
						StringToStringDictionaryMessage obstacle_gopher_recipe = obj.obstacle_gopher_recipe;
						global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						StringToStringDictionaryMessage obstacle_gopher_recipe2 = Read(obstacle_gopher_recipe, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
						StringToStringDictionaryMessage obstacle_gopher_recipe3 = obstacle_gopher_recipe2;
						if (obstacle_gopher_recipe3 != null)
						{
							obj.obstacle_gopher_recipe = obstacle_gopher_recipe3;
						}
						break;
					}
					case 4:
					{
						if (obj == null)
						{
							Belsavel.Game.AnimationsMessage animations4;
							global::ProtoBuf.ProtoReader.NoteObject(animations4 = new Belsavel.Game.AnimationsMessage(), source);
							obj = animations4;
						}
						StringToStringDictionaryMessage gopherObstacle = obj.gopherObstacle;
						global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						StringToStringDictionaryMessage gopherObstacle2 = Read(gopherObstacle, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
						StringToStringDictionaryMessage gopherObstacle3 = gopherObstacle2;
						if (gopherObstacle3 != null)
						{
							obj.gopherObstacle = gopherObstacle3;
						}
						break;
					}
					case 5:
					{
						if (obj == null)
						{
							Belsavel.Game.AnimationsMessage animations5;
							global::ProtoBuf.ProtoReader.NoteObject(animations5 = new Belsavel.Game.AnimationsMessage(), source);
							obj = animations5;
						}
						StringToStringDictionaryMessage obstacle_orangutan_recipe = obj.obstacle_orangutan_recipe;
						global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
						StringToStringDictionaryMessage obstacle_orangutan_recipe2 = Read(obstacle_orangutan_recipe, source);
						global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
						StringToStringDictionaryMessage obstacle_orangutan_recipe3 = obstacle_orangutan_recipe2;
						if (obstacle_orangutan_recipe3 != null)
						{
							obj.obstacle_orangutan_recipe = obstacle_orangutan_recipe3;
						}
						break;
					}
					default:
						if (obj == null)
						{
							Belsavel.Game.AnimationsMessage animations6;
							global::ProtoBuf.ProtoReader.NoteObject(animations6 = new Belsavel.Game.AnimationsMessage(), source);
							obj = animations6;
						}
						// Skipping unknown fields here lets a stream carry extra animation sets
						// without breaking this reader.
						source.SkipField();
						break;
				}
			}
			// A message with no fields still comes back as a new, registered AnimationsMessage.
			if (obj == null)
			{
				Belsavel.Game.AnimationsMessage animations7;
				global::ProtoBuf.ProtoReader.NoteObject(animations7 = new Belsavel.Game.AnimationsMessage(), source);
				obj = animations7;
			}
			return obj;
		}

		/// <summary>
		/// Writes AppBuyItemChangeEventMessage. The nested base ChangeEventMessage goes out as
		/// field 1, followed by four int32 fields.
		/// </summary>
		private static void Write(Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.AppBuyItemChangeEventMessage), obj.GetType());
			}
			// The base event data is written through the ChangeEventMessage overload inside its
			// own sub-item, and only when present.
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			// itemId, quantity, endGameBundleId and levelId are always written as varint fields 2
			// to 5, zero values included, in that order.
			int num = obj.itemId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
			int num2 = obj.quantity;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
			int num3 = obj.endGameBundleId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
			int num4 = obj.levelId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
		}
	}
}
