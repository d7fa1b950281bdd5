/*
 * User profile record sent over protobuf. It holds identity strings, level, experience, energy,
 * currency amounts, nested progress and settings messages, unlocked item ids and several boolean
 * flags.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core.API;
using UnityEngine;

namespace Belsavel.Core.GameContext
{
    [ProtoContract]
    [Serializable]
    public class UserInfoMessage : ProtobufMessage, IUserInfoMessage
    {
        public UserInfoMessage() : base() {}

        /// <summary>
        /// Returns this same instance, so code holding it as an IUserInfoMessage reaches the
        /// concrete message without a cast.
        /// </summary>
        public UserInfoMessage UserInfo
        {
            get { return this; }
        }
        
        [ProtoMember(1)]
        [SerializeField]
        public int id;

        [ProtoMember(2)]
        public string mobId;

        [ProtoMember(3)]
        public string name;

        [ProtoMember(4)]
        public string accountName;

        [ProtoMember(5)]
        public int level;

        /// <summary>
        /// Tag 6 keeps this int field, while experience uses tag 23 as a long; they are separate
        /// wire fields and nothing in this class copies one into the other.
        /// </summary>
        [ProtoMember(6)]
        public int experience_DEPRECATED;   // Leaving this one in for backwards compatability

        /// <summary>
        /// Protobuf matches members by tag, not declaration order, which is why tag 23 can sit here
        /// among the low tags.
        /// </summary>
        [ProtoMember(23)]
        public long experience;

        [ProtoMember(7)]
        public int energy;

        [ProtoMember(8)]
        public int maxEnergy;

        [ProtoMember(9)]
        public int cash;

        [ProtoMember(10)]
        public int cash2;

        [ProtoMember(11)]
        public int favorAmount;

        [ProtoMember(12)]
        public string facebookId;

        [ProtoMember(13)]
        public string avatar;

        [ProtoMember(14)]
        [SerializeField]
        public UserProgressMessage progress;

        [ProtoMember(15)]
        [SerializeField]
        public UserSettingsMessage settings;
        
        [ProtoMember(16)]
        public int serverTime;

        [ProtoMember(17)]
        public int energyLastCheckpoint;

        [ProtoMember(18)]
        public int happiness;

        /// <summary>
        /// Has no initializer, so it is null unless serialized data or a caller supplies a list.
        /// </summary>
        [ProtoMember(19)]
        public List<string> unlockedItemIds;

        [ProtoMember(20)]
        public long cashLastCheckpoint;

        [ProtoMember(21)]
        public bool isPayer;

        [ProtoMember(22)]
        public int source;

        [ProtoMember(50)]
        public bool isTestingUser;

        [ProtoMember(100)]
        public bool receivedFbInitialLoginBonus;

        [ProtoMember(101)]
        public bool loggedInToFbAtLeastOnce;
    }
}
