/*
 * Holds MaxExp as a long array, marked for both protobuf and Unity serialization.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core
{
    [ProtoContract()]
	[Serializable]
    public class LevelScheduleMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        [SerializeField]
        public long[] MaxExp;
    }
}
