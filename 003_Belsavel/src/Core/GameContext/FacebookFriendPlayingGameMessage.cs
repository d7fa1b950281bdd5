/*
 * Friend record that presents its raw fields through the profile interface: Fbuid, Fullname and
 * Level read the fields directly.
 */
namespace Belsavel.Core.GameContext
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class FacebookFriendPlayingGameMessage : Belsavel.Core.Protobuf.ProtobufMessage, Belsavel.Social.IFBUserProfile
    {
        [ProtoBuf.ProtoMember(1)]
        public string fbuid;

        [ProtoBuf.ProtoMember(2)]
        public string fbName;
        
        [ProtoBuf.ProtoMember(3)]
        public int level;

        [ProtoBuf.ProtoMember(4)]
        public string profileId;

        [ProtoBuf.ProtoMember(5)]
        public bool cantSendRequest;

        [ProtoBuf.ProtoMember(6)]
        public bool cantSendGift;
        
        public string Fbuid { get { return this.fbuid; } }
        
        /// <summary>
        /// The full name is taken from fbName; there is no separate full-name field.
        /// </summary>
        public string Fullname { get { return this.fbName; } }
        
        public int Level { get { return this.level; } }
        
        /// <summary>
        /// Always null, because this message carries no image link.
        /// </summary>
        public string ProfileImageLink { get { return null; } }
    }
}
