/*
 * Serializes a set of tutorial, baby-tracking and world-map vignette messages to the protobuf wire
 * format, and reads them back, as static Write/Read overload pairs on this TypeModel. Each Write
 * emits one message's fields in field-number order. Nested messages are framed by the caller with
 * StartSubItem/EndSubItem and then written through the overload that matches the field's type.
 * Each Read loops over field headers until the reader reports 0, which marks the end of the
 * current sub-item or stream. It creates its target instance on first need and merges the decoded
 * fields into whatever instance the caller passed. Scalars are written even at their default
 * values, while null references and null lists are left out entirely.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
        /// <summary>
        /// Writes fields 1 to 8 in order. The three step lists become repeated length-delimited
        /// entries, and itemIds becomes one varint entry per element. The three booleans are
        /// written whether true or false. The power-up slot is written only when present. The
        /// caller must already have opened the sub-item that encloses this message, so nested
        /// writes land inside its length prefix.
        /// </summary>
        private static void Write(Belsavel.Game.TutorialMessage value, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A derived instance is reported through
            // ThrowUnexpectedSubtype instead of being written under this field layout, which would
            // drop its extra fields without a trace.
            if (((object)value).GetType() != typeof(Belsavel.Game.TutorialMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Game.TutorialMessage), ((object)value).GetType());
            }
            // A null list writes nothing, and so does an empty list. On reading back, the two
            // cannot be told apart, and the target keeps whatever list it already had.
            if (value.preGameSteps != null)
            {
                global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> list = value.preGameSteps;
                global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage>.Enumerator enumerator3 = list.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    var current = enumerator3.Current;
                    // The repeated field is not packed, so every element gets its own header and
                    // length prefix. A list of three steps produces three separate field-1
                    // entries, and the reader gathers them back into one list.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // StartSubItem reserves room for the element's length, and EndSubItem fills it
                    // in once the nested Write has finished. The token must go back to the same
                    // writer, and the pairs must nest strictly.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            if (value.inGameSteps != null)
            {
                global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> list = value.inGameSteps;
                global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage>.Enumerator enumerator3 = list.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    var current2 = enumerator3.Current;
                    // Framed the same way as the pre-game steps. The reader tells the three step
                    // lists apart only by the field numbers 1, 2 and 3, so these numbers must not
                    // be swapped.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
                    Write(current2, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                }
            }
            if (value.postGameSteps != null)
            {
                global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> list = value.postGameSteps;
                global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage>.Enumerator enumerator3 = list.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    var current3 = enumerator3.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(current3, writer);
                    Write(current3, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                }
            }
            // Each id is written as a plain varint with its own header, not as one packed block.
            // The reader for field 4 accepts both forms.
            if (value.itemIds != null)
            {
                global::System.Collections.Generic.List<int> list = value.itemIds;
                global::System.Collections.Generic.List<int>.Enumerator enumerator3 = list.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    var current4 = enumerator3.Current;
                    // WriteInt32 uses a standard varint. For [7, 300], the output is header 0x20
                    // then 0x07, followed by header 0x20 then 0xAC 0x02. A negative id takes ten
                    // bytes.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(current4, writer);
                }
            }
            // These booleans are written even when false, so each costs two bytes: a one-byte
            // header (5<<3 = 40) and a 0 or 1. The reader therefore always sees an explicit value.
            bool disablePauseButton = value.disablePauseButton;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(disablePauseButton, writer);
            bool disableReplayButton = value.disableReplayButton;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(disableReplayButton, writer);
            bool disableEndGameBonus = value.disableEndGameBonus;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(disableEndGameBonus, writer);
            // When the slot is null, field 8 is left out altogether. A reader merging into an
            // existing TutorialMessage then keeps that object's current slot.
            if (value.preGamePowerUpSlot != null)
            {
                Belsavel.Puzzle.TileSlotMessage preGamePowerUpSlot = value.preGamePowerUpSlot;
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem(preGamePowerUpSlot, writer);
                Write(preGamePowerUpSlot, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
            }
        }

        /// <summary>
        /// The loop ends when ReadFieldHeader returns 0, which happens at the end of the enclosing
        /// sub-item or of the stream. It merges each field into the given value and creates a new
        /// TutorialMessage only if value is null. The result is never null: an input with no fields
        /// still yields a default-constructed instance.
        /// </summary>
        private static Belsavel.Game.TutorialMessage Read(Belsavel.Game.TutorialMessage value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    // The instance is created lazily on the first field, and NoteObject registers
                    // it with the reader before its fields are filled. Every branch repeats this,
                    // since any field may arrive first.
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage;
                    }
                    // The original list reference is kept so that, after reading, the code can
                    // tell whether it had to create a new list that still needs storing on value.
                    global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> preGameSteps = value.preGameSteps;
                    global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> preGameSteps2 = preGameSteps;
                    if (preGameSteps == null)
                    {
                        preGameSteps = new global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage>();
                    }
                    int fieldNumber;
                    // The field number is captured so that TryReadFieldHeader consumes only
                    // further headers of this same field. A header for any other field is left in
                    // place for the outer loop to dispatch.
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> list = preGameSteps;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes the step Read build a fresh element. Entries are
                        // always appended as new objects and never merged into existing list
                        // items.
                        Belsavel.Game.TutorialStepMessage current = Read((Belsavel.Game.TutorialStepMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(current);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // The local becomes non-null only when a new list was created in this branch.
                    // A list that already existed was filled in place and does not need assigning
                    // back.
                    preGameSteps2 = ((preGameSteps2 == preGameSteps) ? null : preGameSteps);
                    if (preGameSteps2 != null)
                    {
                        value.preGameSteps = preGameSteps2;
                    }
                }
                else if (field == 2)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage3;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage3 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage3;
                    }
                    global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> inGameSteps = value.inGameSteps;
                    global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> inGameSteps2 = inGameSteps;
                    if (inGameSteps == null)
                    {
                        inGameSteps = new global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage>();
                    }
                    int fieldNumber;
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> list2 = inGameSteps;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.TutorialStepMessage current = Read((Belsavel.Game.TutorialStepMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list2.Add(current);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    inGameSteps2 = ((inGameSteps2 == inGameSteps) ? null : inGameSteps);
                    if (inGameSteps2 != null)
                    {
                        value.inGameSteps = inGameSteps2;
                    }
                }
                else if (field == 3)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage5;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage5 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage5;
                    }
                    global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> postGameSteps = value.postGameSteps;
                    global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> postGameSteps2 = postGameSteps;
                    if (postGameSteps == null)
                    {
                        postGameSteps = new global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage>();
                    }
                    int fieldNumber;
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::Belsavel.Game.TutorialStepMessage> list3 = postGameSteps;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.TutorialStepMessage current = Read((Belsavel.Game.TutorialStepMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list3.Add(current);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    postGameSteps2 = ((postGameSteps2 == postGameSteps) ? null : postGameSteps);
                    if (postGameSteps2 != null)
                    {
                        value.postGameSteps = postGameSteps2;
                    }
                }
                else if (field == 4)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage7;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage7 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage7;
                    }
                    global::System.Collections.Generic.List<int> itemIds = value.itemIds;
                    global::System.Collections.Generic.List<int> itemIds2 = itemIds;
                    if (itemIds == null)
                    {
                        itemIds = new global::System.Collections.Generic.List<int>();
                    }
                    int fieldNumber;
                    // Field 4 accepts both encodings. A varint wire type means one id per header,
                    // read in a loop over repeated headers. A length-delimited wire type means a
                    // packed block, so [7, 300] arrives as one entry holding 0x07 0xAC 0x02.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        do
                        {
                            global::System.Collections.Generic.List<int> list = itemIds;
                            int item = reader.ReadInt32();
                            list.Add(item);
                            // The field number is read after each value, so TryReadFieldHeader
                            // keeps looping only while the next header is again field 4.
                            fieldNumber = reader.FieldNumber;
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // HasSubValue stays true until the packed block's declared length is used
                        // up. A zero-length block adds no ids, but the list is still created if it
                        // was null.
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            itemIds.Add(reader.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    }
                    itemIds2 = ((itemIds2 == itemIds) ? null : itemIds);
                    if (itemIds2 != null)
                    {
                        value.itemIds = itemIds2;
                    }
                }
                else if (field == 5)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage9;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage9 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage9;
                    }
                    // If a field appears more than once, each later value overwrites the earlier
                    // one, so the last occurrence in the stream wins.
                    bool disablePauseButton = reader.ReadBoolean();
                    value.disablePauseButton = disablePauseButton;
                }
                else if (field == 6)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage11;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage11 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage11;
                    }
                    bool disableReplayButton = reader.ReadBoolean();
                    value.disableReplayButton = disableReplayButton;
                }
                else if (field == 7)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage13;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage13 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage13;
                    }
                    bool disableEndGameBonus = reader.ReadBoolean();
                    value.disableEndGameBonus = disableEndGameBonus;
                }
                else if (field == 8)
                {
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage tutorialMessage15;
                        ProtoBuf.ProtoReader.NoteObject(tutorialMessage15 = new Belsavel.Game.TutorialMessage(), reader);
                        value = tutorialMessage15;
                    }
                    // The existing slot is passed down, so the decoded fields merge into it rather
                    // than replacing it. The returned instance is stored only when it is non-null.
                    Belsavel.Puzzle.TileSlotMessage preGamePowerUpSlot = value.preGamePowerUpSlot;
                    ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Belsavel.Puzzle.TileSlotMessage tileSlotMessage = Read(preGamePowerUpSlot, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                    if (tileSlotMessage != null)
                    {
                        value.preGamePowerUpSlot = tileSlotMessage;
                    }
                }
                else
                {
                    // An unknown field number is skipped whole by SkipField, whatever its wire
                    // type, so newer data with extra fields still reads. The instance is still
                    // created here, so such input returns an object rather than null.
                    if (value == null)
                    {
                        Belsavel.Game.TutorialMessage @object;
                        ProtoBuf.ProtoReader.NoteObject(@object = new Belsavel.Game.TutorialMessage(), reader);
                        value = @object;
                    }
                    reader.SkipField();
                }
            }
            // This is reached when no fields were read at all, for example from a zero-length
            // sub-item. A fresh default instance is returned instead of null, and callers
            // appending to lists rely on that.
            if (value == null)
            {
                Belsavel.Game.TutorialMessage tutorialMessage17;
                ProtoBuf.ProtoReader.NoteObject(tutorialMessage17 = new Belsavel.Game.TutorialMessage(), reader);
                value = tutorialMessage17;
            }
            return value;
        }

        /// <summary>
        /// Writes the step's action and components as nested messages only when present. The two
        /// delays are always written as four-byte floats, and each highlighted slot is written as
        /// its own field-5 entry.
        /// </summary>
        private static void Write(Belsavel.Game.TutorialStepMessage value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(Belsavel.Game.TutorialStepMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Game.TutorialStepMessage), ((object)value).GetType());
            }
            if (value.action != null)
            {
                Belsavel.Game.TutorialActionMessage action = value.action;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(action, writer);
                Write(action, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            if (value.components != null)
            {
                Belsavel.Game.TutorialComponentsMessage components = value.components;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(components, writer);
                Write(components, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
            // Fixed32 carries the float's four IEEE bytes directly. Even a delay of 0f costs five
            // bytes: a one-byte header plus four data bytes.
            float stepDelay = value.stepDelay;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(stepDelay, writer);
            float interDialogDelay = value.interDialogDelay;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(interDialogDelay, writer);
            // Null and empty slot lists both write nothing. Each element is framed separately as a
            // length-delimited sub-item under field 5.
            if (value.slotsToHighlight != null)
            {
                global::System.Collections.Generic.List<global::Belsavel.Puzzle.TileSlotMessage> list = value.slotsToHighlight;
                global::System.Collections.Generic.List<global::Belsavel.Puzzle.TileSlotMessage>.Enumerator enumerator4 = list.GetEnumerator();
                while (enumerator4.MoveNext())
                {
                    var current = enumerator4.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    Write(current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                }
            }
        }

        /// <summary>
        /// Uses the same read loop as the other Read overloads, written as a switch. Fields 1 and 2
        /// merge into existing nested objects, fields 3 and 4 overwrite the delays, and field 5
        /// appends to the highlight list.
        /// </summary>
        private static Belsavel.Game.TutorialStepMessage Read(Belsavel.Game.TutorialStepMessage value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            Belsavel.Game.TutorialStepMessage tutorialStepMessage;
                            ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage = new Belsavel.Game.TutorialStepMessage(), reader);
                            value = tutorialStepMessage;
                        }
                        // The current action is handed to the nested Read so its fields merge in
                        // place. When the step already has an action, that same object is updated.
                        Belsavel.Game.TutorialActionMessage action = value.action;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.TutorialActionMessage tutorialActionMessage = Read(action, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (tutorialActionMessage != null)
                        {
                            value.action = tutorialActionMessage;
                        }
                        break;
                    }
                    case 2:
                    {
                        if (value == null)
                        {
                            Belsavel.Game.TutorialStepMessage tutorialStepMessage2;
                            ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage2 = new Belsavel.Game.TutorialStepMessage(), reader);
                            value = tutorialStepMessage2;
                        }
                        Belsavel.Game.TutorialComponentsMessage components = value.components;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Belsavel.Game.TutorialComponentsMessage tutorialComponentsMessage = Read(components, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                        if (tutorialComponentsMessage != null)
                        {
                            value.components = tutorialComponentsMessage;
                        }
                        break;
                    }
                    case 3:
                    {
                        if (value == null)
                        {
                            Belsavel.Game.TutorialStepMessage tutorialStepMessage4;
                            ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage4 = new Belsavel.Game.TutorialStepMessage(), reader);
                            value = tutorialStepMessage4;
                        }
                        // ReadSingle expects the Fixed32 layout that Write produces here. A later
                        // field-3 entry replaces the earlier delay.
                        float stepDelay = reader.ReadSingle();
                        value.stepDelay = stepDelay;
                        break;
                    }
                    case 4:
                    {
                        if (value == null)
                        {
                            Belsavel.Game.TutorialStepMessage tutorialStepMessage6;
                            ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage6 = new Belsavel.Game.TutorialStepMessage(), reader);
                            value = tutorialStepMessage6;
                        }
                        float interDialogDelay = reader.ReadSingle();
                        value.interDialogDelay = interDialogDelay;
                        break;
                    }
                    case 5:
                    {
                        if (value == null)
                        {
                            Belsavel.Game.TutorialStepMessage tutorialStepMessage8;
                            ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage8 = new Belsavel.Game.TutorialStepMessage(), reader);
                            value = tutorialStepMessage8;
                        }
                        // The same trick as the step lists: the original reference is remembered
                        // so a newly created list can be detected and stored afterwards.
                        global::System.Collections.Generic.List<global::Belsavel.Puzzle.TileSlotMessage> slotsToHighlight = value.slotsToHighlight;
                        global::System.Collections.Generic.List<global::Belsavel.Puzzle.TileSlotMessage> slotsToHighlight2 = slotsToHighlight;
                        if (slotsToHighlight == null)
                        {
                            slotsToHighlight = new global::System.Collections.Generic.List<global::Belsavel.Puzzle.TileSlotMessage>();
                        }
                        int fieldNumber;
                        fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Belsavel.Puzzle.TileSlotMessage> list = slotsToHighlight;
                            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each highlighted slot is built fresh from null, so repeated entries
                            // always append new TileSlotMessage objects.
                            Belsavel.Puzzle.TileSlotMessage current = Read((Belsavel.Puzzle.TileSlotMessage)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                            list.Add(current);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        slotsToHighlight2 = ((slotsToHighlight2 == slotsToHighlight) ? null : slotsToHighlight);
                        if (slotsToHighlight2 != null)
                        {
                            value.slotsToHighlight = slotsToHighlight2;
                        }
                        break;
                    }
                    // Unknown fields are skipped but still force the step to exist. A stream
                    // holding only unrecognized fields still returns a step instance.
                    default:
                        if (value == null)
                        {
                            Belsavel.Game.TutorialStepMessage tutorialStepMessage9;
                            ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage9 = new Belsavel.Game.TutorialStepMessage(), reader);
                            value = tutorialStepMessage9;
                        }
                        reader.SkipField();
                        break;
                }
            }
            if (value == null)
            {
                Belsavel.Game.TutorialStepMessage tutorialStepMessage11;
                ProtoBuf.ProtoReader.NoteObject(tutorialStepMessage11 = new Belsavel.Game.TutorialStepMessage(), reader);
                value = tutorialStepMessage11;
            }
            return value;
        }

        /// <summary>
        /// Writes the base change-event data as field 1 and the id-to-flag map as field 2. Each is
        /// a nested length-delimited sub-item, written only when non-null.
        /// </summary>
        private static void Write(Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage), ((object)value).GetType());
            }
            if (value.ChangeEventMessage != null)
            {
                Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            if (value.babyIdToDialogSeenFlagMap != null)
            {
                // The map is written through its own message overload, so its internal layout is
                // whatever that overload produces. Here it is only wrapped with a length prefix.
                IntToIntDictionaryMessage intToIntDictionaryMessage = value.babyIdToDialogSeenFlagMap;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(intToIntDictionaryMessage, writer);
                Write(intToIntDictionaryMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
            }
        }

        /// <summary>
        /// Uses the same field loop and lazy creation as the other Read overloads, covering fields
        /// 1 and 2 and skipping anything else.
        /// </summary>
        private static Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage Read(Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (value == null)
                    {
                        Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage updateNewBabiesSeenChangeEventMessage;
                        ProtoBuf.ProtoReader.NoteObject(updateNewBabiesSeenChangeEventMessage = new Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage(), reader);
                        value = updateNewBabiesSeenChangeEventMessage;
                    }
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                else if (field == 2)
                {
                    if (value == null)
                    {
                        Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage updateNewBabiesSeenChangeEventMessage3;
                        ProtoBuf.ProtoReader.NoteObject(updateNewBabiesSeenChangeEventMessage3 = new Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage(), reader);
                        value = updateNewBabiesSeenChangeEventMessage3;
                    }
                    // The existing map is passed in so the decoded entries merge into it. The
                    // result replaces the field only when it is non-null.
                    IntToIntDictionaryMessage intToIntDictionaryMessage = value.babyIdToDialogSeenFlagMap;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    IntToIntDictionaryMessage intToIntDictionaryMessage2 = Read(intToIntDictionaryMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    IntToIntDictionaryMessage intToIntDictionaryMessage3 = intToIntDictionaryMessage2;
                    if (intToIntDictionaryMessage3 != null)
                    {
                        value.babyIdToDialogSeenFlagMap = intToIntDictionaryMessage3;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage updateNewBabiesSeenChangeEventMessage5;
                        ProtoBuf.ProtoReader.NoteObject(updateNewBabiesSeenChangeEventMessage5 = new Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage(), reader);
                        value = updateNewBabiesSeenChangeEventMessage5;
                    }
                    reader.SkipField();
                }
            }
            if (value == null)
            {
                Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage updateNewBabiesSeenChangeEventMessage7;
                ProtoBuf.ProtoReader.NoteObject(updateNewBabiesSeenChangeEventMessage7 = new Belsavel.Game.ChangeEvents.UpdateNewBabiesSeenChangeEventMessage(), reader);
                value = updateNewBabiesSeenChangeEventMessage7;
            }
            return value;
        }

        /// <summary>
        /// Writes all four scalars unconditionally, so a baby with id 0, both flags false and flag
        /// 0 still produces four header-value pairs of two bytes each.
        /// </summary>
        private static void Write(Belsavel.Game.UserBabyMessage value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(Belsavel.Game.UserBabyMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Game.UserBabyMessage), ((object)value).GetType());
            }
            int babyId = value.babyId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(babyId, writer);
            bool acquired = value.acquired;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(acquired, writer);
            bool unlocked = value.unlocked;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(unlocked, writer);
            int dialogSeenFlag = value.dialogSeenFlag;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(dialogSeenFlag, writer);
        }

        /// <summary>
        /// Each field overwrites the matching member, so a partial stream leaves the other members
        /// of a passed-in instance unchanged.
        /// </summary>
        private static Belsavel.Game.UserBabyMessage Read(Belsavel.Game.UserBabyMessage value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (value == null)
                    {
                        Belsavel.Game.UserBabyMessage userBabyMessage;
                        ProtoBuf.ProtoReader.NoteObject(userBabyMessage = new Belsavel.Game.UserBabyMessage(), reader);
                        value = userBabyMessage;
                    }
                    // The id is decoded as a standard int32 varint, matching WriteInt32 on the
                    // write side.
                    int babyId = reader.ReadInt32();
                    value.babyId = babyId;
                }
                else if (field == 2)
                {
                    if (value == null)
                    {
                        Belsavel.Game.UserBabyMessage userBabyMessage3;
                        ProtoBuf.ProtoReader.NoteObject(userBabyMessage3 = new Belsavel.Game.UserBabyMessage(), reader);
                        value = userBabyMessage3;
                    }
                    bool acquired = reader.ReadBoolean();
                    value.acquired = acquired;
                }
                else if (field == 3)
                {
                    if (value == null)
                    {
                        Belsavel.Game.UserBabyMessage userBabyMessage5;
                        ProtoBuf.ProtoReader.NoteObject(userBabyMessage5 = new Belsavel.Game.UserBabyMessage(), reader);
                        value = userBabyMessage5;
                    }
                    bool unlocked = reader.ReadBoolean();
                    value.unlocked = unlocked;
                }
                else if (field == 4)
                {
                    if (value == null)
                    {
                        Belsavel.Game.UserBabyMessage userBabyMessage7;
                        ProtoBuf.ProtoReader.NoteObject(userBabyMessage7 = new Belsavel.Game.UserBabyMessage(), reader);
                        value = userBabyMessage7;
                    }
                    // The flag is read as a plain int32, with the same encoding as the id, and
                    // stored unchanged.
                    int dialogSeenFlag = reader.ReadInt32();
                    value.dialogSeenFlag = dialogSeenFlag;
                }
                else
                {
                    if (value == null)
                    {
                        Belsavel.Game.UserBabyMessage userBabyMessage9;
                        ProtoBuf.ProtoReader.NoteObject(userBabyMessage9 = new Belsavel.Game.UserBabyMessage(), reader);
                        value = userBabyMessage9;
                    }
                    reader.SkipField();
                }
            }
            if (value == null)
            {
                Belsavel.Game.UserBabyMessage userBabyMessage11;
                ProtoBuf.ProtoReader.NoteObject(userBabyMessage11 = new Belsavel.Game.UserBabyMessage(), reader);
                value = userBabyMessage11;
            }
            return value;
        }

        /// <summary>
        /// Always writes the level id. Each animation name becomes its own field-2 string entry,
        /// and each script becomes a field-3 nested message. Null lists are left out.
        /// </summary>
        private static void Write(Belsavel.Game.WorldMapVignetteMessage value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(Belsavel.Game.WorldMapVignetteMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Game.WorldMapVignetteMessage), ((object)value).GetType());
            }
            int levelId = value.levelId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(levelId, writer);
            if (value.animationNames != null)
            {
                global::System.Collections.Generic.List<string> animationNames = value.animationNames;
                global::System.Collections.Generic.List<string>.Enumerator enumerator3 = animationNames.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    var current = enumerator3.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    // Strings are length-delimited UTF-8 with no nested framing, so no
                    // StartSubItem/EndSubItem pair is needed here, unlike the script messages
                    // below.
                    ProtoBuf.ProtoWriter.WriteString(current, writer);
                }
            }
            if (value.scripts != null)
            {
                global::System.Collections.Generic.List<global::Belsavel.Game.WorldMapVignetteScriptMessage> scripts = value.scripts;
                global::System.Collections.Generic.List<global::Belsavel.Game.WorldMapVignetteScriptMessage>.Enumerator enumerator5 = scripts.GetEnumerator();
                while (enumerator5.MoveNext())
                {
                    var current2 = enumerator5.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current2, writer);
                    Write(current2, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }

        /// <summary>
        /// Follows the shared read pattern. The level id is overwritten, names and scripts are
        /// appended to their lists, and unknown fields are skipped.
        /// </summary>
        private static Belsavel.Game.WorldMapVignetteMessage Read(Belsavel.Game.WorldMapVignetteMessage value, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                if (field == 1)
                {
                    if (value == null)
                    {
                        Belsavel.Game.WorldMapVignetteMessage worldMapVignetteMessage;
                        ProtoBuf.ProtoReader.NoteObject(worldMapVignetteMessage = new Belsavel.Game.WorldMapVignetteMessage(), reader);
                        value = worldMapVignetteMessage;
                    }
                    int levelId = reader.ReadInt32();
                    value.levelId = levelId;
                }
                else if (field == 2)
                {
                    if (value == null)
                    {
                        Belsavel.Game.WorldMapVignetteMessage worldMapVignetteMessage3;
                        ProtoBuf.ProtoReader.NoteObject(worldMapVignetteMessage3 = new Belsavel.Game.WorldMapVignetteMessage(), reader);
                        value = worldMapVignetteMessage3;
                    }
                    global::System.Collections.Generic.List<string> animationNames = value.animationNames;
                    global::System.Collections.Generic.List<string> animationNames2 = animationNames;
                    if (animationNames == null)
                    {
                        animationNames = new global::System.Collections.Generic.List<string>();
                    }
                    int fieldNumber;
                    // Here the field number is taken inside the loop, after each string. It stays
                    // 2 throughout, so consecutive field-2 entries are gathered in one pass.
                    do
                    {
                        global::System.Collections.Generic.List<string> list = animationNames;
                        string item = reader.ReadString();
                        list.Add(item);
                        fieldNumber = reader.FieldNumber;
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // The list is stored on value only when it was newly created. An existing list
                    // was appended to in place.
                    animationNames2 = ((animationNames2 == animationNames) ? null : animationNames);
                    if (animationNames2 != null)
                    {
                        value.animationNames = animationNames2;
                    }
                }
                else if (field == 3)
                {
                    if (value == null)
                    {
                        Belsavel.Game.WorldMapVignetteMessage worldMapVignetteMessage6;
                        ProtoBuf.ProtoReader.NoteObject(worldMapVignetteMessage6 = new Belsavel.Game.WorldMapVignetteMessage(), reader);
                        value = worldMapVignetteMessage6;
                    }
                    global::System.Collections.Generic.List<global::Belsavel.Game.WorldMapVignetteScriptMessage> scripts = value.scripts;
                    global::System.Collections.Generic.List<global::Belsavel.Game.WorldMapVignetteScriptMessage> scripts2 = scripts;
                    if (scripts == null)
                    {
                        scripts = new global::System.Collections.Generic.List<global::Belsavel.Game.WorldMapVignetteScriptMessage>();
                    }
                    int fieldNumber;
                    fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::Belsavel.Game.WorldMapVignetteScriptMessage> list2 = scripts;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes every decoded script a new
                        // WorldMapVignetteScriptMessage appended to the list.
                        Belsavel.Game.WorldMapVignetteScriptMessage current = Read((Belsavel.Game.WorldMapVignetteScriptMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list2.Add(current);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    scripts2 = ((scripts2 == scripts) ? null : scripts);
                    if (scripts2 != null)
                    {
                        value.scripts = scripts2;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Belsavel.Game.WorldMapVignetteMessage worldMapVignetteMessage8;
                        ProtoBuf.ProtoReader.NoteObject(worldMapVignetteMessage8 = new Belsavel.Game.WorldMapVignetteMessage(), reader);
                        value = worldMapVignetteMessage8;
                    }
                    reader.SkipField();
                }
            }
            if (value == null)
            {
                Belsavel.Game.WorldMapVignetteMessage worldMapVignetteMessage10;
                ProtoBuf.ProtoReader.NoteObject(worldMapVignetteMessage10 = new Belsavel.Game.WorldMapVignetteMessage(), reader);
                value = worldMapVignetteMessage10;
            }
            return value;
        }

        /// <summary>
        /// Writes the character position as a varint and the delay as a four-byte float, both
        /// always present. The script string is written only when it is non-null.
        /// </summary>
        private static void Write(Belsavel.Game.WorldMapVignetteScriptMessage value, ProtoBuf.ProtoWriter writer)
        {
            if (((object)value).GetType() != typeof(Belsavel.Game.WorldMapVignetteScriptMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Game.WorldMapVignetteScriptMessage), ((object)value).GetType());
            }
            int characterPosition = value.characterPosition;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(characterPosition, writer);
            float delay = value.delay;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(delay, writer);
            // A null script leaves field 3 out entirely. A reader merging into an existing script
            // message keeps that object's current string.
            if (value.script != null)
            {
                string script = value.script;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(script, writer);
            }
        }
    }
}
