/*
 * Login reply with one field: a string-to-string map of social ids that have an associated social
 * account.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.API
{
    [ProtoContract()]
    public class LoginResponseMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public StringToStringDictionaryMessage socialIdsWithSocialAccount;
    }
}
