/*
 * Builds the login request sent to the API as a protobuf message. The constructor creates a
 * RequestMessage named "login" and sets its ct field, so every instance carries a request header
 * before any other field is filled. The other members are optional device, client, locale and
 * social sign-on values that the caller fills in before serializing. The member numbers are the
 * wire contract, so renumbering a field breaks compatibility with whatever reads these messages.
 */
using ProtoBuf;
using Belsavel.Core.API;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.API
{
    [ProtoContract()]
    public class LoginMessage: ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        /// <summary>
        /// Member 1 is marked IsRequired, so it is written even when it holds default values.
        /// Creating it here means a new request never goes out without a header.
        /// </summary>
        public LoginMessage()
        {
            RequestMessage = new RequestMessage("login");
			RequestMessage.ct = "b";
        }

        // base class request message, its member id should be 1
        [ProtoMember(1, IsRequired = true, Name="requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        [ProtoMember(2)]
        public string udid;
        
        [ProtoMember(3)]
        public string openUdid;
        
        [ProtoMember(4)]
        public string asid;

        [ProtoMember(5)]
        public string adid;

        [ProtoMember(6)]
        public string uuid;

        [ProtoMember(7)]
        public string idfv;

        [ProtoMember(8)]
        public string idfa;

        [ProtoMember(9)]
        public bool tefa;

        [ProtoMember(10)]
        public string advertisingId;

        [ProtoMember(11)]
        public string sr;

        [ProtoMember(12)]
        public int points;

        [ProtoMember(13)]
        public string model;

        [ProtoMember(14)]
        public string osName;

        [ProtoMember(15)]
        public string osVersion;

        [ProtoMember(16)]
        public string clientVersion;

        [ProtoMember(17)]
        public string hw;

        [ProtoMember(18)]
        public string systemDataVersion;

        [ProtoMember(19)]
        public string systemDataPatchId;

        [ProtoMember(20)]
        public bool premium;

        [ProtoMember(21)]
        public string secret;

        [ProtoMember(22)]
        public string refId;

        [ProtoMember(23)]
        public string source;

        [ProtoMember(24)]
        public string loc;

        [ProtoMember(25)]
        public string lang;

        [ProtoMember(26)]
        public string m;

        [ProtoMember(27)]
        public string fbAttributionId;

        [ProtoMember(28)]
        public int bv;

        [ProtoMember(29)]
        public string profileId;

        [ProtoMember(30)]
        public string thirdPartyId;

        [ProtoMember(31)]
        public string thirdPartyToken;

        [ProtoMember(32)]
        public string q;

        /// <summary>
        /// Maps string keys to string values through the shared dictionary message type, and stays
        /// null until the caller sets it.
        /// </summary>
        [ProtoMember(33)]
        public StringToStringDictionaryMessage socialIds;

        /// <summary>
        /// Social-network sign-in parameters are nested here as a message of their own. Like the
        /// other optional members, it stays null unless set.
        /// </summary>
        [ProtoMember(34)]
        public SocialNetworkSignInParametersMessage signinParameters;
    }
}
