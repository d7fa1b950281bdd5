/*
 * Wire result of an API call: a success flag, an error, the session, a server time, a returned
 * message of self-describing type, and flags to clear local data or to force the connection error
 * dialog.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API
{
    [ProtoContract]
    public class CallResultMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public bool success;

        [ProtoMember(2)]
        public ErrorMessage error;

        [ProtoMember(3)]
        public SessionMessage session;

        [ProtoMember(4)]
        public int serverTime;

        [ProtoMember(5)]
        public bool clearLocalData;

        [ProtoMember(6)]
        public SelfDescribingProtobufMessage returnMessage;

        [ProtoMember(7)]
        public bool forceConnectionErrorDialog;

        /// <summary>
        /// The session's token; null without a session.
        /// </summary>
        public string SessionToken { get { return session == null ? null : session.token; } }
    }
}
