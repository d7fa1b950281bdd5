/*
 * Converts a set of game messages to and from the protobuf binary wire format. Each message type
 * has its own overloads, and the compiler picks the right one from the parameter type. Write first
 * checks that the object is exactly the declared type. It then emits fields in ascending
 * field-number order: numbers and booleans always, and strings, nested messages and list entries
 * only when they are non-null. Read loops over field headers until the reader reports the end of
 * the current message. It merges each known field into the object passed in, or into one it
 * creates and registers with the reader, and it skips unknown fields. Nested messages are
 * bracketed by StartSubItem and EndSubItem so the writer and reader stay aligned with each
 * sub-message's length prefix.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills a CostMessage from the reader, merging into obj when one is passed and creating
        /// one otherwise. Fields 1 and 2 overwrite the two int costs. Field 3 appends item parts to
        /// the items array, field 4 merges into the currency group, and every other field is
        /// skipped. The result is never null.
        /// </summary>
        private static global::Belsavel.Currency.CostMessage Read(global::Belsavel.Currency.CostMessage obj, ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-message, which
            // ends the loop. Fields may arrive in any order, and a scalar field seen twice is
            // simply assigned twice, so the later value wins.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    // The object is only created once a field actually arrives. NoteObject
                    // registers it with the reader straight away, before any of its fields are
                    // filled. Every branch repeats this pattern so that whichever field comes
                    // first triggers the creation.
                    if (obj == null)
                    {
                        global::Belsavel.Currency.CostMessage created = new global::Belsavel.Currency.CostMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // ReadInt32 decodes the plain varint form that the Write overloads use for
                    // ints. A negative value travels as a ten-byte varint and decodes back to the
                    // same int.
                    int value = reader.ReadInt32();
                    obj.coinCost = value;
                    continue;
                }
                if (field == 2)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Currency.CostMessage created = new global::Belsavel.Currency.CostMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.favorCost = value;
                    continue;
                }
                if (field == 3)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Currency.CostMessage created = new global::Belsavel.Currency.CostMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // The current array is taken so the new parts are appended after the existing
                    // ones rather than replacing them.
                    global::Belsavel.Items.ItemPartMessage[] items = obj.items;
                    // Parts from this run of field 3 entries are gathered in a list first, because
                    // their count is not known until the run ends.
                    List<global::Belsavel.Items.ItemPartMessage> list = new List<global::Belsavel.Items.ItemPartMessage>();
                    // The field number is remembered so that TryReadFieldHeader below keeps going
                    // only while the next header carries the same number. That way one pass
                    // consumes a contiguous run of repeated entries and leaves any other header
                    // for the outer loop.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Belsavel.Items.ItemPartMessage> target = list;
                        // StartSubItem confines the reader to one length-delimited entry, so the
                        // nested Read stops at that entry's end. The token must go back to
                        // EndSubItem before the next entry is opened.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each part is read into a fresh object because null is passed; existing
                        // elements are never merged into.
                        global::Belsavel.Items.ItemPartMessage item = Read((global::Belsavel.Items.ItemPartMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        target.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // The array is rebuilt at the combined size. With 2 existing parts and a run
                    // of 3 new ones, newLength is 5: the old parts land at indexes 0 and 1, and
                    // the new ones at 2 to 4. If field 3 shows up again after some other field,
                    // this branch runs again and appends that run too.
                    System.Array oldArray = items;
                    int oldLength;
                    if (items != null)
                    {
                        oldLength = oldArray.Length;
                    }
                    else
                    {
                        oldLength = 0;
                    }
                    int newLength = oldLength + list.Count;
                    int count = oldLength;
                    items = new global::Belsavel.Items.ItemPartMessage[newLength];
                    // The copy only happens when there were existing parts; a null items array
                    // gives oldLength 0, so oldArray is never dereferenced in that case.
                    if (count != 0) { oldArray.CopyTo(items, 0); };
                    list.CopyTo(items, count);
                    if (items != null)
                    {
                        obj.items = items;
                    }
                    continue;
                }
                if (field == 4)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Currency.CostMessage created = new global::Belsavel.Currency.CostMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // The current group is passed to its Read overload so that a repeated field 4
                    // merges into the same object. The result is only stored when it is non-null,
                    // which leaves an existing group in place otherwise.
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage existing = obj.currencyAmountGroup;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage result = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage group = result;
                    if (group != null)
                    {
                        obj.currencyAmountGroup = group;
                    }
                    continue;
                }
                // Unknown field numbers still force the object to exist, so a message holding only
                // unrecognised fields returns an instance rather than null. SkipField then
                // consumes that field's payload according to its wire type, so the next header is
                // read from the right position.
                if (obj == null)
                {
                    global::Belsavel.Currency.CostMessage created = new global::Belsavel.Currency.CostMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // Reached when the message had no fields at all, for example a zero-length
            // sub-message. Callers therefore always receive a non-null result.
            if (obj == null)
            {
                global::Belsavel.Currency.CostMessage created = new global::Belsavel.Currency.CostMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }

        private static void Write(global::Belsavel.Currency.CostMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if ((obj.GetType() != typeof(global::Belsavel.Currency.CostMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Currency.CostMessage), obj.GetType());
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.coinCost, dest);
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.favorCost, dest);
            global::Belsavel.Items.ItemPartMessage[] local1 = obj.items;
            if ((local1 != null)) {
                foreach (global::Belsavel.Items.ItemPartMessage item2 in local1) {
                    if ((item2 != null)) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                        Write(item2, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
                    }
                }
            }
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage local4 = obj.currencyAmountGroup;
            if ((local4 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(local4, dest);
                Write(local4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
            }
        }

        /// <summary>
        /// Serialises a CraftMessage as fields 1 to 17 in order. obj must not be null, because
        /// GetType is called on it before anything else.
        /// </summary>
        private static void Write(global::Belsavel.Crafting.CraftMessage obj, ProtoWriter writer)
        {
            global::System.Type type = obj.GetType();
            // The check compares for exact type equality. An instance of a derived class therefore
            // throws through ThrowUnexpectedSubtype instead of being written with only the base
            // fields.
            if (type != typeof(global::Belsavel.Crafting.CraftMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Crafting.CraftMessage), type);
            }
            // Int, long and bool members are written even when they are zero or false. Every
            // encoded CraftMessage therefore carries fields 1 and 6 to 15, and only
            // reference-typed members are optional.
            int craftId = obj.craftId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(craftId, writer);
            global::Belsavel.Crafting.CraftProductMessage product = obj.product;
            // A null product is left out entirely. On reading, the target's product then stays as
            // it was, and the same rule holds for every nullable member below.
            if (product == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem wrap the nested Write so the writer can produce the
                // length prefix that the String wire type needs. Tokens must be closed in the
                // reverse order they were opened.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)product, writer);
                Write(product, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            List<global::Belsavel.Crafting.CraftPartMessage> parts = obj.parts;
            if (parts == null)
            {
            }
            else
            {
                // Each part goes out as its own field 3 entry, with one header and one sub-message
                // per element, which is the shape the run loop in Read consumes. An empty list
                // writes nothing, so after a round trip the target's parts is whatever it held
                // before, which is null for a newly created object.
                List<global::Belsavel.Crafting.CraftPartMessage>.Enumerator enumerator = parts.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Belsavel.Crafting.CraftPartMessage part = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)part, writer);
                    Write(part, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
                enumerator.Dispose();
            }
            // A null name is omitted. An empty string is still written, as a zero-length field, so
            // it reads back as empty rather than null.
            string name = obj.name;
            if (name == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            string detail = obj.detail;
            if (detail == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(detail, writer);
            }
            // Fields 6 to 10 are plain int varints written back to back. Their numbers must stay
            // in step with the branches of the CraftMessage Read below.
            int minLevel = obj.minLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(minLevel, writer);
            int maturity = obj.maturity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(maturity, writer);
            int fertilizeCost = obj.fertilizeCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(fertilizeCost, writer);
            int cost = obj.cost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(cost, writer);
            int favorCost = obj.favorCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(favorCost, writer);
            // The two release times are longs written with WriteInt64, so values beyond the int
            // range keep all their bits. They are plain varints rather than zigzag, so a negative
            // value costs ten bytes.
            long releaseStartTime = obj.releaseStartTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(releaseStartTime, writer);
            long releaseEndTime = obj.releaseEndTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(releaseEndTime, writer);
            // Booleans travel as varints holding 0 or 1 and are read back with ReadBoolean.
            bool isLimitedTimeCraft = obj.isLimitedTimeCraft;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(isLimitedTimeCraft, writer);
            int minVisibleLevel = obj.minVisibleLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(minVisibleLevel, writer);
            bool lockedByTask = obj.lockedByTask;
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(lockedByTask, writer);
            // Fields 16 and 17 both carry a GameCurrencyAmountGroupMessage. Only the field number
            // tells Read which member receives the group, so the two numbers must not be swapped.
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage costGroup = obj.currencyCostGroupMessage;
            if (costGroup == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)costGroup, writer);
                Write(costGroup, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage fertilizeCostGroup = obj.fertilizeCurrencyCostGroupMessage;
            if (fertilizeCostGroup == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)fertilizeCostGroup, writer);
                Write(fertilizeCostGroup, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a CraftMessage, merging into obj when one is given. Each branch maps one-to-one to
        /// a field number written by the Write overload above, so renumbering a field means
        /// changing both methods together.
        /// </summary>
        private static global::Belsavel.Crafting.CraftMessage Read(global::Belsavel.Crafting.CraftMessage obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.craftId = value;
                    continue;
                }
                if (field == 2)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // The existing product is passed in so that a second field 2 merges into it
                    // instead of discarding it. The member is only overwritten when the nested
                    // read returns non-null.
                    global::Belsavel.Crafting.CraftProductMessage existing = obj.product;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Belsavel.Crafting.CraftProductMessage result = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::Belsavel.Crafting.CraftProductMessage product = result;
                    if (product != null)
                    {
                        obj.product = product;
                    }
                    continue;
                }
                if (field == 3)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // The list as found is kept as original so the code can tell afterwards
                    // whether it had to create a new one.
                    List<global::Belsavel.Crafting.CraftPartMessage> parts = obj.parts;
                    List<global::Belsavel.Crafting.CraftPartMessage> original = parts;
                    if (parts == null)
                    {
                        // Only a missing list is replaced with a new one. An existing list
                        // receives the new entries in place, so reading into a populated object
                        // adds to its parts rather than replacing them.
                        parts = new List<global::Belsavel.Crafting.CraftPartMessage>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Belsavel.Crafting.CraftPartMessage> target = parts;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // As in CostMessage, each entry is read into a fresh part from its own
                        // sub-message, and the loop continues only while the next header is also
                        // field 3.
                        global::Belsavel.Crafting.CraftPartMessage part = Read((global::Belsavel.Crafting.CraftPartMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        target.Add(part);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // When the entries went into the object's own list, assigned is null and
                    // nothing needs writing back; only a newly created list is stored. Example:
                    // with obj.parts null and 3 entries, a new 3-element list is assigned. With
                    // obj.parts already holding 2, that same list now holds 5 and is not
                    // reassigned.
                    List<global::Belsavel.Crafting.CraftPartMessage> assigned = (object)original == (object)parts ? null : parts;
                    if (assigned != null)
                    {
                        obj.parts = assigned;
                    }
                    continue;
                }
                if (field == 4)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // ReadString returns the decoded text. The member is only assigned when that
                    // is non-null, and the last field 4 seen wins.
                    string value = reader.ReadString();
                    if (value != null)
                    {
                        obj.name = value;
                    }
                    continue;
                }
                if (field == 5)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    string value = reader.ReadString();
                    if (value != null)
                    {
                        obj.detail = value;
                    }
                    continue;
                }
                if (field == 6)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.minLevel = value;
                    continue;
                }
                if (field == 7)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.maturity = value;
                    continue;
                }
                if (field == 8)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.fertilizeCost = value;
                    continue;
                }
                if (field == 9)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.cost = value;
                    continue;
                }
                if (field == 10)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.favorCost = value;
                    continue;
                }
                if (field == 11)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // ReadInt64 pairs with the WriteInt64 used for fields 11 and 12, so the full
                    // long value is restored.
                    long value = reader.ReadInt64();
                    obj.releaseStartTime = value;
                    continue;
                }
                if (field == 12)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    long value = reader.ReadInt64();
                    obj.releaseEndTime = value;
                    continue;
                }
                if (field == 13)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // Pairs with the WriteBoolean of field 13; field 15 below is handled the same
                    // way.
                    bool value = reader.ReadBoolean();
                    obj.isLimitedTimeCraft = value;
                    continue;
                }
                if (field == 14)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.minVisibleLevel = value;
                    continue;
                }
                if (field == 15)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    bool value = reader.ReadBoolean();
                    obj.lockedByTask = value;
                    continue;
                }
                if (field == 16)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // Fields 16 and 17 go through the same Read overload. Field 16 merges into
                    // currencyCostGroupMessage and field 17 into
                    // fertilizeCurrencyCostGroupMessage, and each member is only replaced when the
                    // nested read returns non-null.
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage existing = obj.currencyCostGroupMessage;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage result = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage group = result;
                    if (group != null)
                    {
                        obj.currencyCostGroupMessage = group;
                    }
                    continue;
                }
                if (field == 17)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage existing = obj.fertilizeCurrencyCostGroupMessage;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage result = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage group = result;
                    if (group != null)
                    {
                        obj.fertilizeCurrencyCostGroupMessage = group;
                    }
                    continue;
                }
                // Any number outside 1 to 17 creates the object if needed and is skipped whole, so
                // newer fields in the data do not break reading.
                if (obj == null)
                {
                    global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            // A CraftMessage with no fields at all still comes back as a default instance.
            if (obj == null)
            {
                global::Belsavel.Crafting.CraftMessage created = new global::Belsavel.Crafting.CraftMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a CraftPartMessage as the item id and quantity in fields 1 and 2, both always
        /// emitted. Like the other Write overloads, it throws on a derived type and needs a
        /// non-null obj.
        /// </summary>
        private static void Write(global::Belsavel.Crafting.CraftPartMessage obj, ProtoWriter writer)
        {
            global::System.Type type = obj.GetType();
            if (type != typeof(global::Belsavel.Crafting.CraftPartMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Crafting.CraftPartMessage), type);
            }
            int itemId = obj.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
            int quantity = obj.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
        }

        /// <summary>
        /// Reads a CraftPartMessage. The CraftMessage Read always calls it with null, so each list
        /// entry becomes a new object, and any field other than 1 or 2 is skipped.
        /// </summary>
        private static global::Belsavel.Crafting.CraftPartMessage Read(global::Belsavel.Crafting.CraftPartMessage obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftPartMessage created = new global::Belsavel.Crafting.CraftPartMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.itemId = value;
                    continue;
                }
                if (field == 2)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftPartMessage created = new global::Belsavel.Crafting.CraftPartMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.quantity = value;
                    continue;
                }
                if (obj == null)
                {
                    global::Belsavel.Crafting.CraftPartMessage created = new global::Belsavel.Crafting.CraftPartMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Crafting.CraftPartMessage created = new global::Belsavel.Crafting.CraftPartMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a CraftProductMessage: item id, quantity and xp as always-present int fields 1 to
        /// 3. It shares field numbers 1 and 2 with CraftPartMessage, but it is a separate type with
        /// its own overloads.
        /// </summary>
        private static void Write(global::Belsavel.Crafting.CraftProductMessage obj, ProtoWriter writer)
        {
            global::System.Type type = obj.GetType();
            if (type != typeof(global::Belsavel.Crafting.CraftProductMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Crafting.CraftProductMessage), type);
            }
            int itemId = obj.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
            int quantity = obj.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
            int xp = obj.xp;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(xp, writer);
        }

        /// <summary>
        /// Reads a CraftProductMessage. When called from the CraftMessage Read, obj is the existing
        /// product, so these fields overwrite its values rather than building a new product.
        /// </summary>
        private static global::Belsavel.Crafting.CraftProductMessage Read(global::Belsavel.Crafting.CraftProductMessage obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftProductMessage created = new global::Belsavel.Crafting.CraftProductMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.itemId = value;
                    continue;
                }
                if (field == 2)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftProductMessage created = new global::Belsavel.Crafting.CraftProductMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.quantity = value;
                    continue;
                }
                if (field == 3)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Crafting.CraftProductMessage created = new global::Belsavel.Crafting.CraftProductMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.xp = value;
                    continue;
                }
                if (obj == null)
                {
                    global::Belsavel.Crafting.CraftProductMessage created = new global::Belsavel.Crafting.CraftProductMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Crafting.CraftProductMessage created = new global::Belsavel.Crafting.CraftProductMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a DailyBonusNoticeMessage. The nested display notice goes in field 1 only when
        /// non-null, and the two counters in fields 2 and 3 are always written.
        /// </summary>
        private static void Write(global::Belsavel.DisplayNotice.DailyBonusNoticeMessage obj, ProtoWriter writer)
        {
            global::System.Type type = obj.GetType();
            if (type != typeof(global::Belsavel.DisplayNotice.DailyBonusNoticeMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.DailyBonusNoticeMessage), type);
            }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = obj.displayNotice;
            if (displayNotice == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)displayNotice, writer);
                Write(displayNotice, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int dailyBonusCount = obj.dailyBonusCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(dailyBonusCount, writer);
            int bonusAmount = obj.bonusAmount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(bonusAmount, writer);
        }

        /// <summary>
        /// Reads a DailyBonusNoticeMessage. Field 1 merges into the existing displayNotice through
        /// that type's own Read overload, and fields 2 and 3 overwrite the counters.
        /// </summary>
        private static global::Belsavel.DisplayNotice.DailyBonusNoticeMessage Read(global::Belsavel.DisplayNotice.DailyBonusNoticeMessage obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (obj == null)
                    {
                        global::Belsavel.DisplayNotice.DailyBonusNoticeMessage created = new global::Belsavel.DisplayNotice.DailyBonusNoticeMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    global::Belsavel.DisplayNotice.DisplayNoticeMessage existing = obj.displayNotice;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Belsavel.DisplayNotice.DisplayNoticeMessage result = Read(existing, reader);
                    // EndSubItem must run before the outer loop reads its next header, so the
                    // reader resumes right after the notice's bytes.
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = result;
                    if (displayNotice != null)
                    {
                        obj.displayNotice = displayNotice;
                    }
                    continue;
                }
                if (field == 2)
                {
                    if (obj == null)
                    {
                        global::Belsavel.DisplayNotice.DailyBonusNoticeMessage created = new global::Belsavel.DisplayNotice.DailyBonusNoticeMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.dailyBonusCount = value;
                    continue;
                }
                if (field == 3)
                {
                    if (obj == null)
                    {
                        global::Belsavel.DisplayNotice.DailyBonusNoticeMessage created = new global::Belsavel.DisplayNotice.DailyBonusNoticeMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.bonusAmount = value;
                    continue;
                }
                if (obj == null)
                {
                    global::Belsavel.DisplayNotice.DailyBonusNoticeMessage created = new global::Belsavel.DisplayNotice.DailyBonusNoticeMessage();
                    ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.DisplayNotice.DailyBonusNoticeMessage created = new global::Belsavel.DisplayNotice.DailyBonusNoticeMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a DebugForceSDVUpdateMessage, whose only field is the wrapped RequestMessage in
        /// field 1. With a null RequestMessage, the body is empty.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.DebugForceSDVUpdateMessage obj, ProtoWriter writer)
        {
            global::System.Type type = ((object)obj).GetType();
            if (type != typeof(global::Belsavel.Core.API.DebugForceSDVUpdateMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.DebugForceSDVUpdateMessage), type);
            }
            global::Belsavel.Core.API.RequestMessage requestMessage = obj.RequestMessage;
            if (requestMessage == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)requestMessage, writer);
                Write(requestMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a DebugForceSDVUpdateMessage. Without a field 1, the result is a default instance
        /// whose RequestMessage is whatever its constructor set.
        /// </summary>
        private static global::Belsavel.Core.API.DebugForceSDVUpdateMessage Read(global::Belsavel.Core.API.DebugForceSDVUpdateMessage obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (obj == null)
                    {
                        global::Belsavel.Core.API.DebugForceSDVUpdateMessage created = new global::Belsavel.Core.API.DebugForceSDVUpdateMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // The existing RequestMessage is handed to its Read overload so repeated field
                    // 1 entries merge; a null result leaves the member unchanged.
                    global::Belsavel.Core.API.RequestMessage existing = obj.RequestMessage;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Belsavel.Core.API.RequestMessage result = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    global::Belsavel.Core.API.RequestMessage requestMessage = result;
                    if (requestMessage != null)
                    {
                        obj.RequestMessage = requestMessage;
                    }
                    continue;
                }
                if (obj == null)
                {
                    global::Belsavel.Core.API.DebugForceSDVUpdateMessage created = new global::Belsavel.Core.API.DebugForceSDVUpdateMessage();
                    ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                global::Belsavel.Core.API.DebugForceSDVUpdateMessage created = new global::Belsavel.Core.API.DebugForceSDVUpdateMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }

        /// <summary>
        /// Writes a DecorationNodeMessage: nodeId is always written as field 1, while prefabName is
        /// written as field 2 only when non-null.
        /// </summary>
        private static void Write(global::Belsavel.DecorationNodes.DecorationNodeMessage obj, ProtoWriter writer)
        {
            global::System.Type type = obj.GetType();
            if (type != typeof(global::Belsavel.DecorationNodes.DecorationNodeMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DecorationNodes.DecorationNodeMessage), type);
            }
            int nodeId = obj.nodeId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(nodeId, writer);
            string prefabName = obj.prefabName;
            if (prefabName == null)
            {
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(prefabName, writer);
            }
        }

        /// <summary>
        /// Reads a DecorationNodeMessage, overwriting nodeId and prefabName as their fields arrive
        /// and skipping any other field number.
        /// </summary>
        private static global::Belsavel.DecorationNodes.DecorationNodeMessage Read(global::Belsavel.DecorationNodes.DecorationNodeMessage obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (obj == null)
                    {
                        global::Belsavel.DecorationNodes.DecorationNodeMessage created = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    int value = reader.ReadInt32();
                    obj.nodeId = value;
                    continue;
                }
                if (field == 2)
                {
                    if (obj == null)
                    {
                        global::Belsavel.DecorationNodes.DecorationNodeMessage created = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
                        ProtoReader.NoteObject((object)created, reader);
                        obj = created;
                    }
                    // A non-null string replaces prefabName. When field 2 is absent, the existing
                    // name, or the constructor's value on a new object, stays.
                    string value = reader.ReadString();
                    if (value != null)
                    {
                        obj.prefabName = value;
                    }
                    continue;
                }
                if (obj == null)
                {
                    global::Belsavel.DecorationNodes.DecorationNodeMessage created = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    obj = created;
                }
                reader.SkipField();
            }
            if (obj == null)
            {
                // An empty node message still yields a default DecorationNodeMessage, never null.
                global::Belsavel.DecorationNodes.DecorationNodeMessage created = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
                ProtoReader.NoteObject((object)created, reader);
                obj = created;
            }
            return obj;
        }
    }
}
