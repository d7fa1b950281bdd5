using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// Add this component to level nodes that has a world map components
	/// registered to the world map controller. This component will merely
	/// store the node's world map data.
	/// </summary>
	public class WorldMapNode : MonoBehaviour
	{
		[ReadOnly]
		public int levelId;

		[ReadOnly]
		public int worldId;

		public LevelNodeController nodeController;

		void OnDestroy()
		{
			nodeController = null;
		}
	}
}
