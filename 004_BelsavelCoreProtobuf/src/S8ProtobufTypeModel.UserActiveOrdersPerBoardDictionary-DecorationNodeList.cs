/*
 * Converts several keyed collections to and from protocol buffer messages, each stored as a keys
 * array on field 1 and a parallel values array on field 2. Each Read loops over field headers and
 * creates its target on the first field it sees. It gathers each run of keys or values into a
 * list, copies that list into an array on the collection, and calls AfterProtobufDeserialize once
 * the message ends. Each Write calls BeforeProtbufSerialize first, rejects subclasses, then emits
 * every key followed by every value. Message-typed values recurse into the per-element Read or
 * Write overloads inside a length-delimited sub-item.
 */
namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : ProtoBuf.Meta.TypeModel
	{
		
		/// <summary>
		/// Fills obj or, when obj is null, a new instance, and returns it. An empty message still
		/// yields a new, empty instance because of the final null check, and unknown field numbers
		/// are skipped, so a message carrying extra fields still parses.
		/// </summary>
		private static Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage Read(Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage obj, ProtoBuf.ProtoReader source)
		{
			int field;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop. Inside a nested value, that end is fixed by the caller's StartSubItem.
			while ((field = source.ReadFieldHeader()) > 0) {
				switch (field) {
					default:
						// Whatever field comes first creates the instance and registers it with
						// the reader through NoteObject, before anything nested is read.
						if (obj == null) { obj = new Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
					case 1:
						if (obj == null) { obj = new Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
						// Keys are accepted in two encodings. Wire type String means a packed
						// block of varints, and any other wire type means one varint per header.
						// For example, keys 5 and 300 are 0A 03 05 AC 02 when packed and 08 05 08
						// AC 02 when unpacked.
						if (source.WireType == ProtoBuf.WireType.String)
						{
							ProtoBuf.SubItemToken subTokenKeys = ProtoBuf.ProtoReader.StartSubItem(source);
							// HasSubValue stays true until the packed block's declared length is
							// used up, so an empty packed block (0A 00) gives zero keys.
							while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
							{
							keys.Add(source.ReadInt32());
							}
							ProtoBuf.ProtoReader.EndSubItem(subTokenKeys, source);
						}
						else
						{
							// ReadFieldHeader has already consumed the first key's header, so the
							// do loop reads that key first. TryReadFieldHeader then consumes the
							// next header only if it has the same field number, and any other
							// header is left for the outer loop.
							int keysField = source.FieldNumber;
							do { keys.Add(source.ReadInt32()); }
							 while (source.TryReadFieldHeader(keysField));
						}
						// The exact-size array replaces the keys array rather than extending it.
						// So keys 3 and 7, then a value, then key 9 leave keys holding only 9.
						int[] keysArr = new int[keys.Count];
						keys.CopyTo(keysArr, 0);
						
						// The keys and values arrays are reached through the ProtobufDictionary
						// base type, and the cast's type arguments set the arrays' element types.
						if (keys != null) { ((ProtobufDictionary<int, Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).keys = keysArr; }
						break;
					case 2:
						if (obj == null) { obj = new Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						Belsavel.OrderBoard.ActiveOrdersDictionaryMessage value = default(Belsavel.OrderBoard.ActiveOrdersDictionaryMessage);
						System.Collections.Generic.List<Belsavel.OrderBoard.ActiveOrdersDictionaryMessage> values = new System.Collections.Generic.List<Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>();
						// Nested messages are length-delimited and cannot be packed, so values
						// have only the run-of-headers branch.
						int valuesField = source.FieldNumber;
						// StartSubItem limits the reader to the element's length prefix, and the
						// element Read with a null target builds a fresh object. EndSubItem then
						// closes the sub-item before the next header is tried.
						do {ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoReader.StartSubItem(source); value = Read((Belsavel.OrderBoard.ActiveOrdersDictionaryMessage)null, source); ProtoBuf.ProtoReader.EndSubItem(subTok, source); values.Add(value); }
						 while (source.TryReadFieldHeader(valuesField));
						
						Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[] valuesArr = new Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[values.Count];
						values.CopyTo(valuesArr, 0);
						
						// Keys and values are stored separately and handed to
						// AfterProtobufDeserialize only after the loop, so fields 1 and 2 may
						// arrive in either order.
						if (values != null) { ((ProtobufDictionary<int, Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).values = valuesArr; }
						break;
				}
			}
			// This also runs for an empty message, so a caller always gets a non-null object and
			// AfterProtobufDeserialize runs exactly once per Read.
			if (obj == null) { obj = new Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
			((ProtobufDictionary<int, Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).AfterProtobufDeserialize();

			return obj;
		}
		/// <summary>
		/// BeforeProtbufSerialize runs before the type check and before keys and values are
		/// fetched, so the arrays it leaves are what gets written. The caller supplies the
		/// enclosing message or sub-item position.
		/// </summary>
		private static
		void Write(Belsavel.CellBoard.UserExpansionDictionaryMessage obj, ProtoBuf.ProtoWriter dest)
		{
			((ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>)obj).BeforeProtbufSerialize();
			
			// Only the exact declared type is accepted. An instance of a subclass throws through
			// ThrowUnexpectedSubtype, because this writer emits only fields 1 and 2.
			if (((object)obj).GetType() != typeof(Belsavel.CellBoard.UserExpansionDictionaryMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.UserExpansionDictionaryMessage), ((object)obj).GetType()); }
			
			int[] loc2 = ((ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>)obj).keys;
			// Keys are always written unpacked, one header per key, which the readers' non-String
			// branch accepts. A negative key goes through WriteInt32 as a ten-byte varint, so -1
			// takes 11 bytes with its header.
			if (loc2 != null) { foreach (int key in loc2) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(key, dest); } }
			Belsavel.CellBoard.UserExpansionMessage[] loc1 = ((ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>)obj).values;
			// A null entry in values produces no field 2. Each non-null value is wrapped in a
			// length-prefixed sub-item and written by the element Write.
			if (loc1 != null) { foreach (Belsavel.CellBoard.UserExpansionMessage value in loc1) { if (value == null) { continue; } ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoWriter.StartSubItem(value, dest); Write(value, dest); ProtoBuf.ProtoWriter.EndSubItem(subTok, dest); } }
			
		}
		
		/// <summary>
		/// Passing an existing obj merges into it: an array whose field is absent from the stream
		/// keeps its old contents, while a field that is present replaces its array.
		/// </summary>
		private static Belsavel.CellBoard.UserExpansionDictionaryMessage Read(Belsavel.CellBoard.UserExpansionDictionaryMessage obj, ProtoBuf.ProtoReader source)
		{
			int field;
			while ((field = source.ReadFieldHeader()) > 0) {
				switch (field) {
					default:
						if (obj == null) { obj = new Belsavel.CellBoard.UserExpansionDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
					case 1:
						if (obj == null) { obj = new Belsavel.CellBoard.UserExpansionDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
						// The packed and unpacked key forms are handled exactly as in the orders
						// reader above.
						if (source.WireType == ProtoBuf.WireType.String)
						{
							ProtoBuf.SubItemToken subTokenKeys = ProtoBuf.ProtoReader.StartSubItem(source);
							while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
							{
							keys.Add(source.ReadInt32());
							}
							ProtoBuf.ProtoReader.EndSubItem(subTokenKeys, source);
						}
						else
						{
							int keysField = source.FieldNumber;
							do { keys.Add(source.ReadInt32()); }
							 while (source.TryReadFieldHeader(keysField));
						}
						int[] keysArr = new int[keys.Count];
						keys.CopyTo(keysArr, 0);
						
						if (keys != null) { ((ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>)obj).keys = keysArr; }
						break;
					case 2:
						if (obj == null) { obj = new Belsavel.CellBoard.UserExpansionDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						Belsavel.CellBoard.UserExpansionMessage value = default(Belsavel.CellBoard.UserExpansionMessage);
						System.Collections.Generic.List<Belsavel.CellBoard.UserExpansionMessage> values = new System.Collections.Generic.List<Belsavel.CellBoard.UserExpansionMessage>();
						int valuesField = source.FieldNumber;
						// Every element is read with a null target, so the elements are new
						// objects even when obj was passed in.
						do {ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoReader.StartSubItem(source); value = Read((Belsavel.CellBoard.UserExpansionMessage)null, source); ProtoBuf.ProtoReader.EndSubItem(subTok, source); values.Add(value); }
						 while (source.TryReadFieldHeader(valuesField));
						
						Belsavel.CellBoard.UserExpansionMessage[] valuesArr = new Belsavel.CellBoard.UserExpansionMessage[values.Count];
						values.CopyTo(valuesArr, 0);
						
						if (values != null) { ((ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>)obj).values = valuesArr; }
						break;
				}
			}
			// An empty expansion message still returns a new collection, and
			// AfterProtobufDeserialize still runs on it.
			if (obj == null) { obj = new Belsavel.CellBoard.UserExpansionDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
			((ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>)obj).AfterProtobufDeserialize();

			return obj;
		}
		/// <summary>
		/// Same layout as the expansion writer: int keys on field 1, and queue messages nested on
		/// field 2.
		/// </summary>
		private static
		void Write(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage obj, ProtoBuf.ProtoWriter dest)
		{
			((ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).BeforeProtbufSerialize();
			
			if (((object)obj).GetType() != typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage), ((object)obj).GetType()); }
			
			int[] loc2 = ((ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).keys;
			// For keys 1 and 2, the output starts 08 01 08 02. Each value then follows as 12, its
			// length and its bytes.
			if (loc2 != null) { foreach (int key in loc2) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(key, dest); } }
			Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[] loc1 = ((ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).values;
			if (loc1 != null) { foreach (Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage value in loc1) { if (value == null) { continue; } ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoWriter.StartSubItem(value, dest); Write(value, dest); ProtoBuf.ProtoWriter.EndSubItem(subTok, dest); } }
			
		}
		
		/// <summary>
		/// Decodes the craft queue collection with the same key handling and nested value handling
		/// as the readers above.
		/// </summary>
		private static Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage Read(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage obj, ProtoBuf.ProtoReader source)
		{
			int field;
			while ((field = source.ReadFieldHeader()) > 0) {
				switch (field) {
					default:
						if (obj == null) { obj = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
					case 1:
						if (obj == null) { obj = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
						// A packed key block and a run of separate key headers both end up as one
						// keys array.
						if (source.WireType == ProtoBuf.WireType.String)
						{
							ProtoBuf.SubItemToken subTokenKeys = ProtoBuf.ProtoReader.StartSubItem(source);
							while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
							{
							keys.Add(source.ReadInt32());
							}
							ProtoBuf.ProtoReader.EndSubItem(subTokenKeys, source);
						}
						else
						{
							int keysField = source.FieldNumber;
							do { keys.Add(source.ReadInt32()); }
							 while (source.TryReadFieldHeader(keysField));
						}
						int[] keysArr = new int[keys.Count];
						keys.CopyTo(keysArr, 0);
						
						if (keys != null) { ((ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).keys = keysArr; }
						break;
					case 2:
						if (obj == null) { obj = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage value = default(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage);
						System.Collections.Generic.List<Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage> values = new System.Collections.Generic.List<Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>();
						int valuesField = source.FieldNumber;
						// Each queue message is read inside its own sub-item, so a malformed
						// element cannot read past its length prefix into the next field.
						do {ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoReader.StartSubItem(source); value = Read((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)null, source); ProtoBuf.ProtoReader.EndSubItem(subTok, source); values.Add(value); }
						 while (source.TryReadFieldHeader(valuesField));
						
						Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[] valuesArr = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[values.Count];
						values.CopyTo(valuesArr, 0);
						
						if (values != null) { ((ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).values = valuesArr; }
						break;
				}
			}
			if (obj == null) { obj = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
			((ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).AfterProtobufDeserialize();

			return obj;
		}
		/// <summary>
		/// Writes the item collection with int keys on field 1 and nested item messages on field 2,
		/// after BeforeProtbufSerialize has run.
		/// </summary>
		private static
		void Write(Belsavel.CellBoard.UserItemDictionaryMessage obj, ProtoBuf.ProtoWriter dest)
		{
			((ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>)obj).BeforeProtbufSerialize();
			
			if (((object)obj).GetType() != typeof(Belsavel.CellBoard.UserItemDictionaryMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.UserItemDictionaryMessage), ((object)obj).GetType()); }
			
			int[] loc2 = ((ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>)obj).keys;
			if (loc2 != null) { foreach (int key in loc2) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(key, dest); } }
			Belsavel.CellBoard.UserItemMessage[] loc1 = ((ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>)obj).values;
			// Only non-null items get a field-2 header and a sub-item. The sub-item length is
			// resolved by EndSubItem once the element Write returns.
			if (loc1 != null) { foreach (Belsavel.CellBoard.UserItemMessage value in loc1) { if (value == null) { continue; } ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoWriter.StartSubItem(value, dest); Write(value, dest); ProtoBuf.ProtoWriter.EndSubItem(subTok, dest); } }
			
		}
		
		/// <summary>
		/// Reads the item collection; unknown fields are skipped and an existing obj is merged as
		/// described for the expansion reader.
		/// </summary>
		private static Belsavel.CellBoard.UserItemDictionaryMessage Read(Belsavel.CellBoard.UserItemDictionaryMessage obj, ProtoBuf.ProtoReader source)
		{
			int field;
			while ((field = source.ReadFieldHeader()) > 0) {
				switch (field) {
					default:
						if (obj == null) { obj = new Belsavel.CellBoard.UserItemDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
					case 1:
						if (obj == null) { obj = new Belsavel.CellBoard.UserItemDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
						if (source.WireType == ProtoBuf.WireType.String)
						{
							ProtoBuf.SubItemToken subTokenKeys = ProtoBuf.ProtoReader.StartSubItem(source);
							while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
							{
							keys.Add(source.ReadInt32());
							}
							ProtoBuf.ProtoReader.EndSubItem(subTokenKeys, source);
						}
						else
						{
							int keysField = source.FieldNumber;
							do { keys.Add(source.ReadInt32()); }
							 while (source.TryReadFieldHeader(keysField));
						}
						int[] keysArr = new int[keys.Count];
						keys.CopyTo(keysArr, 0);
						
						if (keys != null) { ((ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>)obj).keys = keysArr; }
						break;
					case 2:
						if (obj == null) { obj = new Belsavel.CellBoard.UserItemDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						Belsavel.CellBoard.UserItemMessage value = default(Belsavel.CellBoard.UserItemMessage);
						System.Collections.Generic.List<Belsavel.CellBoard.UserItemMessage> values = new System.Collections.Generic.List<Belsavel.CellBoard.UserItemMessage>();
						int valuesField = source.FieldNumber;
						// A run of consecutive field-2 headers becomes one values array. A later,
						// separate run replaces it.
						do {ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoReader.StartSubItem(source); value = Read((Belsavel.CellBoard.UserItemMessage)null, source); ProtoBuf.ProtoReader.EndSubItem(subTok, source); values.Add(value); }
						 while (source.TryReadFieldHeader(valuesField));
						
						Belsavel.CellBoard.UserItemMessage[] valuesArr = new Belsavel.CellBoard.UserItemMessage[values.Count];
						values.CopyTo(valuesArr, 0);
						
						if (values != null) { ((ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>)obj).values = valuesArr; }
						break;
				}
			}
			if (obj == null) { obj = new Belsavel.CellBoard.UserItemDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
			((ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>)obj).AfterProtobufDeserialize();

			return obj;
		}
		/// <summary>
		/// Here the keys are strings and the values are 64-bit integers, so a key can be null but a
		/// value cannot.
		/// </summary>
		private static
		void Write(Belsavel.UserStat.UserStatSubkeyDictionaryMessage obj, ProtoBuf.ProtoWriter dest)
		{
			((ProtobufDictionary<string, long>)obj).BeforeProtbufSerialize();
			
			if (((object)obj).GetType() != typeof(Belsavel.UserStat.UserStatSubkeyDictionaryMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.UserStat.UserStatSubkeyDictionaryMessage), ((object)obj).GetType()); }
			
			string[] loc2 = ((ProtobufDictionary<string, long>)obj).keys;
			// A null key is skipped. Other keys are written as length-prefixed strings with wire
			// type String, so "a" becomes 0A 01 61.
			if (loc2 != null) { foreach (string key in loc2) { if (key == null) { continue; } ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(key, dest); } }
			long[] loc1 = ((ProtobufDictionary<string, long>)obj).values;
			// Values are always written unpacked through WriteInt64. For example, 300 becomes 10
			// AC 02, where 10 is the field-2 varint header.
			if (loc1 != null) { foreach (long value in loc1) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt64(value, dest); } }
			
		}
		
		/// <summary>
		/// Mirrors the int-keyed readers but swaps which field can be packed: string keys cannot be
		/// packed, while long values can.
		/// </summary>
		private static Belsavel.UserStat.UserStatSubkeyDictionaryMessage Read(Belsavel.UserStat.UserStatSubkeyDictionaryMessage obj, ProtoBuf.ProtoReader source)
		{
			int field;
			while ((field = source.ReadFieldHeader()) > 0) {
				switch (field) {
					default:
						if (obj == null) { obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
					case 1:
						if (obj == null) { obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
						// Strings have no packed form, so only a run of separate field-1 headers
						// is read. A zero-length string is read as an empty key.
						int keysField = source.FieldNumber;
						do { keys.Add(source.ReadString()); }
						 while (source.TryReadFieldHeader(keysField));
						string[] keysArr = new string[keys.Count];
						keys.CopyTo(keysArr, 0);
						
						if (keys != null) { ((ProtobufDictionary<string, long>)obj).keys = keysArr; }
						break;
					case 2:
						if (obj == null) { obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<long> values = new System.Collections.Generic.List<long>();
						// Values are varints and may arrive packed (wire type String) or one per
						// header; both forms become the same long array.
						if (source.WireType == ProtoBuf.WireType.String)
						{
							ProtoBuf.SubItemToken subTokenValues = ProtoBuf.ProtoReader.StartSubItem(source);
							while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
							{
							values.Add(source.ReadInt64());
							}
							ProtoBuf.ProtoReader.EndSubItem(subTokenValues, source);
						}
						else
						{
							int valuesField = source.FieldNumber;
							do { values.Add(source.ReadInt64()); }
							 while (source.TryReadFieldHeader(valuesField));
						}
						// As with keys, this array replaces any values set by an earlier run or
						// already held by a passed-in obj.
						long[] valuesArr = new long[values.Count];
						values.CopyTo(valuesArr, 0);
						
						if (values != null) { ((ProtobufDictionary<string, long>)obj).values = valuesArr; }
						break;
				}
			}
			if (obj == null) { obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
			((ProtobufDictionary<string, long>)obj).AfterProtobufDeserialize();

			return obj;
		}
		/// <summary>
		/// Writes tutorial progress as int keys on field 1 and nested progress messages on field 2,
		/// rejecting any subclass.
		/// </summary>
		private static
		void Write(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage obj, ProtoBuf.ProtoWriter dest)
		{
			((ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).BeforeProtbufSerialize();
			
			if (((object)obj).GetType() != typeof(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage), ((object)obj).GetType()); }
			
			int[] loc2 = ((ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).keys;
			// The keys are written in array order, and the reader restores that same order.
			if (loc2 != null) { foreach (int key in loc2) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(key, dest); } }
			Belsavel.Tutorials.UserTutorialProgressMessage[] loc1 = ((ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).values;
			// Each non-null progress entry goes through the element Write inside its own
			// length-delimited sub-item.
			if (loc1 != null) { foreach (Belsavel.Tutorials.UserTutorialProgressMessage value in loc1) { if (value == null) { continue; } ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoWriter.StartSubItem(value, dest); Write(value, dest); ProtoBuf.ProtoWriter.EndSubItem(subTok, dest); } }
			
		}
		
		/// <summary>
		/// Reads tutorial progress with the same two-encoding key handling and nested value
		/// handling as the other int-keyed readers.
		/// </summary>
		private static Belsavel.Tutorials.UserTutorialProgressDictionaryMessage Read(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage obj, ProtoBuf.ProtoReader source)
		{
			int field;
			while ((field = source.ReadFieldHeader()) > 0) {
				switch (field) {
					default:
						if (obj == null) { obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						source.SkipField();
						break;
					case 1:
						if (obj == null) { obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
						if (source.WireType == ProtoBuf.WireType.String)
						{
							ProtoBuf.SubItemToken subTokenKeys = ProtoBuf.ProtoReader.StartSubItem(source);
							while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
							{
							keys.Add(source.ReadInt32());
							}
							ProtoBuf.ProtoReader.EndSubItem(subTokenKeys, source);
						}
						else
						{
							int keysField = source.FieldNumber;
							do { keys.Add(source.ReadInt32()); }
							 while (source.TryReadFieldHeader(keysField));
						}
						int[] keysArr = new int[keys.Count];
						keys.CopyTo(keysArr, 0);
						
						if (keys != null) { ((ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).keys = keysArr; }
						break;
					case 2:
						if (obj == null) { obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
						Belsavel.Tutorials.UserTutorialProgressMessage value = default(Belsavel.Tutorials.UserTutorialProgressMessage);
						System.Collections.Generic.List<Belsavel.Tutorials.UserTutorialProgressMessage> values = new System.Collections.Generic.List<Belsavel.Tutorials.UserTutorialProgressMessage>();
						int valuesField = source.FieldNumber;
						// Each progress element is built fresh from a null target inside its
						// sub-item and appended in stream order.
						do {ProtoBuf.SubItemToken subTok = ProtoBuf.ProtoReader.StartSubItem(source); value = Read((Belsavel.Tutorials.UserTutorialProgressMessage)null, source); ProtoBuf.ProtoReader.EndSubItem(subTok, source); values.Add(value); }
						 while (source.TryReadFieldHeader(valuesField));
						
						Belsavel.Tutorials.UserTutorialProgressMessage[] valuesArr = new Belsavel.Tutorials.UserTutorialProgressMessage[values.Count];
						values.CopyTo(valuesArr, 0);
						
						if (values != null) { ((ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).values = valuesArr; }
						break;
				}
			}
			// The collection is created if no field arrived, then AfterProtobufDeserialize runs on
			// the collected arrays.
			if (obj == null) { obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
			((ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).AfterProtobufDeserialize();

			return obj;
		}
		/// <summary>
		/// The values are typed as object, so their layout is not fixed here: each one is written
		/// with its runtime type recorded alongside its data.
		/// </summary>
		private static
		void Write(Belsavel.DecorationNodes.DecorationNodeListMessage obj, ProtoBuf.ProtoWriter dest)
		{
			((ProtobufDictionary<int, object>)obj).BeforeProtbufSerialize();
			
			if (((object)obj).GetType() != typeof(Belsavel.DecorationNodes.DecorationNodeListMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.DecorationNodeListMessage), ((object)obj).GetType()); }
			
			int[] loc2 = ((ProtobufDictionary<int, object>)obj).keys;
			// Int keys are written one varint header each, the same as in the other int-keyed
			// writers.
			if (loc2 != null) { foreach (int key in loc2) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest); ProtoBuf.ProtoWriter.WriteInt32(key, dest); } }
			object[] loc1 = ((ProtobufDictionary<int, object>)obj).values;
			// After the field-2 header, BclHelpers.WriteNetObject with DynamicType writes each
			// value, including its type information, instead of a sub-item opened by this method.
			// Null values are skipped.
			if (loc1 != null) { foreach (object value in loc1) { if (value == null) { continue; } ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest); ProtoBuf.BclHelpers.WriteNetObject(value, dest, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType); } }
			
		}
	}
}
