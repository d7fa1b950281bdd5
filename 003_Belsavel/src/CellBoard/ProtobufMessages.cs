#pragma warning disable 1591, 0612

using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using Belsavel.Core.Protobuf;

/// <summary>
/// Declared outside any namespace, so it is referenced without a using directive. The explicit
/// values pin each name to its integer, so reordering the members would not change what is stored
/// or sent.
/// </summary>
public enum AssetQuality
{
    None = 0,
    Low = 1,
    Medium = 2,
    High = 3
}

namespace Belsavel.CellBoard
{
/// <summary>
/// Combines the change-event contract with byte-array serialization and adds access to the
/// cell-specific event payload.
/// </summary>
public interface ICellChangeEvent : Belsavel.Core.ChangeEvents.IChangeEvent, Belsavel.Core.ISerializableByteArray
{
    Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage {get;}
}
}

namespace Belsavel.CellBoard
{
public interface ICellMessage
{
    CellMessage BaseCell {get;}
}
}

namespace Belsavel.CellBoard
{
public interface IExpansionMessage
{
    ExpansionMessage BaseExpansion {get;}
}
}

namespace Belsavel.CellBoard
{
/// <summary>
/// NONE is 0, so a default or unset value of this enum reads as NONE.
/// </summary>
public enum WallOrientation
{
    NONE=0,
    X=1,
    Z=2,
}
}

namespace Belsavel.Core
{
public enum Anchor
{
    Center=0,
    TopLeft=1,
    TopCenter=2,
    TopRight=3,
    LeftCenter=4,
    RightCenter=5,
    BottomLeft=6,
    BottomCenter=7,
    BottomRight=8,
}
}

namespace Belsavel.Core
{
public enum Direction
{
    Down=0,
    Up=1,
    Left=2,
    Right=3,
}
}

namespace Belsavel.Core
{
public interface IItemIdInfo
{
    int ItemId {get;}
}
}

namespace Belsavel.Core
{
public interface ILevelRangeInfo
{
    int MinLevel {get;}
    int MaxLevel {get;}
}
}

namespace Belsavel.Core.API
{
	/// <summary>
	/// Unlike most interfaces here, the wrapped message is settable, so implementers must accept a
	/// replacement RequestMessage.
	/// </summary>
	public interface IAPIRequest : Belsavel.Core.ISerializableByteArray
	{
	    RequestMessage RequestMessage {
	        get;
	        set;
	    }
	}
}

namespace Belsavel.Core.AppConstants
{
	public interface ISharedConstants
	{
	    SharedConstantsMessage SharedConstants {get;}
	}
}

namespace Belsavel.Core.ChangeEvents
{
	public interface IChangeEvent : Belsavel.Core.ISerializableByteArray
	{
	    ChangeEventMessage ChangeEventMessage {get;}
	}
}

namespace Belsavel.Core.GameContext
{


	public interface IPuzzleUserInfoMessage
	{
	    PuzzleUserInfoMessage PuzzleUserInfo {get;}
	}

	public interface IUserInfoMessage
	{
	    UserInfoMessage UserInfo {get;}
	}

}

namespace Belsavel.Core.Initialization
{
/// <summary>
/// Only INVALID has an explicit value. The next member continues from it, so BELSAVEL_STUDIOS is 0
/// and is also the default(Brand) value.
/// </summary>
public enum Brand
{
    INVALID = -1,
    BELSAVEL_STUDIOS,
}
}

namespace Belsavel.Core.Initialization
{
/// <summary>
/// Values count up from INVALID = -1: LOCAL 0, DEV_QA 1, WORKING_QA 2, STAGING_QA 3, EXTERNAL_QA 4,
/// PROD 5, INTERNATIONAL 6. Inserting a member shifts every later number.
/// </summary>
public enum BuildEnvironment
{
    INVALID = -1,
    LOCAL,
    DEV_QA,
    WORKING_QA,
    STAGING_QA,
    EXTERNAL_QA,
    PROD,
    INTERNATIONAL
}
}

namespace Belsavel.Crafting
{
public interface ICraftMessage
{
    CraftMessage BaseCraft {get;}
}
}


