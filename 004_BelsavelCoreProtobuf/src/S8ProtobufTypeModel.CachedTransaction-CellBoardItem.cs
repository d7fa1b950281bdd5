/*
 * Converts five message types to and from protobuf wire format using direct per-field calls to
 * protobuf-net's ProtoWriter and ProtoReader, written as private static overloads inside one
 * partial TypeModel class. Each Write first rejects any runtime subtype, then emits fields in
 * ascending number order, leaving out null references but always emitting value-typed fields. Each
 * Read loops over field headers until the current message or sub-item ends, creates its target on
 * the first field it sees, and skips field numbers it does not know. Nested messages and repeated
 * message fields are framed by StartSubItem/EndSubItem pairs that call back into the matching
 * overload, so each nested Write or Read must run between its token's start and end.
 */
using System;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        /// <summary>
        /// Writes productId as field 1, transactionId as field 2 and apiRequestMessage as
        /// length-delimited field 3, skipping each one that is null, so an instance with all three
        /// null produces zero bytes.
        /// </summary>
        private static void Write(Belsavel.Shop.CachedTransactionMessage obj, ProtoBuf.ProtoWriter dest) {
            // Compares the exact runtime type, so a derived instance throws here instead of being
            // written with only the base fields; obj must be non-null, because GetType on a null
            // reference throws NullReferenceException.
            if(((object)obj).GetType() != typeof(Belsavel.Shop.CachedTransactionMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.CachedTransactionMessage), ((object)obj).GetType());
            string prod488 = obj.productId;
            if(((object)prod488)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod488, dest);
            }
            string prod489 = obj.transactionId;
            if(((object)prod489)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod489, dest);
            }
            SelfDescribingProtobufMessage prod490 = obj.apiRequestMessage;
            if(((object)prod490)!=null) {
                // WireType.String is protobuf's length-delimited type, used for nested messages as
                // well as text; StartSubItem sets aside room for the length, and EndSubItem fills
                // it in once the nested bytes are known.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token490 = ProtoBuf.ProtoWriter.StartSubItem(prod490, dest);
                // Must stay between StartSubItem and EndSubItem, because anything written outside
                // the token pair would fall outside the length that frames this nested message.
                Write(prod490, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token490, dest);
            }
        }
        /// <summary>
        /// Fills obj in place when one is passed in, or builds a new instance; fields may arrive in
        /// any order and may repeat, and a later string with the same number overwrites the earlier
        /// one.
        /// </summary>
        private static Belsavel.Shop.CachedTransactionMessage Read(Belsavel.Shop.CachedTransactionMessage obj, ProtoBuf.ProtoReader source) {
            int num;
            // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
            // ends the loop; real field numbers in the protobuf format are always positive.
            while((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        // The instance is built only when a field arrives, and NoteObject
                        // registers the new object with the reader before any of its fields are
                        // read into it.
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Shop.CachedTransactionMessage(), source);
                        string s489 = source.ReadString();
                        // Because of the null check, reading never replaces an existing value with
                        // null.
                        if(((object)s489)!=null) {
                            obj.productId = s489;
                        }
                        break;
                    case 2:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Shop.CachedTransactionMessage(), source);
                        string s490 = source.ReadString();
                        if(((object)s490)!=null) {
                            obj.transactionId = s490;
                        }
                        break;
                    case 3:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Shop.CachedTransactionMessage(), source);
                        // The current nested value is passed in, so a second field-3 entry merges
                        // into the message already held rather than starting a new one.
                        SelfDescribingProtobufMessage prod491 = obj.apiRequestMessage;
                        SelfDescribingProtobufMessage val = prod491;
                        // StartSubItem reads the length prefix and limits the nested Read to those
                        // bytes, so the inner loop stops at the sub-item's end instead of reading
                        // into the outer message's fields.
                        ProtoBuf.SubItemToken request = ProtoBuf.ProtoReader.StartSubItem(source);
                        SelfDescribingProtobufMessage prod492 = Read(val, source);
                        ProtoBuf.ProtoReader.EndSubItem(request, source);
                        // Only a non-null result replaces the stored message.
                        if(prod492!=null) {
                            obj.apiRequestMessage = prod492;
                        }
                        break;
                    // Unknown field numbers are skipped according to their wire type, so input
                    // that carries extra fields still reads; the instance is still created, so the
                    // caller gets an object.
                    default:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Shop.CachedTransactionMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            // An empty message or sub-item has no fields, yet a fresh instance is returned instead
            // of null, so Read(null, source) always yields an object.
            if(((object)obj)==null)
                ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Shop.CachedTransactionMessage(), source);
            return obj;
        }
        /// <summary>
        /// Writes fields 1 to 7. success, serverTime, clearLocalData and forceConnectionErrorDialog
        /// are value types and are always written, even when false or 0. error, session and
        /// returnMessage are nested messages and are left out when null. For example, a result with
        /// success true, serverTime 0 and no nested messages still costs 8 bytes: four one-byte
        /// headers, each followed by a one-byte value.
        /// </summary>
        private static void Write(Belsavel.Core.API.CallResultMessage obj, ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(Belsavel.Core.API.CallResultMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.CallResultMessage), ((object)obj).GetType());
            bool prod560 = obj.success;
            // Variant is the varint wire type; a bool goes out as a single byte, 0 or 1.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(prod560, dest);
            Belsavel.Core.API.ErrorMessage prod561 = obj.error;
            if(((object)prod561)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token561 = ProtoBuf.ProtoWriter.StartSubItem(prod561, dest);
                Write(prod561, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token561, dest);
            }
            Belsavel.Core.API.SessionMessage prod562 = obj.session;
            if(((object)prod562)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token562 = ProtoBuf.ProtoWriter.StartSubItem(prod562, dest);
                Write(prod562, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token562, dest);
            }
            // In the protobuf int32 encoding, a negative value written as a Variant takes ten
            // bytes, while values from 0 to 127 take one.
            int prod563 = obj.serverTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod563, dest);
            bool prod564 = obj.clearLocalData;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(prod564, dest);
            // returnMessage uses the same framing as error and session; the token pairs for the
            // three nested fields are independent and do not overlap.
            SelfDescribingProtobufMessage prod565 = obj.returnMessage;
            if(((object)prod565)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token565 = ProtoBuf.ProtoWriter.StartSubItem(prod565, dest);
                Write(prod565, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token565, dest);
            }
            bool prod566 = obj.forceConnectionErrorDialog;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(prod566, dest);
        }
        /// <summary>
        /// Scalar fields are assigned directly. Nested fields 2, 3 and 6 are read into the instance
        /// already held, so repeated occurrences merge instead of replacing each other.
        /// </summary>
        private static Belsavel.Core.API.CallResultMessage Read(Belsavel.Core.API.CallResultMessage obj, ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        // A field absent from the input leaves whatever value the object already
                        // had; on a new instance that is whatever its constructor set.
                        bool s560 = source.ReadBoolean();
                        obj.success = s560;
                        break;
                    case 2:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        Belsavel.Core.API.ErrorMessage prod563 = obj.error;
                        Belsavel.Core.API.ErrorMessage val = prod563;
                        ProtoBuf.SubItemToken request = ProtoBuf.ProtoReader.StartSubItem(source);
                        Belsavel.Core.API.ErrorMessage prod564 = Read(val, source);
                        // EndSubItem returns the reader to the outer message's bounds so the loop
                        // can continue with the next outer field.
                        ProtoBuf.ProtoReader.EndSubItem(request, source);
                        if(prod564!=null) {
                            obj.error = prod564;
                        }
                        break;
                    case 3:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        Belsavel.Core.API.SessionMessage prod565 = obj.session;
                        Belsavel.Core.API.SessionMessage val260 = prod565;
                        ProtoBuf.SubItemToken request265 = ProtoBuf.ProtoReader.StartSubItem(source);
                        Belsavel.Core.API.SessionMessage prod566 = Read(val260, source);
                        ProtoBuf.ProtoReader.EndSubItem(request265, source);
                        if(prod566!=null) {
                            obj.session = prod566;
                        }
                        break;
                    case 4:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        // Fields with the same number are taken last-one-wins for scalars: two
                        // field-4 entries holding 5 and then 9 leave serverTime at 9.
                        int s562 = source.ReadInt32();
                        obj.serverTime = s562;
                        break;
                    case 5:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        bool s563 = source.ReadBoolean();
                        obj.clearLocalData = s563;
                        break;
                    case 6:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        SelfDescribingProtobufMessage prod567 = obj.returnMessage;
                        SelfDescribingProtobufMessage val261 = prod567;
                        ProtoBuf.SubItemToken request266 = ProtoBuf.ProtoReader.StartSubItem(source);
                        SelfDescribingProtobufMessage prod568 = Read(val261, source);
                        ProtoBuf.ProtoReader.EndSubItem(request266, source);
                        if(prod568!=null) {
                            obj.returnMessage = prod568;
                        }
                        break;
                    case 7:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        bool s564 = source.ReadBoolean();
                        obj.forceConnectionErrorDialog = s564;
                        break;
                    default:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if(((object)obj)==null)
                ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Core.API.CallResultMessage(), source);
            return obj;
        }
        /// <summary>
        /// Writes the category ids as repeated field 1, name and image as string fields 2 and 3,
        /// and each category/subcategory pair as its own length-delimited field-4 entry.
        /// </summary>
        private static void Write(Belsavel.Market.CategorySlotMessage obj, ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(Belsavel.Market.CategorySlotMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Market.CategorySlotMessage), ((object)obj).GetType());
            // category is written unpacked, with one field-1 header per element, so [3, 7] becomes
            // two field-1 entries of one varint each; a null or empty array writes nothing.
            int[] prod547 = obj.category;
            if(((object)prod547)!=null) {
                for(int i = 0; i < prod547.Length; i++) {
                    int val = prod547[i];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(val, dest);
                }
            }
            string prod548 = obj.name;
            if(((object)prod548)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod548, dest);
            }
            string prod549 = obj.image;
            if(((object)prod549)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod549, dest);
            }
            // Null elements are skipped, so a three-element array with one null writes only two
            // field-4 entries, and reading them back yields two pairs.
            Belsavel.Market.CategorySubcategoryPairMessage[] prod550 = obj.categorySubcategoryPairs;
            if(((object)prod550)!=null) {
                for(int i = 0; i < prod550.Length; i++) {
                    Belsavel.Market.CategorySubcategoryPairMessage val = prod550[i];
                    if(((object)val)!=null) {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                        Write(val, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }

        }
        /// <summary>
        /// Repeated fields 1 and 4 append to whatever arrays obj already holds, so reading into an
        /// existing slot extends its lists, while strings 2 and 3 are overwritten.
        /// </summary>
        private static Belsavel.Market.CategorySlotMessage Read(Belsavel.Market.CategorySlotMessage obj, ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySlotMessage(), source);
                        // Existing contents are kept and newly read values are appended, so
                        // several separate field-1 runs add up into one array.
                        int[] oarr548 = obj.category;
                        System.Collections.Generic.List<int> list548 = new System.Collections.Generic.List<int>();
                        // Both encodings are accepted: a packed block arrives length-delimited and
                        // holds back-to-back varints, while unpacked values each carry their own
                        // Variant header.
                        if(source.WireType==ProtoBuf.WireType.String) { // packed
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue stays true until the packed block's length is used up; a
                            // block of length zero adds no values.
                            while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                list548.Add(source.ReadInt32());
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                        } else {
                            // TryReadFieldHeader consumes the next header only when it has this
                            // same number, which gathers a run of consecutive entries in one pass;
                            // a different number is left for the outer loop.
                            int field = source.FieldNumber;
                            do {
                                list548.Add(source.ReadInt32());
                            } while(source.TryReadFieldHeader(field));
                        }
                        int oldLen548, newLen548;
                        // For example, an existing array of 2 ints plus 3 newly read values gives
                        // a 5-element array, with the old values at indexes 0 and 1 and the new
                        // ones at 2 to 4.
                        oldLen548 = ((Array)oarr548)==null ? 0 : oarr548.Length;
                        newLen548 = oldLen548 + list548.Count;
                        int[] arr548 = new int[newLen548];
                        if(oldLen548!=0) Array.Copy((Array)oarr548, 0, (Array)arr548, 0, oldLen548);
                        // The list is copied after the old elements, so the order on the wire is
                        // kept within each run.
                        list548.CopyTo(arr548, oldLen548);
                        int[] prod548 = arr548;
                        if(((object)prod548)!=null) {
                            obj.category = prod548;
                        }
                        break;
                    case 2:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySlotMessage(), source);
                        string s549 = source.ReadString();
                        if(((object)s549)!=null) {
                            obj.name = s549;
                        }
                        break;
                    case 3:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySlotMessage(), source);
                        string s550 = source.ReadString();
                        if(((object)s550)!=null) {
                            obj.image = s550;
                        }
                        break;
                    case 4:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySlotMessage(), source);
                        Belsavel.Market.CategorySubcategoryPairMessage[] oarr550 = obj.categorySubcategoryPairs;
                        System.Collections.Generic.List<Belsavel.Market.CategorySubcategoryPairMessage> list550 = new System.Collections.Generic.List<Belsavel.Market.CategorySubcategoryPairMessage>();
                        {
                            // Only the unpacked form is handled here, because protobuf packs only
                            // scalar numeric types, never messages; consecutive field-4 entries
                            // are read in one pass.
                            int field = source.FieldNumber;
                            do {
                                ProtoBuf.SubItemToken token550 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null gives each entry a fresh element rather than
                                // merging into an existing one, and Read returns an instance even
                                // for an empty sub-item, so no nulls enter the list.
                                Belsavel.Market.CategorySubcategoryPairMessage item550 = Read((Belsavel.Market.CategorySubcategoryPairMessage)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token550, source);
                                list550.Add(item550);
                            } while(source.TryReadFieldHeader(field));
                        }
                        int oldLen550, newLen550;
                        // The array is grown by the same append-and-copy steps as category:
                        // earlier pairs stay first and the new run follows.
                        oldLen550 = ((Array)oarr550)==null ? 0 : oarr550.Length;
                        newLen550 = oldLen550 + list550.Count;
                        Belsavel.Market.CategorySubcategoryPairMessage[] arr550 = new Belsavel.Market.CategorySubcategoryPairMessage[newLen550];
                        if(oldLen550!=0) Array.Copy((Array)oarr550, 0, (Array)arr550, 0, oldLen550);
                        list550.CopyTo(arr550, oldLen550);
                        Belsavel.Market.CategorySubcategoryPairMessage[] prod550 = arr550;
                        if(((object)prod550)!=null) {
                            obj.categorySubcategoryPairs = prod550;
                        }
                        break;
                    default:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySlotMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if(((object)obj)==null)
                ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySlotMessage(), source);
            return obj;
        }
        /// <summary>
        /// Both ints are always written, so every pair costs at least four bytes inside its
        /// sub-item: two one-byte headers and two one-byte values when both ids are between 0 and
        /// 127.
        /// </summary>
        private static void Write(Belsavel.Market.CategorySubcategoryPairMessage obj, ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(Belsavel.Market.CategorySubcategoryPairMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Market.CategorySubcategoryPairMessage), ((object)obj).GetType());
            int prod546 = obj.category;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod546, dest);
            int prod547 = obj.subcategory;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod547, dest);
        }
        /// <summary>
        /// A field absent from the input keeps the instance's existing value, so a sub-item with no
        /// fields yields a new pair holding its constructor's values.
        /// </summary>
        private static Belsavel.Market.CategorySubcategoryPairMessage Read(Belsavel.Market.CategorySubcategoryPairMessage obj, ProtoBuf.ProtoReader source) {
            int num;
            while((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySubcategoryPairMessage(), source);
                        int s546 = source.ReadInt32();
                        obj.category = s546;
                        break;
                    case 2:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySubcategoryPairMessage(), source);
                        int s547 = source.ReadInt32();
                        obj.subcategory = s547;
                        break;
                    default:
                        if(((object)obj)==null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySubcategoryPairMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if(((object)obj)==null)
                ProtoBuf.ProtoReader.NoteObject(obj = new Belsavel.Market.CategorySubcategoryPairMessage(), source);
            return obj;
        }
        /// <summary>
        /// Writes fields 1 to 31 in order, then storage as field 10000. Every int, long and bool
        /// field is always written, while strings, nested messages and array entries are left out
        /// when null.
        /// </summary>
        private static void Write(Belsavel.Items.CellBoardItemMessage obj, ProtoBuf.ProtoWriter dest) {
            if(((object)obj).GetType() != typeof(Belsavel.Items.CellBoardItemMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.CellBoardItemMessage), ((object)obj).GetType());
            int prod569 = obj.category;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod569, dest);
            int prod570 = obj.subCategory;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod570, dest);
            int prod571 = obj.width;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod571, dest);
            int prod572 = obj.height;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod572, dest);
            // Each non-null string is its own field-5 entry; null entries are dropped, so ["a",
            // null, "b"] writes just two entries.
            string[] prod573 = obj.behaviours;
            if(((object)prod573)!=null) {
                for(int i = 0; i < prod573.Length; i++) {
                    string val = prod573[i];
                    if(((object)val)!=null) {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                        ProtoBuf.ProtoWriter.WriteString(val, dest);
                    }
                }
            }
            int prod574 = obj.maturity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod574, dest);
            int prod575 = obj.minLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod575, dest);
            int prod576 = obj.income;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod576, dest);
            int prod577 = obj.sellingPrice;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod577, dest);
            string prod578 = obj.thumbnail;
            if(((object)prod578)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod578, dest);
            }
            int prod579 = obj.cost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod579, dest);
            int prod580 = obj.favorCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod580, dest);
            // Each part is a separate length-delimited field-13 entry framed by its own token;
            // entities follow the same pattern as field 26.
            Belsavel.Items.ItemPartMessage[] prod581 = obj.parts;
            if(((object)prod581)!=null) {
                for(int i = 0; i < prod581.Length; i++) {
                    Belsavel.Items.ItemPartMessage val = prod581[i];
                    if(((object)val)!=null) {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                        Write(val, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            int prod582 = obj.requirementItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod582, dest);
            int prod583 = obj.group;
            // Headers for fields 16 to 31 take two bytes instead of one, because the header varint
            // holds the field number shifted left three bits plus the wire type, and 16 shifted
            // gives 128.
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod583, dest);
            int prod584 = obj.subgroup;
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod584, dest);
            Belsavel.Items.RewardItemMessage prod585 = obj.rewardItem;
            if(((object)prod585)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token585 = ProtoBuf.ProtoWriter.StartSubItem(prod585, dest);
                Write(prod585, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token585, dest);
            }
            int prod586 = obj.flags;
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod586, dest);
            int prod587 = obj.buildMaturity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod587, dest);
            int prod588 = obj.presaleCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod588, dest);
            string prod589 = obj.prefabName;
            if(((object)prod589)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod589, dest);
            }
            int prod590 = obj.buildFertilizeCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod590, dest);
            int prod591 = obj.maxAllowed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod591, dest);
            int prod592 = obj.storageType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod592, dest);
            string prod593 = obj.interactiveThumbnail;
            if(((object)prod593)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(prod593, dest);
            }
            Belsavel.Items.EntityMessage[] prod594 = obj.entities;
            if(((object)prod594)!=null) {
                for(int i = 0; i < prod594.Length; i++) {
                    Belsavel.Items.EntityMessage val = prod594[i];
                    if(((object)val)!=null) {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, dest);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                        Write(val, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            int prod595 = obj.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(prod595, dest);
            // The Int64 fields use the same Variant wire type as the Int32 fields; only the range
            // of values they hold differs.
            long prod596 = obj.releaseStartTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(prod596, dest);
            long prod597 = obj.releaseEndTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(prod597, dest);
            bool prod598 = obj.isLimitedTimeItem;
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(prod598, dest);
            // costCurrencyGroup is framed like the other nested fields and is left out entirely
            // when null, so an item without it carries no field-31 entry.
            Belsavel.Currency.GameCurrencyAmountGroupMessage prod599 = obj.costCurrencyGroup;
            if(((object)prod599)!=null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token599 = ProtoBuf.ProtoWriter.StartSubItem(prod599, dest);
                Write(prod599, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token599, dest);
            }
            Belsavel.Items.StorageItemMessage prod600 = obj.storage;
            if(((object)prod600)!=null) {
                // Field 10000 needs a three-byte header: 10000 shifted left three bits, plus wire
                // type 2, gives 80002, which falls between 2^14 and 2^21.
                ProtoBuf.ProtoWriter.WriteFieldHeader(10000, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token600 = ProtoBuf.ProtoWriter.StartSubItem(prod600, dest);
                Write(prod600, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token600, dest);
            }
        }
    }
}
