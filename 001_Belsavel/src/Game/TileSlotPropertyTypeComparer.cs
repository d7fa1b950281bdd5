/*
 * Compares TileSlotPropertyType values directly and hashes them by their underlying integer, for
 * use in hashed collections.
 */
using System.Collections.Generic;

namespace Belsavel.Game
{
	public class TileSlotPropertyTypeComparer : IEqualityComparer<TileSlotPropertyType>
	{
		public TileSlotPropertyTypeComparer() {
		}

		public bool Equals(TileSlotPropertyType type1, TileSlotPropertyType type2) {
			return type1 == type2;
		}

		public int GetHashCode(TileSlotPropertyType type1) {
			return ((int)type1).GetHashCode();
		}
	}
}