namespace Belsavel.Currency
{
/// <summary>
/// Pairs a currency kind with an integer cost for anything that can be bought.
/// </summary>
public interface ICurrencyPurchasable {
	 CurrencyType GetCurrencyType();
	 int GetCurrencyCost();
}
}

namespace Belsavel.Currency
{
/// <summary>
/// No explicit values, so CASH is 0 and NONE is 5. This means default(CurrencyType) is CASH, not
/// NONE, and a zeroed field reads as CASH.
/// </summary>
public enum CurrencyType
{
    CASH,
    FAVORPOINTS,
    CASH2,
    ITEMS,
    FOOD,
    NONE
}
}

namespace Belsavel.CurrencyShop
{
public interface ICoinPackageMessage
{
    CoinPackageMessage BaseCoinPackage {get;}
}
}

namespace Belsavel.DecorationNodes
{
public interface IDecorationNodeMessage
{
    DecorationNodeMessage BaseDecorationNodeMessage {get;}
}
}

namespace Belsavel.DisplayNotice
{
/// <summary>
/// Besides the notice payload, implementers supply a string naming a controller by namespace and
/// class.
/// </summary>
public interface INoticeMessage
{
    DisplayNoticeMessage DisplayNotice {get;}
    string ControllerNamespaceAndClassName { get; }
}
}

namespace Belsavel.GlobalCraftQueue
{

public interface IGlobalCraftQueueMessage
{	
	GlobalCraftQueueMessage BaseGlobalCraftQueue {get;}

	/// <summary>
	/// Implementers return the favor cost for the slot at the given index.
	/// </summary>
	int UnlockSlotFavorCost(int slotIndex);
}
}

namespace Belsavel.GlobalCraftQueue
{
/// <summary>
/// Implicit numbering makes None 0, the value an unset field takes.
/// </summary>
public enum UserGlobalCraftState
{
    None,
    Fertilized,
    Complete
}
}

namespace Belsavel.Items
{
public interface ICellBoardItemMessage : IItemMessage
{
    CellBoardItemMessage CellBoardItem {get;}
}
}

namespace Belsavel.Items
{
public interface IEntityMessage
{
    EntityMessage BaseEntity {get;}
}
}

namespace Belsavel.Items
{
public interface IItemMessage
{
    ItemMessage BaseItem {get;}
}
}

namespace Belsavel.Levels
{
public interface ILevelDataDictionaryMessage
{
    LevelDataDictionaryMessage LevelDataDictionary {get;}
}
}

namespace Belsavel.Levels
{
public interface ILevelDataMessage
{
	LevelDataMessage LevelData { get; }
}
}

namespace Belsavel.Levels
{
public interface ILevelProgressDictionaryMessage
{
    LevelProgressDictionaryMessage LevelProgressDictionary {get;}
}
}

namespace Belsavel.Levels
{
public interface ILevelProgressMessage
{
    LevelProgressMessage LevelProgress { get; }
}
}

namespace Belsavel.Levels
{
public interface ILevelsLeaderboardFriendMessage
{
    LevelsLeaderboardFriendMessage FriendMessage { get; }
}
}

namespace Belsavel.Levels
{
public interface ILevelsLeaderboardLevelMessage
{
    LevelsLeaderboardLevelMessage LevelMessage { get; }
}
}

namespace Belsavel.Levels
{
public interface ILevelsLeaderboardMessage
{
    LevelsLeaderboardMessage LeaderboardMessage { get; }
}
}
namespace Belsavel.Loot
{
public interface IItemIdLootConditionChangeEvent
{
	int ItemId { get; }
	int SecondaryItemId { get; }
}
}

namespace Belsavel.Loot
{
/// <summary>
/// Exposed as methods rather than properties, so each call may compute its value afresh.
/// DropPosition uses Unity's Vector3.
/// </summary>
public interface ILootDropChangeEvent
{
	string LootHashPrefix();
	string EventName();
	Vector3 DropPosition();
}
}

namespace Belsavel.Loot
{
/// <summary>
/// Extending IComparable obliges every implementer to supply CompareTo, which lets collections of
/// drops be sorted with the default comparer.
/// </summary>
public interface ILootDropMessage : IComparable
{
	bool IsValid();
	ILootDropRewardMessage GetLootDropReward();
	BaseLootDropMessage BaseLootDrop();
}
}

