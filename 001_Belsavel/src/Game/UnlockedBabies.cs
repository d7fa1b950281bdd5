/*
 * Wraps the user's unlocked-babies message, a map from baby id to user baby. Reads give an empty
 * list or null while there is no data, and TryGetValue leaves null for an unknown id. AddBaby
 * creates the message on first use and replaces any entry with the same id.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// The player's unlocked babies (user data), by baby id.
	/// </summary>
	public class UnlockedBabies : GameContextModel<UnlockedBabiesMessage, UnlockedBabies>
	{
		public IEnumerable<UserBabyMessage> AllBabies
		{
			get
			{
				if (!HasData())
				{
					return new List<UserBabyMessage>();
				}
				return Data.data.Values;
			}
		}

		public UserBabyMessage UserBabyForBabyId(int babyId)
		{
			if (!HasData())
			{
				return null;
			}

			UserBabyMessage userBaby;
			Data.data.TryGetValue(babyId, out userBaby);
			return userBaby;
		}

		public void AddBaby(UserBabyMessage userBaby)
		{
			if (Data == null)
			{
				Data = new UnlockedBabiesMessage();
			}
			Data.data[userBaby.babyId] = userBaby;
		}

		public void RemoveUnlockedBaby(int babyId)
		{
			if (HasData())
			{
				Data.data.Remove(babyId);
			}
		}
	}
}
