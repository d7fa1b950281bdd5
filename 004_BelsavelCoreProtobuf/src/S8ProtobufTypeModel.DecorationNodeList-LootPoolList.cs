/*
 * Converts the game's list messages to and from protocol buffer bytes, with one Read and one Write
 * overload per list type, chosen by the static type of the argument. Each Write checks the runtime
 * type and then emits every non-null element as a length-prefixed field. It hands each element to
 * the matching element overload between StartSubItem and EndSubItem. Each Read walks field headers
 * until the reader reports 0, creates the target object on first use or at the end, collects
 * consecutive repeats of a field and stores them as an array. The two decoration list types also
 * run their own hooks before writing and after reading.
 */
using System;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
	{
        /// <summary>
        /// Reads a DecorationNodeListMessage: field 1 holds int32 keys, field 2 holds dynamically
        /// typed objects, and any other field number is skipped. When value is null, a new instance
        /// is created on the first field and registered with NoteObject. The result is never null:
        /// if the first ReadFieldHeader already returns 0, a fresh object is still created and
        /// AfterProtobufDeserialize runs on it.
        /// </summary>
        private static Belsavel.DecorationNodes.DecorationNodeListMessage Read(Belsavel.DecorationNodes.DecorationNodeListMessage value, ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the current
            // length-limited sub-item, and that ends the loop; positive results are field numbers.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                if (num != 1)
                {
                    if (num != 2)
                    {
                        // Unknown field numbers are skipped rather than rejected, so data that
                        // carries extra fields still loads.
                        if (value == null)
                        {
                            Belsavel.DecorationNodes.DecorationNodeListMessage obj = new Belsavel.DecorationNodes.DecorationNodeListMessage();
                            // NoteObject records the new instance with the reader before any field
                            // is stored, so reference-tracked data read later can resolve back to
                            // it.
                            ProtoBuf.ProtoReader.NoteObject(obj, reader);
                            value = obj;
                        }
                        reader.SkipField();
                    }
                    else
                    {
                        if (value == null)
                        {
                            Belsavel.DecorationNodes.DecorationNodeListMessage obj2 = new Belsavel.DecorationNodes.DecorationNodeListMessage();
                            ProtoBuf.ProtoReader.NoteObject(obj2, reader);
                            value = obj2;
                        }
                        // Consecutive occurrences of field 2 are collected in one pass. The
                        // do-while reads the current entry, and TryReadFieldHeader consumes the
                        // next header only when it has the same field number; otherwise it leaves
                        // that header for the outer loop.
                        System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each element is read with DynamicType, so every entry carries its
                            // own type description and the elements may differ in type. Key -1 and
                            // a null type are passed because no fixed element type applies.
                            list.Add(ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The new array replaces any earlier values, so if field 2 entries come in
                        // two runs split by another field, only the last run is kept.
                        object[] values = new object[list.Count];
                        list.CopyTo(values, 0);
                        object[] array = values;
                        if (array != null)
                        {
                            ((Belsavel.DecorationNodes.DecorationNodeListMessage)value).values = array;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Belsavel.DecorationNodes.DecorationNodeListMessage obj3 = new Belsavel.DecorationNodes.DecorationNodeListMessage();
                        ProtoBuf.ProtoReader.NoteObject(obj3, reader);
                        value = obj3;
                    }
                    System.Collections.Generic.List<int> list2 = new System.Collections.Generic.List<int>();
                    // Field 1 accepts both encodings of repeated int32. In packed form, wire type
                    // String carries one length prefix followed by varints; in unpacked form, each
                    // value has its own header. For example, the bytes 0A 02 05 07 are field 1
                    // packed with length 2 and give keys 5 and 7, while 08 05 08 07 are two
                    // unpacked field 1 varints that give the same keys.
                    if (reader.WireType == ProtoBuf.WireType.String)
                    {
                        // StartSubItem limits reading to the packed block's length, so HasSubValue
                        // turns false exactly at its end, and EndSubItem then restores the outer
                        // limit.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            list2.Add(reader.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    else
                    {
                        // Unpacked path: the first value follows the header already read, and
                        // further values are taken while the next header is again field 1.
                        int fieldNumber2 = reader.FieldNumber;
                        do
                        {
                            list2.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber2));
                    }
                    // The list is copied into an exact-size int array; an empty packed block of
                    // length 0 gives an empty keys array, not null.
                    int[] keys = new int[list2.Count];
                    list2.CopyTo(keys, 0);
                    int[] array2 = keys;
                    if (array2 != null)
                    {
                        ((Belsavel.DecorationNodes.DecorationNodeListMessage)value).keys = array2;
                    }
                }
            }
            // Reached after the last field; this covers input with no fields at all, so callers
            // always get an instance. AfterProtobufDeserialize then runs once, after every field
            // has been stored, even on such an empty object.
            if (value == null)
            {
                Belsavel.DecorationNodes.DecorationNodeListMessage obj4 = new Belsavel.DecorationNodes.DecorationNodeListMessage();
                ProtoBuf.ProtoReader.NoteObject(obj4, reader);
                value = obj4;
            }
            ((Belsavel.DecorationNodes.DecorationNodeListMessage)value).AfterProtobufDeserialize();
            return value;
        }

		/// <summary>
		/// Writes a DecorationNodeTypeListMessage as field 1 strings from keys, followed by field 2
		/// nested DecorationNodeTypeMessage entries from values. BeforeProtbufSerialize runs before
		/// keys and values are read, so any change it makes to them is what gets written. value
		/// must not be null, because GetType on null throws NullReferenceException.
		/// </summary>
		private static void Write(Belsavel.DecorationNodes.DecorationNodeTypeListMessage value, ProtoBuf.ProtoWriter writer)
        {
            ((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value).BeforeProtbufSerialize();
            // Only the exact declared type is accepted; a derived instance throws through
            // ThrowUnexpectedSubtype instead of being written as the base type.
            Type type = ((object)value).GetType();
            if (type != typeof(Belsavel.DecorationNodes.DecorationNodeTypeListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.DecorationNodeTypeListMessage), type);
            }
            string[] keys = ((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value).keys;
            // A null keys array writes nothing for field 1, so on reading, keys keeps whatever the
            // instance held before.
            if (keys != null)
            {
                foreach (string text in keys)
                {
                    // Null strings are dropped rather than written, so keys of ["a", null, "b"]
                    // reads back as ["a", "b"], two entries.
                    if (text != null)
                    {
                        // Wire type String is the length-delimited type, used both for the string
                        // text and for the nested messages below.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(text, writer);
                    }
                }
            }
            Belsavel.DecorationNodes.DecorationNodeTypeMessage[] values = ((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value).values;
            if (values != null)
            {
                foreach (Belsavel.DecorationNodes.DecorationNodeTypeMessage decorationNodeTypeMessage in values)
                {
                    // Null elements are dropped in the same way, so the array is shorter after a
                    // round trip.
                    if (decorationNodeTypeMessage != null)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                        // StartSubItem and EndSubItem wrap the element's bytes in a length prefix.
                        // The token ties the pair together, so each start must be matched by its
                        // end even when the element writes no fields.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(decorationNodeTypeMessage, writer);
                        // Resolves at compile time to the DecorationNodeTypeMessage overload,
                        // which writes the element's own fields inside the sub-item.
                        S8ProtobufTypeModel.Write(decorationNodeTypeMessage, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
		}

        /// <summary>
        /// Reads what the Write above produces: field 1 strings go into keys, field 2
        /// length-prefixed DecorationNodeTypeMessage entries go into values, and other fields are
        /// skipped. A null value is replaced by a new registered instance on first use or at the
        /// end, and AfterProtobufDeserialize runs once all fields are stored.
        /// </summary>
        private static Belsavel.DecorationNodes.DecorationNodeTypeListMessage Read(Belsavel.DecorationNodes.DecorationNodeTypeListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (value == null)
						{
							Belsavel.DecorationNodes.DecorationNodeTypeListMessage obj = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
							value = obj;
						}
						reader.SkipField();
					}
					else
					{
						if (value == null)
						{
							Belsavel.DecorationNodes.DecorationNodeTypeListMessage obj2 = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage();
							ProtoBuf.ProtoReader.NoteObject(obj2, reader);
							value = obj2;
						}
						// Each run of consecutive field 2 entries becomes a new array assigned to
						// values, replacing any array from an earlier run.
						System.Collections.Generic.List<Belsavel.DecorationNodes.DecorationNodeTypeMessage> list = new System.Collections.Generic.List<Belsavel.DecorationNodes.DecorationNodeTypeMessage>();
						int fieldNumber = reader.FieldNumber;
						do
						{
							System.Collections.Generic.List<Belsavel.DecorationNodes.DecorationNodeTypeMessage> list2 = list;
							// StartSubItem reads the element's length prefix and limits the reader
							// to it, so the nested Read stops at the element's end; EndSubItem
							// then restores the outer limit.
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Passing null makes the element overload create a fresh
							// DecorationNodeTypeMessage for every entry.
							Belsavel.DecorationNodes.DecorationNodeTypeMessage item = S8ProtobufTypeModel.Read((Belsavel.DecorationNodes.DecorationNodeTypeMessage)null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							list2.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						Belsavel.DecorationNodes.DecorationNodeTypeMessage[] values = new Belsavel.DecorationNodes.DecorationNodeTypeMessage[list.Count];
						list.CopyTo(values, 0);
						Belsavel.DecorationNodes.DecorationNodeTypeMessage[] array = values;
						if (array != null)
						{
							((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value).values = array;
						}
					}
				}
				else
				{
					if (value == null)
					{
						Belsavel.DecorationNodes.DecorationNodeTypeListMessage obj3 = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj3, reader);
						value = obj3;
					}
					// Keys are read only as unpacked strings, one header per value, since protocol
					// buffers have no packed form for strings.
					System.Collections.Generic.List<string> list3 = new System.Collections.Generic.List<string>();
					int fieldNumber2 = reader.FieldNumber;
					do
					{
						list3.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(fieldNumber2));
					string[] keys = new string[list3.Count];
					list3.CopyTo(keys, 0);
					string[] array2 = keys;
					if (array2 != null)
					{
						((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value).keys = array2;
					}
				}
			}
			// Makes sure an instance exists, and gets AfterProtobufDeserialize, even when the
			// input held no fields.
			if (value == null)
			{
				Belsavel.DecorationNodes.DecorationNodeTypeListMessage obj4 = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj4, reader);
				value = obj4;
			}
			((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value).AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Writes a GameCurrencyListMessage as repeated field 1, one length-prefixed
		/// GameCurrencyMessage per non-null element, in array order. A null or empty values array
		/// writes no bytes, and Read then leaves values as it was.
		/// </summary>
		private static void Write(Belsavel.Currency.GameCurrencyListMessage value, ProtoBuf.ProtoWriter writer)
		{
			// The exact-type check rejects subclasses through ThrowUnexpectedSubtype before any of
			// the object's fields are written.
			Type type = ((object)value).GetType();
			if (type != typeof(Belsavel.Currency.GameCurrencyListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Currency.GameCurrencyListMessage), type);
			}
			Belsavel.Currency.GameCurrencyMessage[] values = ((Belsavel.Currency.GameCurrencyListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.Currency.GameCurrencyMessage gameCurrencyMessage in values)
				{
					if (gameCurrencyMessage != null)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        // The element is passed to StartSubItem with the writer, and the matching
                        // EndSubItem closes the length-prefixed block once the element overload
                        // has written its fields.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(gameCurrencyMessage, writer);
                        S8ProtobufTypeModel.Write(gameCurrencyMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a GameCurrencyListMessage: field 1 entries become GameCurrencyMessage elements and
        /// every other field is skipped. Unlike the decoration readers, no after-read hook runs
        /// here; the result is returned as built and is never null.
        /// </summary>
        private static Belsavel.Currency.GameCurrencyListMessage Read(Belsavel.Currency.GameCurrencyListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.Currency.GameCurrencyListMessage obj = new Belsavel.Currency.GameCurrencyListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					// SkipField consumes the unknown field according to its wire type, so a
					// varint, fixed-width or length-prefixed field of any number is passed over.
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.Currency.GameCurrencyListMessage obj2 = new Belsavel.Currency.GameCurrencyListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					System.Collections.Generic.List<Belsavel.Currency.GameCurrencyMessage> list = new System.Collections.Generic.List<Belsavel.Currency.GameCurrencyMessage>();
					// fieldNumber is 1 here, and TryReadFieldHeader(1) keeps the loop going only
					// while the next header is field 1, so three adjacent entries give a
					// three-element array.
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.Currency.GameCurrencyMessage> list2 = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Currency.GameCurrencyMessage item = S8ProtobufTypeModel.Read((Belsavel.Currency.GameCurrencyMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    Belsavel.Currency.GameCurrencyMessage[] values = new Belsavel.Currency.GameCurrencyMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.Currency.GameCurrencyMessage[] array = values;
					if (array != null)
					{
						((Belsavel.Currency.GameCurrencyListMessage)value).values = array;
					}
				}
			}
			// An input with no fields yields an empty instance instead of null.
			if (value == null)
			{
				Belsavel.Currency.GameCurrencyListMessage obj3 = new Belsavel.Currency.GameCurrencyListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}
		
		/// <summary>
		/// Writes a GateListMessage as repeated field 1, each non-null GateMessage in its own
		/// length-prefixed block. Nulls are skipped, so [g1, null, g2] is written as two entries
		/// and reads back with length 2.
		/// </summary>
		private static void Write(Belsavel.Gate.GateListMessage value, ProtoBuf.ProtoWriter writer)
		{
			Type type = ((object)value).GetType();
			// value must be exactly GateListMessage and not null; GetType on null throws before
			// the check is reached.
			if (type != typeof(Belsavel.Gate.GateListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Gate.GateListMessage), type);
			}
			Belsavel.Gate.GateMessage[] values = ((Belsavel.Gate.GateListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.Gate.GateMessage GateMessage in values)
				{
					if (GateMessage != null)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(GateMessage, writer);
                        // Passes the element body to the GateMessage overload, which is chosen by
                        // the static element type.
                        S8ProtobufTypeModel.Write(GateMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a GateListMessage, collecting field 1 GateMessage entries and skipping any other
        /// field. It returns a new instance when value was null and the input is empty.
        /// </summary>
        private static Belsavel.Gate.GateListMessage Read(Belsavel.Gate.GateListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.Gate.GateListMessage obj = new Belsavel.Gate.GateListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					// Skipping leaves the reader at the next header, which the loop reads straight
					// away.
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.Gate.GateListMessage obj2 = new Belsavel.Gate.GateListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					System.Collections.Generic.List<Belsavel.Gate.GateMessage> list = new System.Collections.Generic.List<Belsavel.Gate.GateMessage>();
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.Gate.GateMessage> list2 = list;
						// The element is read within its own length limit, and EndSubItem restores
						// the outer limit once the nested Read has reached the element's end.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Gate.GateMessage item = S8ProtobufTypeModel.Read((Belsavel.Gate.GateMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    // The array holds only this run's entries; an earlier run of field 1 is
                    // replaced, not extended.
                    Belsavel.Gate.GateMessage[] values = new Belsavel.Gate.GateMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.Gate.GateMessage[] array = values;
					if (array != null)
					{
						((Belsavel.Gate.GateListMessage)value).values = array;
					}
				}
			}
			if (value == null)
			{
				Belsavel.Gate.GateListMessage obj3 = new Belsavel.Gate.GateListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}
		
		/// <summary>
		/// Writes a GateProgressListMessage in the same layout as the gate list: repeated field 1,
		/// one length-prefixed GateProgressMessage per non-null entry, in array order.
		/// </summary>
		private static void Write(Belsavel.Gate.GateProgressListMessage value, ProtoBuf.ProtoWriter writer)
		{
			Type type = ((object)value).GetType();
			if (type != typeof(Belsavel.Gate.GateProgressListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Gate.GateProgressListMessage), type);
			}
			Belsavel.Gate.GateProgressMessage[] values = ((Belsavel.Gate.GateProgressListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.Gate.GateProgressMessage GateProgressMessage in values)
				{
					if (GateProgressMessage != null)
					{
						// The header byte for field 1 with wire type String is 0A, so each entry
						// on the wire starts with 0A followed by its varint length.
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(GateProgressMessage, writer);
                        S8ProtobufTypeModel.Write(GateProgressMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a GateProgressListMessage from repeated field 1; unknown fields are skipped, and
        /// an empty input still returns a new instance.
        /// </summary>
        private static Belsavel.Gate.GateProgressListMessage Read(Belsavel.Gate.GateProgressListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.Gate.GateProgressListMessage obj = new Belsavel.Gate.GateProgressListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.Gate.GateProgressListMessage obj2 = new Belsavel.Gate.GateProgressListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					System.Collections.Generic.List<Belsavel.Gate.GateProgressMessage> list = new System.Collections.Generic.List<Belsavel.Gate.GateProgressMessage>();
					// Two runs of entries split by an unknown field produce two arrays, and the
					// second replaces the first.
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.Gate.GateProgressMessage> list2 = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // A null argument makes the GateProgressMessage overload build a new
                        // element, and its result is added as returned.
                        Belsavel.Gate.GateProgressMessage item = S8ProtobufTypeModel.Read((Belsavel.Gate.GateProgressMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    Belsavel.Gate.GateProgressMessage[] values = new Belsavel.Gate.GateProgressMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.Gate.GateProgressMessage[] array = values;
					if (array != null)
					{
						((Belsavel.Gate.GateProgressListMessage)value).values = array;
					}
				}
			}
			if (value == null)
			{
				Belsavel.Gate.GateProgressListMessage obj3 = new Belsavel.Gate.GateProgressListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}
		
		/// <summary>
		/// Writes a LimitedTimeEventListMessage: every non-null LimitedTimeEventMessage goes out as
		/// a field 1 length-prefixed block, and a null or empty array writes nothing.
		/// </summary>
		private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage value, ProtoBuf.ProtoWriter writer)
		{
			Type type = ((object)value).GetType();
			// Subclasses are rejected here through ThrowUnexpectedSubtype rather than written in
			// the base layout.
			if (type != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage), type);
			}
			Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[] values = ((Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.LimitedTimeEvents.LimitedTimeEventMessage LimitedTimeEventMessage in values)
				{
					if (LimitedTimeEventMessage != null)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LimitedTimeEventMessage, writer);
                        S8ProtobufTypeModel.Write(LimitedTimeEventMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a LimitedTimeEventListMessage. The only known field is 1, collected into a
        /// LimitedTimeEventMessage array. The instance is created only when value is null, so a
        /// value passed in by the caller is filled in place.
        /// </summary>
        private static Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage obj = new Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage obj2 = new Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage> list = new System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage>();
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage> list2 = list;
						// Each entry is bounded by its own length prefix, so the nested reader
						// stops at that entry's end and does not consume bytes of the next one.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.LimitedTimeEvents.LimitedTimeEventMessage item = S8ProtobufTypeModel.Read((Belsavel.LimitedTimeEvents.LimitedTimeEventMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[] values = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[] array = values;
					if (array != null)
					{
						((Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage)value).values = array;
					}
				}
			}
			if (value == null)
			{
				Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage obj3 = new Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}
		
		/// <summary>
		/// Writes a LimitedTimeEventProgressListMessage as repeated field 1 of
		/// LimitedTimeEventProgressMessage blocks, skipping null entries and writing nothing for a
		/// null array.
		/// </summary>
		private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage value, ProtoBuf.ProtoWriter writer)
		{
			Type type = ((object)value).GetType();
			if (type != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage), type);
			}
			Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[] values = ((Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage LimitedTimeEventProgressMessage in values)
				{
					if (LimitedTimeEventProgressMessage != null)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LimitedTimeEventProgressMessage, writer);
                        S8ProtobufTypeModel.Write(LimitedTimeEventProgressMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a LimitedTimeEventProgressListMessage. When a value is passed in, its values array
        /// is overwritten only if field 1 appears, so input without field 1 leaves the existing
        /// array as it was.
        /// </summary>
        private static Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage obj = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage obj2 = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					// Entries are buffered in a List because their count is unknown until a header
					// with another field number, or the end of input, is reached.
					System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage> list = new System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage>();
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage> list2 = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage item = S8ProtobufTypeModel.Read((Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[] values = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[] array = values;
					if (array != null)
					{
						((Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage)value).values = array;
					}
				}
			}
			// The instance is returned as built and is never null.
			if (value == null)
			{
				Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage obj3 = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}

		/// <summary>
		/// Writes a LootDropListMessage whose elements are typed as BaseLootDropMessage. Each
		/// non-null element is written through the BaseLootDropMessage overload as a field 1
		/// length-prefixed block.
		/// </summary>
		private static void Write(Belsavel.Loot.LootDropListMessage value, ProtoBuf.ProtoWriter writer)
		{
			// This check covers the list object only; the elements' own runtime types are not
			// checked here.
			Type type = ((object)value).GetType();
			if (type != typeof(Belsavel.Loot.LootDropListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootDropListMessage), type);
			}
			Belsavel.Loot.BaseLootDropMessage[] values = ((Belsavel.Loot.LootDropListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.Loot.BaseLootDropMessage LootDropMessage in values)
				{
					if (LootDropMessage != null)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LootDropMessage, writer);
                        // The overload is chosen by the static type BaseLootDropMessage, whatever
                        // derived type the element has at runtime.
                        S8ProtobufTypeModel.Write(LootDropMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a LootDropListMessage: each field 1 entry is decoded by the BaseLootDropMessage
        /// overload and stored in a BaseLootDropMessage array, and other fields are skipped.
        /// </summary>
        private static Belsavel.Loot.LootDropListMessage Read(Belsavel.Loot.LootDropListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.Loot.LootDropListMessage obj = new Belsavel.Loot.LootDropListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.Loot.LootDropListMessage obj2 = new Belsavel.Loot.LootDropListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					System.Collections.Generic.List<Belsavel.Loot.BaseLootDropMessage> list = new System.Collections.Generic.List<Belsavel.Loot.BaseLootDropMessage>();
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.Loot.BaseLootDropMessage> list2 = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The element's concrete type is whatever the BaseLootDropMessage overload
                        // returns; this method only stores it.
                        Belsavel.Loot.BaseLootDropMessage item = S8ProtobufTypeModel.Read((Belsavel.Loot.BaseLootDropMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    Belsavel.Loot.BaseLootDropMessage[] values = new Belsavel.Loot.BaseLootDropMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.Loot.BaseLootDropMessage[] array = values;
					if (array != null)
					{
						((Belsavel.Loot.LootDropListMessage)value).values = array;
					}
				}
			}
			if (value == null)
			{
				Belsavel.Loot.LootDropListMessage obj3 = new Belsavel.Loot.LootDropListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}
		
		/// <summary>
		/// Writes a LootEntryListMessage as repeated field 1, one length-prefixed LootEntryMessage
		/// per non-null entry, keeping the array order on the wire.
		/// </summary>
		private static void Write(Belsavel.Loot.LootEntryListMessage value, ProtoBuf.ProtoWriter writer)
		{
			Type type = ((object)value).GetType();
			if (type != typeof(Belsavel.Loot.LootEntryListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootEntryListMessage), type);
			}
			Belsavel.Loot.LootEntryMessage[] values = ((Belsavel.Loot.LootEntryListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.Loot.LootEntryMessage LootEntryMessage in values)
				{
					if (LootEntryMessage != null)
					{
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LootEntryMessage, writer);
                        S8ProtobufTypeModel.Write(LootEntryMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}

        /// <summary>
        /// Reads a LootEntryListMessage back into an array of LootEntryMessage, skipping unknown
        /// fields and always returning an instance.
        /// </summary>
        private static Belsavel.Loot.LootEntryListMessage Read(Belsavel.Loot.LootEntryListMessage value, ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (value == null)
					{
						Belsavel.Loot.LootEntryListMessage obj = new Belsavel.Loot.LootEntryListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
						value = obj;
					}
					reader.SkipField();
				}
				else
				{
					if (value == null)
					{
						Belsavel.Loot.LootEntryListMessage obj2 = new Belsavel.Loot.LootEntryListMessage();
						ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						value = obj2;
					}
					System.Collections.Generic.List<Belsavel.Loot.LootEntryMessage> list = new System.Collections.Generic.List<Belsavel.Loot.LootEntryMessage>();
					int fieldNumber = reader.FieldNumber;
					do
					{
                        System.Collections.Generic.List<Belsavel.Loot.LootEntryMessage> list2 = list;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Loot.LootEntryMessage item = S8ProtobufTypeModel.Read((Belsavel.Loot.LootEntryMessage)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
                    // A run is never empty, because the do-while reads at least one entry after a
                    // field 1 header, so values holds one or more elements whenever field 1 was
                    // present.
                    Belsavel.Loot.LootEntryMessage[] values = new Belsavel.Loot.LootEntryMessage[list.Count];
					list.CopyTo(values, 0);
                    Belsavel.Loot.LootEntryMessage[] array = values;
					if (array != null)
					{
						((Belsavel.Loot.LootEntryListMessage)value).values = array;
					}
				}
			}
			if (value == null)
			{
				Belsavel.Loot.LootEntryListMessage obj3 = new Belsavel.Loot.LootEntryListMessage();
				ProtoBuf.ProtoReader.NoteObject(obj3, reader);
				value = obj3;
			}
			return value;
		}
		
		/// <summary>
		/// Writes a LootPoolListMessage as repeated field 1 of LootPoolMessage blocks. The type
		/// check rejects subclasses, and null entries are left out, so the count on the wire can be
		/// smaller than the array length.
		/// </summary>
		private static void Write(Belsavel.Loot.LootPoolListMessage value, ProtoBuf.ProtoWriter writer)
		{
			Type type = ((object)value).GetType();
			if (type != typeof(Belsavel.Loot.LootPoolListMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootPoolListMessage), type);
			}
			Belsavel.Loot.LootPoolMessage[] values = ((Belsavel.Loot.LootPoolListMessage)value).values;
			if (values != null)
			{
				foreach (Belsavel.Loot.LootPoolMessage LootPoolMessage in values)
				{
					if (LootPoolMessage != null)
					{
						// Every entry uses the same header, 0A for field 1 length-delimited, which
						// lets a reader collect them with repeated TryReadFieldHeader(1) calls.
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(LootPoolMessage, writer);
                        S8ProtobufTypeModel.Write(LootPoolMessage, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
		}
	}
}