namespace Belsavel.Loot
{
public interface ILootDropRewardMessage 
{
	Belsavel.Rewards.IRewardDescriptor getReward();
}
}

namespace Belsavel.Market
{
public interface ICategorySlotMessage
{
    CategorySlotMessage BaseCategorySlot {get;}
}
}

namespace Belsavel.Puzzle
{
public interface ITileSlotMessage
{
    TileSlotMessage TileSlot {get;}
}
}

namespace Belsavel.Rewards
{
/// <summary>
/// Flat read-only view of one reward. Currency amounts, item grant, unlock ids and two behavior
/// flags all sit side by side, so a consumer reads only the members it needs.
/// </summary>
public interface IRewardDescriptor
{
    int Cash { get; }
    int Cash2 { get; }
    int Experience { get; }
    int FavorPoints { get; }
    int Food { get; }
	int Stars { get; }
	int Energy { get; }
    int ItemId { get; }
    int ItemQuantity { get; }
	bool CheckStorageCapacity { get; }
	bool ApplyItemReward { get; }
	int UnlockItemId { get; }
	int UnlockCraftId { get; }
	int UnlockExpansionId { get; }
}
}

namespace Belsavel.Social
{
public interface IFBUserProfile
{
	string Fbuid { get; }
	string Fullname { get; }
	int Level { get; }
	string ProfileImageLink { get; }
}
}

namespace Belsavel.Tutorials
{
/// <summary>
/// Explicit values keep each state's stored integer fixed; NotStarted (0) is the default.
/// </summary>
public enum TutorialProgressState
{
    NotStarted=0,
    Started=1,
    Completed=2,
    Skipped=3,
}
}

namespace Belsavel.CellBoard
{
	/// <summary>
	/// The ProtoMember numbers are the wire tags. Changing or reusing one makes previously
	/// serialized data decode into the wrong field.
	/// </summary>
	[ProtoContract]
	[SerializableAttribute]
	public class WallDecorationMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		[global::ProtoBuf.ProtoMember(1)]
		public int itemId;
		[global::ProtoBuf.ProtoMember(2)]
		public int heightIndex;
		[global::ProtoBuf.ProtoMember(3)]
		public long startTime;

		/// <summary>
		/// Parameterless constructor for the serializer to create instances before filling fields.
		/// </summary>
		public WallDecorationMessage()
		{
		}
		
		/// <summary>
		/// Sets only itemId; heightIndex and startTime keep their default of 0.
		/// </summary>
		public WallDecorationMessage(int itemId)
		{
			this.itemId = itemId;
		}
	}
}

namespace Belsavel.CellBoard
{
	[ProtoContract]
	[SerializableAttribute]
	public class WallFeatureMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		/// <summary>
		/// OverwriteList makes deserializing into an existing instance replace the list instead of
		/// appending to it. The field is null until assigned or read from data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, OverwriteList=true)]
		public List<Belsavel.CellBoard.WallMessage> walls;

		public WallFeatureMessage()
		{
		}
	}
}

namespace Belsavel.CellBoard
{
	[ProtoContract]
	[SerializableAttribute]
	public class WallMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		[global::ProtoBuf.ProtoMember(1)]
		public int itemId;
		[global::ProtoBuf.ProtoMember(2)]
		public int x;
		[global::ProtoBuf.ProtoMember(3)]
		public int z;
		[global::ProtoBuf.ProtoMember(4)]
		public int rotation;
		[global::ProtoBuf.ProtoMember(5)]
		public Belsavel.CellBoard.WallDecorationMessage decoration;

		public WallMessage()
		{
		}
		
		/// <summary>
		/// The rotation argument is honored only when x equals z. Otherwise the coordinates decide:
		/// (5, 3) gives 90, (3, 5) gives 0, and (4, 4, 90) gives 90. The decoration always starts
		/// null.
		/// </summary>
		public WallMessage(int itemId, int x, int z, int rotation=0)
		{
			this.itemId = itemId;
			this.x = x;
			this.z = z;
			if (this.x > this.z)
			{
				this.rotation = 90;
			}
			else if (this.x < this.z)
			{
				this.rotation = 0;
			}
			else
			{
				this.rotation = rotation;
			}
			this.decoration = null;
		}

