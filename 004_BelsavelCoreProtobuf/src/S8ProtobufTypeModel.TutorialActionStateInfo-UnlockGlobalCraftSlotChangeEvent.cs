/*
 * Converts tutorial, level-unlock and craft-slot message objects to and from the protobuf wire
 * format, with one Write and one Read overload per message type, all static members of a partial
 * TypeModel. Each Write checks the exact runtime type, then emits fields in ascending field-number
 * order, recursing into the matching Write overload for nested messages between StartSubItem and
 * EndSubItem. Each Read loops over field headers until ReadFieldHeader returns zero, creates its
 * result when the first field arrives, merges into any object passed in, and skips unknown fields.
 * The field numbers in each Write must match the case labels in its Read, or a round trip silently
 * drops data.
 */
using System;
using System.Collections.Generic;
#pragma warning disable 1591, 0612
namespace Belsavel.Core.Protobuf {
    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes the three string members as fields 1, 2 and 3, each only when it is non-null. A
        /// null member produces no bytes at all, so a reader that merges into an existing object
        /// leaves that member at whatever it already held.
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.TutorialActionStateInfoMessage obj, global::ProtoBuf.ProtoWriter dest) {
            // Compares exact runtime types, so an instance of a derived class is not written
            // through this overload; it is handed, together with the expected type, to
            // ThrowUnexpectedSubtype before any field header is written.
            if(((object)obj).GetType() != typeof(global::Belsavel.Tutorials.TutorialActionStateInfoMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialActionStateInfoMessage), ((object)obj).GetType());
            string value0 = obj.stateName;
            if(value0 != null)
            {
                
                // WireType.String is the length-delimited wire type; WriteFieldHeader emits the
                // tag combining field number 1 with it, and WriteString then writes the byte
                // length followed by the UTF-8 bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(value0, dest);
            }
            string value1 = obj.animatorParameter;
            if(value1 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(value1, dest);
            }
            string value2 = obj.parameterValue;
            if(value2 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(value2, dest);
            }
        }
        /// <summary>
        /// Reads fields until ReadFieldHeader returns zero, which marks the end of the current
        /// message or sub-item. If a non-null result is passed in, fields present in the stream
        /// overwrite its members and absent fields keep their values; with null, a new instance is
        /// created on the first field, or after the loop if there was none, so the method never
        /// returns null.
        /// </summary>
        private static global::Belsavel.Tutorials.TutorialActionStateInfoMessage Read(global::Belsavel.Tutorials.TutorialActionStateInfoMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                string value;
                switch (fieldNumber) {
                    case 1:
                        // Creation is deferred until a field is actually seen, and NoteObject
                        // registers the new instance with the reader as soon as it exists, before
                        // any of its field data is read.
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialActionStateInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        value = source.ReadString();
                        // A null from ReadString leaves the previous value in place rather than
                        // clearing the member.
                        if(value != null) result.stateName = value;
                        break;
                    case 2:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialActionStateInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        value = source.ReadString();
                        if(value != null) result.animatorParameter = value;
                        break;
                    case 3:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialActionStateInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        value = source.ReadString();
                        if(value != null) result.parameterValue = value;
                        break;
                    // Unknown field numbers are passed over with SkipField, which uses the wire
                    // type from the header just read, so a message carrying extra fields still
                    // reads; an object is created here too, so a message made only of unknown
                    // fields still yields an instance.
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialActionStateInfoMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            // Reached when the stream held no fields at all, for example a zero-length sub-item; a
            // new default instance is returned instead of null.
            if(result == null) {
                result = new global::Belsavel.Tutorials.TutorialActionStateInfoMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// Field 1 holds the ChangeEventMessage as a nested length-prefixed message and is omitted
        /// when null. Field 2, tutorialId, is always written, even when it is zero, since an int
        /// has no null state and nothing here compares it to a default.
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage), ((object)obj).GetType());
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value0 = obj.ChangeEventMessage;
            if(value0 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-prefixed block and returns a token; the nested Write
                // has to run between it and EndSubItem, which closes the block with that token and
                // settles its length, so these three calls must stay paired and in this order.
                ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoWriter.StartSubItem(value0, dest);
                {
                    Write(value0, dest);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            int value1 = obj.tutorialId;
            {
                
                // Variant is the varint wire type, which uses seven payload bits per byte:
                // tutorialId 5 takes one byte, 300 takes two (0xAC 0x02), and a negative id takes
                // ten because WriteInt32 sign-extends it to 64 bits.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
            }
        }
        /// <summary>
        /// Same merge loop as the other readers: field 1 is read as a nested message, field 2
        /// replaces tutorialId, and anything else is skipped.
        /// </summary>
        private static global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage Read(global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        // The result has to exist before result.ChangeEventMessage is read on the
                        // next line, so it is created here even though this case only fills a
                        // nested member.
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        // The current nested value is passed in rather than null, so when result
                        // already holds a ChangeEventMessage, or field 1 occurs twice, the
                        // overload is given the existing object; the returned object replaces the
                        // member only when it is not null.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue_0 = result.ChangeEventMessage;
                        // StartSubItem reads the length prefix and bounds the reader to that
                        // block, so the nested Read's ReadFieldHeader returns zero at the block's
                        // end instead of running into the outer message's fields; EndSubItem then
                        // returns to the outer message.
                        ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj0 = Read(oldValue_0, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_0, source);
                        if(obj0 != null) result.ChangeEventMessage = obj0;
                        break;
                    case 2:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        // Unlike the string readers, a read int always overwrites the member,
                        // including with zero, and if field 2 appears more than once the last
                        // value wins.
                        int value = source.ReadInt32();
                        result.tutorialId = value;
                        break;
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(result == null) {
                result = new global::Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// Writes tutorialId as field 1, then every non-null element of steps as its own field 2
        /// entry and every non-null element of actions as its own field 3 entry, in array order.
        /// Null arrays and null elements produce nothing, so a reader cannot tell a null array from
        /// an empty one, and an array with gaps comes back shorter: steps [a, null, b] reads back
        /// as [a, b].
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.TutorialMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.Tutorials.TutorialMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialMessage), ((object)obj).GetType());
            int value0 = obj.tutorialId;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value0, dest);
            }
            global::Belsavel.Tutorials.TutorialStepMessage[] array1 = obj.steps;
            if (array1 != null) {
                // Each element gets its own header and length-prefixed block; nested messages
                // cannot be packed, so there is one tag per element.
                for (int i = 0; i<array1.Length ; ++i) {
                    global::Belsavel.Tutorials.TutorialStepMessage value1 = array1[i];
                    if(value1 == null) continue;
                    
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token_1 = ProtoBuf.ProtoWriter.StartSubItem(value1, dest);
                    {
                        Write(value1, dest);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token_1, dest);
                }
            }
            global::Belsavel.Tutorials.TutorialActionMessage[] array2 = obj.actions;
            if (array2 != null) {
                for (int i = 0; i<array2.Length ; ++i) {
                    global::Belsavel.Tutorials.TutorialActionMessage value2 = array2[i];
                    if(value2 == null) continue;
                    
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token_2 = ProtoBuf.ProtoWriter.StartSubItem(value2, dest);
                    {
                        Write(value2, dest);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token_2, dest);
                }
            }
        }
        /// <summary>
        /// Field 1 overwrites tutorialId; fields 2 and 3 each read a run of consecutive entries and
        /// append them to the existing array rather than replacing it, so merging into an already
        /// populated object accumulates steps and actions.
        /// </summary>
        private static global::Belsavel.Tutorials.TutorialMessage Read(global::Belsavel.Tutorials.TutorialMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                int num;
                switch (fieldNumber) {
                    case 1:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        int value = source.ReadInt32();
                        result.tutorialId = value;
                        break;
                    case 2:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        // The old array is captured before reading so that the new items can be
                        // appended after its contents once the whole run is known.
                        global::Belsavel.Tutorials.TutorialStepMessage[] oldValue_1 = result.steps;
                        global::Belsavel.Tutorials.TutorialStepMessage[] newValue_1;
                        List<global::Belsavel.Tutorials.TutorialStepMessage> list_1 = new List<global::Belsavel.Tutorials.TutorialStepMessage>();
                        // num first holds the current field number so TryReadFieldHeader keeps
                        // consuming headers only while the next field is also 2; at the first
                        // different field it returns false without consuming that header, which
                        // leaves it for the outer loop's ReadFieldHeader.
                        num = source.FieldNumber;
                        do { ProtoBuf.SubItemToken token_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is read starting from null, so it is always a fresh
                        // instance, and the TutorialStepMessage reader never returns null, so
                        // every list entry is an object.
                        var obj_1 = Read((global::Belsavel.Tutorials.TutorialStepMessage)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_1, source);
                        list_1.Add(obj_1); } while(source.TryReadFieldHeader(num));
                        global::Belsavel.Tutorials.TutorialStepMessage[] arr_1 = oldValue_1;
                        int oldLen_1 = arr_1 == null ? 0 : arr_1.Length;
                        // num is reused here for the old length, which is both the Array.Copy
                        // guard and the offset where new items start. Example: steps already holds
                        // 2 elements and the run had 3; the new array has 5 slots, old items fill
                        // indexes 0 and 1, and CopyTo places the new ones at 2 to 4.
                        num = oldLen_1;
                        newValue_1 = new global::Belsavel.Tutorials.TutorialStepMessage[oldLen_1 + list_1.Count];
                        if(num != 0) Array.Copy(oldValue_1, 0, newValue_1, 0, oldLen_1);
                        list_1.CopyTo(newValue_1, num);
                        global::Belsavel.Tutorials.TutorialStepMessage[] value_1 = newValue_1;
                        // steps is replaced with a newly built array, so any other reference to
                        // the old array keeps its old contents and sees none of the new steps.
                        if(value_1 != null) result.steps = value_1;
                        break;
                    case 3:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        // Same run-and-append logic as for steps; if field 3 entries are split by
                        // other fields, each run appends in turn, so a stream ordered 3, 2, 3
                        // still leaves actions in stream order.
                        global::Belsavel.Tutorials.TutorialActionMessage[] oldValue_2 = result.actions;
                        global::Belsavel.Tutorials.TutorialActionMessage[] newValue_2;
                        List<global::Belsavel.Tutorials.TutorialActionMessage> list_2 = new List<global::Belsavel.Tutorials.TutorialActionMessage>();
                        num = source.FieldNumber;
                        do { ProtoBuf.SubItemToken token_2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        var obj_2 = Read((global::Belsavel.Tutorials.TutorialActionMessage)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_2, source);
                        list_2.Add(obj_2); } while(source.TryReadFieldHeader(num));
                        global::Belsavel.Tutorials.TutorialActionMessage[] arr_2 = oldValue_2;
                        int oldLen_2 = arr_2 == null ? 0 : arr_2.Length;
                        num = oldLen_2;
                        newValue_2 = new global::Belsavel.Tutorials.TutorialActionMessage[oldLen_2 + list_2.Count];
                        if(num != 0) Array.Copy(oldValue_2, 0, newValue_2, 0, oldLen_2);
                        list_2.CopyTo(newValue_2, num);
                        global::Belsavel.Tutorials.TutorialActionMessage[] value_2 = newValue_2;
                        if(value_2 != null) result.actions = value_2;
                        break;
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(result == null) {
                result = new global::Belsavel.Tutorials.TutorialMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// Both fields are nested messages and each is omitted when null; with no scalar field, an
        /// event whose two members are null writes no bytes, and reading that back with a null
        /// result yields a new instance with both members unset.
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage), ((object)obj).GetType());
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value0 = obj.ChangeEventMessage;
            if(value0 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoWriter.StartSubItem(value0, dest);
                {
                    Write(value0, dest);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            global::Belsavel.Tutorials.UserTutorialProgressMessage value1 = obj.progressMessage;
            if(value1 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_1 = ProtoBuf.ProtoWriter.StartSubItem(value1, dest);
                {
                    Write(value1, dest);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token_1, dest);
            }
        }
        /// <summary>
        /// Both cases hand the existing nested value to the matching Read overload and keep
        /// whatever non-null object it returns, so repeated fields or a pre-filled result are
        /// merged rather than discarded.
        /// </summary>
        private static global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage Read(global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue_0 = result.ChangeEventMessage;
                        ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj0 = Read(oldValue_0, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_0, source);
                        if(obj0 != null) result.ChangeEventMessage = obj0;
                        break;
                    case 2:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        global::Belsavel.Tutorials.UserTutorialProgressMessage oldValue_1 = result.progressMessage;
                        ProtoBuf.SubItemToken token_1 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Tutorials.UserTutorialProgressMessage obj1 = Read(oldValue_1, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_1, source);
                        if(obj1 != null) result.progressMessage = obj1;
                        break;
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(result == null) {
                result = new global::Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// Same layout as the completed event: nested ChangeEventMessage at field 1 when present,
        /// tutorialId always at field 2. Nothing in the bytes tells the two event types apart; only
        /// the overload the caller picks decides which type is produced.
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage), ((object)obj).GetType());
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value0 = obj.ChangeEventMessage;
            if(value0 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoWriter.StartSubItem(value0, dest);
                {
                    Write(value0, dest);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            int value1 = obj.tutorialId;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
            }
        }
        private static global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage Read(global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage oldValue_0 = result.ChangeEventMessage;
                        ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj0 = Read(oldValue_0, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_0, source);
                        if(obj0 != null) result.ChangeEventMessage = obj0;
                        break;
                    case 2:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        // A repeated field 2 overwrites the earlier value, so the last tutorialId
                        // in the stream is kept.
                        int value = source.ReadInt32();
                        result.tutorialId = value;
                        break;
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(result == null) {
                result = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// Writes the four scalars stepId, delayMs, checkpoint and order unconditionally as fields
        /// 1 to 4, then each non-null action as field 100. Field numbers need not be contiguous,
        /// but 100 must match case 100 in the reader below, or actions are skipped there as unknown
        /// fields.
        /// </summary>
        private static void Write(global::Belsavel.Tutorials.TutorialStepMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.Tutorials.TutorialStepMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialStepMessage), ((object)obj).GetType());
            int value0 = obj.stepId;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value0, dest);
            }
            int value1 = obj.delayMs;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
            }
            bool value2 = obj.checkpoint;
            {
                
                // WriteBoolean emits a one-byte varint, 1 for true and 0 for false, and false is
                // still written because nothing checks for a default.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(value2, dest);
            }
            int value3 = obj.order;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
            }
            global::Belsavel.Tutorials.TutorialActionMessage[] array4 = obj.actions;
            if (array4 != null) {
                for (int i = 0; i<array4.Length ; ++i) {
                    global::Belsavel.Tutorials.TutorialActionMessage value4 = array4[i];
                    if(value4 == null) continue;
                    
                    // Field 100 needs a two-byte tag: (100 << 3) | 2 for the length-delimited wire
                    // type is 802, which takes two varint bytes, while fields 1 to 15 fit in one.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(100, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token_4 = ProtoBuf.ProtoWriter.StartSubItem(value4, dest);
                    {
                        Write(value4, dest);
                    }
                    ProtoBuf.ProtoWriter.EndSubItem(token_4, dest);
                }
            }
        }
        /// <summary>
        /// Scalars are overwritten on each occurrence; field 100 appends a run of actions to any
        /// existing array, exactly as the TutorialMessage reader does for its repeated fields.
        /// </summary>
        private static global::Belsavel.Tutorials.TutorialStepMessage Read(global::Belsavel.Tutorials.TutorialStepMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                int num;
                switch (fieldNumber) {
                    case 1:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialStepMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        int value = source.ReadInt32();
                        result.stepId = value;
                        break;
                    case 2:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialStepMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        int value_1 = source.ReadInt32();
                        result.delayMs = value_1;
                        break;
                    case 3:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialStepMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        bool value_2 = source.ReadBoolean();
                        result.checkpoint = value_2;
                        break;
                    case 4:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialStepMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        int value_3 = source.ReadInt32();
                        result.order = value_3;
                        break;
                    case 100:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialStepMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        global::Belsavel.Tutorials.TutorialActionMessage[] oldValue_4 = result.actions;
                        global::Belsavel.Tutorials.TutorialActionMessage[] newValue_4;
                        List<global::Belsavel.Tutorials.TutorialActionMessage> list_4 = new List<global::Belsavel.Tutorials.TutorialActionMessage>();
                        num = source.FieldNumber;
                        do { ProtoBuf.SubItemToken token_4 = ProtoBuf.ProtoReader.StartSubItem(source);
                        var obj_4 = Read((global::Belsavel.Tutorials.TutorialActionMessage)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_4, source);
                        list_4.Add(obj_4); } while(source.TryReadFieldHeader(num));
                        global::Belsavel.Tutorials.TutorialActionMessage[] arr_4 = oldValue_4;
                        int oldLen_4 = arr_4 == null ? 0 : arr_4.Length;
                        // num switches from field number to old length here as well; when actions
                        // was null or empty the old length is 0, Array.Copy is skipped and the new
                        // items start at index 0.
                        num = oldLen_4;
                        newValue_4 = new global::Belsavel.Tutorials.TutorialActionMessage[oldLen_4 + list_4.Count];
                        if(num != 0) Array.Copy(oldValue_4, 0, newValue_4, 0, oldLen_4);
                        list_4.CopyTo(newValue_4, num);
                        global::Belsavel.Tutorials.TutorialActionMessage[] value_4 = newValue_4;
                        // actions is always given a new array, so a caller holding the previous
                        // array does not see the appended actions.
                        if(value_4 != null) result.actions = value_4;
                        break;
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Tutorials.TutorialStepMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(result == null) {
                result = new global::Belsavel.Tutorials.TutorialStepMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// The message carries only a nested RequestMessage at field 1; when that member is null,
        /// nothing at all is written for this object.
        /// </summary>
        private static void Write(global::Belsavel.Levels.UnlockAllLevelsMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.Levels.UnlockAllLevelsMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.UnlockAllLevelsMessage), ((object)obj).GetType());
            global::Belsavel.Core.API.RequestMessage value0 = obj.RequestMessage;
            if(value0 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoWriter.StartSubItem(value0, dest);
                {
                    Write(value0, dest);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
        }
        /// <summary>
        /// An empty stream, or one with only unknown fields, still yields a new instance, so
        /// callers can receive an UnlockAllLevelsMessage whose RequestMessage is null.
        /// </summary>
        private static global::Belsavel.Levels.UnlockAllLevelsMessage Read(global::Belsavel.Levels.UnlockAllLevelsMessage result, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while((fieldNumber = source.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber) {
                    case 1:
                        if(result == null) {
                            result = new global::Belsavel.Levels.UnlockAllLevelsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        // The existing RequestMessage is passed to its Read overload so a second
                        // field 1, or a pre-filled result, is handed the current object; a null
                        // return leaves the member unchanged.
                        global::Belsavel.Core.API.RequestMessage oldValue_0 = result.RequestMessage;
                        ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.API.RequestMessage obj0 = Read(oldValue_0, source);
                        ProtoBuf.ProtoReader.EndSubItem(token_0, source);
                        if(obj0 != null) result.RequestMessage = obj0;
                        break;
                    default:
                        if(result == null) {
                            result = new global::Belsavel.Levels.UnlockAllLevelsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(result, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if(result == null) {
                result = new global::Belsavel.Levels.UnlockAllLevelsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(result, source);
            }
            return result;
        }
        /// <summary>
        /// Writes the nested ChangeEventMessage at field 1 when present, then craftQueueId,
        /// slotIndex and clientFavorCost as fields 2 to 4, always, even when they are zero or
        /// negative.
        /// </summary>
        private static void Write(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage), ((object)obj).GetType());
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value0 = obj.ChangeEventMessage;
            if(value0 != null)
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_0 = ProtoBuf.ProtoWriter.StartSubItem(value0, dest);
                {
                    Write(value0, dest);
                }
                ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            int value1 = obj.craftQueueId;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
            }
            int value2 = obj.slotIndex;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
            }
            // A zero cost takes one byte after the tag, while a negative cost is sign-extended to
            // 64 bits by WriteInt32 and takes ten bytes.
            int value3 = obj.clientFavorCost;
            {
                
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
            }
        }
    }

}
#pragma warning restore 1591
