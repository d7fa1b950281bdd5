/*
 * Settings record nesting sound and notification settings messages beside a multi-device flag.
 * With no declared constructor, both nested messages start null.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core.GameContext
{
    [Serializable]
    [ProtoContract]
    public class UserSettingsMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        [SerializeField]
        public SoundSettingsMessage soundSettings;

        [ProtoMember(2)]
        public bool isMultiDeviceEnabled;

        [ProtoMember(3)]
        [SerializeField]
        public NotificationSettingsMessage notificationSettings;
    }
}
