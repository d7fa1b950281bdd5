/*
 * Looks babies up by id in the system data's map, or collects those of one world by scanning every
 * entry.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// Every baby of the game (system data), by baby id.
	/// </summary>
	public class Babies : GameContextModel<BabiesMessage, Babies>
	{
		public MetaBabyMessage BabyForBabyId(int babyId)
		{
			// Before the data is loaded, an id lookup gives null and a world query gives an empty
			// list.
			if (!HasData())
			{
				return null;
			}

			MetaBabyMessage baby;
			Data.data.TryGetValue(babyId, out baby);
			return baby;
		}

		public List<MetaBabyMessage> BabiesForWorld(int worldId)
		{
			List<MetaBabyMessage> babies = new List<MetaBabyMessage>();
			if (!HasData())
			{
				return babies;
			}

			foreach (MetaBabyMessage baby in Data.data.Values)
			{
				if (baby.worldId == worldId)
				{
					babies.Add(baby);
				}
			}
			return babies;
		}
	}
}
