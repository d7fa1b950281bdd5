/*
 * Serializes and deserializes a set of message classes in the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader with one static Write/Read overload pair per type.
 * Each Write first checks the exact runtime type. It then writes each non-null nested message as a
 * length-delimited field, wrapped in StartSubItem/EndSubItem, and recurses into the overload
 * chosen by that member's static type; bool and int members are always written as varints. Each
 * Read loops over field headers until the current message or sub-item ends, creates its target
 * only when needed, merges nested messages into existing values and skips unknown field numbers.
 * The field numbers in each Write must match the cases in the matching Read, or data written by
 * one will not be read back by the other.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.API;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.OrderBoard.ChangeEvents;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class S8ProtobufTypeModel : TypeModel
    {
            /// <summary>
            /// Writes only field 1, and only when facebook is non-null. An instance whose facebook
            /// is null produces zero bytes, and Read turns zero bytes back into a fresh empty
            /// instance, so the round trip still yields an object.
            /// </summary>
            private static void Write(SocialNetworkSignInParametersMessage outPutObject, ProtoWriter destination)
    {
        // The field list below covers exactly this type, so a subclass instance is rejected with
        // an exception instead of being written without its extra members.
        if (outPutObject.GetType() != typeof(SocialNetworkSignInParametersMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialNetworkSignInParametersMessage), outPutObject.GetType());
        }
        FacebookSignInParametersMessage facebookMessage = outPutObject.facebook;
        if (facebookMessage != null)
        {
            // Field 1 with wire type String gives the tag byte (1 << 3) | 2 = 0x0A. The payload
            // length is not known yet, so StartSubItem prepares the length prefix and EndSubItem
            // completes it once the nested Write has finished.
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(facebookMessage, destination);
            // The overload is chosen from the local's static type,
            // FacebookSignInParametersMessage, not from the object's runtime type.
            Write(facebookMessage, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// isPopulated is null for a fresh read, or an existing instance that the incoming fields are
    /// merged into. The result is never null, and callers must use the returned reference because a
    /// new object is created when null was passed.
    /// </summary>
    private static SocialNetworkSignInParametersMessage Read(SocialNetworkSignInParametersMessage isPopulated, ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, and
        // that is what ends this loop when the message is nested inside another.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    // Creation is deferred until a field is actually seen, so an instance passed
                    // in is kept as-is. A newly created object is registered with the reader
                    // through NoteObject straight after construction.
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialNetworkSignInParametersMessage();
                        ProtoReader.NoteObject(o1, source);
                    }
                    // Passing the current facebook value lets the nested Read merge into it. If
                    // field 1 appears twice in one stream, the second payload updates the same
                    // object instead of replacing it.
                    FacebookSignInParametersMessage value0 = isPopulated.facebook;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes; EndSubItem must follow the nested Read so the outer loop resumes
                    // right after the payload.
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    FacebookSignInParametersMessage value1 = Read(value0, source);
                    ProtoReader.EndSubItem(token0, source);
                    FacebookSignInParametersMessage value2 = value1;
                    // A null result never overwrites the member, so an existing facebook value
                    // survives.
                    if (value2 != null)
                    {
                        isPopulated.facebook = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialNetworkSignInParametersMessage();
                        ProtoReader.NoteObject(o0, source);
                    }
                    // An unknown field number is skipped according to its wire type, so a stream
                    // containing fields not listed here is still read instead of failing.
                    source.SkipField();
                    continue;
                }
            }
        }
        // The instance is still null here only when no field header was read at all, for example
        // an empty sub-item of length 0; the caller still gets a new, empty instance.
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialNetworkSignInParametersMessage();
            ProtoReader.NoteObject(empty, source);
        }
        return isPopulated;
    }

    /// <summary>
    /// Field 1 carries RequestMessage and field 2 carries loginMessage, and each is left out when
    /// null. Fields are written in number order, although Read accepts them in any order.
    /// </summary>
    private static void Write(SocialSignInMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SocialSignInMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignInMessage), outPutObject.GetType());
        }
        RequestMessage data1 = outPutObject.RequestMessage;
        if (data1 != null)
        {
            // The tag byte for field 1 as a length-delimited field is 0x0A. The nested
            // RequestMessage bytes follow the length prefix.
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(data1, destination);
            Write(data1, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
        LoginMessage loginMessage = outPutObject.loginMessage;
        if (loginMessage != null)
        {
            // Field 2 with wire type String gives the tag byte (2 << 3) | 2 = 0x12.
            ProtoWriter.WriteFieldHeader(2, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(loginMessage, destination);
            Write(loginMessage, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// Follows the same merge rules as the other Read overloads. RequestMessage and loginMessage
    /// are each read into their current value, so reading into an existing object updates those
    /// sub-messages in place.
    /// </summary>
    private static SocialSignInMessage Read(SocialSignInMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    // Every case repeats the lazy creation because any field, including an unknown
                    // one, may be the first one in the stream.
                    if (isPopulated == null)
                    {
                        object o2 = isPopulated = new SocialSignInMessage();
                        ProtoReader.NoteObject(o2,source);
                    }
                    RequestMessage value3 = isPopulated.RequestMessage;
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    RequestMessage value4 = Read(value3, source);
                    ProtoReader.EndSubItem(token0, source);
                    RequestMessage value5 = value4;
                    // A null nested result leaves RequestMessage as it was.
                    if (value5 != null)
                    {
                        isPopulated.RequestMessage = value5;
                    }
                    continue;
                }
                case 2:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialSignInMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    LoginMessage value = isPopulated.loginMessage;
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    LoginMessage value1 = Read(value, source);
                    ProtoReader.EndSubItem(token1, source);
                    LoginMessage value2 = value1;
                    // Likewise keeps the previous loginMessage when the nested Read yields null.
                    if (value2 != null)
                    {
                        isPopulated.loginMessage = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialSignInMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialSignInMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// The only field is the StringToStringDictionaryMessage held in socialIdsWithSocialAccount,
    /// written as field 1. When it is null, nothing is written.
    /// </summary>
    private static void Write(SocialSignInResponseMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SocialSignInResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignInResponseMessage), outPutObject.GetType());
        }
        StringToStringDictionaryMessage socialIdsWithSocialAccount = outPutObject.socialIdsWithSocialAccount;
        if (socialIdsWithSocialAccount != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(socialIdsWithSocialAccount, destination);
            // The dictionary message is handled by its own Write overload, which fixes how its
            // entries are laid out inside this length-delimited payload.
            Write(socialIdsWithSocialAccount, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// A stream with no fields, or only unknown ones, returns an instance whose
    /// socialIdsWithSocialAccount is whatever a new or passed-in object already holds.
    /// </summary>
    private static SocialSignInResponseMessage Read(SocialSignInResponseMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialSignInResponseMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    StringToStringDictionaryMessage value0 = isPopulated.socialIdsWithSocialAccount;
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    // The existing dictionary message is passed in, so entries read here are
                    // merged into it according to that overload's rules rather than replacing it
                    // outright.
                    StringToStringDictionaryMessage value1 = Read(value0, source);
                    ProtoReader.EndSubItem(token0, source);
                    StringToStringDictionaryMessage value2 = value1;
                    if (value2 != null)
                    {
                        isPopulated.socialIdsWithSocialAccount = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialSignInResponseMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialSignInResponseMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// Has the same layout as the sign-in request: RequestMessage is field 1 and the socialIds
    /// dictionary is field 2. Each is written only when non-null, and a null pair produces an empty
    /// payload.
    /// </summary>
    private static void Write(SocialSignOutMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SocialSignOutMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignOutMessage), outPutObject.GetType());
        }
        RequestMessage data0 = outPutObject.RequestMessage;
        if (data0 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(data0, destination);
            Write(data0, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
        StringToStringDictionaryMessage socialIds = outPutObject.socialIds;
        if (socialIds != null)
        {
            // Tag byte 0x12 for field 2; the dictionary's encoded bytes follow the length prefix.
            ProtoWriter.WriteFieldHeader(2, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(socialIds, destination);
            Write(socialIds, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// Applies the usual lazy creation and merging: an existing RequestMessage or socialIds value
    /// is updated in place, and a null nested result is ignored.
    /// </summary>
    private static SocialSignOutMessage Read(SocialSignOutMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o2 = isPopulated = new SocialSignOutMessage();
                        ProtoReader.NoteObject(o2,source);
                    }
                    RequestMessage value3 = isPopulated.RequestMessage;
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    RequestMessage value4 = Read(value3, source);
                    ProtoReader.EndSubItem(token0, source);
                    RequestMessage value5 = value4;
                    if (value5 != null)
                    {
                        isPopulated.RequestMessage = value5;
                    }
                    continue;
                }
                case 2:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialSignOutMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    // The current socialIds value is the merge target for the nested dictionary
                    // Read.
                    StringToStringDictionaryMessage value = isPopulated.socialIds;
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    StringToStringDictionaryMessage value1 = Read(value, source);
                    ProtoReader.EndSubItem(token1, source);
                    StringToStringDictionaryMessage value2 = value1;
                    if (value2 != null)
                    {
                        isPopulated.socialIds = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialSignOutMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialSignOutMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// userReloaded is always written, even when false. A false value costs the two bytes 0x08 0x00
    /// and true costs 0x08 0x01, so the encoding of this message is never empty.
    /// </summary>
    private static void Write(SocialSignOutResponseMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SocialSignOutResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignOutResponseMessage), outPutObject.GetType());
        }
        bool userReloaded = outPutObject.userReloaded;
        // Field 1 with wire type Variant gives the tag byte (1 << 3) | 0 = 0x08.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, destination);
        ProtoWriter.WriteBoolean(userReloaded, destination);
    }

    /// <summary>
    /// If field 1 appears more than once, the last value read wins. If it is absent, userReloaded
    /// keeps the value already held by the new or passed-in instance.
    /// </summary>
    private static SocialSignOutResponseMessage Read(SocialSignOutResponseMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialSignOutResponseMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    // ReadBoolean reads a varint and treats any non-zero value as true.
                    bool value0 = source.ReadBoolean();
                    isPopulated.userReloaded = value0;
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialSignOutResponseMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialSignOutResponseMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// Has the same layout as the sign-out request: an optional RequestMessage in field 1 and an
    /// optional socialIds dictionary in field 2, written in that order.
    /// </summary>
    private static void Write(SocialUserProfileRequestMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SocialUserProfileRequestMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialUserProfileRequestMessage), outPutObject.GetType());
        }
        RequestMessage data0 = outPutObject.RequestMessage;
        if (data0 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(data0, destination);
            Write(data0, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
        StringToStringDictionaryMessage socialIds = outPutObject.socialIds;
        if (socialIds != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(socialIds, destination);
            Write(socialIds, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// The usual merge read: absent fields leave their members untouched, and unknown field numbers
    /// are skipped.
    /// </summary>
    private static SocialUserProfileRequestMessage Read(SocialUserProfileRequestMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o2 = isPopulated = new SocialUserProfileRequestMessage();
                        ProtoReader.NoteObject(o2,source);
                    }
                    RequestMessage value3 = isPopulated.RequestMessage;
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    // The current RequestMessage is passed down so that a repeated field 1 updates
                    // one object instead of creating a second one.
                    RequestMessage value4 = Read(value3, source);
                    ProtoReader.EndSubItem(token0, source);
                    RequestMessage value5 = value4;
                    if (value5 != null)
                    {
                        isPopulated.RequestMessage = value5;
                    }
                    continue;
                }
                case 2:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialUserProfileRequestMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    StringToStringDictionaryMessage value = isPopulated.socialIds;
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    StringToStringDictionaryMessage value1 = Read(value, source);
                    ProtoReader.EndSubItem(token1, source);
                    StringToStringDictionaryMessage value2 = value1;
                    if (value2 != null)
                    {
                        isPopulated.socialIds = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialUserProfileRequestMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialUserProfileRequestMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// autoSelect is always written first as field 1. socialUserProfile follows as a
    /// length-delimited field 2 only when non-null, so autoSelect true with no profile encodes as
    /// just 0x08 0x01.
    /// </summary>
    private static void Write(SocialUserProfileResponseMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SocialUserProfileResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SocialUserProfileResponseMessage), outPutObject.GetType());
        }
        bool autoSelect = outPutObject.autoSelect;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, destination);
        ProtoWriter.WriteBoolean(autoSelect, destination);
        SelfDescribingProtobufMessage socialUserProfile = outPutObject.socialUserProfile;
        if (socialUserProfile != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(socialUserProfile, destination);
            // Dispatches to the SelfDescribingProtobufMessage overload, whose bytes are enclosed
            // by this field's length prefix.
            Write(socialUserProfile, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// Fields may arrive in either order. autoSelect takes the last value seen, while
    /// socialUserProfile merges into any existing object.
    /// </summary>
    private static SocialUserProfileResponseMessage Read(SocialUserProfileResponseMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o2 = isPopulated = new SocialUserProfileResponseMessage();
                        ProtoReader.NoteObject(o2,source);
                    }
                    // A plain varint field needs no sub-item bracketing, unlike the nested profile
                    // in case 2.
                    bool value0 = source.ReadBoolean();
                    isPopulated.autoSelect = value0;
                    continue;
                }
                case 2:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SocialUserProfileResponseMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    SelfDescribingProtobufMessage value = isPopulated.socialUserProfile;
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    // Reading into the existing profile keeps any members that the incoming
                    // payload does not set.
                    SelfDescribingProtobufMessage value1 = Read(value, source);
                    ProtoReader.EndSubItem(token1, source);
                    SelfDescribingProtobufMessage value2 = value1;
                    if (value2 != null)
                    {
                        isPopulated.socialUserProfile = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SocialUserProfileResponseMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SocialUserProfileResponseMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// Pairs an optional ChangeEventMessage in field 1 with an optional SoundSettingsMessage in
    /// field 2. Each is nested as its own length-delimited payload.
    /// </summary>
    private static void Write(SoundSettingsChangeEventMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SoundSettingsChangeEventMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SoundSettingsChangeEventMessage), outPutObject.GetType());
        }
        ChangeEventMessage data0 = outPutObject.ChangeEventMessage;
        if (data0 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(data0, destination);
            // Resolves to the ChangeEventMessage overload. That base event data travels as a
            // nested message instead of being inlined into this one.
            Write(data0, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
        SoundSettingsMessage settingsMessage = outPutObject.settingsMessage;
        if (settingsMessage != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, destination);
            SubItemToken item = ProtoWriter.StartSubItem(settingsMessage, destination);
            Write(settingsMessage, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
    }

    /// <summary>
    /// Each nested message is read into the member it belongs to, and a null result from a nested
    /// Read leaves that member unchanged.
    /// </summary>
    private static SoundSettingsChangeEventMessage Read(SoundSettingsChangeEventMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o2 = isPopulated = new SoundSettingsChangeEventMessage();
                        ProtoReader.NoteObject(o2,source);
                    }
                    ChangeEventMessage value3 = isPopulated.ChangeEventMessage;
                    SubItemToken token0 = ProtoReader.StartSubItem(source);
                    ChangeEventMessage value4 = Read(value3, source);
                    ProtoReader.EndSubItem(token0, source);
                    ChangeEventMessage value5 = value4;
                    if (value5 != null)
                    {
                        isPopulated.ChangeEventMessage = value5;
                    }
                    continue;
                }
                case 2:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SoundSettingsChangeEventMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    SoundSettingsMessage value = isPopulated.settingsMessage;
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    // The settings payload is read by the SoundSettingsMessage overload below,
                    // limited to this sub-item's length.
                    SoundSettingsMessage value1 = Read(value, source);
                    ProtoReader.EndSubItem(token1, source);
                    SoundSettingsMessage value2 = value1;
                    if (value2 != null)
                    {
                        isPopulated.settingsMessage = value2;
                    }
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SoundSettingsChangeEventMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SoundSettingsChangeEventMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// Both flags are always written, so even the all-off settings encode as the four bytes 08 00
    /// 10 00. Reading those bytes sets both flags to false explicitly instead of relying on the
    /// defaults of the instance.
    /// </summary>
    private static void Write(SoundSettingsMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SoundSettingsMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SoundSettingsMessage), outPutObject.GetType());
        }
        bool isMusicSoundEnabled = outPutObject.isMusicSoundEnabled;
        // Field 1 holds the music flag and field 2 the effects flag; Read below uses the same
        // numbers.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, destination);
        ProtoWriter.WriteBoolean(isMusicSoundEnabled, destination);
        bool isEffectsSoundEnabled = outPutObject.isEffectsSoundEnabled;
        // The tag byte for field 2 as a varint is (2 << 3) | 0 = 0x10.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, destination);
        ProtoWriter.WriteBoolean(isEffectsSoundEnabled, destination);
    }

    /// <summary>
    /// When merging into an existing instance, a flag absent from the stream keeps its current
    /// value. Write always emits both flags, so that happens only for streams that leave one out.
    /// </summary>
    private static SoundSettingsMessage Read(SoundSettingsMessage isPopulated, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                {
                    if (isPopulated == null)
                    {
                        object o2 = isPopulated = new SoundSettingsMessage();
                        ProtoReader.NoteObject(o2,source);
                    }
                    bool value0 = source.ReadBoolean();
                    isPopulated.isMusicSoundEnabled = value0;
                    continue;
                }
                case 2:
                {
                    if (isPopulated == null)
                    {
                        object o1 = isPopulated = new SoundSettingsMessage();
                        ProtoReader.NoteObject(o1,source);
                    }
                    // As with field 1, a repeated field 2 ends up with the last value read.
                    bool value = source.ReadBoolean();
                    isPopulated.isEffectsSoundEnabled = value;
                    continue;
                }
                default:
                {
                    if (isPopulated == null)
                    {
                        object o0 = isPopulated = new SoundSettingsMessage();
                        ProtoReader.NoteObject(o0,source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if (isPopulated == null)
        {
            object empty = isPopulated = new SoundSettingsMessage();
            ProtoReader.NoteObject(empty,source);
        }
        return isPopulated;
    }

    /// <summary>
    /// ChangeEventMessage is optional in field 1, while slotId and favorCost are always written as
    /// Int32 varints in fields 2 and 3. For slotId 3 and favorCost 20 the tail is 0x10 0x03 0x18
    /// 0x14.
    /// </summary>
    private static void Write(SpeedUpOrderBoardCooldownChangeEventMessage outPutObject, ProtoWriter destination)
    {
        if (outPutObject.GetType() != typeof(SpeedUpOrderBoardCooldownChangeEventMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SpeedUpOrderBoardCooldownChangeEventMessage), outPutObject.GetType());
        }
        ChangeEventMessage data0 = outPutObject.ChangeEventMessage;
        if (data0 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, destination);
            // The ChangeEventMessage sub-item must be closed before the varint fields start, so
            // those fields land in this message and not inside the nested payload.
            SubItemToken item = ProtoWriter.StartSubItem(data0, destination);
            Write(data0, destination);
            ProtoWriter.EndSubItem(item, destination);
        }
        int slotId = outPutObject.slotId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, destination);
        // WriteInt32 with wire type Variant sign-extends negative values to 64 bits, so a negative
        // slotId takes ten bytes instead of one or two.
        ProtoWriter.WriteInt32(slotId, destination);
        int favorCost = outPutObject.favorCost;
        // Field 3 with wire type Variant gives the tag byte (3 << 3) | 0 = 0x18. A favorCost of 0
        // is still written, as 0x18 0x00.
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, destination);
        ProtoWriter.WriteInt32(favorCost, destination);
    }
}

}
