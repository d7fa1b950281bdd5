/*
 * Declares protobuf-net contracts for game-wide settings and per-user data: third-party social
 * limits, dialog timings, local-notification windows and entries, leaderboard ids, and level goals
 * built from lists of recipe dictionaries. Most types are plain field holders that other code
 * reads. ThirdPartyUserDataMessage creates all its collections up front, so none of them start
 * null. RecipeAmountMessage and GlassDescriptorMessage define value equality whose hash mixes
 * fields with a multiply-by-397-then-XOR step. LevelGoalMessage's copy constructor rebuilds each
 * recipe dictionary through that type's own copy constructor instead of sharing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game 
{
[Serializable]
[global::ProtoBuf.ProtoContract]
public class ThirdPartyConstantsMessage : ProtobufMessage
{
    [global::ProtoBuf.ProtoMember(1)]
    public int giftCooldown;
    [global::ProtoBuf.ProtoMember(2)]
    public int requestCooldown;
    [global::ProtoBuf.ProtoMember(3)]
    public int invitationCooldown;
    [global::ProtoBuf.ProtoMember(4)]
    public int thirdPartyMessageCenterGiftRedeemHistoryLookback;
    [global::ProtoBuf.ProtoMember(5)]
    public int thirdPartyMessageCenterDailyGiftRedeemLimit;
    [global::ProtoBuf.ProtoMember(6)]
    public int viralGateRequestItemId;
}

[Serializable]
[global::ProtoBuf.ProtoContract]
public class ThirdPartyUserDataMessage : ProtobufMessage
{
    [global::ProtoBuf.ProtoMember(1)]
    public StringToIntDictionaryMessage invitationsSent;
    [global::ProtoBuf.ProtoMember(2)]
    public StringToIntDictionaryMessage giftRequestsSent;
    [global::ProtoBuf.ProtoMember(3)]
    public StringToIntDictionaryMessage giftsSent;
    [global::ProtoBuf.ProtoMember(4)]
    public List<int> giftRedeemHistory;
    /// <summary>
    /// Creates all four members, so a new instance starts with empty containers rather than null
    /// ones.
    /// </summary>
    public ThirdPartyUserDataMessage()
    {
        invitationsSent = new StringToIntDictionaryMessage();
        giftRequestsSent = new StringToIntDictionaryMessage();
        giftsSent = new StringToIntDictionaryMessage();
        giftRedeemHistory = new List<int>();
    }
}

[Serializable]
[global::ProtoBuf.ProtoContract]
public class FacebookDialogConstantsMessage : ProtobufMessage
{
    [global::ProtoBuf.ProtoMember(1)]
    public int incentivizationThreshold;
    [global::ProtoBuf.ProtoMember(2)]
    public int connectDialogInterval;
    [global::ProtoBuf.ProtoMember(3)]
    public int appStartPopupInterval;
    [global::ProtoBuf.ProtoMember(4)]
    public int appStartPopupTime;
    [global::ProtoBuf.ProtoMember(5)]
    public int appStartInboxInterval;
    [global::ProtoBuf.ProtoMember(6)]
    public int appStartInboxMinMessages;
    [global::ProtoBuf.ProtoMember(7)]
    public int maxInboxMessages;
}
}

namespace Belsavel.Game
{
[Serializable]
[global::ProtoBuf.ProtoContract]
public class LocalNotificationConstantsMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int sendingWindowStartTime;
	[global::ProtoBuf.ProtoMember(2)]
	public int sendingWindowEndTime;
}
}

namespace Belsavel.Game
{
[Serializable]
[global::ProtoBuf.ProtoContract]
public class LocalNotificationMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int notificationId;
	[global::ProtoBuf.ProtoMember(2)]
	public LocalNotificationType notificationType;
	[global::ProtoBuf.ProtoMember(3)]
	public int interval;
	[global::ProtoBuf.ProtoMember(4)]
	public int priority;
	/// <summary>
	/// texts is not created anywhere here, so it is null until assigned.
	/// </summary>
	[global::ProtoBuf.ProtoMember(5)]
	public List<string> texts;
}
}

namespace Belsavel.Game
{
[global::ProtoBuf.ProtoContract]
public class SocialPlatformMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public string globalLeaderboardId;
	[global::ProtoBuf.ProtoMember(2)]
	public IntToStringDictionaryMessage worldLeaderboardIds;
}
}

namespace Belsavel.Game
{
[Serializable]
[global::ProtoBuf.ProtoContract]
public class RecipeAmountMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int recipeType;
	[global::ProtoBuf.ProtoMember(2)]
	public int index;
	[global::ProtoBuf.ProtoMember(3)]
	public int recipeStateSet;
	[global::ProtoBuf.ProtoMember(4)]
	public int recipeState;
	[global::ProtoBuf.ProtoMember(5)]
	public int babyId;
	[global::ProtoBuf.ProtoMember(6)]
	public int amount;
	[global::ProtoBuf.ProtoMember(7)]
	public int waveId;
	[global::ProtoBuf.ProtoMember(8)]
	public int backupRecipeType;
	[global::ProtoBuf.ProtoMember(9)]
	public int backupAmount;
	[global::ProtoBuf.ProtoMember(10)]
	public int plate;

	public RecipeAmountMessage()
	{
	}

	/// <summary>
	/// Unlike Equals, the copy includes amount, so the copy matches other in every field.
	/// </summary>
	public RecipeAmountMessage(RecipeAmountMessage otherRecipe)
	{
		this.recipeType = otherRecipe.recipeType;
		this.index = otherRecipe.index;
		this.recipeStateSet = otherRecipe.recipeStateSet;
		this.recipeState = otherRecipe.recipeState;
		this.babyId = otherRecipe.babyId;
		this.amount = otherRecipe.amount;
		this.waveId = otherRecipe.waveId;
		this.backupRecipeType = otherRecipe.backupRecipeType;
		this.backupAmount = otherRecipe.backupAmount;
		this.plate = otherRecipe.plate;
	}

	/// <summary>
	/// Equality compares the same fields that GetHashCode mixes in, so recipes that count as equal
	/// always hash alike and dictionary and set lookups on this type hold.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}

		RecipeAmountMessage p = obj as RecipeAmountMessage;

		if ((object)p == null)
		{
			return false;
		}

		// Two recipes are equal here when every hashed field matches; amount is not compared.
		return p.index == this.index
			&& p.recipeType == this.recipeType
			&& p.recipeStateSet == this.recipeStateSet
			&& p.recipeState == this.recipeState
			&& p.babyId == this.babyId
			&& p.waveId == this.waveId
			&& p.backupRecipeType == this.backupRecipeType
			&& p.backupAmount == this.backupAmount
			&& p.plate == this.plate;
	}

	/// <summary>
	/// Each step multiplies by 397 before the XOR, so field order matters. recipeType 1 with index
	/// 2 gives 1*397 ^ 2 = 399 after two steps, while recipeType 2 with index 1 gives 2*397 ^ 1 =
	/// 795.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = 0;
		unchecked
		{
			hash = (hash * 397) ^ recipeType;
			hash = (hash * 397) ^ index;
			hash = (hash * 397) ^ recipeStateSet;
			hash = (hash * 397) ^ recipeState;
			hash = (hash * 397) ^ babyId;
			hash = (hash * 397) ^ waveId;
			hash = (hash * 397) ^ backupRecipeType;
			hash = (hash * 397) ^ backupAmount;
			hash = (hash * 397) ^ plate;
		}

		return hash;
	}

	public string IngredientImage()
	{
		return null;
	}

	public string IngredientImageUI()
	{
		return null;
	}
}
}

namespace Belsavel.Game
{
[Serializable]
[global::ProtoBuf.ProtoContract]
public class LevelGoalMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public global::Belsavel.Game.LevelType levelType;
	[global::ProtoBuf.ProtoMember(2)]
	public List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage> recipes;

	public LevelGoalMessage() : base()
	{
		this.recipes = new List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage>();
	}

	/// <summary>
	/// A null other yields a Sequential goal with an empty list instead of throwing. The cast to
	/// object keeps the null test a plain reference check.
	/// </summary>
	public LevelGoalMessage(LevelGoalMessage other) : this()
	{
		if ((object)other == null)
		{
			this.levelType = global::Belsavel.Game.LevelType.Sequential;
			this.recipes = new List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage>();
			return;
		}

		this.levelType = other.levelType;

		this.recipes = new List<global::Belsavel.Game.RecipeAmountToIntDictionaryMessage>();
		// Each element is rebuilt with RecipeAmountToIntDictionaryMessage's copy constructor, so
		// the new list holds new objects rather than other's. A null other.recipes would make this
		// foreach throw NullReferenceException.
		foreach (global::Belsavel.Game.RecipeAmountToIntDictionaryMessage recipe in other.recipes)
		{
			this.recipes.Add(new global::Belsavel.Game.RecipeAmountToIntDictionaryMessage(recipe));
		}
	}
}
}

namespace Belsavel.Game
{
[Serializable]
[global::ProtoBuf.ProtoContract]
public class GlassDescriptorMessage : ProtobufMessage
{
	[global::ProtoBuf.ProtoMember(1)]
	public int width;
	[global::ProtoBuf.ProtoMember(2)]
	public int height;

	/// <summary>
	/// Equal only when width and height both match. Both fields are mutable, so an instance used as
	/// a key must not be changed.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}

		GlassDescriptorMessage p = obj as GlassDescriptorMessage;

		if ((object)p == null)
		{
			return false;
		}

		if (this.width != p.width)
		{
			return false;
		}

		if (this.height != p.height)
		{
			return false;
		}

		return true;
	}

	public override int GetHashCode()
	{
		int hash = 0;
		unchecked
		{
			// Width 3 and height 4 give 3*397 = 1191 ^ 4 = 1187, while width 4 and height 3 give
			// 1588 ^ 3 = 1591, so swapped dimensions hash differently.
			hash = (hash * 397) ^ this.width;
			hash = (hash * 397) ^ this.height;
		}

		return hash;
	}
}
}
