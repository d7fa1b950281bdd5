/*
 * Converts several game messages to and from the protobuf wire format without reflection:
 * wall-decoration change events, two store-transaction shapes, app config fields, change-apply
 * requests, and social app-request limits and history. Each message type has a Write that emits
 * fields in ascending field-number order and a Read that loops over field headers until the reader
 * reports the end of the current message. Nested messages are framed with StartSubItem/EndSubItem
 * and handed to the matching overload, so one message's Read or Write calls into another's. Every
 * Read creates its target on demand and registers it with the reader, and never returns null.
 */
namespace Belsavel.Core.Protobuf {
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    public sealed partial class S8ProtobufTypeModel : TypeModel {
        
        /// <summary>
        /// Fills an AddWallDecoChangeEventMessage from the reader, merging into the instance passed
        /// in, or creating one when a is null. Fields 2, 3 and 4 are plain Int32 values; field 5 is
        /// the WallOrientation enum; field 1 is a nested ChangeEventMessage.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage Read(Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage a, ProtoBuf.ProtoReader b) {
            // Declared outside the loop so it holds the last validated orientation; it is only
            // assigned from a value that passed the 0..2 check below.
            Belsavel.CellBoard.WallOrientation local0 = default(Belsavel.CellBoard.WallOrientation);
            int num;
            // ReadFieldHeader returns the field number of the next field and 0 once the current
            // message or sub-item is exhausted, which ends the loop. A field that appears twice is
            // simply handled twice, so for scalars the last occurrence wins.
            while ((num = b.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken local1;
                Belsavel.Core.ChangeEvents.ChangeEventMessage local2;
                switch (num) {
                    case 1:
                        // The target is created lazily on the first field seen, so a caller can
                        // pass null and still get a populated object back. The same guard is
                        // repeated in every case because any field may arrive first.
                        if ((a == null)) {
                            Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local3 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            // Registers the new instance with the reader before any of its fields
                            // are filled, which protobuf-net uses to track objects it has created
                            // during this read.
                            ProtoBuf.ProtoReader.NoteObject(local3, b);
                            a = local3;
                        }
                        // The current ChangeEventMessage, possibly null, is passed to the nested
                        // Read so a second occurrence of field 1 merges into the existing
                        // sub-message instead of replacing it.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local4 = a.ChangeEventMessage;
                        // Field 1 is length-delimited; StartSubItem limits the reader to that
                        // length so the nested Read stops at the sub-message boundary, and
                        // EndSubItem must be called with the same token afterwards.
                        local1 = ProtoBuf.ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local5 = Read(local4, b);
                        ProtoBuf.ProtoReader.EndSubItem(local1, b);
                        local2 = local5;
                        // The property is only overwritten with a non-null result, so an existing
                        // sub-message is kept if the nested read yields nothing.
                        if ((local2 != null)) {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((a == null)) {
                            Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local6 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local6, b);
                            a = local6;
                        }
                        // Read as a varint Int32 and stored without range checks; any int,
                        // including negatives, is accepted.
                        int local7 = b.ReadInt32();
                        a.x = local7;
                        continue;
                    case 3:
                        if ((a == null)) {
                            Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local8 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local8, b);
                            a = local8;
                        }
                        int local9 = b.ReadInt32();
                        a.z = local9;
                        continue;
                    case 4:
                        if ((a == null)) {
                            Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local10 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local10, b);
                            a = local10;
                        }
                        int local11 = b.ReadInt32();
                        a.itemId = local11;
                        continue;
                    case 5:
                        if ((a == null)) {
                            Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local12 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local12, b);
                            a = local12;
                        }
                        int local13 = b.ReadInt32();
                        // Only 0, 1 and 2 map to WallOrientation; for example a wire value of 2 is
                        // cast directly, while 3 or -1 reaches the default branch and throws, so
                        // the orientation is never set to an undeclared value.
                        switch (local13) {
                            case 0:
                            case 1:
                            case 2:
                                local0 = ((Belsavel.CellBoard.WallOrientation)(local13));
                                break;
                            default:
                                b.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), local13);
                                break;
                        }
                        // Runs after the switch, so it stores either the freshly cast value or, if
                        // ThrowEnumException did not throw, the previously held one.
                        a.orientation = local0;
                        continue;
                }
                // Reached only for field numbers no case handles; the object is still created so
                // that a message made only of unknown fields still produces an instance.
                if ((a == null)) {
                    Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local14 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                    ProtoBuf.ProtoReader.NoteObject(local14, b);
                    a = local14;
                }
                // Skips the unknown field according to its wire type, keeping the reader aligned
                // on the next header rather than failing.
                b.SkipField();
            }
            // Covers an empty message where the loop never ran: the caller still receives a new,
            // registered instance with default field values.
            if ((a == null)) {
                Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage local15 = new Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(local15, b);
                a = local15;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an AmazonMarketTransactionMessage as field 1 (nested RequestMessage) followed by
        /// string fields 2 to 4; the Read below decodes the same numbering.
        /// </summary>
        private static void Write(Belsavel.Shop.AmazonMarketTransactionMessage a, ProtoBuf.ProtoWriter b) {
            // Only the exact type is accepted; an instance of a derived class is rejected with an
            // exception rather than being written with this base layout.
            if ((a.GetType() != typeof(Belsavel.Shop.AmazonMarketTransactionMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.AmazonMarketTransactionMessage), a.GetType());
            }
            Belsavel.Core.API.RequestMessage local0 = a.RequestMessage;
            // Null members are omitted entirely, so on reading the field is absent and the
            // property keeps whatever the new instance starts with.
            if ((local0 != null)) {
                // Field 1 with wire type String (length-delimited) produces the tag byte (1 << 3)
                // | 2 = 10; StartSubItem reserves the length prefix that EndSubItem fills in once
                // the nested RequestMessage has been written.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken local1 = ProtoBuf.ProtoWriter.StartSubItem(local0, b);
                Write(local0, b);
                ProtoBuf.ProtoWriter.EndSubItem(local1, b);
            }
            // Strings 2, 3 and 4 follow the same pattern: the header is written only when the
            // value is non-null, then the UTF-8 string with its length.
            string local2 = a.userId;
            if ((local2 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local2, b);
            }
            string local3 = a.token;
            if ((local3 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local3, b);
            }
            string local4 = a.sku;
            if ((local4 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local4, b);
            }
        }
        
        /// <summary>
        /// Decodes an AmazonMarketTransactionMessage using the same lazy-creation, merge and skip
        /// scheme as the other Read overloads, with field 1 as a nested RequestMessage and fields 2
        /// to 4 as strings.
        /// </summary>
        private static Belsavel.Shop.AmazonMarketTransactionMessage Read(Belsavel.Shop.AmazonMarketTransactionMessage a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken local0;
                Belsavel.Core.API.RequestMessage local1;
                switch (num) {
                    case 1:
                        if ((a == null)) {
                            Belsavel.Shop.AmazonMarketTransactionMessage local2 = new Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local2, b);
                            a = local2;
                        }
                        // Passing the existing RequestMessage lets a repeated field 1 merge into
                        // it instead of discarding earlier data.
                        Belsavel.Core.API.RequestMessage local3 = a.RequestMessage;
                        local0 = ProtoBuf.ProtoReader.StartSubItem(b);
                        Belsavel.Core.API.RequestMessage local4 = Read(local3, b);
                        ProtoBuf.ProtoReader.EndSubItem(local0, b);
                        local1 = local4;
                        if ((local1 != null)) {
                            a.RequestMessage = local1;
                        }
                        continue;
                    case 2:
                        if ((a == null)) {
                            Belsavel.Shop.AmazonMarketTransactionMessage local5 = new Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local5, b);
                            a = local5;
                        }
                        // A string field read twice overwrites the earlier value, so the last
                        // occurrence wins.
                        string local6 = b.ReadString();
                        if ((local6 != null)) {
                            a.userId = local6;
                        }
                        continue;
                    case 3:
                        if ((a == null)) {
                            Belsavel.Shop.AmazonMarketTransactionMessage local7 = new Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local7, b);
                            a = local7;
                        }
                        string local8 = b.ReadString();
                        if ((local8 != null)) {
                            a.token = local8;
                        }
                        continue;
                    case 4:
                        if ((a == null)) {
                            Belsavel.Shop.AmazonMarketTransactionMessage local9 = new Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local9, b);
                            a = local9;
                        }
                        string local10 = b.ReadString();
                        if ((local10 != null)) {
                            a.sku = local10;
                        }
                        continue;
                }
                if ((a == null)) {
                    Belsavel.Shop.AmazonMarketTransactionMessage local11 = new Belsavel.Shop.AmazonMarketTransactionMessage();
                    ProtoBuf.ProtoReader.NoteObject(local11, b);
                    a = local11;
                }
                b.SkipField();
            }
            // An empty message still yields a new instance, so callers never have to handle a null
            // return.
            if ((a == null)) {
                Belsavel.Shop.AmazonMarketTransactionMessage local12 = new Belsavel.Shop.AmazonMarketTransactionMessage();
                ProtoBuf.ProtoReader.NoteObject(local12, b);
                a = local12;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an AppConfigFieldsMessage: field 1 is the BuildEnvironment enum, always written,
        /// and fields 6 and 7 are optional strings for the device identifier and connect address.
        /// </summary>
        private static void Write(Belsavel.Core.Initialization.AppConfigFieldsMessage a, ProtoBuf.ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Core.Initialization.AppConfigFieldsMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Initialization.AppConfigFieldsMessage), a.GetType());
            }
            // The enum is written even when it holds its default, so field 1 is always present on
            // the wire, unlike the string fields.
            Belsavel.Core.Initialization.BuildEnvironment local0 = a.environment;
            // The header is emitted before the value is checked, so an undeclared enum value
            // throws after the tag for field 1 has already been written.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            // Each declared member is written as its own integer value; for example STAGING_QA goes
            // out as the varint 3, matching case 3 in the Read below.
            switch (local0) {
                case Belsavel.Core.Initialization.BuildEnvironment.INVALID:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.INVALID)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.LOCAL:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.LOCAL)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.DEV_QA:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.DEV_QA)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.WORKING_QA:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.WORKING_QA)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.STAGING_QA:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.STAGING_QA)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.EXTERNAL_QA:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.EXTERNAL_QA)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.PROD:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.PROD)), b);
                    break;
                case Belsavel.Core.Initialization.BuildEnvironment.INTERNATIONAL:
                    ProtoBuf.ProtoWriter.WriteInt32(((int)(Belsavel.Core.Initialization.BuildEnvironment.INTERNATIONAL)), b);
                    break;
                default:
                    // Any value outside the declared members, for example one produced by
                    // casting an arbitrary int, throws instead of writing an unknown number.
                    ProtoBuf.ProtoWriter.ThrowEnumException(b, local0);
                    break;
            }
            // Field numbers jump from 1 to 6; the Read below uses the same numbers, and the two
            // must stay in step.
            string local1 = a.customDeviceIdentifier;
            if ((local1 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local1, b);
            }
            string local2 = a.customConnectUrl;
            if ((local2 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local2, b);
            }
        }
        
        /// <summary>
        /// Decodes an AppConfigFieldsMessage, mapping wire integers -1 to 6 back onto
        /// BuildEnvironment and reading fields 6 and 7 as strings.
        /// </summary>
        private static Belsavel.Core.Initialization.AppConfigFieldsMessage Read(Belsavel.Core.Initialization.AppConfigFieldsMessage a, ProtoBuf.ProtoReader b) {
            // Keeps the last mapped enum value across loop iterations; it starts as the enum
            // default and is only assigned from a recognised wire value.
            Belsavel.Core.Initialization.BuildEnvironment local0 = default(Belsavel.Core.Initialization.BuildEnvironment);
            int local1;
            while ((local1 = b.ReadFieldHeader()) > 0) {
                switch (local1) {
                    case 1:
                        if ((a == null)) {
                            Belsavel.Core.Initialization.AppConfigFieldsMessage local2 = new Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(local2, b);
                            a = local2;
                        }
                        int local3 = b.ReadInt32();
                        // The mapping mirrors the Write switch: for example a wire value of 4
                        // becomes EXTERNAL_QA, 5 becomes PROD, and 7 or a number below -1
                        // throws through ThrowEnumException.
                        switch (local3) {
                            case -1:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.INVALID;
                                break;
                            case 0:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.LOCAL;
                                break;
                            case 1:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.DEV_QA;
                                break;
                            case 2:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.WORKING_QA;
                                break;
                            case 3:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.STAGING_QA;
                                break;
                            case 4:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.EXTERNAL_QA;
                                break;
                            case 5:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.PROD;
                                break;
                            case 6:
                                local0 = Belsavel.Core.Initialization.BuildEnvironment.INTERNATIONAL;
                                break;
                            default:
                                b.ThrowEnumException(typeof(Belsavel.Core.Initialization.BuildEnvironment), local3);
                                break;
                        }
                        // Assigned after every successful mapping, so when field 1 appears twice
                        // the later value wins.
                        a.environment = local0;
                        continue;
                    case 6:
                        if ((a == null)) {
                            Belsavel.Core.Initialization.AppConfigFieldsMessage local4 = new Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(local4, b);
                            a = local4;
                        }
                        string local5 = b.ReadString();
                        if ((local5 != null)) {
                            a.customDeviceIdentifier = local5;
                        }
                        continue;
                    case 7:
                        if ((a == null)) {
                            Belsavel.Core.Initialization.AppConfigFieldsMessage local6 = new Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(local6, b);
                            a = local6;
                        }
                        string local7 = b.ReadString();
                        if ((local7 != null)) {
                            a.customConnectUrl = local7;
                        }
                        continue;
                }
                if ((a == null)) {
                    Belsavel.Core.Initialization.AppConfigFieldsMessage local8 = new Belsavel.Core.Initialization.AppConfigFieldsMessage();
                    ProtoBuf.ProtoReader.NoteObject(local8, b);
                    a = local8;
                }
                b.SkipField();
            }
            if ((a == null)) {
                Belsavel.Core.Initialization.AppConfigFieldsMessage local9 = new Belsavel.Core.Initialization.AppConfigFieldsMessage();
                ProtoBuf.ProtoReader.NoteObject(local9, b);
                a = local9;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an AppleStoreTransactionMessage: nested RequestMessage as field 1, strings 2 to 5
        /// and 7 to 8, and quantity as field 6.
        /// </summary>
        private static void Write(Belsavel.Shop.AppleStoreTransactionMessage a, ProtoBuf.ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Shop.AppleStoreTransactionMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.AppleStoreTransactionMessage), a.GetType());
            }
            Belsavel.Core.API.RequestMessage local0 = a.RequestMessage;
            if ((local0 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken local1 = ProtoBuf.ProtoWriter.StartSubItem(local0, b);
                Write(local0, b);
                ProtoBuf.ProtoWriter.EndSubItem(local1, b);
            }
            // Each string field is skipped when null; on reading, an absent field leaves the
            // property at the new instance's default.
            string local2 = a.productIdentifier;
            if ((local2 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local2, b);
            }
            string local3 = a.transactionIdentifier;
            if ((local3 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local3, b);
            }
            string local4 = a.transactionReceipt;
            if ((local4 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local4, b);
            }
            string local5 = a.status;
            if ((local5 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local5, b);
            }
            // Unlike the strings, quantity is always written, including when it is 0; a negative
            // quantity is written as a 10-byte varint because it is sign-extended to 64 bits.
            int local6 = a.quantity;
            // Field 6 with wire type Variant produces the tag (6 << 3) | 0 = 48; for quantity 1
            // the field takes two bytes on the wire, 48 then 1.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(local6, b);
            // Fields 7 and 8 come after the integer so that all fields are emitted in ascending
            // number order.
            string local7 = a.localPrice;
            if ((local7 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local7, b);
            }
            string local8 = a.currencyCode;
            if ((local8 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(local8, b);
            }
        }
        
        /// <summary>
        /// Decodes an AppleStoreTransactionMessage field by field with the same lazy creation,
        /// null-guarded assignments and skipping of unknown fields as the other readers.
        /// </summary>
        private static Belsavel.Shop.AppleStoreTransactionMessage Read(Belsavel.Shop.AppleStoreTransactionMessage a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken local0;
                Belsavel.Core.API.RequestMessage local1;
                switch (num) {
                    case 1:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local2 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local2, b);
                            a = local2;
                        }
                        // The existing RequestMessage is handed to the nested Read so repeated
                        // field 1 data merges into one object.
                        Belsavel.Core.API.RequestMessage local3 = a.RequestMessage;
                        local0 = ProtoBuf.ProtoReader.StartSubItem(b);
                        Belsavel.Core.API.RequestMessage local4 = Read(local3, b);
                        ProtoBuf.ProtoReader.EndSubItem(local0, b);
                        local1 = local4;
                        if ((local1 != null)) {
                            a.RequestMessage = local1;
                        }
                        continue;
                    case 2:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local5 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local5, b);
                            a = local5;
                        }
                        string local6 = b.ReadString();
                        if ((local6 != null)) {
                            a.productIdentifier = local6;
                        }
                        continue;
                    case 3:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local7 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local7, b);
                            a = local7;
                        }
                        string local8 = b.ReadString();
                        if ((local8 != null)) {
                            a.transactionIdentifier = local8;
                        }
                        continue;
                    case 4:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local9 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local9, b);
                            a = local9;
                        }
                        string local10 = b.ReadString();
                        if ((local10 != null)) {
                            a.transactionReceipt = local10;
                        }
                        continue;
                    case 5:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local11 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local11, b);
                            a = local11;
                        }
                        string local12 = b.ReadString();
                        if ((local12 != null)) {
                            a.status = local12;
                        }
                        continue;
                    case 6:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local13 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local13, b);
                            a = local13;
                        }
                        // Quantity is stored as read with no range check; a zero on the wire is
                        // indistinguishable from the field's default.
                        int local14 = b.ReadInt32();
                        a.quantity = local14;
                        continue;
                    case 7:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local15 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local15, b);
                            a = local15;
                        }
                        string local16 = b.ReadString();
                        if ((local16 != null)) {
                            a.localPrice = local16;
                        }
                        continue;
                    case 8:
                        if ((a == null)) {
                            Belsavel.Shop.AppleStoreTransactionMessage local17 = new Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(local17, b);
                            a = local17;
                        }
                        string local18 = b.ReadString();
                        if ((local18 != null)) {
                            a.currencyCode = local18;
                        }
                        continue;
                }
                if ((a == null)) {
                    Belsavel.Shop.AppleStoreTransactionMessage local19 = new Belsavel.Shop.AppleStoreTransactionMessage();
                    ProtoBuf.ProtoReader.NoteObject(local19, b);
                    a = local19;
                }
                b.SkipField();
            }
            // Returns a new empty instance when no fields were present, so the result is never
            // null.
            if ((a == null)) {
                Belsavel.Shop.AppleStoreTransactionMessage local20 = new Belsavel.Shop.AppleStoreTransactionMessage();
                ProtoBuf.ProtoReader.NoteObject(local20, b);
                a = local20;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an ApplyChangesMessage, whose only field is the nested RequestMessage at field 1;
        /// a null RequestMessage produces an empty message body.
        /// </summary>
        private static void Write(Belsavel.Core.API.ApplyChangesMessage a, ProtoBuf.ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Core.API.ApplyChangesMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.ApplyChangesMessage), a.GetType());
            }
            Belsavel.Core.API.RequestMessage local0 = a.RequestMessage;
            // When RequestMessage is null nothing is written, and reading that back gives an
            // ApplyChangesMessage with its RequestMessage left at the constructor default.
            if ((local0 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                ProtoBuf.SubItemToken local1 = ProtoBuf.ProtoWriter.StartSubItem(local0, b);
                Write(local0, b);
                ProtoBuf.ProtoWriter.EndSubItem(local1, b);
            }
        }
        
        /// <summary>
        /// Decodes an ApplyChangesMessage; every field other than 1 is skipped, so the result
        /// carries at most the merged RequestMessage.
        /// </summary>
        private static Belsavel.Core.API.ApplyChangesMessage Read(Belsavel.Core.API.ApplyChangesMessage a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken local0;
                Belsavel.Core.API.RequestMessage local1;
                switch (num) {
                    case 1:
                        if ((a == null)) {
                            Belsavel.Core.API.ApplyChangesMessage local2 = new Belsavel.Core.API.ApplyChangesMessage();
                            ProtoBuf.ProtoReader.NoteObject(local2, b);
                            a = local2;
                        }
                        Belsavel.Core.API.RequestMessage local3 = a.RequestMessage;
                        local0 = ProtoBuf.ProtoReader.StartSubItem(b);
                        // The nested Read receives the current value, so a repeated field 1 merges
                        // into the same RequestMessage instead of creating a second one.
                        Belsavel.Core.API.RequestMessage local4 = Read(local3, b);
                        ProtoBuf.ProtoReader.EndSubItem(local0, b);
                        local1 = local4;
                        if ((local1 != null)) {
                            a.RequestMessage = local1;
                        }
                        continue;
                }
                if ((a == null)) {
                    Belsavel.Core.API.ApplyChangesMessage local5 = new Belsavel.Core.API.ApplyChangesMessage();
                    ProtoBuf.ProtoReader.NoteObject(local5, b);
                    a = local5;
                }
                b.SkipField();
            }
            // An empty body still produces a registered instance, which is what a null
            // RequestMessage on the write side round-trips to.
            if ((a == null)) {
                Belsavel.Core.API.ApplyChangesMessage local6 = new Belsavel.Core.API.ApplyChangesMessage();
                ProtoBuf.ProtoReader.NoteObject(local6, b);
                a = local6;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an AppRequestHistoryMessage as two varint fields, numOfRequests (1) and
        /// latestTimestamp (2), both always present even when zero.
        /// </summary>
        private static void Write(Belsavel.Social.AppRequestHistoryMessage a, ProtoBuf.ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Social.AppRequestHistoryMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestHistoryMessage), a.GetType());
            }
            int local0 = a.numOfRequests;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(local0, b);
            // The timestamp is a 64-bit value written with WriteInt64, so values beyond the Int32
            // range keep all their bits; the Read below must use ReadInt64 to match.
            long local1 = a.latestTimestamp;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(local1, b);
        }
        
        /// <summary>
        /// Decodes an AppRequestHistoryMessage; the last occurrence of each field wins and unknown
        /// fields are skipped.
        /// </summary>
        private static Belsavel.Social.AppRequestHistoryMessage Read(Belsavel.Social.AppRequestHistoryMessage a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((a == null)) {
                            Belsavel.Social.AppRequestHistoryMessage local0 = new Belsavel.Social.AppRequestHistoryMessage();
                            ProtoBuf.ProtoReader.NoteObject(local0, b);
                            a = local0;
                        }
                        // Read as Int32 to match WriteInt32 on the write side; there is no check
                        // against negative counts.
                        int local1 = b.ReadInt32();
                        a.numOfRequests = local1;
                        continue;
                    case 2:
                        if ((a == null)) {
                            Belsavel.Social.AppRequestHistoryMessage local2 = new Belsavel.Social.AppRequestHistoryMessage();
                            ProtoBuf.ProtoReader.NoteObject(local2, b);
                            a = local2;
                        }
                        // Read as a full 64-bit varint, mirroring WriteInt64, so no truncation
                        // occurs on round trip.
                        long local3 = b.ReadInt64();
                        a.latestTimestamp = local3;
                        continue;
                }
                if ((a == null)) {
                    Belsavel.Social.AppRequestHistoryMessage local4 = new Belsavel.Social.AppRequestHistoryMessage();
                    ProtoBuf.ProtoReader.NoteObject(local4, b);
                    a = local4;
                }
                b.SkipField();
            }
            if ((a == null)) {
                Belsavel.Social.AppRequestHistoryMessage local5 = new Belsavel.Social.AppRequestHistoryMessage();
                ProtoBuf.ProtoReader.NoteObject(local5, b);
                a = local5;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an AppRequestInfoMessage as two optional nested messages: limits at field 1 and
        /// history at field 2, each framed as a length-delimited sub-item.
        /// </summary>
        private static void Write(Belsavel.Social.AppRequestInfoMessage a, ProtoBuf.ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Social.AppRequestInfoMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestInfoMessage), a.GetType());
            }
            Belsavel.Social.AppRequestLimitMessage local0 = a.limits;
            if ((local0 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // The token from StartSubItem must be passed to EndSubItem so the writer can patch
                // in the sub-message length; for field 1 the tag byte is (1 << 3) | 2 = 10, and
                // for field 2 it is 18.
                ProtoBuf.SubItemToken local1 = ProtoBuf.ProtoWriter.StartSubItem(local0, b);
                Write(local0, b);
                ProtoBuf.ProtoWriter.EndSubItem(local1, b);
            }
            Belsavel.Social.AppRequestHistoryMessage local2 = a.history;
            if ((local2 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                // The nested Write for history emits both of its varint fields unconditionally, so
                // even a default history occupies a few bytes inside this sub-item.
                ProtoBuf.SubItemToken local3 = ProtoBuf.ProtoWriter.StartSubItem(local2, b);
                Write(local2, b);
                ProtoBuf.ProtoWriter.EndSubItem(local3, b);
            }
        }
        
        /// <summary>
        /// Decodes an AppRequestInfoMessage, delegating each sub-message to its own Read overload
        /// inside a StartSubItem/EndSubItem pair.
        /// </summary>
        private static Belsavel.Social.AppRequestInfoMessage Read(Belsavel.Social.AppRequestInfoMessage a, ProtoBuf.ProtoReader b) {
            int num;
            while ((num = b.ReadFieldHeader()) > 0) {
                // One token variable is reused for both cases; this works because each sub-item is
                // started and ended within a single case before the next header is read.
                ProtoBuf.SubItemToken local0;
                switch (num) {
                    case 1:
                        if ((a == null)) {
                            Belsavel.Social.AppRequestInfoMessage local1 = new Belsavel.Social.AppRequestInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(local1, b);
                            a = local1;
                        }
                        // The current limits object, possibly null, is handed over so a repeated
                        // field 1 merges into it.
                        Belsavel.Social.AppRequestLimitMessage local2 = a.limits;
                        local0 = ProtoBuf.ProtoReader.StartSubItem(b);
                        Belsavel.Social.AppRequestLimitMessage local3 = Read(local2, b);
                        ProtoBuf.ProtoReader.EndSubItem(local0, b);
                        // Only a non-null result replaces the stored limits, so existing limits
                        // survive a nested read that yields nothing.
                        Belsavel.Social.AppRequestLimitMessage local4 = local3;
                        if ((local4 != null)) {
                            a.limits = local4;
                        }
                        continue;
                    case 2:
                        if ((a == null)) {
                            Belsavel.Social.AppRequestInfoMessage local5 = new Belsavel.Social.AppRequestInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(local5, b);
                            a = local5;
                        }
                        // Same merge pattern for history: the nested AppRequestHistoryMessage Read
                        // fills the existing object or creates one when it is null.
                        Belsavel.Social.AppRequestHistoryMessage local6 = a.history;
                        local0 = ProtoBuf.ProtoReader.StartSubItem(b);
                        Belsavel.Social.AppRequestHistoryMessage local7 = Read(local6, b);
                        ProtoBuf.ProtoReader.EndSubItem(local0, b);
                        Belsavel.Social.AppRequestHistoryMessage local8 = local7;
                        if ((local8 != null)) {
                            a.history = local8;
                        }
                        continue;
                }
                if ((a == null)) {
                    Belsavel.Social.AppRequestInfoMessage local9 = new Belsavel.Social.AppRequestInfoMessage();
                    ProtoBuf.ProtoReader.NoteObject(local9, b);
                    a = local9;
                }
                b.SkipField();
            }
            // With no fields on the wire the result is a new instance whose limits and history
            // stay at their defaults.
            if ((a == null)) {
                Belsavel.Social.AppRequestInfoMessage local10 = new Belsavel.Social.AppRequestInfoMessage();
                ProtoBuf.ProtoReader.NoteObject(local10, b);
                a = local10;
            }
            return a;
        }
        
        /// <summary>
        /// Writes an AppRequestLimitMessage as three varint Int32 fields, maxLimit (1), cooldown
        /// (2) and timeFrame (3), each always written; it is the overload the AppRequestInfoMessage
        /// Write calls for field 1.
        /// </summary>
        private static void Write(Belsavel.Social.AppRequestLimitMessage a, ProtoBuf.ProtoWriter b) {
            if ((a.GetType() != typeof(Belsavel.Social.AppRequestLimitMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestLimitMessage), a.GetType());
            }
            // No field is skipped for a zero value, so a default limit message still encodes as
            // six bytes: three one-byte tags 8, 16 and 24, each followed by a one-byte zero.
            int local0 = a.maxLimit;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(local0, b);
            int local1 = a.cooldown;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(local1, b);
            int local2 = a.timeFrame;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(local2, b);
        }
    }
}
