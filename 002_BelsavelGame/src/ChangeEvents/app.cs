/*
 * Declares protobuf-net contracts for game data: change-event messages that each carry a shared
 * ChangeEventMessage header at tag 1 plus event-specific fields, and level, world, narrative, baby
 * and board-tile data messages. Every change-event type builds its header in its parameterless
 * constructor. The convenience constructors chain to it with this() before setting their own
 * fields, so a header exists whichever constructor is used. ConveyorBeltSectionMessage adds
 * value-based Equals and GetHashCode that mix its fields with a multiply-by-397-then-XOR step,
 * which makes it usable as a dictionary or set key. Beyond construction, copying and comparison
 * there is no logic; the rest is field layout for serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.ChangeEvents {
/// <summary>
/// Protobuf identifies each member on the wire by its tag number, not its name, so renumbering a
/// member here makes data already serialized land in the wrong member or be skipped.
/// </summary>
[global::ProtoBuf.ProtoContract]
public class StartLevelChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	public StartLevelChangeEventMessage()
	{
		// Creating the header here means a freshly constructed event never has a null value in the
		// required tag-1 member. The private setter keeps code outside the class from replacing
		// it.
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	}
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
	[global::ProtoBuf.ProtoMember(2)]
	public int levelNumber;
}

}
namespace Belsavel.Game.ChangeEvents {
/// <summary>
/// Holds the end-of-level report: the header at tag 1 and eighteen result members at tags 2 through
/// 19, with no gaps.
/// </summary>
[global::ProtoBuf.ProtoContract]
public class FinishLevelChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	    public FinishLevelChangeEventMessage()
	    {
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	    }
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
	[global::ProtoBuf.ProtoMember(2)]
	public int levelNumber;
	[global::ProtoBuf.ProtoMember(3)]
	public int score;
	[global::ProtoBuf.ProtoMember(4)]
	public int stars;
	[global::ProtoBuf.ProtoMember(5)]
	public int movesMade;
	[global::ProtoBuf.ProtoMember(6)]
	public int timesReshuffled;
	[global::ProtoBuf.ProtoMember(7)]
	public int resourcesAtEndOfGame;
	/// <summary>
	/// None of the three List&lt;int&gt; members (tags 8, 9 and 18) is created by the constructor,
	/// so each stays null until assigned; readers must allow for null.
	/// </summary>
	[global::ProtoBuf.ProtoMember(8)]
	public List<int> allItemsUsed;
	[global::ProtoBuf.ProtoMember(9)]
	public List<int> allPaidItemsUsed;
	[global::ProtoBuf.ProtoMember(10)]
	public int revision;
	[global::ProtoBuf.ProtoMember(11)]
	public int winConditionRemaining;
	[global::ProtoBuf.ProtoMember(12)]
	public bool leftGameEarly;
	[global::ProtoBuf.ProtoMember(13)]
	public int attempts;
	[global::ProtoBuf.ProtoMember(14)]
	public int seed;
	[global::ProtoBuf.ProtoMember(15)]
	public int goalType;
	[global::ProtoBuf.ProtoMember(16)]
	public int startingMoves;
	[global::ProtoBuf.ProtoMember(17)]
	public string goalProgress;
	[global::ProtoBuf.ProtoMember(18)]
	public List<int> acquiredBabies;
	[global::ProtoBuf.ProtoMember(19)]
	public int favorSpent;	
}

}
namespace Belsavel.Game.ChangeEvents {
/// <summary>
/// Carries only the header; the message type itself is the whole content of the event.
/// </summary>
[global::ProtoBuf.ProtoContract]
public class DeclinedFBConnectChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	public DeclinedFBConnectChangeEventMessage()
	{
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	}
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
}

}
namespace Belsavel.Game.ChangeEvents {
[global::ProtoBuf.ProtoContract]
public class ThirdPartySendRequestChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	public ThirdPartySendRequestChangeEventMessage()
	{
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	}
	
	/// <summary>
	/// Chains to the parameterless constructor first so the header exists before the payload is
	/// set. The caller's list is stored by reference, so adding to it afterwards also changes this
	/// message's fbuids.
	/// </summary>
	public ThirdPartySendRequestChangeEventMessage(List<string> fbuids, int requestItemId) : this()
	{
		this.fbuids = fbuids;
		this.requestItemId = requestItemId;
	}
	
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
	[global::ProtoBuf.ProtoMember(2)]
	public List<string> fbuids;
	[global::ProtoBuf.ProtoMember(3)]
	public int requestItemId;
}

}
namespace Belsavel.Game.ChangeEvents {
[global::ProtoBuf.ProtoContract]
public class ThirdPartyCollectAndResendGiftChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	public ThirdPartyCollectAndResendGiftChangeEventMessage()
	{
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	}
	
	/// <summary>
	/// Also chains to this() for the header. giftIds is kept as the caller's list. The raw
	/// dictionary is placed in a new StringToIntDictionaryMessage through its data member, because
	/// tag 3 is declared as that wrapper type and not as a Dictionary.
	/// </summary>
	public ThirdPartyCollectAndResendGiftChangeEventMessage(List<string> giftIds, Dictionary<string, int> fbuidToGiftItemIdMap) : this()
	{
		this.giftIds = giftIds;
		this.fbuidToGiftItemIdMap = new StringToIntDictionaryMessage();
		this.fbuidToGiftItemIdMap.data = fbuidToGiftItemIdMap;
	}
	
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
	[global::ProtoBuf.ProtoMember(2)]
	public List<string> giftIds;
	[global::ProtoBuf.ProtoMember(3)]
	public StringToIntDictionaryMessage fbuidToGiftItemIdMap;
}

}
namespace Belsavel.Game.ChangeEvents {
[global::ProtoBuf.ProtoContract]
public class ThirdPartySendGiftChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	public ThirdPartySendGiftChangeEventMessage()
	{
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	}
	
	/// <summary>
	/// Same shape as the send-request constructor: one list of ids stored as given, plus one item
	/// id.
	/// </summary>
	public ThirdPartySendGiftChangeEventMessage(List<string> fbuids, int giftItemId) : this()
	{
		this.fbuids = fbuids;
		this.giftItemId = giftItemId;
	}
	
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
	[global::ProtoBuf.ProtoMember(2)]
	public List<string> fbuids;
	[global::ProtoBuf.ProtoMember(3)]
	public int giftItemId;
}

}
namespace Belsavel.Game.ChangeEvents {
[global::ProtoBuf.ProtoContract]
public class ThirdPartyAcceptRequestChangeEventMessage : ProtobufMessage, Core.ChangeEvents.IChangeEvent
{
	public ThirdPartyAcceptRequestChangeEventMessage()
	{
		ChangeEventMessage = new Core.ChangeEvents.ChangeEventMessage();
	}
	
	/// <summary>
	/// A null requestIds is stored as null; nothing here replaces it with an empty list.
	/// </summary>
	public ThirdPartyAcceptRequestChangeEventMessage(List<string> requestIds) : this()
	{
		this.requestIds = requestIds;
	}
	
	 [global::ProtoBuf.ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
	 public Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; private set; }
	[global::ProtoBuf.ProtoMember(2)]
	public List<string> requestIds;
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class EditorLevelMessage : ProtobufMessage
{
	public EditorLevelMessage()
	{
	}
	
	/// <summary>
	/// Copies both strings; strings are immutable, so sharing them does not tie the copy to later
	/// changes made to other. other must not be null, because its fields are read without a check.
	/// </summary>
	public EditorLevelMessage(EditorLevelMessage other)
	{
		name = other.name;
		comments = other.comments;
	}
	[global::ProtoBuf.ProtoMember(1)]
	public string name;
	[global::ProtoBuf.ProtoMember(2)]
	public string comments;
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class MetaWorldMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int id;
	[global::ProtoBuf.ProtoMember(2)]
	public string worldName;
	[global::ProtoBuf.ProtoMember(3)]
	public string minimapIcon;
	/// <summary>
	/// levels has no initializer, so it is null until assigned.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4)]
	public int[] levels;
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class MetaNarrativeMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int id;
	[global::ProtoBuf.ProtoMember(2)]
	public int levelId;
	[global::ProtoBuf.ProtoMember(3)]
	public string text;
	[global::ProtoBuf.ProtoMember(4)]
	public string narrativeBackground;
	[global::ProtoBuf.ProtoMember(5)]
	public string narrativeForegroundLeft;
	[global::ProtoBuf.ProtoMember(6)]
	public string narrativeForegroundRight;
	[global::ProtoBuf.ProtoMember(7)]
	public string babyLeft;
	[global::ProtoBuf.ProtoMember(8)]
	public string babyRight;
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class MetaNarrativeLevelMessage : ProtobufMessage
{
	/// <summary>
	/// Pairs the narrative before a level with the one after it. Nothing here creates either, so
	/// each reference may be null and readers should check.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1)]
	public MetaNarrativeMessage beforeLevel;
	[global::ProtoBuf.ProtoMember(2)]
	public MetaNarrativeMessage afterLevel;
}

}
namespace Belsavel.Game {
/// <summary>
/// Declares no members of its own: storage and serialization come entirely from ProtobufDictionary,
/// keyed by int with one MetaNarrativeLevelMessage per key.
/// </summary>
[Serializable]
[ProtoContractTemplate]
public class NarrativesMessage : ProtobufDictionary<int, MetaNarrativeLevelMessage>
{
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class MetaBabyMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int id;
	[global::ProtoBuf.ProtoMember(2)]
	public string name;
	[global::ProtoBuf.ProtoMember(3)]
	public string animationPrefix;
	[global::ProtoBuf.ProtoMember(4)]
	public string texturePrefix;
	[global::ProtoBuf.ProtoMember(5)]
	public int region;
	[global::ProtoBuf.ProtoMember(6)]
	public int worldId;
	/// <summary>
	/// lock is a C# keyword and cannot name the field directly, so the member is locked and the
	/// contract name is lock; in binary protobuf only tag 7 identifies it.
	/// </summary>
	[global::ProtoBuf.ProtoMember(7,Name="lock")]
	public bool locked;
	[global::ProtoBuf.ProtoMember(8)]
	public int weight;
	/// <summary>
	/// The contract name properties_json differs from the member name; any lookup by contract name
	/// must use properties_json, not properties.
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, Name="properties_json")]
	public MetaBabyPropertiesMessage properties;
    [global::ProtoBuf.ProtoMember(10)]
    public bool rare;
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class MetaBabyPropertiesMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public string motionFilePrefix;
	[global::ProtoBuf.ProtoMember(2)]
	public string assetType;
	[global::ProtoBuf.ProtoMember(3)]
	public string unlockedText;
	[global::ProtoBuf.ProtoMember(4)]
	public string acquiredText;
	[global::ProtoBuf.ProtoMember(5)]
	public MetaBabyWorldMapInfoMessage worldMapDisplayInfo;
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class MetaBabyWorldMapInfoMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public bool horizontalFlip;
	[global::ProtoBuf.ProtoMember(2)]
	public string lockTexture;
	[global::ProtoBuf.ProtoMember(3)]
	public string unlockParticle;
}

}
namespace Belsavel.Game {
/// <summary>
/// Like NarrativesMessage, adds nothing to its base; it maps int keys to UserBabyMessage values.
/// </summary>
[Serializable]
[ProtoContractTemplate]
public class OwnedBabiesMessage : ProtobufDictionary<int, UserBabyMessage>
{

}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class ConveyorBeltSectionMessage : ProtobufMessage
{
	public ConveyorBeltSectionMessage()
	{
	}
	
	/// <summary>
	/// Copies all three fields, so the copy compares Equal to other and produces the same hash
	/// code.
	/// </summary>
	public ConveyorBeltSectionMessage(ConveyorBeltSectionMessage other)
	{
		x = other.x;
		y = other.y;
		direction = other.direction;
	}
	[global::ProtoBuf.ProtoMember(1)]
	public int x;
	[global::ProtoBuf.ProtoMember(2)]
	public int y;
	[global::ProtoBuf.ProtoMember(3)]
	public ConveyorBeltDirection direction;
		 
	/// <summary>
	/// Value equality over x, y and direction. Two sections at the same cell that face different
	/// ways are not equal.
	/// </summary>
	public override bool Equals(object obj) 
	{
		if (obj == null)
			return false;
		
		ConveyorBeltSectionMessage p = obj as ConveyorBeltSectionMessage;
		
		// Casting to object makes this a plain reference test, so no == operator overload is
		// invoked.
		if ((object)p == null)
			return false;
		
		if (this.x != p.x)
			return false;
		
		if (this.y != p.y)
			return false;
		
		if (this.direction != p.direction)
			return false;

		return true;
	}

	/// <summary>
	/// All three fields are mutable and all feed the hash. Changing one on an instance already
	/// stored in a HashSet, or used as a Dictionary key, leaves it in the wrong bucket and lookups
	/// miss it.
	/// </summary>
	public override int GetHashCode()
	{ 
	    int hash = 0;
	    // Overflow in the multiplications wraps around instead of throwing, even in a checked
	    // build.
	    unchecked
		{
		    hash = (hash * 397) ^ x;
		    hash = (hash * 397) ^ y;
			// Worked example: x=2, y=3 and a direction whose numeric value is 1 give 0*397 ^ 2 =
			// 2, then 2*397 = 794 ^ 3 = 793, then 793*397 = 314821 ^ 1 = 314820.
			hash = (hash * 397) ^ Convert.ToInt32(direction);
	    }
	    return hash;
	}
}

}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class TileAttributeMessage : ProtobufMessage
{
	public TileAttributeMessage()
	{
	}
	
	/// <summary>
	/// Copies each of the nine fields. A field added to the class but not copied here would
	/// silently reset to its default in copies.
	/// </summary>
	public TileAttributeMessage(TileAttributeMessage other)
	{
		fillProbability = other.fillProbability;
		fallProbability = other.fallProbability;
		refillIntervalMax = other.refillIntervalMax;
		refillIntervalMin = other.refillIntervalMin;
		numberToSkip = other.numberToSkip;
		numberOnBoardMin = other.numberOnBoardMin;
		numberOnBoardMax = other.numberOnBoardMax;
		numberOnBoardFillMax = other.numberOnBoardFillMax;
		obstacleValue = other.obstacleValue;
	}
	[global::ProtoBuf.ProtoMember(1)]
	public float fillProbability;
	[global::ProtoBuf.ProtoMember(2)]
	public float fallProbability;
	[global::ProtoBuf.ProtoMember(3)]
	public int refillIntervalMin;
	[global::ProtoBuf.ProtoMember(4)]
	public int refillIntervalMax;
	[global::ProtoBuf.ProtoMember(5)]
	public int numberToSkip;
	[global::ProtoBuf.ProtoMember(6)]
	public int numberOnBoardMin;
	[global::ProtoBuf.ProtoMember(7)]
	public int numberOnBoardMax;
	[global::ProtoBuf.ProtoMember(8)]
	public int numberOnBoardFillMax;
	[global::ProtoBuf.ProtoMember(9)]
	public int obstacleValue;
}
	
}
namespace Belsavel.Game {
[Serializable]
[global::ProtoBuf.ProtoContract]
public class SplitterAttributeMessage : ProtobufMessage
{
	public SplitterAttributeMessage()
	{
	}
	
	/// <summary>
	/// Copies all five fields, including the two that carry the server default attribute.
	/// </summary>
	public SplitterAttributeMessage(SplitterAttributeMessage other)
	{
		fallSize = other.fallSize;
		minPotentialPieces = other.minPotentialPieces;
		maxPotentialPieces = other.maxPotentialPieces;
		fillCount = other.fillCount;
		fillSize = other.fillSize;
	}
	/// <summary>
	/// fallSize and fillSize are the only two of the five members that carry
	/// S8ServerDefaultValueAttribute(1); the other three have no such attribute.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1)]
	[global::Belsavel.Core.S8ServerDefaultValueAttribute(1)]
	public int fallSize;
	[global::ProtoBuf.ProtoMember(2)]
	public int minPotentialPieces;
	[global::ProtoBuf.ProtoMember(3)]
	public int maxPotentialPieces;
	[global::ProtoBuf.ProtoMember(4)]
	public int fillCount;
	[global::ProtoBuf.ProtoMember(5)]
	[global::Belsavel.Core.S8ServerDefaultValueAttribute(1)]
	public int fillSize;
}

}
