/*
 * Converts RequestMessage, ResetUserMessage, ResponseMessage, RewardComponentMessage and
 * RewardItemMessage objects to and from protobuf-net streams. Each type has a private static Write
 * and Read overload, and C# picks the overload from the static type of the argument. Write methods
 * emit fields in ascending field-number order. Nested messages go through StartSubItem/EndSubItem,
 * so the nested overload runs inside a length-prefixed block. Read methods loop over field headers
 * until the current message or sub-item ends, creating the target object lazily and merging into
 * any object passed in. Reads and writes recurse through these overloads, because ResetUserMessage
 * wraps a RequestMessage and ResponseMessage nests a CallResultMessage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        #region Nested classes support

        /// <summary>
        /// Emits string fields 1 to 9 and 11, plus the repeated sub-message field 10. A null string
        /// is left out entirely, so on reading the target keeps whatever it already held. An empty
        /// string is still written, as a header followed by a zero length byte.
        /// </summary>
        private static void Write(Belsavel.Core.API.RequestMessage instance, ProtoWriter dest) {

            // Only the exact declared type is accepted, because the field list below covers that
            // type alone. A subclass instance makes ThrowUnexpectedSubtype raise before any bytes
            // reach dest.
            if (instance.GetType() != typeof(Belsavel.Core.API.RequestMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.RequestMessage), instance.GetType());

            // One local serves every string field, and each assignment replaces it before its null
            // test.
            String value;

            value = instance.cv;
            if (value != null)
            {
                // A string header packs the field number and wire type 2 into one varint: for
                // field 1 that is (1 << 3) | 2 = 10, the single byte 0x0A, followed by the UTF-8
                // length and bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.method;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.ctx;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.st;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.sh;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.rf;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.vsdrf;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.nflrt;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
            value = instance.ct;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }

            // Field 10 is a repeated message, so each non-null element becomes its own header
            // byte, (10 << 3) | 2 = 82, plus a length-prefixed block. Null elements are skipped:
            // an array of three with one null yields two occurrences on the wire and reads back as
            // two elements.
            SelfDescribingProtobufMessage[] array = instance.changeEvents;
            if (array != null) {
            foreach (SelfDescribingProtobufMessage item in array) {
            if (item != null)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest); // start writing sub-message header
                // StartSubItem and EndSubItem must stay paired around the nested Write. The token
                // marks where the element's payload begins, so its length prefix can be settled
                // once the element is complete.
                ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(item, dest); // start writing sub-message payload
                Write(item, dest); // actually write sub-message
                ProtoWriter.EndSubItem(token, dest); // end serialization of sub-message
            }
            } }

            // osName comes after changeEvents because output follows field-number order. Readers
            // accept fields in any order, so this only fixes the byte layout.
            value = instance.osName;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
        }

        /// <summary>
        /// Merges fields from source into instance, or into a new RequestMessage when instance is
        /// null, and returns the object it filled. The loop stops when ReadFieldHeader returns 0,
        /// at the end of the stream or of the enclosing sub-item, so the same method serves
        /// top-level and nested reads.
        /// </summary>
        private static Belsavel.Core.API.RequestMessage Read(Belsavel.Core.API.RequestMessage instance, ProtoReader source)
        {
            int field;

            String newString;
            // For the single-valued string fields the last occurrence wins: field 1 read as "a"
            // and then as "b" leaves cv as "b".
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        // The object is created on the first field seen and registered with
                        // NoteObject so the reader can resolve references to it. Creating it
                        // inside each case means nothing is allocated until data actually arrives.
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.cv = newString;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.method = newString;
                        }
                        break;
                    case 3:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.ctx = newString;
                        }
                        break;
                    case 4:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.st = newString;
                        }
                        break;
                    case 5:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.sh = newString;
                        }
                        break;
                    case 6:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.rf = newString;
                        }
                        break;
                    case 7:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.vsdrf = newString;
                        }
                        break;
                    case 8:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.nflrt = newString;
                        }
                        break;
                    case 9:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.ct = newString;
                        }
                        break;
                    // Repeated sub-messages are read as a run. The first element uses the header
                    // already consumed, and TryReadFieldHeader pulls in further headers only while
                    // they carry the same field number, leaving a different header unconsumed.
                    case 10:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        SelfDescribingProtobufMessage[] oldchangeEvents = instance.changeEvents;
                        SelfDescribingProtobufMessage[] newchangeEvents;

                        List<SelfDescribingProtobufMessage> list = new List<SelfDescribingProtobufMessage>();
                        // field2 records the field number just read, 10 here, so the do-while can
                        // compare the following headers against it.
                        int field2 = source.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                            // Passing null gives every element a fresh object. StartSubItem
                            // confines the nested loop to that element's length, so it stops at
                            // the element boundary.
                            SelfDescribingProtobufMessage item = Read((SelfDescribingProtobufMessage)null, source);
                            ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(field2));

                        // New elements are appended after existing ones rather than replacing
                        // them. With 2 existing events and a run of 3, the new array has length 5:
                        // old items at indexes 0 and 1, new ones at 2 to 4. A separate later run
                        // of field 10 enters this case again and appends again.
                        int index = (oldchangeEvents == null) ? 0 : oldchangeEvents.Length;
                        newchangeEvents = new SelfDescribingProtobufMessage[index + list.Count];
                        if (index != 0) oldchangeEvents.CopyTo(newchangeEvents, 0);
                        list.CopyTo(newchangeEvents, index);

                        if (newchangeEvents != null)
                        {
                            instance.changeEvents = newchangeEvents;
                        }
                        break;
                    case 11:
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.osName = newString;
                        }
                        break;
                    default:
                        // An unknown field number still creates the instance. SkipField then
                        // discards the payload according to its wire type, so messages carrying
                        // fields this model does not list still read successfully.
                        if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            // A message with no fields still yields a new object, so this method never returns
            // null.
            if (instance == null) { instance = new Belsavel.Core.API.RequestMessage(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// ResetUserMessage carries only a nested RequestMessage as field 1, so a null
        /// RequestMessage produces an empty message body.
        /// </summary>
        private static void Write(Belsavel.Core.API.ResetUserMessage instance, ProtoWriter dest)
        {

            if (instance.GetType() != typeof(Belsavel.Core.API.ResetUserMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.ResetUserMessage), instance.GetType());

            Belsavel.Core.API.RequestMessage value;

            value = instance.RequestMessage;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest); // start writing sub-message header
                ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, dest); // start writing sub-message payload
                Write(value, dest); // actually write sub-message
                ProtoWriter.EndSubItem(token, dest); // end serialization of sub-message
            }
        }

        private static Belsavel.Core.API.ResetUserMessage Read(Belsavel.Core.API.ResetUserMessage instance, ProtoReader source)
        {
            int field;

            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new Belsavel.Core.API.ResetUserMessage(); ProtoReader.NoteObject(instance, source); }
                        Belsavel.Core.API.RequestMessage newRequestMessage;
                        ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing the current RequestMessage makes a repeated field 1 merge into
                        // the same object. A second occurrence overwrites only the string fields
                        // it contains, and its change events are appended to those already read.
                        newRequestMessage = Read(instance.RequestMessage, source);
                        ProtoReader.EndSubItem(token, source);

                        if (newRequestMessage != null)
                        {
                            instance.RequestMessage = newRequestMessage;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new Belsavel.Core.API.ResetUserMessage(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            // A zero-length body still returns a ResetUserMessage, with its RequestMessage left
            // unset.
            if (instance == null) { instance = new Belsavel.Core.API.ResetUserMessage(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// callResult is a nested message, and the two context fields are raw length-delimited
        /// bytes. Model keys and values go out as four independent repeated fields, 4 to 7, with
        /// all field-4 keys written before any field-5 values. Null elements in any of these arrays
        /// are dropped.
        /// </summary>
        private static void Write(Belsavel.Core.API.ResponseMessage instance, ProtoWriter dest)
        {

            if (instance.GetType() != typeof(Belsavel.Core.API.ResponseMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.ResponseMessage), instance.GetType());

            Belsavel.Core.API.CallResultMessage value0;

            value0 = instance.callResult;
            if (value0 != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest); // start writing sub-message header
                ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value0, dest); // start writing sub-message payload
                Write(value0, dest); // actually write sub-message
                ProtoWriter.EndSubItem(token, dest); // end serialization of sub-message
            }

            // An empty byte array is not null, so it is still written as a header followed by a
            // zero length.
            byte[] array0 = instance.gameContext;
            if (array0 != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest); // write field header
                ProtoWriter.WriteBytes(array0, dest); // write field payload
            }

            byte[] array1 = instance.patchGameContext;
            if (array1 != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest); // write field header
                ProtoWriter.WriteBytes(array1, dest); // write field payload
            }

            // Each key is a separate occurrence of field 4 with its own header, since protobuf
            // cannot pack strings into one block.
            String[] array2 = instance.modelKeys;
            if (array2 != null)
            {
                foreach (String item in array2)
                {
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, dest); // write field header
                        ProtoWriter.WriteString(item, dest); // write field payload
                    }
                }
            }

            byte[][] array3 = instance.modelValues;
            if (array3 != null)
            {
                foreach (byte[] item in array3)
                {
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(5, WireType.String, dest); // write field header
                        ProtoWriter.WriteBytes(item, dest); // write field payload
                    }
                }
            }

            String[] array4 = instance.patchedModelKeys;
            if (array4 != null)
            {
                foreach (String item in array4)
                {
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(6, WireType.String, dest); // write field header
                        ProtoWriter.WriteString(item, dest); // write field payload
                    }
                }
            }

            byte[][] array5 = instance.patchedModelValues;
            if (array5 != null)
            {
                foreach (byte[] item in array5)
                {
                    if (item != null)
                    {
                        ProtoWriter.WriteFieldHeader(7, WireType.String, dest); // write field header
                        ProtoWriter.WriteBytes(item, dest); // write field payload
                    }
                }
            }
        }

        private static Belsavel.Core.API.ResponseMessage Read(Belsavel.Core.API.ResponseMessage instance, ProtoReader source)
        {
            int field;

            Belsavel.Core.API.CallResultMessage newcallResult;
            byte[] newbytes;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
                        // Reading into the existing callResult merges repeated occurrences of
                        // field 1 into one CallResultMessage instead of replacing it.
                        newcallResult = Read(instance.callResult, source);
                        ProtoReader.EndSubItem(token, source);

                        if (newcallResult != null)
                        {
                            instance.callResult = newcallResult;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        // AppendBytes adds the new payload to the end of the existing array. Two
                        // occurrences of field 2 holding 3 and 4 bytes therefore leave a 7-byte
                        // gameContext, not just the last one.
                        newbytes = ProtoReader.AppendBytes(instance.gameContext, source);

                        if (newbytes != null)
                        {
                            instance.gameContext = newbytes;
                        }
                        break;
                    case 3:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        newbytes = ProtoReader.AppendBytes(instance.patchGameContext, source);

                        if (newbytes != null)
                        {
                            instance.patchGameContext = newbytes;
                        }
                        break;
                    case 4:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        // Keys are appended to any already present, using the same
                        // run-then-concatenate scheme as the change events: 1 existing key plus a
                        // run of 2 gives an array of 3.
                        String[] oldmodelKeys = instance.modelKeys;
                        String[] newmodelKeys;
                        List<String> list = new List<String>();
                        int field2 = source.FieldNumber;
                        do
                        {
                            list.Add(
                            source.ReadString()
                            );
                        } while (source.TryReadFieldHeader(field2));

                        int index = (oldmodelKeys == null) ? 0 : oldmodelKeys.Length;
                        newmodelKeys = new string[index + list.Count];
                        if (index != 0) oldmodelKeys.CopyTo(newmodelKeys, 0);
                        list.CopyTo(newmodelKeys, index);

                        if (newmodelKeys != null)
                        {
                            instance.modelKeys = newmodelKeys;
                        }
                        break;
                    case 5:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        byte[][] oldmodelValues = instance.modelValues;
                        byte[][] newmodelValues;
                        List<byte[]> list2 = new List<byte[]>();
                        int field3 = source.FieldNumber;
                        do
                        {
                            // Passing null to AppendBytes gives each value its own new array, so
                            // elements are never joined to one another, unlike the single
                            // gameContext blob.
                            list2.Add(ProtoReader.AppendBytes(null, source));
                        } while (source.TryReadFieldHeader(field3));

                        int index2 = (oldmodelValues == null) ? 0 : oldmodelValues.Length;
                        // With 2 existing values and a run of 1, the new jagged array has 3 slots.
                        // The old references are copied into the first two, and the new array goes
                        // into slot 2.
                        newmodelValues = new byte[index2 + list2.Count][];
                        if (index2 != 0) oldmodelValues.CopyTo(newmodelValues, 0);
                        list2.CopyTo(newmodelValues, index2);

                        if (newmodelValues != null)
                        {
                            instance.modelValues = newmodelValues;
                        }
                        break;
                    case 6:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        // patchedModelKeys and patchedModelValues repeat the keys and values logic
                        // for fields 6 and 7, with their own lists and counters in each case.
                        String[] oldpatchedModelKeys = instance.patchedModelKeys;
                        String[] newpatchedModelKeys;
                        List<String> list4 = new List<String>();
                        int field4 = source.FieldNumber;
                        do
                        {
                            list4.Add(
                            source.ReadString()
                            );
                        } while (source.TryReadFieldHeader(field4));

                        int index4 = (oldpatchedModelKeys == null) ? 0 : oldpatchedModelKeys.Length;
                        newpatchedModelKeys = new string[index4 + list4.Count];
                        if (index4 != 0) oldpatchedModelKeys.CopyTo(newpatchedModelKeys, 0);
                        list4.CopyTo(newpatchedModelKeys, index4);

                        if (newpatchedModelKeys != null)
                        {
                            instance.patchedModelKeys = newpatchedModelKeys;
                        }
                        break;
                    case 7:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        byte[][] oldpatchedModelValues = instance.patchedModelValues;
                        byte[][] newpatchedModelValues;
                        List<byte[]> list5 = new List<byte[]>();
                        int field5 = source.FieldNumber;
                        do
                        {
                            list5.Add(ProtoReader.AppendBytes(null, source));
                        } while (source.TryReadFieldHeader(field5));

                        int index5 = (oldpatchedModelValues == null) ? 0 : oldpatchedModelValues.Length;
                        newpatchedModelValues = new byte[index5 + list5.Count][];
                        if (index5 != 0) oldpatchedModelValues.CopyTo(newpatchedModelValues, 0);
                        list5.CopyTo(newpatchedModelValues, index5);

                        if (newpatchedModelValues != null)
                        {
                            instance.patchedModelValues = newpatchedModelValues;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new Belsavel.Core.API.ResponseMessage(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// RewardComponentMessage holds one string, lootEntryKey, as field 1; when it is null the
        /// message body is empty.
        /// </summary>
        private static void Write(Belsavel.EntityComponentSystem.RewardComponentMessage instance, ProtoWriter dest)
        {

            if (instance.GetType() != typeof(Belsavel.EntityComponentSystem.RewardComponentMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.EntityComponentSystem.RewardComponentMessage), instance.GetType());

            String value;

            value = instance.lootEntryKey;
            if (value != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest); // write field header
                ProtoWriter.WriteString(value, dest); // write field payload
            }
        }

        /// <summary>
        /// Reads a RewardComponentMessage with the same lazy-create, skip-unknown and never-null
        /// pattern as the other Read overloads.
        /// </summary>
        private static Belsavel.EntityComponentSystem.RewardComponentMessage Read(Belsavel.EntityComponentSystem.RewardComponentMessage instance, ProtoReader source)
        {
            int field;

            String newString;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        if (instance == null) { instance = new Belsavel.EntityComponentSystem.RewardComponentMessage(); ProtoReader.NoteObject(instance, source); }
                        // Unlike the repeated fields above, a second field 1 replaces lootEntryKey
                        // instead of appending to it.
                        newString = source.ReadString();
                        if (newString != null)
                        {
                            instance.lootEntryKey = newString;
                        }
                        break;
                    default:
                        if (instance == null) { instance = new Belsavel.EntityComponentSystem.RewardComponentMessage(); ProtoReader.NoteObject(instance, source); }
                        source.SkipField();
                        break;
                }
            }
            if (instance == null) { instance = new Belsavel.EntityComponentSystem.RewardComponentMessage(); ProtoReader.NoteObject(instance, source); }
            return instance;
        }

        /// <summary>
        /// Both fields here are value types and are written unconditionally, unlike in the other
        /// Write overloads, so a rewardValue of 0 still appears on the wire.
        /// </summary>
        private static void Write(Belsavel.Items.RewardItemMessage instance, ProtoWriter dest)
        {

            if (instance.GetType() != typeof(Belsavel.Items.RewardItemMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Items.RewardItemMessage), instance.GetType());

            Belsavel.Items.RewardItemMessage.ItemRewardType value0;
            int value;

            value0 = instance.rewardType;
            // The header is written before the value is checked. An out-of-range enum therefore
            // throws after the field-1 header byte (1 << 3) | 0 = 8 has already reached dest.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Each named member is written as its own underlying integer, so the switch works as a
            // membership test: only values that match a listed member reach the stream.
            switch (value0)
            {
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_NONE:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_NONE, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_EXPAND_BOARD:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_EXPAND_BOARD, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_SPEND_CASH:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_SPEND_CASH, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FERTILIZER:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FERTILIZER, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FERTILIZE_ALL:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FERTILIZE_ALL, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CRATE:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CRATE, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_GATHER_HELPER:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_GATHER_HELPER, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_REFILL_ENERGY:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_REFILL_ENERGY, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_TOOL:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_TOOL, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_AVATAR_ITEM:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_AVATAR_ITEM, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CITIZEN:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CITIZEN, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_MILESTONE_STAR:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_MILESTONE_STAR, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_AFFECT_STAT:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_AFFECT_STAT, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_PACK:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_PACK, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_PACK_ENERGY:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_PACK_ENERGY, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_GIFT_FAVOR:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_GIFT_FAVOR, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_SPEND_FOOD:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_SPEND_FOOD, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_CASH:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_CASH, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_ENERGY:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_ENERGY, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_UNIQUE_BUNDLE_ITEM:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_UNIQUE_BUNDLE_ITEM, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FOOD:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FOOD, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FAVOR:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FAVOR, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_ITEM:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_ITEM, dest);
                    break;
                case Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_EXP:
                    ProtoWriter.WriteInt32((int)Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_EXP, dest);
                    break;
                // Any other value, such as a number cast to ItemRewardType that names no listed
                // member, ends serialization through ThrowEnumException.
                default:
                    ProtoWriter.ThrowEnumException(dest, value0);
                    break;
            }

            // rewardValue is a plain int32 varint with header byte (2 << 3) | 0 = 16. For example,
            // 150 is written as 0x96 0x01. A negative value takes ten bytes, because int32 varints
            // are sign-extended to 64 bits.
            value = instance.rewardValue;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(value, dest);
        }
        #endregion

    }
}
