/*
 * Holds two inspector-set colors, sky top and ground bottom, with no behavior.
 */
using UnityEngine;

namespace Belsavel.Game
{
	public class WorldMapSkyColors : MonoBehaviour
	{
		public Color topSkyColor;

		public Color bottomGroundColor;
	}
}
