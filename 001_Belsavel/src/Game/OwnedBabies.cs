/*
 * Holds the player's babies keyed by baby id. The read methods give an empty sequence or null when
 * no data has loaded, while AddBaby creates the data if needed and replaces any entry with the
 * same id.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// The player's owned babies (user data), by baby id.
	/// </summary>
	public class OwnedBabies : GameContextModel<OwnedBabiesMessage, OwnedBabies>
	{
		public IEnumerable<UserBabyMessage> AllBabies
		{
			get
			{
				if (!HasData())
				{
					return new List<UserBabyMessage>();
				}
				// Exposes the live dictionary values rather than a copy.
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
				Data = new OwnedBabiesMessage();
			}
			Data.data[userBaby.babyId] = userBaby;
		}
	}
}
