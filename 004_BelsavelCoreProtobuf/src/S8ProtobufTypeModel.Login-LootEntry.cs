/*
 * Turns protocol buffers bytes into the client's request, reply, event and reward objects and
 * back, through protobuf-net's ProtoReader and ProtoWriter. Each Read overload walks field headers
 * until its message or sub-item ends, creates the target only once data arrives, and hands nested
 * messages to the overload matching the field's declared type between StartSubItem and EndSubItem.
 * Unknown field numbers are skipped. Each Write overload first rejects subclasses, then emits
 * fields in ascending number order, omitting null references but always writing int fields. The
 * only state shared along the chain is the reader or writer passed down.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using api = global::Belsavel.Core.API;
using events = global::Belsavel.Core.ChangeEvents;
using social = global::Belsavel.Core.SocialSignOn;
using loot = global::Belsavel.Loot;
namespace Belsavel.Core.Protobuf {

  public sealed partial class S8ProtobufTypeModel : pb::Meta.TypeModel {

    /// <summary>
    /// Merges fields into the given message, or into a new instance when it is null, and returns
    /// it; passing an existing object layers a second payload over it.
    /// </summary>
    private static api::LoginMessage Read(api::LoginMessage message, pb::ProtoReader reader) {
      int field;
      // ReadFieldHeader returns the next field number, or zero at the end of the enclosing
      // sub-item or stream, which ends the loop.
      while ((field = reader.ReadFieldHeader()) > 0) {
        // Creation waits until a field actually arrives, and NoteObject registers the fresh
        // instance with the reader before any of its fields are filled.
        if (message == null) {
          message = new api::LoginMessage();
          pb::ProtoReader.NoteObject(message, reader);
        }
        pb::SubItemToken token;
        string text;
        switch (field) {
          case 1: {
            // The current value is passed in so a second occurrence of field 1 merges into the
            // same RequestMessage instead of replacing it; StartSubItem limits reading to the
            // length-prefixed bytes, and EndSubItem must follow to return to the outer message.
            api::RequestMessage request = message.RequestMessage;
            token = pb::ProtoReader.StartSubItem(reader);
            request = Read(request, reader);
            pb::ProtoReader.EndSubItem(token, reader);
            // A null result leaves the existing reference untouched.
            if (request != null) {
              message.RequestMessage = request;
            }
            break;
          }
          case 2:
            // A null string leaves the member as it was; if a field number appears twice, the
            // later value overwrites the earlier one.
            text = reader.ReadString();
            if (text != null) message.udid = text;
            break;
          case 3:
            text = reader.ReadString();
            if (text != null) message.openUdid = text;
            break;
          case 4:
            text = reader.ReadString();
            if (text != null) message.asid = text;
            break;
          case 5:
            text = reader.ReadString();
            if (text != null) message.adid = text;
            break;
          case 6:
            text = reader.ReadString();
            if (text != null) message.uuid = text;
            break;
          case 7:
            text = reader.ReadString();
            if (text != null) message.idfv = text;
            break;
          case 8:
            text = reader.ReadString();
            if (text != null) message.idfa = text;
            break;
          case 9:
            message.tefa = reader.ReadBoolean();
            break;
          case 10:
            text = reader.ReadString();
            if (text != null) message.advertisingId = text;
            break;
          case 11:
            text = reader.ReadString();
            if (text != null) message.sr = text;
            break;
          case 12:
            message.points = reader.ReadInt32();
            break;
          case 13:
            text = reader.ReadString();
            if (text != null) message.model = text;
            break;
          case 14:
            text = reader.ReadString();
            if (text != null) message.osName = text;
            break;
          case 15:
            text = reader.ReadString();
            if (text != null) message.osVersion = text;
            break;
          case 16:
            text = reader.ReadString();
            if (text != null) message.clientVersion = text;
            break;
          case 17:
            text = reader.ReadString();
            if (text != null) message.hw = text;
            break;
          case 18:
            text = reader.ReadString();
            if (text != null) message.systemDataVersion = text;
            break;
          case 19:
            text = reader.ReadString();
            if (text != null) message.systemDataPatchId = text;
            break;
          case 20:
            message.premium = reader.ReadBoolean();
            break;
          case 21:
            text = reader.ReadString();
            if (text != null) message.secret = text;
            break;
          case 22:
            text = reader.ReadString();
            if (text != null) message.refId = text;
            break;
          case 23:
            text = reader.ReadString();
            if (text != null) message.source = text;
            break;
          case 24:
            text = reader.ReadString();
            if (text != null) message.loc = text;
            break;
          case 25:
            text = reader.ReadString();
            if (text != null) message.lang = text;
            break;
          case 26:
            text = reader.ReadString();
            if (text != null) message.m = text;
            break;
          case 27:
            text = reader.ReadString();
            if (text != null) message.fbAttributionId = text;
            break;
          case 28:
            message.bv = reader.ReadInt32();
            break;
          case 29:
            text = reader.ReadString();
            if (text != null) message.profileId = text;
            break;
          case 30:
            text = reader.ReadString();
            if (text != null) message.thirdPartyId = text;
            break;
          case 31:
            text = reader.ReadString();
            if (text != null) message.thirdPartyToken = text;
            break;
          case 32:
            text = reader.ReadString();
            if (text != null) message.q = text;
            break;
          case 33: {
            // Same merge pattern as field 1: entries from a repeated field 33 are read into the
            // dictionary message already held.
            StringToStringDictionaryMessage socialIds = message.socialIds;
            token = pb::ProtoReader.StartSubItem(reader);
            socialIds = Read(socialIds, reader);
            pb::ProtoReader.EndSubItem(token, reader);
            if (socialIds != null) {
              message.socialIds = socialIds;
            }
            break;
          }
          case 34: {
            // The sign-in parameters follow the same pattern, read by the overload for the social
            // namespace type.
            social::SocialNetworkSignInParametersMessage parameters = message.signinParameters;
            token = pb::ProtoReader.StartSubItem(reader);
            parameters = Read(parameters, reader);
            pb::ProtoReader.EndSubItem(token, reader);
            if (parameters != null) {
              message.signinParameters = parameters;
            }
            break;
          }
          // Other field numbers are skipped according to their wire type, so a payload carrying
          // extra fields still loads.
          default:
            reader.SkipField();
            break;
        }
      }
      // Reached only when no field header arrived, such as a zero-length sub-item, so callers
      // always get an object rather than null.
      if (message == null) {
        message = new api::LoginMessage();
        pb::ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Writes only field 1, and only when the dictionary is set, so a reply with no social ids
    /// encodes as zero bytes.
    /// </summary>
    private static void Write(api::LoginResponseMessage message, pb::ProtoWriter writer) {
      // Only the exact type is accepted; a subclass instance goes to ThrowUnexpectedSubtype before
      // any byte is written.
      if (message.GetType() != typeof(api::LoginResponseMessage)) {
        ThrowUnexpectedSubtype(typeof(api::LoginResponseMessage), message.GetType());
      }
      StringToStringDictionaryMessage socialIds = message.socialIdsWithSocialAccount;
      if (socialIds != null) {
        // WireType.String marks a length-delimited field; for field 1 the tag byte is (1 << 3) | 2
        // = 0x0A.
        pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, writer);
        // StartSubItem and EndSubItem bracket the nested Write so the nested bytes end up behind
        // their length prefix; the token must go back to EndSubItem on the same writer.
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(socialIds, writer);
        Write(socialIds, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Mirrors the Write above: field 1 fills socialIdsWithSocialAccount and every other field is
    /// skipped.
    /// </summary>
    private static api::LoginResponseMessage Read(api::LoginResponseMessage message, pb::ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        if (message == null) {
          message = new api::LoginResponseMessage();
          pb::ProtoReader.NoteObject(message, reader);
        }
        if (field == 1) {
          StringToStringDictionaryMessage socialIds = message.socialIdsWithSocialAccount;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          socialIds = Read(socialIds, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          if (socialIds != null) {
            message.socialIdsWithSocialAccount = socialIds;
          }
        } else {
          reader.SkipField();
        }
      }
      if (message == null) {
        message = new api::LoginResponseMessage();
        pb::ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Carries the ChangeEventMessage as field 1; when it is null the whole message encodes as zero
    /// bytes.
    /// </summary>
    private static void Write(events::LoginSuccessChangeEventMessage message, pb::ProtoWriter writer) {
      if (message.GetType() != typeof(events::LoginSuccessChangeEventMessage)) {
        ThrowUnexpectedSubtype(typeof(events::LoginSuccessChangeEventMessage), message.GetType());
      }
      events::ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if (changeEvent != null) {
        pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, writer);
        pb::SubItemToken token = pb::ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Field 1 is read into the ChangeEventMessage already present, if any, so repeated event data
    /// merges rather than replaces.
    /// </summary>
    private static events::LoginSuccessChangeEventMessage Read(events::LoginSuccessChangeEventMessage message, pb::ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        if (message == null) {
          message = new events::LoginSuccessChangeEventMessage();
          pb::ProtoReader.NoteObject(message, reader);
        }
        if (field == 1) {
          events::ChangeEventMessage changeEvent = message.ChangeEventMessage;
          pb::SubItemToken token = pb::ProtoReader.StartSubItem(reader);
          changeEvent = Read(changeEvent, reader);
          pb::ProtoReader.EndSubItem(token, reader);
          if (changeEvent != null) {
            message.ChangeEventMessage = changeEvent;
          }
        } else {
          reader.SkipField();
        }
      }
      if (message == null) {
        message = new events::LoginSuccessChangeEventMessage();
        pb::ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Fields 1, 2 and 3 are written in that order, each as its own length-delimited sub-message
    /// and each omitted when null; one token variable serves all three because each sub-item is
    /// closed before the next opens.
    /// </summary>
    private static void Write(events::LootChangeEventMessage message, pb::ProtoWriter writer) {
      if (message.GetType() != typeof(events::LootChangeEventMessage)) {
        ThrowUnexpectedSubtype(typeof(events::LootChangeEventMessage), message.GetType());
      }
      pb::SubItemToken token;
      events::ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if (changeEvent != null) {
        pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, writer);
        token = pb::ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      }
      // Field 2 always goes through the SelfDescribingProtobufMessage overload, whatever content
      // the wrapper holds.
      SelfDescribingProtobufMessage wrapped = message.wrappedChangeEventMessage;
      if (wrapped != null) {
        pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.String, writer);
        token = pb::ProtoWriter.StartSubItem(wrapped, writer);
        Write(wrapped, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      }
      // The int-to-int map travels as a nested IntToIntDictionaryMessage in field 3, not as a list
      // of separate entries in this message.
      IntToIntDictionaryMessage lootDropIds = message.lootDropIds;
      if (lootDropIds != null) {
        pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.String, writer);
        token = pb::ProtoWriter.StartSubItem(lootDropIds, writer);
        Write(lootDropIds, writer);
        pb::ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Fields may arrive in any order; each case merges into the member already present and writes
    /// it back only when the result is non-null.
    /// </summary>
    private static events::LootChangeEventMessage Read(events::LootChangeEventMessage message, pb::ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        if (message == null) {
          message = new events::LootChangeEventMessage();
          pb::ProtoReader.NoteObject(message, reader);
        }
        pb::SubItemToken token;
        switch (field) {
          case 1: {
            events::ChangeEventMessage changeEvent = message.ChangeEventMessage;
            token = pb::ProtoReader.StartSubItem(reader);
            changeEvent = Read(changeEvent, reader);
            pb::ProtoReader.EndSubItem(token, reader);
            if (changeEvent != null) {
              message.ChangeEventMessage = changeEvent;
            }
            break;
          }
          case 2: {
            SelfDescribingProtobufMessage wrapped = message.wrappedChangeEventMessage;
            token = pb::ProtoReader.StartSubItem(reader);
            wrapped = Read(wrapped, reader);
            pb::ProtoReader.EndSubItem(token, reader);
            if (wrapped != null) {
              message.wrappedChangeEventMessage = wrapped;
            }
            break;
          }
          case 3: {
            IntToIntDictionaryMessage lootDropIds = message.lootDropIds;
            token = pb::ProtoReader.StartSubItem(reader);
            lootDropIds = Read(lootDropIds, reader);
            pb::ProtoReader.EndSubItem(token, reader);
            if (lootDropIds != null) {
              message.lootDropIds = lootDropIds;
            }
            break;
          }
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null) {
        message = new events::LootChangeEventMessage();
        pb::ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Both ints are always written, zeros included: item 7 with quantity 0 encodes as 0x08 0x07
    /// 0x10 0x00, four bytes.
    /// </summary>
    private static void Write(loot::LootDropItemRewardMessage message, pb::ProtoWriter writer) {
      if (message.GetType() != typeof(loot::LootDropItemRewardMessage)) {
        ThrowUnexpectedSubtype(typeof(loot::LootDropItemRewardMessage), message.GetType());
      }
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, writer);
      // WriteInt32 uses the plain varint, so a negative value such as -1 takes ten bytes rather
      // than a zigzag form.
      pb::ProtoWriter.WriteInt32(message.itemId, writer);
      pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, writer);
      pb::ProtoWriter.WriteInt32(message.itemQuantity, writer);
    }

    /// <summary>
    /// Fields missing from the input keep the values the object already held, which for a new
    /// instance are the type's defaults.
    /// </summary>
    private static loot::LootDropItemRewardMessage Read(loot::LootDropItemRewardMessage message, pb::ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        if (message == null) {
          message = new loot::LootDropItemRewardMessage();
          pb::ProtoReader.NoteObject(message, reader);
        }
        switch (field) {
          case 1:
            message.itemId = reader.ReadInt32();
            break;
          case 2:
            message.itemQuantity = reader.ReadInt32();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null) {
        message = new loot::LootDropItemRewardMessage();
        pb::ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// A null dropKey writes nothing, so it reads back the same as an absent key; an empty string
    /// still writes tag 0x0A and length 0.
    /// </summary>
    private static void Write(loot::LootDropKeyRewardMessage message, pb::ProtoWriter writer) {
      if (message.GetType() != typeof(loot::LootDropKeyRewardMessage)) {
        ThrowUnexpectedSubtype(typeof(loot::LootDropKeyRewardMessage), message.GetType());
      }
      string dropKey = message.dropKey;
      if (dropKey != null) {
        pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, writer);
        pb::ProtoWriter.WriteString(dropKey, writer);
      }
    }

    /// <summary>
    /// Only field 1 is understood; a null from ReadString keeps the current dropKey.
    /// </summary>
    private static loot::LootDropKeyRewardMessage Read(loot::LootDropKeyRewardMessage message, pb::ProtoReader reader) {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        if (message == null) {
          message = new loot::LootDropKeyRewardMessage();
          pb::ProtoReader.NoteObject(message, reader);
        }
        if (field == 1) {
          string dropKey = reader.ReadString();
          if (dropKey != null) {
            message.dropKey = dropKey;
          }
        } else {
          reader.SkipField();
        }
      }
      if (message == null) {
        message = new loot::LootDropKeyRewardMessage();
        pb::ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// entryKey is optional, while minLevel and maxLevel are always written as varint fields 2 and
    /// 3, even when zero.
    /// </summary>
    private static void Write(loot::LootEntryMessage message, pb::ProtoWriter writer) {
      if (message.GetType() != typeof(loot::LootEntryMessage)) {
        ThrowUnexpectedSubtype(typeof(loot::LootEntryMessage), message.GetType());
      }
      string entryKey = message.entryKey;
      if (entryKey != null) {
        pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, writer);
        pb::ProtoWriter.WriteString(entryKey, writer);
      }
      pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, writer);
      pb::ProtoWriter.WriteInt32(message.minLevel, writer);
      pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, writer);
      pb::ProtoWriter.WriteInt32(message.maxLevel, writer);
      // Repeated field 4 is written unpacked, one tag per string, and null elements are skipped:
      // ["a", null, "b"] yields two field-4 entries, so a reader sees two keys with "b" shifted to
      // the second position; a null array and an empty one both write nothing.
      string[] lootPoolKeys = message.lootPoolKeys;
      if (lootPoolKeys != null) {
        foreach (string poolKey in lootPoolKeys) {
          if (poolKey != null) {
            pb::ProtoWriter.WriteFieldHeader(4, pb::WireType.String, writer);
            pb::ProtoWriter.WriteString(poolKey, writer);
          }
        }
      }
    }

    private static global::Belsavel.Loot.LootEntryMessage Read(global::Belsavel.Loot.LootEntryMessage obj, global::ProtoBuf.ProtoReader source) {
      int num;
      while (((num = source.ReadFieldHeader()) > 0)) {
        switch (num) {
          case 1: {
            if ((obj == null)) {
              global::Belsavel.Loot.LootEntryMessage created1 = new global::Belsavel.Loot.LootEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created1, source);
              obj = created1;
            }
            obj.entryKey = source.ReadString();
            break;
          }
          case 2: {
            if ((obj == null)) {
              global::Belsavel.Loot.LootEntryMessage created2 = new global::Belsavel.Loot.LootEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created2, source);
              obj = created2;
            }
            obj.minLevel = source.ReadInt32();
            break;
          }
          case 3: {
            if ((obj == null)) {
              global::Belsavel.Loot.LootEntryMessage created3 = new global::Belsavel.Loot.LootEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created3, source);
              obj = created3;
            }
            obj.maxLevel = source.ReadInt32();
            break;
          }
          case 4: {
            if ((obj == null)) {
              global::Belsavel.Loot.LootEntryMessage created4 = new global::Belsavel.Loot.LootEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created4, source);
              obj = created4;
            }
            global::System.Collections.Generic.List<string> list5 = new global::System.Collections.Generic.List<string>();
            int field6 = source.FieldNumber;
            do {
              string value7 = source.ReadString();
              list5.Add(value7);
            }
            while (source.TryReadFieldHeader(field6));
            string[] array8 = new string[list5.Count];
            list5.CopyTo(array8, 0);
            obj.lootPoolKeys = array8;
            break;
          }
          default: {
            if ((obj == null)) {
              global::Belsavel.Loot.LootEntryMessage created9 = new global::Belsavel.Loot.LootEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created9, source);
              obj = created9;
            }
            source.SkipField();
            break;
          }
        }
      }
      if ((obj == null)) {
        global::Belsavel.Loot.LootEntryMessage created10 = new global::Belsavel.Loot.LootEntryMessage();
        global::ProtoBuf.ProtoReader.NoteObject(created10, source);
        obj = created10;
      }
      return obj;
    }
  }
}

#endregion Designer generated code
