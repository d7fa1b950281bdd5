/*
 * Declares the protobuf-net contracts for a special world event. SpecialWorldEventMessage wraps a
 * LimitedTimeEventMessage and adds a task list, five int thresholds, and string members named for
 * the headers, descriptions and images it displays. Each SpecialWorldEventTaskMessage wraps a
 * LimitedTimeEventTaskMessage and adds a world id and a prefab name. Neither type has a
 * constructor or any logic, so every reference member, including the tasks list, is null until
 * assigned or deserialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belsavel.LimitedTimeEvents;

namespace Belsavel.Game.LimitedTimeEvents {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class SpecialWorldEventTaskMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public global::Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage taskMessage;
	[global::ProtoBuf.ProtoMember(2)]
	public int worldId;
	[global::ProtoBuf.ProtoMember(3)]
	public string prefabName;
}

}
namespace Belsavel.Game.LimitedTimeEvents {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class SpecialWorldEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public global::Belsavel.LimitedTimeEvents.LimitedTimeEventMessage eventMessage;
	/// <summary>
	/// Repeated protobuf fields keep their order, so tasks come back in the order they were
	/// serialized.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2)]
	public List<global::Belsavel.Game.LimitedTimeEvents.SpecialWorldEventTaskMessage> tasks;
	/// <summary>
	/// None of the five int members at tags 3 to 7 has a unit or a range check here; how they are
	/// read is left to the code that uses them.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3)]
	public int minSecondsToDisplayEvent;
	[global::ProtoBuf.ProtoMember(4)]
	public int dialogPopupCooldown;
	[global::ProtoBuf.ProtoMember(5)]
	public int almostExpiredThreshold;
	[global::ProtoBuf.ProtoMember(6)]
	public int secondsForOfflineSuccess;
	[global::ProtoBuf.ProtoMember(7)]
	public int eventPostExpiredThreshold;
	[global::ProtoBuf.ProtoMember(8)]
	public string eventExpiredLong;
	[global::ProtoBuf.ProtoMember(9)]
	public string eventExpiredHeader;
	[global::ProtoBuf.ProtoMember(10)]
	public string eventCompletedHeader;
	[global::ProtoBuf.ProtoMember(11)]
	public string eventCompleted;
	[global::ProtoBuf.ProtoMember(12)]
	public string eventCompletedOffline;
	[global::ProtoBuf.ProtoMember(13)]
	public string eventIntro;
	[global::ProtoBuf.ProtoMember(14)]
	public string eventIntroHeader;
	[global::ProtoBuf.ProtoMember(15)]
	public string eventExpiring;
	[global::ProtoBuf.ProtoMember(16)]
	public string eventExpiringHeader;
	[global::ProtoBuf.ProtoMember(17)]
	public string eventLockedHeader;
	[global::ProtoBuf.ProtoMember(18)]
	public string eventLockedDescription;
	[global::ProtoBuf.ProtoMember(19)]
	public string rewardsDescription;
	[global::ProtoBuf.ProtoMember(20)]
	public string eventConnectionHeader;
	[global::ProtoBuf.ProtoMember(21)]
	public string regionImage;
	[global::ProtoBuf.ProtoMember(22)]
	public int favorRewards;
	[global::ProtoBuf.ProtoMember(23)]
	public string eventConnectToGainPrizeImage;
	[global::ProtoBuf.ProtoMember(24)]
	public string eventCompleteLeftImage;
	[global::ProtoBuf.ProtoMember(25)]
	public string eventCompleteRightImage;
	[global::ProtoBuf.ProtoMember(26)]
	public string eventLockedImage;
	[global::ProtoBuf.ProtoMember(27)]
	public string eventExpiredImage;
	[global::ProtoBuf.ProtoMember(28)]
	public string eventExpiringImage;
	[global::ProtoBuf.ProtoMember(29)]
	public string eventTimerBackgroundImage;
	[global::ProtoBuf.ProtoMember(30)]
	public string rewardImage;
	[global::ProtoBuf.ProtoMember(31)]
	public string iconImage;
	[global::ProtoBuf.ProtoMember(32)]
	public string rewardSuccessDescription;
	[global::ProtoBuf.ProtoMember(33)]
	public bool isIconAnimated;
	[global::ProtoBuf.ProtoMember(34)]
	public string exitIconImage;
	[global::ProtoBuf.ProtoMember(35)]
	public bool isExitIconAnimated;
	[global::ProtoBuf.ProtoMember(36)]
	public string exitIconPrefabName;
	/// <summary>
	/// Tags run from 1 to 37 without gaps; renumbering any of them breaks reading data already
	/// serialized with the current numbers.
	/// </summary>
	[global::ProtoBuf.ProtoMember(37)]
	public string enterIconPrefabName;
}

}
