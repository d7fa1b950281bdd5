/*
 * Holds four app-request info records for sending and accepting gifts and help requests, plus a
 * dismiss time for a HUD button.
 */
namespace Belsavel.Social
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class FacebookUserInfoMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        /// <summary>
        /// Initialized inline, so each of the four records is non-null even when a payload omits
        /// it.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public AppRequestInfoMessage giftSendInfo = new AppRequestInfoMessage();
   
        [ProtoBuf.ProtoMember(2)]
        public AppRequestInfoMessage giftAcceptInfo = new AppRequestInfoMessage();
        
        [ProtoBuf.ProtoMember(3)]
        public AppRequestInfoMessage askForHelpAcceptInfo = new AppRequestInfoMessage();
        
        [ProtoBuf.ProtoMember(4)]
        public AppRequestInfoMessage askForHelpSendInfo = new AppRequestInfoMessage();
    
        [ProtoBuf.ProtoMember(100)]
        public long hudButtonDismissTime;
    }
}
