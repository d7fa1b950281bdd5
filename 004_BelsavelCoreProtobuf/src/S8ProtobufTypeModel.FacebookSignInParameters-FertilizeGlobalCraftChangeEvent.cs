/*
 * Reads and writes the protobuf wire form of seven message types: Facebook sign-in parameters, a
 * game-friends update, Facebook user info, a login notice, and four speed-up change events. Each
 * Write overload rejects subclasses, then emits its fields in ascending field-number order.
 * Sub-messages are written as length-prefixed items bracketed by StartSubItem/EndSubItem, and null
 * ones are left out. Each Read overload loops over field headers, merges known fields into the
 * instance it is given (creating one when that is null, except for the friends update) and skips
 * unknown fields. Nested messages go through the overloads for their own types, which take the
 * same reader or writer.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class S8ProtobufTypeModel : TypeModel
	{
		/// <summary>
		/// Fills a sign-in parameters object from the current message or sub-item of the reader.
		/// Field 1 maps to fbuid, 2 to fbProfile, 3 to facebookAccessToken and 4 to appRequests,
		/// all read as strings. If a field number repeats, the last value read wins.
		/// </summary>
		private static Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage Read(Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage instance, ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, so
			// the loop stops there and consumes nothing beyond it.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				string text;
				// The nested inequality chain acts as a switch on the field number, and the final
				// else of each level handles the matching number.
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								// The object is created even for an unknown field, so a stream
								// holding only unrecognised fields still yields a fresh instance
								// and not null.
								if (instance == null)
								{
									Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage created = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
									// Records the new object with the reader as soon as it exists,
									// before any field value is stored on it. Every creation
									// branch in this class does the same.
									ProtoReader.NoteObject(created, source);
									instance = created;
								}
								// Skips the field according to its wire type, so fields added by a
								// newer peer are ignored rather than causing a failure.
								source.SkipField();
							}
							else
							{
								if (instance == null)
								{
									Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage created = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
									ProtoReader.NoteObject(created, source);
									instance = created;
								}
								text = source.ReadString();
								// A null string leaves any value the caller's instance already
								// held in place.
								if (text != null)
								{
									instance.appRequests = text;
								}
							}
						}
						else
						{
							if (instance == null)
							{
								Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage created = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
								ProtoReader.NoteObject(created, source);
								instance = created;
							}
							text = source.ReadString();
							if (text != null)
							{
								instance.facebookAccessToken = text;
							}
						}
					}
					else
					{
						if (instance == null)
						{
							Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage created = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
							ProtoReader.NoteObject(created, source);
							instance = created;
						}
						text = source.ReadString();
						if (text != null)
						{
							instance.fbProfile = text;
						}
					}
				}
				else
				{
					if (instance == null)
					{
						Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage created = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					text = source.ReadString();
					if (text != null)
					{
						instance.fbuid = text;
					}
				}
			}
			// An empty message, with no fields at all, still produces a default-constructed
			// object, so this overload never returns null.
			if (instance == null)
			{
				Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage created = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}

		/// <summary>
		/// Writes a game-friends update as field 1, a nested RequestMessage, followed by field 2,
		/// the friends string.
		/// </summary>
		private static void Write(Belsavel.Core.API.FacebookUpdateGameFriendsMessage instance, ProtoWriter dest)
		{
			// Only the exact type is accepted. A subclass instance raises an error through
			// ThrowUnexpectedSubtype rather than being written with only the base fields.
			if (instance.GetType() != typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage), instance.GetType());
			}
			Belsavel.Core.API.RequestMessage requestMessage = instance.RequestMessage;
			if (requestMessage != null)
			{
				// WireType.String marks a length-delimited value. StartSubItem reserves the length
				// prefix and EndSubItem fills it in once the nested message has been written.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(requestMessage, dest);
				Write(requestMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			string text = instance.facebookGameFriends;
			// A null friends string is omitted entirely. Because it is the last field, returning
			// here skips nothing else.
			if (text == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}

		/// <summary>
		/// Unlike the other Read overloads, this one never constructs the object itself, so the
		/// caller must pass in an existing instance.
		/// </summary>
		private static Belsavel.Core.API.FacebookUpdateGameFriendsMessage Read(Belsavel.Core.API.FacebookUpdateGameFriendsMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						// With no instance to fill, ThrowCannotCreateInstance reports that the
						// type cannot be created. This happens even when the field would only have
						// been skipped.
						if (instance == null)
						{
							TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
							instance = null;
						}
						source.SkipField();
					}
					else
					{
						if (instance == null)
						{
							TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
							instance = null;
						}
						string text = source.ReadString();
						if (text != null)
						{
							instance.facebookGameFriends = text;
						}
					}
				}
				else
				{
					if (instance == null)
					{
						TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
						instance = null;
					}
					// The existing RequestMessage is handed to its Read overload, so repeated
					// field-1 items are merged into one object rather than replacing it.
					Belsavel.Core.API.RequestMessage requestMessage = instance.RequestMessage;
					// The token limits the nested read to the sub-item's length. EndSubItem then
					// checks that the nested read ended exactly at that boundary.
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.API.RequestMessage readMessage = Read(requestMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.API.RequestMessage result = readMessage;
					// A null result leaves the current RequestMessage unchanged.
					if (result != null)
					{
						instance.RequestMessage = result;
					}
				}
			}
			// An empty stream with no caller instance also ends in ThrowCannotCreateInstance,
			// because this overload has no default object to return.
			if (instance == null)
			{
				TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
				instance = null;
			}
			return instance;
		}

		/// <summary>
		/// Writes four optional AppRequestInfoMessage sub-messages on fields 1–4 and then the
		/// dismiss time on field 100.
		/// </summary>
		private static void Write(Belsavel.Social.FacebookUserInfoMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(Belsavel.Social.FacebookUserInfoMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.FacebookUserInfoMessage), instance.GetType());
			}
			Belsavel.Social.AppRequestInfoMessage giftSendInfo = instance.giftSendInfo;
			// A single token variable is reused because each sub-item is opened and closed before
			// the next one starts.
			SubItemToken token;
			if (giftSendInfo != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				token = ProtoWriter.StartSubItem(giftSendInfo, dest);
				Write(giftSendInfo, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// Each sub-message is written only when it is non-null, so an object whose four infos
			// are all null encodes just field 100.
			Belsavel.Social.AppRequestInfoMessage giftAcceptInfo = instance.giftAcceptInfo;
			if (giftAcceptInfo != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				token = ProtoWriter.StartSubItem(giftAcceptInfo, dest);
				Write(giftAcceptInfo, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			Belsavel.Social.AppRequestInfoMessage askForHelpAcceptInfo = instance.askForHelpAcceptInfo;
			if (askForHelpAcceptInfo != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				token = ProtoWriter.StartSubItem(askForHelpAcceptInfo, dest);
				Write(askForHelpAcceptInfo, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			Belsavel.Social.AppRequestInfoMessage askForHelpSendInfo = instance.askForHelpSendInfo;
			if (askForHelpSendInfo != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				token = ProtoWriter.StartSubItem(askForHelpSendInfo, dest);
				Write(askForHelpSendInfo, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// The dismiss time has no null or default check, so it is always written, including
			// when it is 0.
			long hudButtonDismissTime = instance.hudButtonDismissTime;
			// Field 100 with wire type Variant gives the tag (100 << 3) | 0 = 800. That encodes as
			// the two bytes 0xA0 0x06: 800 & 127 = 32, plus the continuation bit gives 0xA0, and
			// 800 >> 7 = 6.
			ProtoWriter.WriteFieldHeader(100, WireType.Variant, dest);
			ProtoWriter.WriteInt64(hudButtonDismissTime, dest);
		}

		/// <summary>
		/// Reads fields 1–4 as nested AppRequestInfoMessage items and field 100 as a 64-bit varint.
		/// Other numbers, such as 5 to 99, are skipped.
		/// </summary>
		private static Belsavel.Social.FacebookUserInfoMessage Read(Belsavel.Social.FacebookUserInfoMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								// Field 100 sits at the innermost level of the chain, after 1–4
								// have been ruled out.
								if (num != 100)
								{
									if (instance == null)
									{
										Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
										ProtoReader.NoteObject(created, source);
										instance = created;
									}
									source.SkipField();
								}
								else
								{
									if (instance == null)
									{
										Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
										ProtoReader.NoteObject(created, source);
										instance = created;
									}
									// Repeated field-100 entries overwrite each other, so the last
									// one in the stream wins.
									long value = source.ReadInt64();
									instance.hudButtonDismissTime = value;
								}
							}
							else
							{
								if (instance == null)
								{
									Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
									ProtoReader.NoteObject(created, source);
									instance = created;
								}
								// As with the other nested fields, the existing askForHelpSendInfo
								// is passed in so a repeated field 4 merges into the same object.
								Belsavel.Social.AppRequestInfoMessage askForHelpSendInfo = instance.askForHelpSendInfo;
								SubItemToken token = ProtoReader.StartSubItem(source);
								Belsavel.Social.AppRequestInfoMessage readMessage = Read(askForHelpSendInfo, source);
								ProtoReader.EndSubItem(token, source);
								Belsavel.Social.AppRequestInfoMessage result = readMessage;
								if (result != null)
								{
									instance.askForHelpSendInfo = result;
								}
							}
						}
						else
						{
							if (instance == null)
							{
								Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
								ProtoReader.NoteObject(created, source);
								instance = created;
							}
							Belsavel.Social.AppRequestInfoMessage askForHelpAcceptInfo = instance.askForHelpAcceptInfo;
							SubItemToken token = ProtoReader.StartSubItem(source);
							Belsavel.Social.AppRequestInfoMessage readMessage = Read(askForHelpAcceptInfo, source);
							ProtoReader.EndSubItem(token, source);
							Belsavel.Social.AppRequestInfoMessage result = readMessage;
							if (result != null)
							{
								instance.askForHelpAcceptInfo = result;
							}
						}
					}
					else
					{
						if (instance == null)
						{
							Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
							ProtoReader.NoteObject(created, source);
							instance = created;
						}
						Belsavel.Social.AppRequestInfoMessage giftAcceptInfo = instance.giftAcceptInfo;
						SubItemToken token = ProtoReader.StartSubItem(source);
						Belsavel.Social.AppRequestInfoMessage readMessage = Read(giftAcceptInfo, source);
						ProtoReader.EndSubItem(token, source);
						Belsavel.Social.AppRequestInfoMessage result = readMessage;
						if (result != null)
						{
							instance.giftAcceptInfo = result;
						}
					}
				}
				else
				{
					if (instance == null)
					{
						Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					Belsavel.Social.AppRequestInfoMessage giftSendInfo = instance.giftSendInfo;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Social.AppRequestInfoMessage readMessage = Read(giftSendInfo, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Social.AppRequestInfoMessage result = readMessage;
					if (result != null)
					{
						instance.giftSendInfo = result;
					}
				}
			}
			// With no fields read, a new default user-info object is returned, and
			// hudButtonDismissTime keeps the constructor's value.
			if (instance == null)
			{
				Belsavel.Social.FacebookUserInfoMessage created = new Belsavel.Social.FacebookUserInfoMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}

		/// <summary>
		/// The notice has a single field, the nested DisplayNoticeMessage on field 1. A null
		/// displayNotice produces a message with no bytes at all.
		/// </summary>
		private static void Write(Belsavel.DisplayNotice.FBLoginNoticeMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(Belsavel.DisplayNotice.FBLoginNoticeMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.FBLoginNoticeMessage), instance.GetType());
			}
			Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = instance.displayNotice;
			if (displayNotice != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(displayNotice, dest);
				Write(displayNotice, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// Reads only field 1, the display notice, and skips everything else. An empty body returns
		/// a new notice whose displayNotice is left as constructed.
		/// </summary>
		private static Belsavel.DisplayNotice.FBLoginNoticeMessage Read(Belsavel.DisplayNotice.FBLoginNoticeMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (instance == null)
					{
						Belsavel.DisplayNotice.FBLoginNoticeMessage created = new Belsavel.DisplayNotice.FBLoginNoticeMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					// An unknown field still forces the instance to exist before it is skipped,
					// which matches the sign-in reader.
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						Belsavel.DisplayNotice.FBLoginNoticeMessage created = new Belsavel.DisplayNotice.FBLoginNoticeMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					// The current displayNotice is merged with the incoming sub-item instead of
					// being discarded.
					Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = instance.displayNotice;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.DisplayNotice.DisplayNoticeMessage readMessage = Read(displayNotice, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.DisplayNotice.DisplayNoticeMessage result = readMessage;
					if (result != null)
					{
						instance.displayNotice = result;
					}
				}
			}
			if (instance == null)
			{
				Belsavel.DisplayNotice.FBLoginNoticeMessage created = new Belsavel.DisplayNotice.FBLoginNoticeMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}

		/// <summary>
		/// Writes the nested cell change event on field 1 when present and always writes the
		/// prorated cost on field 2.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage), instance.GetType());
			}
			Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
			if (cellChangeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
				Write(cellChangeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// The cost is written as a plain int32 varint. A negative value such as -1 is
			// sign-extended and takes ten bytes, while 0 takes one byte after the tag 0x10.
			int cost = instance.proratedFertilizedCost;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(cost, dest);
		}

		/// <summary>
		/// Reads field 1 as a nested CellChangeEventMessage and field 2 as an int32. The fields may
		/// arrive in any order.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage Read(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (instance == null)
						{
							Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
							ProtoReader.NoteObject(created, source);
							instance = created;
						}
						source.SkipField();
					}
					else
					{
						if (instance == null)
						{
							Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
							ProtoReader.NoteObject(created, source);
							instance = created;
						}
						// An absent field 2 leaves proratedFertilizedCost at its existing or
						// constructor value.
						int value = source.ReadInt32();
						instance.proratedFertilizedCost = value;
					}
				}
				else
				{
					if (instance == null)
					{
						Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					// Passing the current cell change event lets the nested reader fill or merge
					// into it, and the object it returns is stored back.
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage readMessage = Read(cellChangeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage result = readMessage;
					if (result != null)
					{
						instance.cellChangeEventMessage = result;
					}
				}
			}
			if (instance == null)
			{
				Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}

		/// <summary>
		/// The craft speed-up carries only the nested cell change event on field 1. Null produces
		/// an empty message.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage), instance.GetType());
			}
			Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
			if (cellChangeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
				Write(cellChangeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// Mirrors the building reader but has no cost field, so every field number other than 1 is
		/// skipped.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage Read(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (instance == null)
					{
						Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = instance.cellChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage readMessage = Read(cellChangeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage result = readMessage;
					if (result != null)
					{
						instance.cellChangeEventMessage = result;
					}
				}
			}
			// A message with no fields still returns a fresh craft event, so callers do not have
			// to check for null.
			if (instance == null)
			{
				Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}

		/// <summary>
		/// Field 1 holds the nested event typed as the base ChangeEventMessage, and it is handed to
		/// the overload for that type.
		/// </summary>
		private static void Write(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage), instance.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// The expansion id and the prorated cost are always written, in the order field 2 then
			// field 3, whatever their values.
			int expansionId = instance.expansionId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(expansionId, dest);
			int proratedFertilizeCost = instance.proratedFertilizeCost;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(proratedFertilizeCost, dest);
		}

		/// <summary>
		/// Reads field 1 as a nested ChangeEventMessage, field 2 as expansionId and field 3 as
		/// proratedFertilizeCost. Any other number is skipped.
		/// </summary>
		private static Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage Read(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (instance == null)
							{
								Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
								ProtoReader.NoteObject(created, source);
								instance = created;
							}
							source.SkipField();
						}
						else
						{
							if (instance == null)
							{
								Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
								ProtoReader.NoteObject(created, source);
								instance = created;
							}
							int value = source.ReadInt32();
							instance.proratedFertilizeCost = value;
						}
					}
					else
					{
						if (instance == null)
						{
							Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
							ProtoReader.NoteObject(created, source);
							instance = created;
						}
						// Field 2 sets expansionId, and a later repeat of field 2 replaces the
						// earlier value.
						int value = source.ReadInt32();
						instance.expansionId = value;
					}
				}
				else
				{
					if (instance == null)
					{
						Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					// The nested base event is read through the ChangeEventMessage overload into
					// the current value, and a non-null result replaces the property.
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage readMessage = Read(changeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage result = readMessage;
					if (result != null)
					{
						instance.ChangeEventMessage = result;
					}
				}
			}
			if (instance == null)
			{
				Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}

		/// <summary>
		/// Writes the nested base event on field 1, then four int32 values on fields 2–5: queue id,
		/// craft id, slot index and favor cost.
		/// </summary>
		private static void Write(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage instance, ProtoWriter dest)
		{
			if (instance.GetType() != typeof(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage), instance.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// None of the four integers is checked against a default, so every encoded message
			// carries all four fields, even when their value is 0.
			int craftQueueId = instance.craftQueueId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(craftQueueId, dest);
			int craftId = instance.craftId;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(craftId, dest);
			int slotIndex = instance.slotIndex;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(slotIndex, dest);
			int favorCost = instance.favorCost;
			// Field 5 as Variant gives the tag byte (5 << 3) | 0 = 0x28. A favorCost of 300 is
			// then written as 0xAC 0x02: 300 & 127 = 44, plus the continuation bit gives 0xAC, and
			// 300 >> 7 = 2.
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(favorCost, dest);
		}

		/// <summary>
		/// Reads the shared-queue speed-up event. Fields 1–5 map as in the writer, and anything
		/// else is skipped through SkipField.
		/// </summary>
		private static Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage instance, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (num != 5)
								{
									if (instance == null)
									{
										Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
										ProtoReader.NoteObject(created, source);
										instance = created;
									}
									source.SkipField();
								}
								else
								{
									if (instance == null)
									{
										Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
										ProtoReader.NoteObject(created, source);
										instance = created;
									}
									// Values are read as int32 varints, so the ten-byte form that
									// the writer uses for negative numbers reads back as the same
									// negative value.
									int value = source.ReadInt32();
									instance.favorCost = value;
								}
							}
							else
							{
								if (instance == null)
								{
									Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
									ProtoReader.NoteObject(created, source);
									instance = created;
								}
								int value = source.ReadInt32();
								// slotIndex is stored exactly as read. This reader applies no
								// range check against the queue.
								instance.slotIndex = value;
							}
						}
						else
						{
							if (instance == null)
							{
								Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
								ProtoReader.NoteObject(created, source);
								instance = created;
							}
							int value = source.ReadInt32();
							instance.craftId = value;
						}
					}
					else
					{
						if (instance == null)
						{
							Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
							ProtoReader.NoteObject(created, source);
							instance = created;
						}
						int value = source.ReadInt32();
						instance.craftQueueId = value;
					}
				}
				else
				{
					if (instance == null)
					{
						Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
						ProtoReader.NoteObject(created, source);
						instance = created;
					}
					// The nested event is merged into the existing ChangeEventMessage, and a null
					// result keeps the old one.
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage readMessage = Read(changeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage result = readMessage;
					if (result != null)
					{
						instance.ChangeEventMessage = result;
					}
				}
			}
			// An empty sub-item returns a new event whose four integers keep their constructor
			// values.
			if (instance == null)
			{
				Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
				ProtoReader.NoteObject(created, source);
				instance = created;
			}
			return instance;
		}
	}
}
