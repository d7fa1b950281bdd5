/*
 * Combines the shared UserInfoMessage and PuzzleUserInfoMessage with the
 * numberOfTimesDeclinedFBConnect counter and third-party user data. It exposes the two shared
 * parts through IUserInfoMessage and IPuzzleUserInfoMessage.
 */
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppUserInfoMessage : ProtobufMessage, IPuzzleUserInfoMessage, IUserInfoMessage
    {
        [ProtoMember(1)]
        public UserInfoMessage userInfo;

        [ProtoMember(2)]
        public PuzzleUserInfoMessage puzzleUserInfo;

        [ProtoMember(3)]
        public int numberOfTimesDeclinedFBConnect;

        [ProtoMember(4)]
        public ThirdPartyUserDataMessage thirdPartyUserData;

        /// <summary>
        /// Only thirdPartyUserData is created here; userInfo and puzzleUserInfo stay null, and so
        /// do their properties, until they are assigned or deserialized.
        /// </summary>
        public AppUserInfoMessage()
        {
            this.thirdPartyUserData = new ThirdPartyUserDataMessage();
        }

        public UserInfoMessage UserInfo
        {
            get
            {
                return userInfo;
            }
        }

        public PuzzleUserInfoMessage PuzzleUserInfo
        {
            get
            {
                return puzzleUserInfo;
            }
        }
    }
}
