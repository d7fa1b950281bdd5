/*
 * Two flags, music and effects on or off, serialized as tags 1 and 2; both are false until set.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Core.GameContext
{

	[Serializable]
	[ProtoContract]
	public class SoundSettingsMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
        [S8ServerDefaultValue(0)]
		public bool isMusicSoundEnabled;
		[ProtoMember(2)]
        [S8ServerDefaultValue(0)]
		public bool isEffectsSoundEnabled;
		#endregion
	}
}
