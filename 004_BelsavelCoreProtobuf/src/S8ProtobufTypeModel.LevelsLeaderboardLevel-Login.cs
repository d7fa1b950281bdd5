/*
 * Converts the game's leaderboard, limited-time event, load-time and login message objects to and
 * from the protobuf wire format, using protobuf-net's low-level ProtoWriter and ProtoReader. Each
 * Write overload first rejects subclasses. It then emits fields in ascending number order, leaving
 * out null strings and null nested messages but always emitting numeric and boolean fields. Each
 * Read overload loops over field headers until the reader reports the end of the current message,
 * dispatching by field number, creating the target lazily and skipping unknown numbers. Nested
 * messages are framed with StartSubItem/EndSubItem and handled by the overload for their type, so
 * data flows recursively down the object tree.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel {
		
		/// <summary>
		/// Writes the level message as a single optional field 1 holding a nested scores
		/// dictionary. An instance whose scores is null produces no bytes at all, which Read turns
		/// back into an empty instance.
		/// </summary>
		private static void Write(Belsavel.Levels.LevelsLeaderboardLevelMessage message, ProtoWriter writer) {
			// Compares exact runtime types, so a subclass is rejected by throwing rather than
			// being written with only the fields this method knows about.
			if(message.GetType() != typeof (Belsavel.Levels.LevelsLeaderboardLevelMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Levels.LevelsLeaderboardLevelMessage), message.GetType());
			}
			{
				StringToIntDictionaryMessage scores = message.scores;
				// A null scores map writes nothing, not an empty sub-item, so a reader cannot tell
				// it apart from an absent field.
				if(scores != null) {
					// Field 1 with WireType.String gives the key byte (1 << 3) | 2 = 0x0A, after
					// which the nested message follows as a length-delimited block.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					// StartSubItem opens the length-delimited block for the nested message. The
					// returned token must be handed back to EndSubItem after the nested Write so
					// the block's length can be completed; breaking that pairing leaves the stream
					// malformed.
					SubItemToken token = ProtoWriter.StartSubItem(scores, writer);
					Write(scores, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Reads fields until ReadFieldHeader returns 0, which marks the end of the enclosing
		/// sub-item or of the stream. A non-null message is filled in place, so callers can merge
		/// into an existing instance; a null one is created on first use, and the result is never
		/// null.
		/// </summary>
		private static Belsavel.Levels.LevelsLeaderboardLevelMessage Read(Belsavel.Levels.LevelsLeaderboardLevelMessage message, ProtoReader reader) {
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0) {
				switch(fieldNumber) {
					case 1:
					{
						// Creating the instance inside each case lets the loop work the same
						// whether the caller passed an existing object or null, and an existing
						// object is never replaced.
						if(message == null) {
							Belsavel.Levels.LevelsLeaderboardLevelMessage created = new Belsavel.Levels.LevelsLeaderboardLevelMessage();
							// NoteObject registers the fresh instance with the reader right after
							// construction, so protobuf-net's reference tracking can map it before
							// any of its fields are read.
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							// The existing scores value is passed to the nested Read as its
							// starting instance, matching how this method itself treats a non-null
							// message argument.
							StringToIntDictionaryMessage scores = message.scores;
							// StartSubItem reads the length prefix and limits the reader to that
							// block, so the nested Read's loop stops at the block end; EndSubItem
							// then returns the reader to the outer message.
							SubItemToken token = ProtoReader.StartSubItem(reader);
							StringToIntDictionaryMessage read = Read(scores, reader);
							ProtoReader.EndSubItem(token, reader);
							StringToIntDictionaryMessage value = read;
							// A null result leaves the previous scores value in place rather than
							// clearing it.
							if(value != null) {
								message.scores = value;
							}
						}
						break;
					}
					// Unknown field numbers are skipped according to their wire type, so input
					// carrying extra fields still parses. The instance is still created here so
					// the result stays non-null.
					default:
					{
						if(message == null) {
							Belsavel.Levels.LevelsLeaderboardLevelMessage created = new Belsavel.Levels.LevelsLeaderboardLevelMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						reader.SkipField();
						break;
					}
				}
			}
			// Reached when the input had no fields at all, for example a zero-length nested block;
			// an empty instance is returned so callers never receive null.
			if(message == null) {
				Belsavel.Levels.LevelsLeaderboardLevelMessage created = new Belsavel.Levels.LevelsLeaderboardLevelMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Writes creationTime as field 1, then the optional friends map as field 2 and the
		/// optional progress map as field 3, each nested map framed as its own sub-item.
		/// </summary>
		private static void Write(Belsavel.Levels.LevelsLeaderboardMessage message, ProtoWriter writer) {
			if(message.GetType() != typeof (Belsavel.Levels.LevelsLeaderboardMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Levels.LevelsLeaderboardMessage), message.GetType());
			}
			{
				int creationTime = message.creationTime;
				// creationTime is written even when it is 0, so it always costs at least two
				// bytes: key 0x08 and one varint byte. A value of 300 encodes as 0x08 0xAC 0x02,
				// and WriteInt32 sign-extends any negative value to a ten-byte varint.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(creationTime, writer);
			}
			{
				Belsavel.Levels.LevelsLeaderboardFriendMapMessage friends = message.friends;
				if(friends != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(friends, writer);
					Write(friends, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			{
				// friends and progress are independent. Either can be null and is then omitted,
				// while the other is still written.
				Belsavel.Levels.LevelsLeaderboardLevelMapMessage progress = message.progress;
				if(progress != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(progress, writer);
					Write(progress, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Uses the same loop as the level reader. Field 1 is a plain overwrite, so a repeated
		/// creationTime keeps the last value read, while fields 2 and 3 hand the current nested
		/// object to their own readers.
		/// </summary>
		private static Belsavel.Levels.LevelsLeaderboardMessage Read(Belsavel.Levels.LevelsLeaderboardMessage message, ProtoReader reader) {
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0) {
				switch(fieldNumber) {
					case 1:
					{
						if(message == null) {
							Belsavel.Levels.LevelsLeaderboardMessage created = new Belsavel.Levels.LevelsLeaderboardMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							// ReadInt32 decodes the varint written by WriteInt32, including the
							// ten-byte form used for negatives.
							int creationTime = reader.ReadInt32();
							message.creationTime = creationTime;
						}
						break;
					}
					case 2:
					{
						if(message == null) {
							Belsavel.Levels.LevelsLeaderboardMessage created = new Belsavel.Levels.LevelsLeaderboardMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							// Follows the same sub-item pattern as field 1 of the level reader,
							// with the existing nested value passed as the starting instance and
							// kept when the nested read yields null.
							Belsavel.Levels.LevelsLeaderboardFriendMapMessage friends = message.friends;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							Belsavel.Levels.LevelsLeaderboardFriendMapMessage read = Read(friends, reader);
							ProtoReader.EndSubItem(token, reader);
							Belsavel.Levels.LevelsLeaderboardFriendMapMessage value = read;
							if(value != null) {
								message.friends = value;
							}
						}
						break;
					}
					case 3:
					{
						if(message == null) {
							Belsavel.Levels.LevelsLeaderboardMessage created = new Belsavel.Levels.LevelsLeaderboardMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							Belsavel.Levels.LevelsLeaderboardLevelMapMessage progress = message.progress;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							Belsavel.Levels.LevelsLeaderboardLevelMapMessage read = Read(progress, reader);
							ProtoReader.EndSubItem(token, reader);
							Belsavel.Levels.LevelsLeaderboardLevelMapMessage value = read;
							if(value != null) {
								message.progress = value;
							}
						}
						break;
					}
					default:
					{
						if(message == null) {
							Belsavel.Levels.LevelsLeaderboardMessage created = new Belsavel.Levels.LevelsLeaderboardMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						reader.SkipField();
						break;
					}
				}
			}
			if(message == null) {
				Belsavel.Levels.LevelsLeaderboardMessage created = new Belsavel.Levels.LevelsLeaderboardMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Writes the event's five int fields as varints 1 to 5 with no null checks, so every event
		/// carries all five fields, zeros included. When all values are between 0 and 127, the
		/// message is exactly ten bytes: one key byte and one value byte each.
		/// </summary>
		private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage message, ProtoWriter writer) {
			if(message.GetType() != typeof (Belsavel.LimitedTimeEvents.LimitedTimeEventMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.LimitedTimeEvents.LimitedTimeEventMessage), message.GetType());
			}
			{
				int eventId = message.eventId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(eventId, writer);
			}
			{
				int eventType = message.eventType;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(eventType, writer);
			}
			{
				int startTime = message.startTime;
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(startTime, writer);
			}
			{
				int endTime = message.endTime;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(endTime, writer);
			}
			{
				int minLevel = message.minLevel;
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt32(minLevel, writer);
			}
		}
		/// <summary>
		/// Each case overwrites one int field, so fields may arrive in any order and a repeated
		/// number keeps its last value. Fields absent from the input keep whatever the passed-in or
		/// newly constructed instance already held.
		/// </summary>
		private static Belsavel.LimitedTimeEvents.LimitedTimeEventMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage message, ProtoReader reader) {
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0) {
				switch(fieldNumber) {
					case 1:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int eventId = reader.ReadInt32();
							message.eventId = eventId;
						}
						break;
					}
					case 2:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int eventType = reader.ReadInt32();
							message.eventType = eventType;
						}
						break;
					}
					case 3:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int startTime = reader.ReadInt32();
							message.startTime = startTime;
						}
						break;
					}
					case 4:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int endTime = reader.ReadInt32();
							message.endTime = endTime;
						}
						break;
					}
					case 5:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int minLevel = reader.ReadInt32();
							message.minLevel = minLevel;
						}
						break;
					}
					default:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						reader.SkipField();
						break;
					}
				}
			}
			if(message == null) {
				Belsavel.LimitedTimeEvents.LimitedTimeEventMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Writes four always-present int varints. The seen flag is an int rather than a bool, so
		/// any integer value round-trips unchanged instead of being reduced to 0 or 1.
		/// </summary>
		private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage message, ProtoWriter writer) {
			if(message.GetType() != typeof (Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage), message.GetType());
			}
			{
				int eventId = message.eventId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(eventId, writer);
			}
			{
				int currentTaskId = message.currentTaskId;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(currentTaskId, writer);
			}
			{
				int eventDialogSeenFlag = message.eventDialogSeenFlag;
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt32(eventDialogSeenFlag, writer);
			}
			{
				int lastEventDialogSeenTime = message.lastEventDialogSeenTime;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt32(lastEventDialogSeenTime, writer);
			}
		}
		/// <summary>
		/// Mirrors the progress writer: each of fields 1 to 4 replaces the matching int, and any
		/// other number is skipped.
		/// </summary>
		private static Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage message, ProtoReader reader) {
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0) {
				switch(fieldNumber) {
					case 1:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int eventId = reader.ReadInt32();
							message.eventId = eventId;
						}
						break;
					}
					case 2:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int currentTaskId = reader.ReadInt32();
							message.currentTaskId = currentTaskId;
						}
						break;
					}
					case 3:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int eventDialogSeenFlag = reader.ReadInt32();
							message.eventDialogSeenFlag = eventDialogSeenFlag;
						}
						break;
					}
					case 4:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int lastEventDialogSeenTime = reader.ReadInt32();
							message.lastEventDialogSeenTime = lastEventDialogSeenTime;
						}
						break;
					}
					default:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						reader.SkipField();
						break;
					}
				}
			}
			if(message == null) {
				Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Writes the task as one always-present varint field 1; for example, taskId 7 becomes the
		/// two bytes 0x08 0x07.
		/// </summary>
		private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage message, ProtoWriter writer) {
			if(message.GetType() != typeof (Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage), message.GetType());
			}
			{
				int taskId = message.taskId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(taskId, writer);
			}
		}
		/// <summary>
		/// Even when the input has no field 1, the result is a new task holding whatever its
		/// constructor set, never null.
		/// </summary>
		private static Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage message, ProtoReader reader) {
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0) {
				switch(fieldNumber) {
					case 1:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							int taskId = reader.ReadInt32();
							message.taskId = taskId;
						}
						break;
					}
					default:
					{
						if(message == null) {
							Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						reader.SkipField();
						break;
					}
				}
			}
			if(message == null) {
				Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Writes the load-time record: the identifier string only when non-null, then the 64-bit
		/// load time and two flags, which are always written.
		/// </summary>
		private static void Write(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage message, ProtoWriter writer) {
			if(message.GetType() != typeof (Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage), message.GetType());
			}
			{
				string identifier = message.identifier;
				if(identifier != null) {
					// A string field writes key 0x0A, a varint byte length, then the UTF-8 bytes.
					// A null identifier is omitted entirely, so reading leaves the target's
					// identifier as it was.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					ProtoWriter.WriteString(identifier, writer);
				}
			}
			{
				long loadTimeMS = message.loadTimeMS;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				// WriteInt64 encodes loadTimeMS as a varint; for example, 1500 ms becomes key 0x10
				// followed by the two bytes 0xDC 0x0B.
				ProtoWriter.WriteInt64(loadTimeMS, writer);
			}
			{
				bool timedOut = message.timedOut;
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				// Booleans are varints 0 or 1 and are written even when false, so a false timedOut
				// still costs key 0x18 plus one byte.
				ProtoWriter.WriteBoolean(timedOut, writer);
			}
			{
				bool isFirstLaunch = message.isFirstLaunch;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(isFirstLaunch, writer);
			}
		}
		/// <summary>
		/// Reads the load-time record in any field order. ReadInt64 restores the full 64-bit load
		/// time, and the two ReadBoolean calls decode the 0 or 1 varints written above.
		/// </summary>
		private static Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage Read(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage message, ProtoReader reader) {
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0) {
				switch(fieldNumber) {
					case 1:
					{
						if(message == null) {
							Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage created = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							string identifier = reader.ReadString();
							if(identifier != null) {
								message.identifier = identifier;
							}
						}
						break;
					}
					case 2:
					{
						if(message == null) {
							Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage created = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							long loadTimeMS = reader.ReadInt64();
							message.loadTimeMS = loadTimeMS;
						}
						break;
					}
					case 3:
					{
						if(message == null) {
							Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage created = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							bool timedOut = reader.ReadBoolean();
							message.timedOut = timedOut;
						}
						break;
					}
					case 4:
					{
						if(message == null) {
							Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage created = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						{
							bool isFirstLaunch = reader.ReadBoolean();
							message.isFirstLaunch = isFirstLaunch;
						}
						break;
					}
					default:
					{
						if(message == null) {
							Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage created = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage();
							ProtoReader.NoteObject(created, reader);
							message = created;
						}
						reader.SkipField();
						break;
					}
				}
			}
			if(message == null) {
				Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage created = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			return message;
		}
		/// <summary>
		/// Writes the login payload. It starts with an optional nested request message as field 1,
		/// followed by a long run of optional strings and a few always-written ints and booleans,
		/// and ends with two optional nested messages. Null strings are simply left off the wire,
		/// so the receiver cannot tell a null from a field that was never sent.
		/// </summary>
		private static void Write(Belsavel.Core.API.LoginMessage message, ProtoWriter writer) {
			if(message.GetType() != typeof (Belsavel.Core.API.LoginMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Core.API.LoginMessage), message.GetType());
			}
			{
				Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
				if(requestMessage != null) {
					// The nested request goes first, as a length-delimited sub-item under key
					// 0x0A. Its contents come from the RequestMessage overload of Write.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(requestMessage, writer);
					Write(requestMessage, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			{
				// Fields 2 to 8 are independent optional strings. Each present one adds its key
				// byte, a length varint and its UTF-8 bytes, and each null one adds nothing.
				string udid = message.udid;
				if(udid != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(udid, writer);
				}
			}
			{
				string openUdid = message.openUdid;
				if(openUdid != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					ProtoWriter.WriteString(openUdid, writer);
				}
			}
			{
				string asid = message.asid;
				if(asid != null) {
					ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
					ProtoWriter.WriteString(asid, writer);
				}
			}
			{
				string adid = message.adid;
				if(adid != null) {
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
					ProtoWriter.WriteString(adid, writer);
				}
			}
			{
				string uuid = message.uuid;
				if(uuid != null) {
					ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
					ProtoWriter.WriteString(uuid, writer);
				}
			}
			{
				string idfv = message.idfv;
				if(idfv != null) {
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					ProtoWriter.WriteString(idfv, writer);
				}
			}
			{
				string idfa = message.idfa;
				if(idfa != null) {
					ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
					ProtoWriter.WriteString(idfa, writer);
				}
			}
			{
				bool tefa = message.tefa;
				// Field 9 is a bool written unconditionally: key (9 << 3) | 0 = 0x48, then 0x00 or
				// 0x01.
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteBoolean(tefa, writer);
			}
			{
				string advertisingId = message.advertisingId;
				if(advertisingId != null) {
					ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
					ProtoWriter.WriteString(advertisingId, writer);
				}
			}
			{
				string sr = message.sr;
				if(sr != null) {
					ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
					ProtoWriter.WriteString(sr, writer);
				}
			}
			{
				int points = message.points;
				// points is always written as an int32 varint under key 0x60, which is (12 << 3) |
				// 0. A zero still costs two bytes, and a negative value costs eleven because of
				// sign extension.
				ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
				ProtoWriter.WriteInt32(points, writer);
			}
			{
				string model = message.model;
				if(model != null) {
					ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
					ProtoWriter.WriteString(model, writer);
				}
			}
			{
				string osName = message.osName;
				if(osName != null) {
					ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
					ProtoWriter.WriteString(osName, writer);
				}
			}
			{
				string osVersion = message.osVersion;
				if(osVersion != null) {
					ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
					ProtoWriter.WriteString(osVersion, writer);
				}
			}
			{
				string clientVersion = message.clientVersion;
				if(clientVersion != null) {
					// From field 16 onward the key no longer fits in seven bits: (16 << 3) | 2 =
					// 130 encodes as the two bytes 0x82 0x01, so each string from here on carries
					// a two-byte key.
					ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
					ProtoWriter.WriteString(clientVersion, writer);
				}
			}
			{
				string hw = message.hw;
				if(hw != null) {
					ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
					ProtoWriter.WriteString(hw, writer);
				}
			}
			{
				string systemDataVersion = message.systemDataVersion;
				if(systemDataVersion != null) {
					ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
					ProtoWriter.WriteString(systemDataVersion, writer);
				}
			}
			{
				string systemDataPatchId = message.systemDataPatchId;
				if(systemDataPatchId != null) {
					ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
					ProtoWriter.WriteString(systemDataPatchId, writer);
				}
			}
			{
				bool premium = message.premium;
				ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
				// premium is field 20 and, like the other bools, is written whether true or false.
				// Its key (20 << 3) | 0 = 160 takes two bytes, 0xA0 0x01.
				ProtoWriter.WriteBoolean(premium, writer);
			}
			{
				string secret = message.secret;
				if(secret != null) {
					ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
					ProtoWriter.WriteString(secret, writer);
				}
			}
			{
				string refId = message.refId;
				if(refId != null) {
					ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
					ProtoWriter.WriteString(refId, writer);
				}
			}
			{
				string source = message.source;
				if(source != null) {
					ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
					ProtoWriter.WriteString(source, writer);
				}
			}
			{
				string loc = message.loc;
				if(loc != null) {
					ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
					ProtoWriter.WriteString(loc, writer);
				}
			}
			{
				string lang = message.lang;
				if(lang != null) {
					ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
					ProtoWriter.WriteString(lang, writer);
				}
			}
			{
				string mField = message.m;
				if(mField != null) {
					ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
					ProtoWriter.WriteString(mField, writer);
				}
			}
			{
				string fbAttributionId = message.fbAttributionId;
				if(fbAttributionId != null) {
					ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
					ProtoWriter.WriteString(fbAttributionId, writer);
				}
			}
			{
				int bv = message.bv;
				// Field 28 is the last always-written int; its key (28 << 3) | 0 = 224 becomes the
				// two bytes 0xE0 0x01.
				ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
				ProtoWriter.WriteInt32(bv, writer);
			}
			{
				string profileId = message.profileId;
				if(profileId != null) {
					ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
					ProtoWriter.WriteString(profileId, writer);
				}
			}
			{
				string thirdPartyId = message.thirdPartyId;
				if(thirdPartyId != null) {
					ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
					ProtoWriter.WriteString(thirdPartyId, writer);
				}
			}
			{
				string thirdPartyToken = message.thirdPartyToken;
				if(thirdPartyToken != null) {
					ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
					ProtoWriter.WriteString(thirdPartyToken, writer);
				}
			}
			{
				string qField = message.q;
				if(qField != null) {
					ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
					ProtoWriter.WriteString(qField, writer);
				}
			}
			{
				StringToStringDictionaryMessage socialIds = message.socialIds;
				if(socialIds != null) {
					// socialIds is framed as a nested sub-item under field 33, whose key (33 << 3)
					// | 2 = 266 encodes as 0x8A 0x02. The dictionary's entries are written by the
					// StringToStringDictionaryMessage overload.
					ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(socialIds, writer);
					Write(socialIds, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			{
				Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage signinParameters = message.signinParameters;
				if(signinParameters != null) {
					// signinParameters is the last field and follows the same null-skipping
					// sub-item pattern. StartSubItem and EndSubItem must stay paired around the
					// nested Write here too, or the outer login block's length is never completed.
					ProtoWriter.WriteFieldHeader(34, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(signinParameters, writer);
					Write(signinParameters, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}
	
}

#endregion
#pragma warning restore 1591, 0612, 3021
