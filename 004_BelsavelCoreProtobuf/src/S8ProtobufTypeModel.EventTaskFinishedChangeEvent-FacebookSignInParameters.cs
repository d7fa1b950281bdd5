/*
 * Converts game network messages to and from the protobuf wire format, with one static Write and
 * one Read overload per message type inside the partial S8ProtobufTypeModel. Each Write first
 * checks the exact runtime type, then emits fields in fixed field-number order. Integers and
 * booleans are always written; strings and nested messages are written only when non-null, and
 * nested messages go inside a length-prefixed sub-item. Each Read loops over field headers until
 * the reader reports the end of the current message or sub-item, and creates its object only when
 * a field or the end of data is reached. Nested messages are handled by calling the matching
 * overload between StartSubItem and EndSubItem, so each Write and Read pair must agree on field
 * numbers and wire types.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : global::ProtoBuf.Meta.TypeModel {
            /// <summary>
            /// Builds or fills an EventTaskFinishedChangeEventMessage from the reader. The caller's
            /// instance may be null: an object is then created lazily, and the code after the loop
            /// creates one for an empty message, so the result is never null.
            /// </summary>
            private static Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage Read(Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
                    int num;
                    // ReadFieldHeader returns 0 at the end of the data or of the current
                    // length-limited sub-item, which ends the loop. Fields may arrive in any
                    // order, and each case ends with continue, so only unmatched numbers fall
                    // through to the skip below.
                    while((num = source.ReadFieldHeader()) > 0) {
                            switch(num) {
                                            case 1: {
	// The object is created at the first field seen rather than up front, so a caller-supplied
	// instance is filled in place and a null one is created only when needed. NoteObject records
	// the new object with the reader right after construction, before any member is set.
	if(instance == null) {
	global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage newLateObject = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	// The current nested value is passed on, so a second occurrence of field 1 merges into the
	// same ChangeEventMessage instead of replacing it, as protobuf merge rules require for
	// embedded messages.
	global::Belsavel.Core.ChangeEvents.ChangeEventMessage orig_ChangeEventMessage = instance.ChangeEventMessage;
	// StartSubItem reads the length prefix and limits the reader to that many bytes, so the nested
	// Read stops at the end of the embedded message instead of consuming fields 2 and 3 of this
	// one. EndSubItem must follow, to check that the bytes were consumed and to restore the outer
	// limit.
	global::ProtoBuf.SubItemToken token_ChangeEventMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
	global::Belsavel.Core.ChangeEvents.ChangeEventMessage newVal_ChangeEventMessage = Read(orig_ChangeEventMessage, source);
	global::ProtoBuf.ProtoReader.EndSubItem(token_ChangeEventMessage, source);
	// The nested Read may have created a fresh object because the existing member was null, so its
	// result is stored back; a null result leaves the member untouched.
	if(newVal_ChangeEventMessage != null) instance.ChangeEventMessage = newVal_ChangeEventMessage;
	continue;
}
                                            case 2: {
	if(instance == null) {
	global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage newLateObject = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	// Scalar fields are overwritten, so if field 2 appears twice the last value wins. A field
	// absent from the data keeps whatever the constructor or the caller's instance held.
	instance.eventId = source.ReadInt32();
	continue;
}
                                            case 3: {
	if(instance == null) {
	global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage newLateObject = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.taskIndex = source.ReadInt32();
	continue;
}
                                        }
                                        // Unknown field numbers end up here. The object is still
                                        // created, so a message carrying only unknown fields
                                        // yields an instance. SkipField then consumes the value
                                        // according to its wire type, which keeps the loop aligned
                                        // with the next header.
                                        if(instance == null) {
                                        global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage newLateObject = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                        instance = newLateObject;
                                }
                                        source.SkipField();
                    }
                    // Reached when the data held no fields at all, for example a zero-length
                    // sub-item, so the method returns a default-constructed object rather than
                    // null.
                    if(instance == null) {
                                global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage newLateObject = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                instance = newLateObject;
                }
                    // Callers always receive a non-null object: either the instance they passed in
                    // or one created in this method.
                    return instance;
            }
            /// <summary>
            /// Writes all fifteen ExpansionMessage integers as varint fields 1 to 15 in order. None
            /// is guarded, so zero values are written too, and the Read overload below accepts them
            /// in any order.
            /// </summary>
            private static void Write(Belsavel.CellBoard.ExpansionMessage instance, global::ProtoBuf.ProtoWriter dest) {
                // Only the exact type is accepted. A derived instance could carry members this
                // method does not write, so ThrowUnexpectedSubtype raises an error instead.
                if(instance.GetType() != typeof(global::Belsavel.CellBoard.ExpansionMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.ExpansionMessage), instance.GetType());
	int val_expansionId = instance.expansionId;
	// Each header is the field number shifted left three bits, combined with the wire type. Field
	// 1 as a varint is 0x08, and an expansionId of 300 follows as 0xAC 0x02, so this field takes
	// three bytes.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_expansionId, dest);
	int val_x = instance.x;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_x, dest);
	// A negative value such as a z of -1 is written as a ten-byte varint under the protobuf int32
	// rules, so values below zero cost more space than small positive ones.
	int val_z = instance.z;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_z, dest);
	int val_width = instance.width;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_width, dest);
	int val_height = instance.height;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_height, dest);
	int val_groupSize = instance.groupSize;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_groupSize, dest);
	int val_cost = instance.cost;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_cost, dest);
	int val_favorCost = instance.favorCost;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_favorCost, dest);
	int val_maturity = instance.maturity;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_maturity, dest);
	int val_fertilizeCost = instance.fertilizeCost;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_fertilizeCost, dest);
	int val_minLevel = instance.minLevel;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_minLevel, dest);
	int val_direction = instance.direction;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_direction, dest);
	int val_numPermits = instance.numPermits;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_numPermits, dest);
	int val_flags = instance.flags;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_flags, dest);
	int val_boardVersion = instance.boardVersion;
	// Field 15 is the highest number whose header fits in one byte: (15 << 3) | 0 is 120, or 0x78.
	// A field numbered 16 would need a two-byte header.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteInt32(val_boardVersion, dest);
            }
            /// <summary>
            /// Mirrors the Write above field for field, with each number from 1 to 15 mapping to
            /// one int member. Changing a number on one side only would put values into the wrong
            /// members on the other.
            /// </summary>
            private static Belsavel.CellBoard.ExpansionMessage Read(Belsavel.CellBoard.ExpansionMessage instance, global::ProtoBuf.ProtoReader source) {
                    int num;
                    // The cases are independent, so a partial message sets only the members it
                    // carries and leaves the rest as they were.
                    while((num = source.ReadFieldHeader()) > 0) {
                            switch(num) {
                                            case 1: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.expansionId = source.ReadInt32();
	continue;
}
                                            case 2: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.x = source.ReadInt32();
	continue;
}
                                            case 3: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.z = source.ReadInt32();
	continue;
}
                                            case 4: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.width = source.ReadInt32();
	continue;
}
                                            case 5: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.height = source.ReadInt32();
	continue;
}
                                            case 6: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.groupSize = source.ReadInt32();
	continue;
}
                                            case 7: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.cost = source.ReadInt32();
	continue;
}
                                            case 8: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.favorCost = source.ReadInt32();
	continue;
}
                                            case 9: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.maturity = source.ReadInt32();
	continue;
}
                                            case 10: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.fertilizeCost = source.ReadInt32();
	continue;
}
                                            case 11: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.minLevel = source.ReadInt32();
	continue;
}
                                            case 12: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.direction = source.ReadInt32();
	continue;
}
                                            case 13: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.numPermits = source.ReadInt32();
	continue;
}
                                            case 14: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.flags = source.ReadInt32();
	continue;
}
                                            case 15: {
	if(instance == null) {
	global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	instance.boardVersion = source.ReadInt32();
	continue;
}
                                        }
                                        if(instance == null) {
                                        global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                        instance = newLateObject;
                                }
                                        // Unknown numbers, for instance a field 16, are skipped
                                        // after the object exists, so extra fields in the data do
                                        // not stop the read.
                                        source.SkipField();
                    }
                    if(instance == null) {
                                global::Belsavel.CellBoard.ExpansionMessage newLateObject = new global::Belsavel.CellBoard.ExpansionMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                instance = newLateObject;
                }
                    return instance;
            }
            /// <summary>
            /// Writes the two strings only when non-null, then always writes both booleans. A null
            /// image therefore sends nothing for field 1, while an empty string still sends a
            /// header and a zero length.
            /// </summary>
            private static void Write(global::ExpirationViewMessage instance, global::ProtoBuf.ProtoWriter dest) {
                if(instance.GetType() != typeof(global::ExpirationViewMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ExpirationViewMessage), instance.GetType());
	if(instance.image != null) {
	string val_image = instance.image;
	// String fields use the length-delimited wire type: an image of "abc" goes out as 0x0A, then a
	// length byte 0x03, then the three UTF-8 bytes.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
	global::ProtoBuf.ProtoWriter.WriteString(val_image, dest);
}
	if(instance.text != null) {
	string val_text = instance.text;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
	global::ProtoBuf.ProtoWriter.WriteString(val_text, dest);
}
	bool val_skipReward = instance.skipReward;
	// Booleans are varints of 0 or 1, so a true skipReward is written as the header 0x18 followed
	// by 0x01. False still costs two bytes, because no default check is made.
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(val_skipReward, dest);
	bool val_showExpirationView = instance.showExpirationView;
	global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
	global::ProtoBuf.ProtoWriter.WriteBoolean(val_showExpirationView, dest);
            }
            /// <summary>
            /// Reads the four fields back. Because a null string never reaches the wire, a missing
            /// image or text leaves that member as the object already had it.
            /// </summary>
            private static global::ExpirationViewMessage Read(global::ExpirationViewMessage instance, global::ProtoBuf.ProtoReader source) {
                    int num;
                    while((num = source.ReadFieldHeader()) > 0) {
                            switch(num) {
                                            case 1: {
	if(instance == null) {
	global::ExpirationViewMessage newLateObject = new global::ExpirationViewMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	string val_image = source.ReadString();
	// The null check keeps the existing value when the reader yields no string, so only a received
	// string overwrites the member.
	if(val_image != null) instance.image = val_image;
	continue;
}
                                            case 2: {
	if(instance == null) {
	global::ExpirationViewMessage newLateObject = new global::ExpirationViewMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	string val_text = source.ReadString();
	if(val_text != null) instance.text = val_text;
	continue;
}
                                            case 3: {
	if(instance == null) {
	global::ExpirationViewMessage newLateObject = new global::ExpirationViewMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	// A repeated field 3 overwrites the earlier flag, so the last occurrence decides skipReward.
	bool val_skipReward = source.ReadBoolean();
	instance.skipReward = val_skipReward;
	continue;
}
                                            case 4: {
	if(instance == null) {
	global::ExpirationViewMessage newLateObject = new global::ExpirationViewMessage();
	global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
	instance = newLateObject;
}
	bool val_showExpirationView = source.ReadBoolean();
	instance.showExpirationView = val_showExpirationView;
	continue;
}
                                        }
                                        if(instance == null) {
                                        global::ExpirationViewMessage newLateObject = new global::ExpirationViewMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                        instance = newLateObject;
                                }
                                        source.SkipField();
                    }
                    if(instance == null) {
                                global::ExpirationViewMessage newLateObject = new global::ExpirationViewMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                instance = newLateObject;
                }
                    return instance;
            }
            /// <summary>
            /// Writes fields 1 to 6 in order. The three strings are skipped when null, but level
            /// and both booleans are always written, so those members arrive even when they hold
            /// zero or false.
            /// </summary>
            private static void Write(Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage instance, global::ProtoBuf.ProtoWriter dest) {
                if(instance.GetType() != typeof(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage), instance.GetType());
        if(instance.fbuid != null){
            string val_fbuid = instance.fbuid;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_fbuid, dest);
        }
        if(instance.fbName != null){
            string val_fbName = instance.fbName;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_fbName, dest);
        }
        // Field 3 sits between two optional strings, so the written order is fixed by field
        // number, not by which members are set.
        int val_level = instance.level;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_level, dest);
        if(instance.profileId != null){
            string val_profileId = instance.profileId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_profileId, dest);
        }
        bool val_cantSendRequest = instance.cantSendRequest;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val_cantSendRequest, dest);
        bool val_cantSendGift = instance.cantSendGift;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val_cantSendGift, dest);
            }
            /// <summary>
            /// Reads the six fields in any order, with the same lazy creation as the other Read
            /// overloads. String members are replaced only by non-null results, and level and the
            /// two flags take the last value seen.
            /// </summary>
            private static Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage Read(Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage instance, global::ProtoBuf.ProtoReader source) {
                    int num;
                    while((num = source.ReadFieldHeader()) > 0) {
                            switch(num) {
                                            case 1: {
        if(instance == null) {
                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_fbuid = source.ReadString();
        if(val_fbuid != null) instance.fbuid = val_fbuid;
        continue;
}
                                            case 2: {
        if(instance == null) {
                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_fbName = source.ReadString();
        if(val_fbName != null) instance.fbName = val_fbName;
        continue;
}
                                            case 3: {
        if(instance == null) {
                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        // level is read as a signed int32 varint, matching WriteInt32 on the write side, so a
        // negative level survives the round trip.
        int val_level = source.ReadInt32();
        instance.level = val_level;
        continue;
}
                                            case 4: {
        if(instance == null) {
                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_profileId = source.ReadString();
        if(val_profileId != null) instance.profileId = val_profileId;
        continue;
}
                                            case 5: {
        if(instance == null) {
                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        bool val_cantSendRequest = source.ReadBoolean();
        instance.cantSendRequest = val_cantSendRequest;
        continue;
}
                                            case 6: {
        if(instance == null) {
                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        bool val_cantSendGift = source.ReadBoolean();
        instance.cantSendGift = val_cantSendGift;
        continue;
}
                                        }
                                        if(instance == null) {
                                        global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                        instance = newLateObject;
                                }
                                        // A field this reader does not list, for example number 7,
                                        // is consumed and dropped. It is not kept, so it will be
                                        // missing when the object is written again.
                                        source.SkipField();
                    }
                    if(instance == null) {
                                global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage newLateObject = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                instance = newLateObject;
                }
                    return instance;
            }
            /// <summary>
            /// Emits the nested RequestMessage first as field 1, then up to five optional strings.
            /// Any null member is left out, so a message whose members are all null writes nothing
            /// at all.
            /// </summary>
            private static void Write(Belsavel.Core.API.FacebookLoginMessage instance, global::ProtoBuf.ProtoWriter dest) {
                if(instance.GetType() != typeof(global::Belsavel.Core.API.FacebookLoginMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.FacebookLoginMessage), instance.GetType());
            // The nested message is written only when present. It uses the length-delimited wire
            // type because embedded messages are framed by a byte-count prefix.
            if(instance.RequestMessage != null) {
                Belsavel.Core.API.RequestMessage val_RequestMessage = instance.RequestMessage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens the length prefix for the embedded message, and EndSubItem
                // fills in the real byte count once the RequestMessage overload has written its
                // fields. The token ties the two calls together, so neither call may be dropped.
                global::ProtoBuf.SubItemToken token_RequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(val_RequestMessage, dest);
                Write(val_RequestMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_RequestMessage, dest);
        }
        if(instance.fbuid != null){
            string val_fbuid = instance.fbuid;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_fbuid, dest);
        }
        if(instance.fbProfile != null){
            string val_fbProfile = instance.fbProfile;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_fbProfile, dest);
        }
        if(instance.appRequests != null){
            string val_appRequests = instance.appRequests;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_appRequests, dest);
        }
        if(instance.accessToken != null){
            string val_accessToken = instance.accessToken;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_accessToken, dest);
        }
        if(instance.encryptedFbProfile != null){
            string val_encryptedFbProfile = instance.encryptedFbProfile;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_encryptedFbProfile, dest);
        }
            }
            /// <summary>
            /// Reads field 1 as an embedded RequestMessage and fields 2 to 6 as strings. The nested
            /// message and the strings may arrive in any order.
            /// </summary>
            private static Belsavel.Core.API.FacebookLoginMessage Read(Belsavel.Core.API.FacebookLoginMessage instance, global::ProtoBuf.ProtoReader source) {
                    int num;
                    while((num = source.ReadFieldHeader()) > 0) {
                            switch(num) {
                                            case 1: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        // Passing the existing RequestMessage means a caller-supplied value, or an earlier
        // occurrence of field 1, is merged into rather than discarded.
        global::Belsavel.Core.API.RequestMessage orig_RequestMessage = instance.RequestMessage;
          global::ProtoBuf.SubItemToken token_RequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
        // The RequestMessage overload reads until ReadFieldHeader reports the end of the sub-item,
        // so the limit set by StartSubItem is what stops it at the right byte.
        global::Belsavel.Core.API.RequestMessage newVal_RequestMessage = Read(orig_RequestMessage, source);
        global::ProtoBuf.ProtoReader.EndSubItem(token_RequestMessage, source);
        // The result is stored back because the nested Read creates a new RequestMessage when
        // orig_RequestMessage was null.
        if(newVal_RequestMessage != null)  instance.RequestMessage = newVal_RequestMessage;
        continue;
}
                                            case 2: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_fbuid = source.ReadString();
        if(val_fbuid != null) instance.fbuid = val_fbuid;
        continue;
}
                                            case 3: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_fbProfile = source.ReadString();
        if(val_fbProfile != null) instance.fbProfile = val_fbProfile;
        continue;
}
                                            case 4: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_appRequests = source.ReadString();
        if(val_appRequests != null) instance.appRequests = val_appRequests;
        continue;
}
                                            case 5: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_accessToken = source.ReadString();
        if(val_accessToken != null) instance.accessToken = val_accessToken;
        continue;
}
                                            case 6: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        string val_encryptedFbProfile = source.ReadString();
        if(val_encryptedFbProfile != null) instance.encryptedFbProfile = val_encryptedFbProfile;
        continue;
}
                                        }
                                        if(instance == null) {
                                        global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                        instance = newLateObject;
                                }
                                        // Numbers other than 1 to 6 are skipped here, once the
                                        // object exists.
                                        source.SkipField();
                    }
                    if(instance == null) {
                                global::Belsavel.Core.API.FacebookLoginMessage newLateObject = new global::Belsavel.Core.API.FacebookLoginMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                instance = newLateObject;
                }
                    return instance;
            }
            /// <summary>
            /// Only the nested RequestMessage is written, so a logout message with a null
            /// RequestMessage has an empty body.
            /// </summary>
            private static void Write(Belsavel.Core.API.FacebookLogoutMessage instance, global::ProtoBuf.ProtoWriter dest) {
                if(instance.GetType() != typeof(global::Belsavel.Core.API.FacebookLogoutMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.FacebookLogoutMessage), instance.GetType());
            // The same framing as in the login writer applies: header 0x0A for field 1, then a
            // length prefix, then the RequestMessage fields.
            if(instance.RequestMessage != null) {
                Belsavel.Core.API.RequestMessage val_RequestMessage = instance.RequestMessage;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_RequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(val_RequestMessage, dest);
                Write(val_RequestMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_RequestMessage, dest);
        }
            }
            /// <summary>
            /// Reads a logout message whose only known field is the nested RequestMessage. All
            /// other numbers are skipped, and an empty body still yields a new
            /// FacebookLogoutMessage.
            /// </summary>
            private static Belsavel.Core.API.FacebookLogoutMessage Read(Belsavel.Core.API.FacebookLogoutMessage instance, global::ProtoBuf.ProtoReader source) {
                    int num;
                    while((num = source.ReadFieldHeader()) > 0) {
                            switch(num) {
                                            case 1: {
        if(instance == null) {
                global::Belsavel.Core.API.FacebookLogoutMessage newLateObject = new global::Belsavel.Core.API.FacebookLogoutMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                instance = newLateObject;
        }
        // Uses the same merge pattern as the login reader: the existing nested value is handed to
        // the RequestMessage overload between StartSubItem and EndSubItem.
        global::Belsavel.Core.API.RequestMessage orig_RequestMessage = instance.RequestMessage;
          global::ProtoBuf.SubItemToken token_RequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(source);
        global::Belsavel.Core.API.RequestMessage newVal_RequestMessage = Read(orig_RequestMessage, source);
        global::ProtoBuf.ProtoReader.EndSubItem(token_RequestMessage, source);
        if(newVal_RequestMessage != null)  instance.RequestMessage = newVal_RequestMessage;
        continue;
}
                                        }
                                        if(instance == null) {
                                        global::Belsavel.Core.API.FacebookLogoutMessage newLateObject = new global::Belsavel.Core.API.FacebookLogoutMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                        instance = newLateObject;
                                }
                                        source.SkipField();
                    }
                    if(instance == null) {
                                global::Belsavel.Core.API.FacebookLogoutMessage newLateObject = new global::Belsavel.Core.API.FacebookLogoutMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(newLateObject, source);
                                instance = newLateObject;
                }
                    return instance;
            }
            /// <summary>
            /// Writes four optional strings as fields 1 to 4, each omitted when null. The same
            /// member names sit at different numbers here than in FacebookLoginMessage (fbuid is 1
            /// here but 2 there), so the two layouts must not be confused.
            /// </summary>
            private static void Write(Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage instance, global::ProtoBuf.ProtoWriter dest) {
                if(instance.GetType() != typeof(global::Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage), instance.GetType());
        if(instance.fbuid != null){
            string val_fbuid = instance.fbuid;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_fbuid, dest);
        }
        if(instance.fbProfile != null){
            string val_fbProfile = instance.fbProfile;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_fbProfile, dest);
        }
        // facebookAccessToken takes field 3, which FacebookLoginMessage uses for fbProfile. The
        // other side reads by number, so a renumbered field would be read into a different member.
        if(instance.facebookAccessToken != null){
            string val_facebookAccessToken = instance.facebookAccessToken;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_facebookAccessToken, dest);
        }
        if(instance.appRequests != null){
            string val_appRequests = instance.appRequests;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val_appRequests, dest);
        }
            }
    }
}
