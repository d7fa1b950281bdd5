/*
 * Reads and writes four message types by hand in protocol buffer wire format: a special world
 * event, its tasks, splitter attributes and a start-level change event. Each Write method first
 * checks the exact runtime type. It then emits fields in ascending field-number order and brackets
 * every nested message with StartSubItem and EndSubItem so its length prefix matches its bytes.
 * Each Read method loops over field headers until the current message or sub-item ends, dispatches
 * on the field number, creates the target object lazily, registers it with the reader and skips
 * fields it does not know. Nested types go through the matching Read or Write overload, chosen by
 * the argument's static type.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using Belsavel.LimitedTimeEvents;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Core.ChangeEvents;


namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Fills the given instance, or a new object when it is null, from the current message.
		/// Fields absent from the input keep their existing values, so passing a populated instance
		/// merges the input into it. The shown code returns a non-null object on every path.
		/// </summary>
		private static SpecialWorldEventMessage Read(SpecialWorldEventMessage instance, ProtoReader reader)
		{
			int fieldNumber;
			// ReadFieldHeader yields the next field number, or zero once the current message or
			// sub-item is exhausted, which ends the loop.
			while((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
					{
							// The object is created only when the first field arrives, so a
							// caller-supplied instance is updated in place rather than replaced.
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								// The new object is registered with the reader before any nested
								// read runs, so it is known to the reader from the moment it
								// exists.
								ProtoReader.NoteObject(instance, reader);
							}
							// The existing event message is passed down, so a second field-1
							// occurrence merges into the same object instead of replacing it.
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage oldInstance = ((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventMessage;
							// Field 1 is length-delimited. StartSubItem confines the reader to
							// that length so the nested Read stops at the sub-message's end, and
							// EndSubItem restores the outer limit, so the two calls must stay
							// paired in this order.
							SubItemToken subToken = ProtoReader.StartSubItem(reader);
							Belsavel.LimitedTimeEvents.LimitedTimeEventMessage newInstance = S8ProtobufTypeModel.Read(oldInstance, reader);
							ProtoReader.EndSubItem(subToken, reader);
							// A null result leaves the field as it was; continue resumes the outer
							// while loop, not the switch.
							if(newInstance==null) continue;
							instance.eventMessage = newInstance;
						}
						break;
					case 2:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// The list already on the instance is reused, so field-2 entries
							// accumulate into it instead of replacing it.
							List<Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage> oldInstance = ((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).tasks;
							// A missing list is replaced by a new empty one that is stored after
							// the loop.
							if(oldInstance == null)
								oldInstance = new List<Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage>();
							// The current field number is kept so the do-while can consume a run
							// of consecutive entries that share this tag.
							int fieldNumber2 = reader.FieldNumber;
							do
							{
								SubItemToken subToken = ProtoReader.StartSubItem(reader);
								// Each element is read into a fresh object, because null is
								// passed, and is never merged with an earlier element.
								Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage newInstance = S8ProtobufTypeModel.Read((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)null, reader);
								ProtoReader.EndSubItem(subToken, reader);
								// The shown Read overload always returns an object, so every entry
								// read adds one element.
								oldInstance.Add(newInstance);
							} while(reader.TryReadFieldHeader(fieldNumber2));
							// A list that was already the instance's own has been filled in place
							// and needs no reassignment, so only a newly created list is stored.
							if(object.ReferenceEquals(oldInstance, instance.tasks)) oldInstance = null;
							if(oldInstance != null) instance.tasks = oldInstance;
						}
						break;
					case 3:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// The varint is read as an Int32, which is the form WriteInt32
							// produces, so negative values also round-trip.
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).minSecondsToDisplayEvent = newInstance;
						}
						break;
					case 4:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).dialogPopupCooldown = newInstance;
						}
						break;
					case 5:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).almostExpiredThreshold = newInstance;
						}
						break;
					case 6:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).secondsForOfflineSuccess = newInstance;
						}
						break;
					case 7:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventPostExpiredThreshold = newInstance;
						}
						break;
					case 8:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							// A null string is skipped with continue, so the field keeps its
							// existing value.
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventExpiredLong)=newInstance;
						}
						break;
					case 9:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventExpiredHeader)=newInstance;
						}
						break;
					case 10:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventCompletedHeader)=newInstance;
						}
						break;
					case 11:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventCompleted)=newInstance;
						}
						break;
					case 12:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventCompletedOffline)=newInstance;
						}
						break;
					case 13:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventIntro)=newInstance;
						}
						break;
					case 14:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventIntroHeader)=newInstance;
						}
						break;
					case 15:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventExpiring)=newInstance;
						}
						break;
					case 16:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventExpiringHeader)=newInstance;
						}
						break;
					case 17:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventLockedHeader)=newInstance;
						}
						break;
					case 18:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventLockedDescription)=newInstance;
						}
						break;
					case 19:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).rewardsDescription)=newInstance;
						}
						break;
					case 20:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventConnectionHeader)=newInstance;
						}
						break;
					case 21:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).regionImage)=newInstance;
						}
						break;
					case 22:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// Like the other Int32 cases, a repeated field 22 overwrites the
							// earlier value, so the last occurrence wins.
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).favorRewards = newInstance;
						}
						break;
					case 23:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventConnectToGainPrizeImage)=newInstance;
						}
						break;
					case 24:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventCompleteLeftImage)=newInstance;
						}
						break;
					case 25:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventCompleteRightImage)=newInstance;
						}
						break;
					case 26:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventLockedImage)=newInstance;
						}
						break;
					case 27:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventExpiredImage)=newInstance;
						}
						break;
					case 28:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventExpiringImage)=newInstance;
						}
						break;
					case 29:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).eventTimerBackgroundImage)=newInstance;
						}
						break;
					case 30:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).rewardImage)=newInstance;
						}
						break;
					case 31:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).iconImage)=newInstance;
						}
						break;
					case 32:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).rewardSuccessDescription)=newInstance;
						}
						break;
					case 33:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// The boolean is stored as a varint, and the value read replaces
							// whatever the field held.
							bool newInstance = reader.ReadBoolean();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).isIconAnimated = newInstance;
						}
						break;
					case 34:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).exitIconImage)=newInstance;
						}
						break;
					case 35:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							bool newInstance = reader.ReadBoolean();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).isExitIconAnimated = newInstance;
						}
						break;
					case 36:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).exitIconPrefabName)=newInstance;
						}
						break;
					case 37:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventMessage)(instance)).enterIconPrefabName)=newInstance;
						}
						break;
					// An unknown field number is skipped according to its wire type, so input that
					// carries extra fields still parses. The object is created here too, so a
					// message made only of unknown fields still produces a registered instance.
					default:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							reader.SkipField();
						}
						break;
				}
			}

			// A message with no fields at all still yields a new default object, so callers
			// receive no null from this method.
			if(instance==null)
			{
				SpecialWorldEventMessage newInstance = new SpecialWorldEventMessage();
				ProtoReader.NoteObject(newInstance, reader);
				instance = newInstance;
			}
			return instance;
		}

		/// <summary>
		/// Writes task fields 1 to 3 in ascending order, matching the cases of the task Read below.
		/// </summary>
		private static void Write(SpecialWorldEventTaskMessage instance, ProtoWriter writer)
		{
			// The comparison is exact, so a derived type is rejected through
			// ThrowUnexpectedSubtype instead of being written with only this type's fields.
			if(((object)instance).GetType() != typeof(Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage), ((object)instance).GetType());
			}

			Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage taskMessage = ((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)(instance)).taskMessage;
			// A null task message is left out of the output, and an absent field 1 leaves a
			// freshly read object's taskMessage at its constructor default.
			if(taskMessage!=null)
			{
				// The field-1 length-delimited header is the tag (1 << 3) | 2 = 10.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem and EndSubItem bracket the nested message so its length prefix
				// matches the bytes written between them; the Write call resolves to the
				// LimitedTimeEventTaskMessage overload.
				SubItemToken token = ProtoWriter.StartSubItem(taskMessage, writer);
				Write(taskMessage, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			int worldId = ((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)(instance)).worldId;
			// worldId is written unconditionally, zero included, with the varint header (2 << 3) |
			// 0 = 16.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			// A negative Int32 is sign-extended and takes ten bytes as a varint, while small
			// non-negative values take one.
			ProtoWriter.WriteInt32(worldId, writer);
			string prefabName = ((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)(instance)).prefabName;
			// A null prefab name is omitted, so reading it back leaves the target's prefabName
			// untouched.
			if(prefabName!=null)
			{
				// The field-3 string header is (3 << 3) | 2 = 26, followed by the length and the
				// UTF-8 bytes.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(prefabName, writer);
			}
		}

		/// <summary>
		/// Uses the same lazy creation, merge and skip pattern as the event Read above, for task
		/// fields 1 to 3; it always returns an object.
		/// </summary>
		private static SpecialWorldEventTaskMessage Read(SpecialWorldEventTaskMessage instance, ProtoReader reader)
		{
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventTaskMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// The current task message is passed in, so repeated field-1 data
							// merges into it.
							Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage oldInstance = ((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)(instance)).taskMessage;
							// The nested read is bracketed so the outer loop resumes just after
							// the sub-message's bytes.
							SubItemToken subToken = ProtoReader.StartSubItem(reader);
							Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage newInstance = S8ProtobufTypeModel.Read(oldInstance, reader);
							ProtoReader.EndSubItem(subToken, reader);
							if(newInstance==null) continue;
							instance.taskMessage = newInstance;
						}
						break;
					case 2:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventTaskMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)(instance)).worldId = newInstance;
						}
						break;
					case 3:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventTaskMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							string newInstance = reader.ReadString();
							// A null string keeps the previous prefab name.
							if(newInstance==null) continue;
							(((Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage)(instance)).prefabName)=newInstance;
						}
						break;
					default:
					{
							if(instance == null)
							{
								instance = new SpecialWorldEventTaskMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// Skipping consumes the unknown field's payload so the next header
							// read lines up.
							reader.SkipField();
						}
						break;
				}
			}

			// Empty input produces a default task object, which the list reader above relies on to
			// add one element per entry.
			if(instance==null)
			{
				SpecialWorldEventTaskMessage newInstance = new SpecialWorldEventTaskMessage();
				ProtoReader.NoteObject(newInstance, reader);
				instance = newInstance;
			}
			return instance;
		}

		/// <summary>
		/// All five Int32 fields are written every time, in order 1 to 5, even when zero; after the
		/// type check nothing is conditional.
		/// </summary>
		private static void Write(SplitterAttributeMessage instance, ProtoWriter writer)
		{
			if(((object)instance).GetType() != typeof(Belsavel.Game.SplitterAttributeMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.SplitterAttributeMessage), ((object)instance).GetType());
			}

			int fallSize = ((Belsavel.Game.SplitterAttributeMessage)(instance)).fallSize;
			// The varint headers for fields 1 to 5 are the tags 8, 16, 24, 32 and 40.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(fallSize, writer);
			int minPotentialPieces = ((Belsavel.Game.SplitterAttributeMessage)(instance)).minPotentialPieces;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(minPotentialPieces, writer);
			int maxPotentialPieces = ((Belsavel.Game.SplitterAttributeMessage)(instance)).maxPotentialPieces;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(maxPotentialPieces, writer);
			int fillCount = ((Belsavel.Game.SplitterAttributeMessage)(instance)).fillCount;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(fillCount, writer);
			int fillSize = ((Belsavel.Game.SplitterAttributeMessage)(instance)).fillSize;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(fillSize, writer);
		}

		/// <summary>
		/// Reads the five Int32 splitter fields. A field that appears twice keeps the last value
		/// read, because each case simply overwrites.
		/// </summary>
		private static SplitterAttributeMessage Read(SplitterAttributeMessage instance, ProtoReader reader)
		{
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
					{
							if(instance == null)
							{
								instance = new SplitterAttributeMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.SplitterAttributeMessage)(instance)).fallSize = newInstance;
						}
						break;
					case 2:
					{
							if(instance == null)
							{
								instance = new SplitterAttributeMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.SplitterAttributeMessage)(instance)).minPotentialPieces = newInstance;
						}
						break;
					case 3:
					{
							if(instance == null)
							{
								instance = new SplitterAttributeMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.SplitterAttributeMessage)(instance)).maxPotentialPieces = newInstance;
						}
						break;
					case 4:
					{
							if(instance == null)
							{
								instance = new SplitterAttributeMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.SplitterAttributeMessage)(instance)).fillCount = newInstance;
						}
						break;
					case 5:
					{
							if(instance == null)
							{
								instance = new SplitterAttributeMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.SplitterAttributeMessage)(instance)).fillSize = newInstance;
						}
						break;
					default:
					{
							if(instance == null)
							{
								instance = new SplitterAttributeMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// Unknown fields are consumed and ignored, leaving the five known
							// values as read.
							reader.SkipField();
						}
						break;
				}
			}

			// A message with no fields yields a default object whose five values are whatever the
			// constructor sets.
			if(instance==null)
			{
				SplitterAttributeMessage newInstance = new SplitterAttributeMessage();
				ProtoReader.NoteObject(newInstance, reader);
				instance = newInstance;
			}
			return instance;
		}

		/// <summary>
		/// Writes the nested ChangeEventMessage as field 1 when it is non-null, then always writes
		/// levelNumber as field 2.
		/// </summary>
		private static void Write(StartLevelChangeEventMessage instance, ProtoWriter writer)
		{
			if(((object)instance).GetType() != typeof(Belsavel.Game.ChangeEvents.StartLevelChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.StartLevelChangeEventMessage), ((object)instance).GetType());
			}

			// The local shares the name of the property it is read from; it only holds the value
			// for the null check and the nested write.
			Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = ((Belsavel.Game.ChangeEvents.StartLevelChangeEventMessage)(instance)).ChangeEventMessage;
			if(ChangeEventMessage!=null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// The nested message is length-prefixed through the sub-item bracket, with header
				// tag 10.
				SubItemToken token = ProtoWriter.StartSubItem(ChangeEventMessage, writer);
				// This call resolves to the ChangeEventMessage overload of Write through the
				// static type.
				Write(ChangeEventMessage, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			int levelNumber = ((Belsavel.Game.ChangeEvents.StartLevelChangeEventMessage)(instance)).levelNumber;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			// levelNumber follows the nested message even when it is zero, matching the field
			// order the reader accepts.
			ProtoWriter.WriteInt32(levelNumber, writer);
		}

		/// <summary>
		/// Reads field 1 as a nested ChangeEventMessage sub-item and field 2 as levelNumber, and
		/// skips any other field.
		/// </summary>
		private static StartLevelChangeEventMessage Read(StartLevelChangeEventMessage instance, ProtoReader reader)
		{
			int fieldNumber;
			while((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
					{
							if(instance == null)
							{
								instance = new StartLevelChangeEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// The instance's current ChangeEventMessage is handed to the nested
							// reader.
							Belsavel.Core.ChangeEvents.ChangeEventMessage oldInstance = ((Belsavel.Game.ChangeEvents.StartLevelChangeEventMessage)(instance)).ChangeEventMessage;
							// StartSubItem and EndSubItem bracket the nested read so the reader is
							// positioned after the sub-message when the loop continues.
							SubItemToken subToken = ProtoReader.StartSubItem(reader);
							Belsavel.Core.ChangeEvents.ChangeEventMessage newInstance = S8ProtobufTypeModel.Read(oldInstance, reader);
							ProtoReader.EndSubItem(subToken, reader);
						}
						break;
					case 2:
					{
							if(instance == null)
							{
								instance = new StartLevelChangeEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// Field 2 overwrites levelNumber each time it appears, so the last
							// occurrence wins.
							int newInstance = reader.ReadInt32();
							((Belsavel.Game.ChangeEvents.StartLevelChangeEventMessage)(instance)).levelNumber = newInstance;
						}
						break;
					default:
					{
							if(instance == null)
							{
								instance = new StartLevelChangeEventMessage();
								ProtoReader.NoteObject(instance, reader);
							}
							// Skipping keeps the reader aligned on the next header for fields this
							// reader does not handle.
							reader.SkipField();
						}
						break;
				}
			}

			// With no fields read, a default StartLevelChangeEventMessage is created and
			// registered so the caller receives an object.
			if(instance==null)
			{
				StartLevelChangeEventMessage newInstance = new StartLevelChangeEventMessage();
				ProtoReader.NoteObject(newInstance, reader);
				instance = newInstance;
			}
			return instance;
		}
	}
}