		/// <summary>
		/// Builds the client-space vector from the stored server x and z with y fixed at 0. The
		/// Client and RoundedClient properties below call this on every access rather than caching
		/// it.
		/// </summary>
		public Vector3 Position
		{
		    get
		    {
		        return CellBoardExtensions.ServerToClientVector(x, 0, z);
		    }
		}

		// Server coordinates
		public int ServerX {
		    // Returns the raw stored field unchanged; ServerZ does the same for z.
		    get
		    {
		        return x;
		    }
		}
		public int ServerZ {
		    get
		    {
		        return z;
		    }
		}

		// Client coordinates
		public float ClientX {
		    // Each read recomputes Position; read Position once when both axes are needed.
		    get
		    {
		        return Position.x;
		    }
		}
		public float ClientZ {
		    get
		    {
		        return Position.z;
		    }
		}

		// Rounded client coordinates
		public int RoundedClientX {
		    // Mathf.RoundToInt sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes
		    // 4.
		    get
		    {
		        return Mathf.RoundToInt(Position.x);
		    }
		}
		public int RoundedClientZ {
		    get
		    {
		        return Mathf.RoundToInt(Position.z);
		    }
		}
	}
}

namespace Belsavel.OrderBoard
{
	/// <summary>
	/// Values are typed as object, so reading one requires a cast to the stored type. Several other
	/// dictionaries here share this object-valued form and the template attribute with true.
	/// </summary>
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class ActiveOrdersDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, object>	{
		public ActiveOrdersDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class AssetMetaInfoDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, Belsavel.Core.AssetMetaInfoMessage>	{
		public AssetMetaInfoDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.BundlePacks
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class BundlePacksDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.BundlePacks.BundlePackMessage>	{
		public BundlePacksDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Market
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class CategorySlotDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public CategorySlotDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.CurrencyShop
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class CoinPackageDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public CoinPackageDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Crafting
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class CraftDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public CraftDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.EndGameBundles
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class EndGameBundleDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.EndGameBundles.EndGameBundleInfoMessage>	{
		public EndGameBundleDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Items
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class EntityDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public EntityDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.CellBoard
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class ExpansionDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public ExpansionDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.GameContext
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class FacebookFriendPlayingGameDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage>	{
		public FacebookFriendPlayingGameDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.GlobalCraftQueue
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class GlobalCraftQueueDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public GlobalCraftQueueDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class IntToFloatDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, float>	{
		public IntToFloatDictionaryMessage()
		{
		}
	
		/// <summary>
		/// Copies the entries into a new Dictionary, so later changes to either instance do not
		/// affect the other. Float values are copied, not shared. A null argument fails when
		/// other.data is read.
		/// </summary>
		public IntToFloatDictionaryMessage(Belsavel.Core.Protobuf.IntToFloatDictionaryMessage other)
		{
			this.data = new System.Collections.Generic.Dictionary<int, float>(other.data);
		}
		
		/// <summary>
		/// Builds a new Dictionary from the argument rather than keeping a reference to it. A null
		/// argument makes the Dictionary constructor throw ArgumentNullException.
		/// </summary>
		public IntToFloatDictionaryMessage(System.Collections.Generic.Dictionary<int, float> other)
		{
			this.data = new System.Collections.Generic.Dictionary<int, float>(other);
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class IntToIntArrayDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.Core.Protobuf.IntArrayMessage>	{
		public IntToIntArrayDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class IntToIntDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, int>	{
		public IntToIntDictionaryMessage()
		{
		}
	
		/// <summary>
		/// Same copy semantics as the float variant; int values are copied, so the two dictionaries
		/// are fully independent.
		/// </summary>
		public IntToIntDictionaryMessage(Belsavel.Core.Protobuf.IntToIntDictionaryMessage other)
		{
			this.data = new System.Collections.Generic.Dictionary<int, int>(other.data);
		}
		
		/// <summary>
		/// Wraps a copy of the given dictionary; the caller's instance stays separate and may be
		/// changed freely.
		/// </summary>
		public IntToIntDictionaryMessage(System.Collections.Generic.Dictionary<int, int> other)
		{
			this.data = new System.Collections.Generic.Dictionary<int, int>(other);
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class IntToStringArrayDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.Core.Protobuf.StringArrayMessage>	{
		public IntToStringArrayDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class IntToStringDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, string>	{
		public IntToStringDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Items
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class ItemDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public ItemDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Loot
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class ItemLootDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.Loot.ItemLootMessage>	{
		public ItemLootDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Levels
{
	/// <summary>
	/// Satisfies ILevelDataDictionaryMessage by returning itself, so code holding the interface
	/// gets this same instance, not a copy. Unlike most dictionaries here it carries no
	/// SerializableAttribute.
	/// </summary>
	[ProtoContractTemplateAttribute(true)]
	public class LevelDataDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>, ILevelDataDictionaryMessage	{
		public LevelDataDictionaryMessage()
		{
		}

	    public LevelDataDictionaryMessage LevelDataDictionary { get { return this; } }
	}
}

namespace Belsavel.Levels
{
	/// <summary>
	/// Same self-returning pattern as LevelDataDictionaryMessage, also without
	/// SerializableAttribute.
	/// </summary>
	[ProtoContractTemplateAttribute(true)]
	public class LevelProgressDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>, ILevelProgressDictionaryMessage	{
		public LevelProgressDictionaryMessage()
		{
		}

	    public LevelProgressDictionaryMessage LevelProgressDictionary { get { return this; } }
	}
}

namespace Belsavel.Energy
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class OutOfEnergyPromotionDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, Belsavel.Energy.OutOfEnergyPromotionMessage>	{
		public OutOfEnergyPromotionDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.GameContext
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class QuestDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.Core.GameContext.QuestMessage>	{
		public QuestDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.UserStat
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class SharedUserStatDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, Belsavel.UserStat.UserStatSubkeyDictionaryMessage>	{
		public SharedUserStatDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class StringToFloatDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, float>	{
		public StringToFloatDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class StringToIntDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, int>	{
		public StringToIntDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Core.Protobuf
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class StringToStringDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, string>	{
		public StringToStringDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.OrderBoard
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserActiveOrdersPerBoardDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>	{
		public UserActiveOrdersPerBoardDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.CellBoard
{
	/// <summary>
	/// The only dictionary here that passes false explicitly to ProtoContractTemplateAttribute.
	/// </summary>
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(false)]
	public class UserExpansionDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.CellBoard.UserExpansionMessage>	{
		public UserExpansionDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.GlobalCraftQueue
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserGlobalCraftQueueDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>	{
		public UserGlobalCraftQueueDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.CellBoard
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserItemDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.CellBoard.UserItemMessage>	{
		public UserItemDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.UserStat
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserStatSubkeyDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, long>	{
		public UserStatSubkeyDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Tutorials
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserTutorialProgressDictionaryMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, Belsavel.Tutorials.UserTutorialProgressMessage>	{
		public UserTutorialProgressDictionaryMessage()
		{
		}
	}
}

namespace Belsavel.Shop
{
	/// <summary>
	/// The list starts empty, so it is non-null after construction. Without OverwriteList,
	/// deserializing into an instance that already holds transactions adds the decoded items after
	/// the existing ones.
	/// </summary>
	[ProtoContract]
	public class CachedTransactionListMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		[global::ProtoBuf.ProtoMember(1)]
		public List<Belsavel.Shop.CachedTransactionMessage> transactions = new List<Belsavel.Shop.CachedTransactionMessage>();

		public CachedTransactionListMessage()
		{
		}
	}
}

namespace Belsavel.DecorationNodes
{
	/// <summary>
	/// Despite its name, this derives from ProtobufDictionary, keyed by int with object values.
	/// </summary>
	[SerializableAttribute]
	[ProtoContractTemplateAttribute(true)]
	public class DecorationNodeListMessage : Belsavel.Core.Protobuf.ProtobufDictionary<int, object>	{
		public DecorationNodeListMessage()
		{
		}
	}
}

namespace Belsavel.DecorationNodes
{
	/// <summary>
	/// Also a dictionary despite the List name, keyed by string.
	/// </summary>
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class DecorationNodeTypeListMessage : Belsavel.Core.Protobuf.ProtobufDictionary<string, Belsavel.DecorationNodes.DecorationNodeTypeMessage>	{
		public DecorationNodeTypeListMessage()
		{
		}
	}
}

namespace Belsavel.Currency
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class GameCurrencyListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Currency.GameCurrencyMessage>	{
		public GameCurrencyListMessage()
		{
		}
	}
}

namespace Belsavel.Gate
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class GateListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Gate.GateMessage>	{
		public GateListMessage()
		{
		}
	}
}

namespace Belsavel.Gate
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class GateProgressListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Gate.GateProgressMessage>	{
		public GateProgressListMessage()
		{
		}
	}
}

namespace Belsavel.Core.GameContext
{
	[ProtoContract]
	[SerializableAttribute]
	public class InstalledBinaryListMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		/// <summary>
		/// Both fields start null and are set only by assignment or by deserialization.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1)]
		public int[] ids;
		[global::ProtoBuf.ProtoMember(2)]
		public Belsavel.Core.Protobuf.IntToIntDictionaryMessage idToUserLevelMap;

		public InstalledBinaryListMessage()
		{
		}
	}
}

namespace Belsavel.LimitedTimeEvents
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class LimitedTimeEventListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage>	{
		public LimitedTimeEventListMessage()
		{
		}
	}
}

namespace Belsavel.LimitedTimeEvents
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class LimitedTimeEventProgressListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage>	{
		public LimitedTimeEventProgressListMessage()
		{
		}
	}
}

namespace Belsavel.Loot
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class LootDropListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Loot.BaseLootDropMessage>	{
		public LootDropListMessage()
		{
		}
	}
}

namespace Belsavel.Loot
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class LootEntryListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Loot.LootEntryMessage>	{
		public LootEntryListMessage()
		{
		}
	}
}

namespace Belsavel.Loot
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class LootPoolListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Loot.LootPoolMessage>	{
		public LootPoolListMessage()
		{
		}
	}
}

namespace Belsavel.OrderBoard
{
	[ProtoContract]
	[SerializableAttribute]
	public class OrderSlotListMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		/// <summary>
		/// Stored as an array, so callers cannot add slots in place; a different count needs a new
		/// array.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1)]
		public Belsavel.OrderBoard.SingleOrderSlotMessage[] slots;

		public OrderSlotListMessage()
		{
		}
	}
}

namespace Belsavel.OrderBoard
{
	[ProtoContract]
	[SerializableAttribute]
	public class OrderTicketListMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		[global::ProtoBuf.ProtoMember(1)]
		public List<Belsavel.OrderBoard.SingleOrderTicketMessage> tickets;
		/// <summary>
		/// Plain integers carried with the tickets; nothing in this class checks the tickets list
		/// against them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2)]
		public int minTickets;
		[global::ProtoBuf.ProtoMember(3)]
		public int maxTickets;

		public OrderTicketListMessage()
		{
		}
	}
}

namespace Belsavel.Shop
{
	[ProtoContract]
	[SerializableAttribute]
	public class StoreProductListMessage : Belsavel.Core.Protobuf.ProtobufMessage	{
		/// <summary>
		/// OverwriteList replaces any existing array on deserialization rather than combining it
		/// with the decoded items.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, OverwriteList=true)]
		public Belsavel.Shop.StoreProductMessage[] products;
		[global::ProtoBuf.ProtoMember(2)]
		public Belsavel.Shop.StoreProductTypeToMapMessage productsByType;

		public StoreProductListMessage()
		{
		}
	}
}

namespace Belsavel.Tutorials
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class TutorialListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Tutorials.TutorialMessage>	{
		public TutorialListMessage()
		{
		}
	}
}

namespace Belsavel.Currency
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserGameCurrencyListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Currency.GameCurrencyAmountMessage>	{
		public UserGameCurrencyListMessage()
		{
		}
	}
}

namespace Belsavel.Loot
{
	[SerializableAttribute]
	[ProtoContractTemplateAttribute]
	public class UserLootTrackingListMessage : Belsavel.Core.Protobuf.ProtobufList<Belsavel.Loot.UserLootTrackingMessage>	{
		public UserLootTrackingListMessage()
		{
		}
	}
}
